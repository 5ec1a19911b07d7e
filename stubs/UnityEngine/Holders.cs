// Stand-in for the Unity engine: audio, animation, rendering and old GUI parts as plain value holders (nothing is drawn or heard).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Texture : Object { }

	public sealed class Sprite : Object { }

	public sealed class Material : Object
	{
		public void SetFloat(string name, float value) { }
	}

	public class Renderer : Component
	{
		public bool enabled { get; } = true;
		// Nothing is drawn: an enabled renderer of an active object counts as seen.
		public bool isVisible => enabled && go.activeInHierarchy;
	}

	public sealed class TextMesh : Component
	{
		public string text { get; set; } = "";
	}

	public sealed class AudioClip : Object
	{
		public float length { get; private set; }

		// A clip of that many samples; clips made otherwise have no known length and play until stopped.
		public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream)
			=> new AudioClip { name = name, length = frequency > 0 ? (float)lengthSamples / frequency : 0f };
	}

	public sealed class AudioSource : Behaviour
	{
		bool playing;
		double startedAt;

		public float volume { get; set; } = 1f;
		public float pitch { get; set; } = 1f;
		public bool loop { get; set; }
		public bool playOnAwake { get; set; } = true;
		public AudioClip clip { get; set; }

		// A clip of known length stops by itself unless looping (real time, like audio).
		public bool isPlaying
		{
			get
			{
				if (!playing || clip == null) return false;
				if (loop || clip.length <= 0f) return true;
				return Engine.realtime - startedAt < clip.length / Math.Max(Math.Abs(pitch), 0.01f);
			}
		}

		public void Play()
		{
			if (!enabledState) return;
			playing = true;
			startedAt = Engine.realtime;
		}

		public void Pause() { playing = false; }
		public void Stop() { playing = false; }

		internal override void EngineOnEnable() { if (playOnAwake && clip != null) Play(); }
		internal override void EngineOnDisable() { playing = false; }
	}

	public sealed class AudioListener : Behaviour
	{
		public static bool pause { get; set; }
	}

	// Parameters are kept; like Unity, they go back to defaults when the object is disabled.
	public sealed class Animator : Behaviour
	{
		readonly Dictionary<string, object> parameters = new Dictionary<string, object>();

		public float speed { get; set; } = 1f;
		public void SetBool(string name, bool value) { parameters[name] = value; }
		public void SetInteger(string name, int value) { parameters[name] = value; }
		public int GetInteger(string name) => parameters.TryGetValue(name, out object v) && v is int i ? i : 0;

		internal override void EngineOnDisable() { parameters.Clear(); }
	}

	public sealed class AnimationClip : Object
	{
		// Nothing is animated, so sampling changes no values.
		public void SampleAnimation(GameObject go, float time) { }
	}

	public sealed class AnimationState { }

	public sealed class Animation : Behaviour
	{
		public AnimationClip clip { get; set; }

		public bool Play()
		{
			if (clip == null || !enabledState) return false;
			return true;
		}

		public void Stop() { }
	}

	public sealed class GUIStyle
	{
		public int fontSize { get; set; }
		public bool wordWrap { get; set; }
	}

	public sealed class GUISkin : Object
	{
		readonly Dictionary<string, GUIStyle> styles = new Dictionary<string, GUIStyle>();

		// Styles are made on first ask (the skin asset is not rebuilt).
		public GUIStyle GetStyle(string styleName)
		{
			if (!styles.TryGetValue(styleName, out GUIStyle s)) styles[styleName] = s = new GUIStyle();
			return s;
		}
	}

	public sealed class GUITexture : Behaviour { }

	public sealed class Camera : Behaviour
	{
		// A portrait phone's view: 60 degrees high, 9:16.
		const float fieldOfView = 60f;
		const float aspect = 9f / 16f;

		// The first active camera tagged MainCamera, else the first active camera.
		public static Camera main
		{
			get
			{
				Camera first = null;
				foreach (Camera c in Engine.cameras)
				{
					if (c.destroyed || !c.enabledState) continue;
					if (c.go.tag == "MainCamera") return c;
					if ((object)first == null) first = c;
				}
				return first;
			}
		}

		// Perspective projection from the camera's transform; z is the distance along its forward.
		public Vector3 WorldToViewportPoint(Vector3 position)
		{
			Vector3 d = Quaternion.Inverse(transform.rotation) * (position - transform.position);
			float f = 1f / (float)Math.Tan(fieldOfView * Mathf.Deg2Rad * 0.5f);
			if (d.z == 0f) return new Vector3(0.5f, 0.5f, 0f);
			return new Vector3(0.5f + 0.5f * d.x * f / (aspect * d.z), 0.5f + 0.5f * d.y * f / d.z, d.z);
		}
	}
}
