using UnityEngine;

/// <summary>
/// The scooter (vehicle) the player has selected, kept in pref "Scooter".
/// </summary>
public class VehicleManager : Core.Singleton<VehicleManager>
{
	public class Vehicle
	{
		public int ID;
	}

	Vehicle selected = new Vehicle();

	// Read from the pref on each use, so the manager and the scripts reading the pref agree.
	public virtual Vehicle SelectedVehicle
	{
		get
		{
			selected.ID = PlayerPrefs.GetInt("Scooter");
			return selected;
		}
	}
}
