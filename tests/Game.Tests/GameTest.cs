using System;
using System.IO;
using Host;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Game.Tests
{
	/// <summary>
	/// Each test starts the game as a new install: an empty prefs folder and an empty world.
	/// </summary>
	public abstract class GameTest : IDisposable
	{
		protected readonly string DataDir = Path.Combine(Path.GetTempPath(), "game-tests-" + Guid.NewGuid().ToString("N"));

		protected GameTest()
		{
			Directory.CreateDirectory(DataDir);
			Environment.SetEnvironmentVariable("GAME_DATA_DIR", DataDir);
			Engine.Reset();
		}

		protected static HostSession Boot()
		{
			return HostSession.Boot();
		}

		public void Dispose()
		{
			Engine.Reset();
			Directory.Delete(DataDir, true);
		}
	}
}
