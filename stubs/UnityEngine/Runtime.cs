// Stand-in for the Unity engine: Time, Input (fed by Engine), PlayerPrefs (a file), Application and Debug.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;

namespace UnityEngine
{
	public static class Time
	{
		public static float timeScale { get; set; } = 1f;
		public static float deltaTime => Engine.FrameSeconds * timeScale;
		public static float time => (float)Engine.time;
		public static float realtimeSinceStartup => (float)Engine.realtime;
	}

	/// <summary>
	/// This stub defines only Escape, with the same value as in Unity.
	/// </summary>
	public enum KeyCode
	{
		Escape = 27
	}

	/// <summary>
	/// Unity's TouchPhase also has Canceled. This stub lacks it, so no touch here ends that way.
	/// </summary>
	public enum TouchPhase
	{
		Began,
		Moved,
		Stationary,
		Ended
	}

	public struct Touch
	{
		public int fingerId { get; set; }
		public Vector2 position { get; set; }
		public Vector2 deltaPosition { get; set; }
		public int tapCount { get; set; }
		public TouchPhase phase { get; set; }
	}

	// Keys and touches given to Engine.PressKey/SetTouches count during the next Engine.Step only.
	public static class Input
	{
		internal static readonly HashSet<KeyCode> pendingKeys = new HashSet<KeyCode>();
		internal static Touch[] pendingTouches = new Touch[0];
		static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>();
		static Touch[] current = new Touch[0];

		internal static void BeginFrame()
		{
			keys.Clear();
			keys.UnionWith(pendingKeys);
			pendingKeys.Clear();
			current = pendingTouches;
			pendingTouches = new Touch[0];
		}

		internal static void EndFrame()
		{
			keys.Clear();
			current = new Touch[0];
		}

		internal static void Clear()
		{
			EndFrame();
			pendingKeys.Clear();
			pendingTouches = new Touch[0];
		}

		public static bool GetKeyDown(KeyCode key) => keys.Contains(key);
		public static int touchCount => current.Length;
		public static Touch[] touches => (Touch[])current.Clone();

		public static Touch GetTouch(int index)
		{
			if (index < 0 || index >= current.Length) throw new ArgumentException("Index out of bounds.");
			return current[index];
		}
	}

	// Typed values by key in "prefs.txt" under Application.persistentDataPath, written on every set.
	public static class PlayerPrefs
	{
		static Dictionary<string, object> data;

		static string FilePath => Path.Combine(Application.persistentDataPath, "prefs.txt");

		internal static void Reload() { data = null; }

		static Dictionary<string, object> Data
		{
			get
			{
				if (data != null) return data;
				data = new Dictionary<string, object>();
				if (!File.Exists(FilePath)) return data;
				foreach (string line in File.ReadAllLines(FilePath))
				{
					string[] p = line.Split('\t');
					if (p.Length != 3) continue;
					string key = Unescape(p[1]);
					switch (p[0])
					{
						case "i": data[key] = int.Parse(p[2], CultureInfo.InvariantCulture); break;
						case "f": data[key] = float.Parse(p[2], CultureInfo.InvariantCulture); break;
						case "s": data[key] = Unescape(p[2]); break;
					}
				}
				return data;
			}
		}

		/// <summary>
		/// Unity keeps set values in memory until PlayerPrefs.Save or quit; this stub rewrites the
		/// whole file on every set.
		/// </summary>
		static void Set(string key, object value)
		{
			Data[key] = value;
			var sb = new StringBuilder();
			foreach (KeyValuePair<string, object> kv in data)
			{
				string v = kv.Value switch
				{
					int i => "i\t" + Escape(kv.Key) + "\t" + i.ToString(CultureInfo.InvariantCulture),
					float f => "f\t" + Escape(kv.Key) + "\t" + f.ToString("R", CultureInfo.InvariantCulture),
					_ => "s\t" + Escape(kv.Key) + "\t" + Escape((string)kv.Value)
				};
				sb.Append(v).Append('\n');
			}
			Directory.CreateDirectory(Application.persistentDataPath);
			File.WriteAllText(FilePath, sb.ToString());
		}

		static string Escape(string s) => s.Replace("\\", "\\\\").Replace("\t", "\\t").Replace("\n", "\\n").Replace("\r", "\\r");

		static string Unescape(string s)
		{
			if (s.IndexOf('\\') < 0) return s;
			var sb = new StringBuilder();
			for (int i = 0; i < s.Length; i++)
			{
				if (s[i] != '\\' || i + 1 == s.Length) { sb.Append(s[i]); continue; }
				char c = s[++i];
				sb.Append(c == 't' ? '\t' : c == 'n' ? '\n' : c == 'r' ? '\r' : c);
			}
			return sb.ToString();
		}

		public static void SetInt(string key, int value) => Set(key, value);
		public static void SetFloat(string key, float value) => Set(key, value);
		public static void SetString(string key, string value) => Set(key, value ?? "");

		// A key of another type reads as the default, as in Unity.
		public static int GetInt(string key, int defaultValue = 0) => Data.TryGetValue(key, out object v) && v is int i ? i : defaultValue;
		public static float GetFloat(string key, float defaultValue = 0f) => Data.TryGetValue(key, out object v) && v is float f ? f : defaultValue;
		public static string GetString(string key, string defaultValue = "") => Data.TryGetValue(key, out object v) && v is string s ? s : defaultValue;
	}

	public static class Application
	{
		// GAME_DATA_DIR if set, else ~/.local/share/hover-runner.
		public static string persistentDataPath
		{
			get
			{
				string dir = Environment.GetEnvironmentVariable("GAME_DATA_DIR");
				if (!string.IsNullOrEmpty(dir)) return dir;
				return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".local", "share", "hover-runner");
			}
		}

		// The host sees Engine.RequestedLevel and builds that scene.
		public static AsyncOperation LoadLevelAsync(string levelName)
		{
			Engine.RequestedLevel = levelName;
			return new AsyncOperation();
		}

		/// <summary>
		/// Unity closes the player; this stub only sets a flag for the host to read.
		/// </summary>
		public static void Quit() { Engine.QuitRequested = true; }
	}

	// Writes to stderr so it does not mix with the host's screen on stdout.
	public static class Debug
	{
		public static void LogError(object message) => Console.Error.WriteLine("Error: " + message);
	}
}
