namespace Core
{
	/// <summary>
	/// The version of this build, as shown on the loading screen.
	/// </summary>
	public class BuildInfo : Singleton<BuildInfo>
	{
		// The first install seeds pref "updateVersion" with this same version.
		public const string Version = "1.0";

		public virtual string GetVersionString()
		{
			return Version;
		}
	}
}
