/*
 * Boots a fresh install and checks the loading screen's build version line, that a version.txt in
 * the data folder overrides it, and the main menu's zero high score.
 */
using System.IO;
using Xunit;

namespace Game.Tests
{
	public class BootTests : GameTest
	{
		[Fact]
		public void LoadingShowsBuildVersionThenMainMenuWithHighScore()
		{
			var session = Boot();
			Assert.Contains("AppVersion: " + Core.Singleton<Core.BuildInfo>.Instance.GetVersionString(), session.LoadingScreen);
			Assert.Contains("HighScoreText: 0", session.Screen());
		}

		[Fact]
		public void VersionFileInDataFolderTakesPrecedence()
		{
			File.WriteAllText(Path.Combine(DataDir, "version.txt"), "9.9-test");
			Assert.Contains("AppVersion: 9.9-test", Boot().LoadingScreen);
		}
	}
}
