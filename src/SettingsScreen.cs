using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The settings screen's sound and music switches: each flips its pref ("sound", "music": 1 on,
/// 0 off), shows ON or OFF, and has the SoundController read the prefs again.
/// </summary>
public class SettingsScreen : MonoBehaviour
{
	public SoundController soundController;

	public Text soundText;

	public Text musicText;

	public virtual void OnEnable()
	{
		showSettings();
	}

	public virtual void toggleSound()
	{
		toggle("sound");
	}

	public virtual void toggleMusic()
	{
		toggle("music");
	}

	private void toggle(string key)
	{
		PlayerPrefs.SetInt(key, PlayerPrefs.GetInt(key) == 1 ? 0 : 1);
		soundController.getAudioSettings();
		showSettings();
	}

	private void showSettings()
	{
		soundText.text = PlayerPrefs.GetInt("sound") == 1 ? "ON" : "OFF";
		musicText.text = PlayerPrefs.GetInt("music") == 1 ? "ON" : "OFF";
	}
}
