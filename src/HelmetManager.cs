using UnityEngine;

/// <summary>
/// The helmet the player has selected, kept in pref "Helmet".
/// </summary>
public class HelmetManager : Core.Singleton<HelmetManager>
{
	public class Helmet
	{
		public int ID;
	}

	Helmet selected = new Helmet();

	// Read from the pref on each use, so the manager and the scripts reading the pref agree.
	public virtual Helmet SelectedHelmet
	{
		get
		{
			selected.ID = PlayerPrefs.GetInt("Helmet");
			return selected;
		}
	}
}
