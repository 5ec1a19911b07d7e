using System;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using System.Text;
using UnityEngine;
using UnityEngine.UI;

namespace Host
{
	/// <summary>
	/// One run of the game on the stand-in engine, as the player sees it: boots the loading
	/// scene and then the Main scene, takes commands (one a line) and tells what the screen shows.
	/// The host does the engine's part only: it builds the scenes, steps frames, feeds touches and
	/// keys, and presses buttons by sending their message to the object (SendMessage).
	/// </summary>
	public class HostSession
	{
		// Longest the loading scene may take to ask for "Main" (load waits 2 s).
		const float MaxLoadSeconds = 10f;

		// Touches: a swipe moves this far from the middle of a 1080x1920 screen (droneScript
		// takes more than 15 pixels on one axis as a swipe).
		static readonly Vector2 ScreenMiddle = new Vector2(540f, 960f);
		const float SwipePixels = 100f;

		Builder current;
		bool quit;
		int errorsSeen;

		/// <summary>The Main scene's objects (null until it is built).</summary>
		public MainScene Scene { get; private set; }

		/// <summary>What the loading screen showed once it had started.</summary>
		public string LoadingScreen { get; private set; }

		/// <summary>True after "quit" or when the game asked to quit (Application.Quit).</summary>
		public bool Ended => quit || Engine.QuitRequested;

		public static HostSession Boot()
		{
			var session = new HostSession();
			Builder load = null;
			Engine.LoadScene(() => load = LoadScene.Build());
			session.current = load;
			int maxFrames = (int)Math.Ceiling(MaxLoadSeconds / Engine.FrameSeconds);
			for (int frame = 0; Engine.RequestedLevel != "Main"; frame++)
			{
				if (frame >= maxFrames)
					throw new InvalidOperationException("the loading scene did not ask for the Main scene");
				Engine.Step();
				if (frame == 0) session.LoadingScreen = session.Screen();
			}
			// As Unity replaces the scene: the loading scene's objects go, the objects made at run
			// time (the singletons) stay.
			foreach (GameObject root in load.Roots) UnityEngine.Object.Destroy(root);
			Engine.RequestedLevel = null;
			MainScene main = null;
			Engine.LoadScene(() => main = MainScene.Build());
			session.Scene = main;
			session.current = main.B;
			Engine.Step();
			return session;
		}

		/// <summary>Runs one command and returns what the screen shows after it.</summary>
		public string Run(string command)
		{
			string[] words = (command ?? "").Trim().Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
			if (words.Length == 0) return Screen();
			string problem = null;
			switch (words[0].ToLowerInvariant())
			{
				case "wait":
					if (words.Length != 2 || !float.TryParse(words[1], NumberStyles.Float, CultureInfo.InvariantCulture, out float seconds) || seconds < 0f)
						problem = "usage: wait SECONDS";
					else
						Wait(seconds);
					break;
				case "swipe":
					problem = words.Length == 2 ? Swipe(words[1].ToLowerInvariant()) : "usage: swipe left|right|up|down";
					break;
				case "tap":
					int taps = 1;
					if (words.Length > 2 || (words.Length == 2 && (!int.TryParse(words[1], out taps) || taps < 1)))
						problem = "usage: tap [COUNT]";
					else
						Tap(taps);
					break;
				case "key":
					if (words.Length == 2 && words[1].ToLowerInvariant() == "escape")
					{
						Engine.PressKey(KeyCode.Escape);
						Step();
					}
					else
						problem = "usage: key escape";
					break;
				case "click":
					problem = words.Length >= 3 ? Click(words[1], words[2], words.Length > 3 ? string.Join(" ", words, 3, words.Length - 3) : null) : "usage: click OBJECT/PATH method [arg]";
					break;
				case "quit":
					quit = true;
					return "bye";
				default:
					problem = "unknown command; commands: wait SECONDS, swipe left|right|up|down, tap [COUNT], key escape, click OBJECT/PATH method [arg], quit";
					break;
			}
			return problem == null ? Screen() : "error: " + problem + "\n" + Screen();
		}

		void Step()
		{
			if (Ended) return;
			Engine.Step();
			EndClips();
		}

		void Wait(float seconds)
		{
			int frames = (int)Math.Round(seconds / Engine.FrameSeconds);
			for (int i = 0; i < frames && !Ended; i++) Step();
		}

		// The animation events at the end of the scene's clips, which the stand-in does not play:
		// the object, its message, and the clip's length in unscaled seconds from when the object
		// comes on (the countdown runs while time is stopped). A clip with no message switches its
		// object off at its end.
		static readonly (string path, string message, float seconds)[] ClipEnds =
		{
			("CountDown/Counter", "Disable", Inspector.Ui.CountDownSeconds),
			("WhiteFade", "disable", Inspector.Ui.WhiteFadeSeconds),
			("GameScreen/Panel/TaskCompletionPopUp", null, Inspector.Ui.TaskNoticeSeconds),
		};
		readonly float[] clipTimes = new float[ClipEnds.Length];

		void EndClips()
		{
			for (int i = 0; i < ClipEnds.Length; i++)
			{
				GameObject clip = current.TryAt(ClipEnds[i].path);
				if (clip == null || !clip.activeInHierarchy) { clipTimes[i] = 0f; continue; }
				clipTimes[i] += Engine.FrameSeconds;
				if (clipTimes[i] < ClipEnds[i].seconds) continue;
				clipTimes[i] = 0f;
				if (ClipEnds[i].message == null) clip.SetActive(false);
				else clip.SendMessage(ClipEnds[i].message);
			}
		}

		// A swipe as droneScript reads it: a touch begins, moves past the threshold on one axis
		// (its position against the start), and ends; one frame each.
		string Swipe(string direction)
		{
			Vector2 d;
			switch (direction)
			{
				case "left": d = new Vector2(-SwipePixels, 0f); break;
				case "right": d = new Vector2(SwipePixels, 0f); break;
				case "up": d = new Vector2(0f, SwipePixels); break;
				case "down": d = new Vector2(0f, -SwipePixels); break;
				default: return "usage: swipe left|right|up|down";
			}
			Touch(TouchPhase.Began, ScreenMiddle, Vector2.zero, 1);
			Touch(TouchPhase.Moved, ScreenMiddle + d, d, 1);
			Touch(TouchPhase.Ended, ScreenMiddle + d, Vector2.zero, 1);
			return null;
		}

		// Taps in one place; the n-th tap has tapCount n (a double tap is "tap 2").
		void Tap(int count)
		{
			for (int n = 1; n <= count; n++)
			{
				Touch(TouchPhase.Began, ScreenMiddle, Vector2.zero, n);
				Touch(TouchPhase.Ended, ScreenMiddle, Vector2.zero, n);
			}
		}

		void Touch(TouchPhase phase, Vector2 position, Vector2 delta, int tapCount)
		{
			if (Ended) return;
			Engine.SetTouches(new Touch { fingerId = 0, phase = phase, position = position, deltaPosition = delta, tapCount = tapCount });
			Step();
		}

		// What a button does: its handler message sent to the object. "SetActive true|false" is
		// the other thing a button's click list holds in a scene (switching an object, e.g. a
		// screen, on or off), so the object is then also looked up among the inactive ones.
		string Click(string path, string method, string arg)
		{
			if (method == "SetActive")
			{
				GameObject target = GameObject.Find(path) ?? current.TryAt(path);
				if (target == null) return "no object " + path;
				if (!bool.TryParse(arg, out bool on)) return "usage: click OBJECT/PATH SetActive true|false";
				target.SetActive(on);
				Step();
				return null;
			}
			GameObject receiver = GameObject.Find(path);
			if (receiver == null) return "no active object " + path;
			if (arg == null)
				receiver.SendMessage(method);
			else
				receiver.SendMessage(method, Argument(receiver, method, arg));
			Step();
			return null;
		}

		// The argument as the receiver's one-parameter method of that name takes it; without one,
		// the first of int, float, bool that parses, else the text.
		static object Argument(GameObject receiver, string method, string text)
		{
			foreach (Type type in typeof(UiManager).Assembly.GetTypes())
			{
				if (!typeof(MonoBehaviour).IsAssignableFrom(type) || receiver.GetComponent(type) == null) continue;
				foreach (MethodInfo m in type.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
				{
					ParameterInfo[] p = m.GetParameters();
					if (m.Name != method || p.Length != 1) continue;
					Type t = p[0].ParameterType;
					if (t == typeof(string) || t == typeof(object)) return text;
					if (t == typeof(bool)) return bool.Parse(text);
					if (t.IsEnum) return Enum.Parse(t, text, true);
					return Convert.ChangeType(text, t, CultureInfo.InvariantCulture);
				}
			}
			if (int.TryParse(text, NumberStyles.Integer, CultureInfo.InvariantCulture, out int i)) return i;
			if (float.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out float f)) return f;
			if (bool.TryParse(text, out bool b)) return b;
			return text;
		}

		/// <summary>
		/// What the screen shows: the active screens by name, the texts shown on each
		/// ("path: text"), and during a run the distance, coins and score.
		/// </summary>
		public string Screen()
		{
			var sb = new StringBuilder();
			var active = new List<GameObject>();
			foreach (GameObject s in current.Screens)
				if (s && s.activeInHierarchy) active.Add(s);
			sb.Append("screens:");
			foreach (GameObject s in active) sb.Append(' ').Append(s.name);
			if (active.Count == 0) sb.Append(" (none)");
			sb.Append('\n');
			foreach (GameObject s in active) Texts(s.transform, sb, true);
			if (Scene != null) Run(sb);
			if (Engine.Errors.Count > errorsSeen)
			{
				sb.Append("script errors: ").Append(Engine.Errors.Count - errorsSeen).Append(" (see stderr)\n");
				errorsSeen = Engine.Errors.Count;
			}
			return sb.ToString().TrimEnd('\n');
		}

		void Texts(Transform t, StringBuilder sb, bool top)
		{
			if (!t.gameObject.activeInHierarchy) return;
			// A screen inside a screen is listed on its own.
			if (!top && current.IsScreen(t.gameObject)) return;
			string shown = null;
			Text text = t.GetComponent<Text>();
			if (text != null && text.enabled) shown = text.text;
			TextMesh mesh = t.GetComponent<TextMesh>();
			if (mesh != null) shown = mesh.text;
			if (!string.IsNullOrEmpty(shown))
				sb.Append("  ").Append(Builder.PathOf(t.gameObject)).Append(": ").Append(shown.Replace("\n", " ")).Append('\n');
			foreach (Transform child in t) Texts(child, sb, false);
		}

		void Run(StringBuilder sb)
		{
			UiManager ui = Scene.UiManager;
			if (!ui || !ui.gameScreen) return;
			bool running = Core.Singleton<GameStateManager>.Instance.IsRunning;
			if (!running && !ui.gameScreen.activeInHierarchy) return;
			droneScript player = ui.droneScriptInstance;
			int distance = player ? (int)player.dist * 10 : 0;
			sb.Append("run: distance ").Append(distance)
				.Append("  coins ").Append(Core.Singleton<Metrics>.Instance.OneTimeCoinsCollected)
				.Append("  score ").Append(ui.finalto)
				.Append("  lane ").Append(player ? ((int)player.strap).ToString(CultureInfo.InvariantCulture) : "?");
			if (!running) sb.Append("  (not running)");
			if (Time.timeScale == 0f) sb.Append("  (time stopped)");
			else if (Time.timeScale < 1f) sb.Append("  (time slowed)");
			sb.Append('\n');
		}
	}
}
