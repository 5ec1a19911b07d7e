using UnityEngine;

namespace Core
{
	/// <summary>
	/// Whether the player must update: pref "forceUpdate" is 1 and pref "updateVersion" is newer
	/// than this build. Both prefs are seeded on first install and belong to the remote config.
	/// </summary>
	public class ForceUpdate : Singleton<ForceUpdate>
	{
		/// <summary>
		/// At boot: once this build has reached the announced version, the force flag is spent.
		/// </summary>
		public virtual void SetUpdateNotification()
		{
			if (PlayerPrefs.GetInt("forceUpdate") == 1 && !IsUpdateNewer())
				PlayerPrefs.SetInt("forceUpdate", 0);
		}

		public virtual bool ShouldUpdateBeForced()
		{
			return PlayerPrefs.GetInt("forceUpdate") == 1 && IsUpdateNewer();
		}

		bool IsUpdateNewer()
		{
			System.Version update;
			System.Version build;
			return System.Version.TryParse(PlayerPrefs.GetString("updateVersion"), out update)
				&& System.Version.TryParse(Singleton<BuildInfo>.Instance.GetVersionString(), out build)
				&& update > build;
		}
	}
}
