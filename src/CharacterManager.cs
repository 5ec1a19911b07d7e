using UnityEngine;

/// <summary>
/// The rider (character) the player has selected, kept in pref "Character".
/// </summary>
public class CharacterManager : Core.Singleton<CharacterManager>
{
	public class Character
	{
		public int ID;
	}

	Character selected = new Character();

	// Read from the pref on each use, so the manager and the scripts reading the pref agree.
	public virtual Character SelectedCharacter
	{
		get
		{
			selected.ID = PlayerPrefs.GetInt("Character");
			return selected;
		}
	}
}
