// Stand-in for the Unity engine: objects, game objects, components, behaviours and coroutine handles.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Object
	{
		static int nextId;
		internal readonly int id = ++nextId;
		internal bool destroyed;
		string objName = "";

		// Components share the name of their game object.
		public string name
		{
			get => this is Component c && (object)c.go != null ? c.go.objName : objName;
			set { if (this is Component c && (object)c.go != null) c.go.objName = value; else objName = value; }
		}

		// Unity's fake null: a destroyed object equals null and converts to false.
		public static implicit operator bool(Object o) => (object)o != null && !o.destroyed;

		public static bool operator ==(Object a, Object b)
		{
			bool an = (object)a == null, bn = (object)b == null;
			if (an && bn) return true;
			if (an) return b.destroyed;
			if (bn) return a.destroyed;
			return ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b) => !(a == b);
		public override bool Equals(object o) => o is Object other ? this == other : (o == null && destroyed);
		public override int GetHashCode() => id;
		public override string ToString() => name + " (" + GetType().FullName + ")";

		public static void Destroy(Object obj) => Engine.Destroy(obj);
		public static T Instantiate<T>(T original) where T : Object => (T)Engine.Clone(original, false, Vector3.zero, Quaternion.identity);
		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object => (T)Engine.Clone(original, true, position, rotation);
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool activeSelfFlag = true;
		string tagName = "Untagged";

		public int layer;

		public GameObject() : this("New Game Object") { }

		public GameObject(string name)
		{
			this.name = name;
			var t = new Transform();
			t.go = this;
			components.Add(t);
			Engine.objects.Add(this);
		}

		public Transform transform => (Transform)components[0];
		public GameObject gameObject => this;
		/// <summary>
		/// This stub takes any string as a tag; Unity throws when the tag is not defined in the
		/// project's tag list.
		/// </summary>
		public string tag { get => tagName; set => tagName = value; }
		public bool activeSelf => activeSelfFlag;

		public bool activeInHierarchy
		{
			get
			{
				for (Transform t = transform; (object)t != null; t = t.parentT)
					if (!t.go.activeSelfFlag) return false;
				return true;
			}
		}

		public bool active { set => SetActive(value); }

		public void SetActive(bool value)
		{
			if (destroyed || activeSelfFlag == value) return;
			bool before = activeInHierarchy;
			activeSelfFlag = value;
			if (before != activeInHierarchy) Engine.HierarchyChanged(this);
		}

		public Component GetComponent(Type type)
		{
			foreach (Component c in components)
				if (type.IsInstanceOfType(c)) return c;
			return null;
		}

		public T GetComponent<T>() => (T)(object)GetComponent(typeof(T));

		// By class name (the class or one of its bases).
		public Component GetComponent(string type)
		{
			foreach (Component c in components)
				for (Type t = c.GetType(); t != null; t = t.BaseType)
					if (t.Name == type) return c;
			return null;
		}

		// Depth first over this object and its children; only active objects count (as Unity).
		public Component GetComponentInChildren(Type type)
		{
			if (activeInHierarchy)
			{
				Component c = GetComponent(type);
				if ((object)c != null) return c;
			}
			foreach (Transform child in transform.children.ToArray())
			{
				Component c = child.go.GetComponentInChildren(type);
				if ((object)c != null) return c;
			}
			return null;
		}

		public T GetComponentInChildren<T>() => (T)(object)GetComponentInChildren(typeof(T));

		public Component GetComponentInParent(Type type)
		{
			for (Transform t = transform; (object)t != null; t = t.parentT)
			{
				if (!t.go.activeInHierarchy) continue;
				Component c = t.go.GetComponent(type);
				if ((object)c != null) return c;
			}
			return null;
		}

		// AddComponent(typeof(RectTransform)) replaces the plain Transform (values and children kept).
		// UI graphics and selectables get a RectTransform too, as Unity's RequireComponent does.
		public Component AddComponent(Type type) => Engine.AddComponent(this, type);
		public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

		public void SendMessage(string methodName) => Engine.SendMessage(this, methodName, null, false);
		public void SendMessage(string methodName, object value) => Engine.SendMessage(this, methodName, value, true);

		// A name, or a path "A/B/C" whose first element may sit anywhere ("/A/B": A must be a root).
		// Only objects active in the hierarchy are found.
		public static GameObject Find(string name) => Engine.Find(name);

		public static GameObject[] FindGameObjectsWithTag(string tag)
		{
			var found = new List<GameObject>();
			foreach (GameObject g in Engine.objects)
				if (!g.destroyed && g.tagName == tag && g.activeInHierarchy) found.Add(g);
			return found.ToArray();
		}
	}

	public class Component : Object
	{
		internal GameObject go;
		internal bool awoken, enabledState, started, deferred;

		public GameObject gameObject => go;
		public Transform transform => go.transform;
		/// <summary>
		/// This stub only reads the tag; Unity's Component.tag can also be set.
		/// </summary>
		public string tag { get => go.tag; }

		public Component GetComponent(Type type) => go.GetComponent(type);
		public T GetComponent<T>() => go.GetComponent<T>();
		public Component GetComponentInChildren(Type type) => go.GetComponentInChildren(type);
		public T GetComponentInChildren<T>() => go.GetComponentInChildren<T>();
		public Component GetComponentInParent(Type type) => go.GetComponentInParent(type);

		// Engine-side hooks for the built-in components (e.g. AudioSource.playOnAwake).
		internal virtual bool SelfEnabled => true;
		internal virtual void EngineOnEnable() { }
		internal virtual void EngineOnDisable() { }
	}

	public class Behaviour : Component
	{
		internal bool enabledFlag = true;

		/// <summary>
		/// This stub has no setter. Unity's Behaviour.enabled can be set, which runs OnEnable or
		/// OnDisable.
		/// </summary>
		public bool enabled
		{
			get => enabledFlag;
		}

		internal override bool SelfEnabled => enabledFlag;
	}

	public class MonoBehaviour : Behaviour
	{
		internal readonly List<Engine.Routine> routines = new List<Engine.Routine>();
		internal Engine.Messages msgs;

		public Coroutine StartCoroutine(IEnumerator routine)
		{
			if (routine == null) throw new NullReferenceException("routine is null");
			if (destroyed || !go.activeInHierarchy)
			{
				Debug.LogError("Coroutine couldn't be started because the the game object '" + name + "' is inactive!");
				return null;
			}
			return Engine.StartRoutine(this, routine).handle;
		}

		public Coroutine StartCoroutine_Auto(IEnumerator routine) => StartCoroutine(routine);
	}

	public sealed class Coroutine
	{
		internal Engine.Routine routine;
	}

	public sealed class WaitForSeconds
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	// The host loads the requested scene between frames.
	public class AsyncOperation { }

	[AttributeUsage(AttributeTargets.Class)]
	public sealed class ExecuteInEditMode : Attribute { }
}
