// Stand-in for the Unity engine: the frame driver the host calls (lifecycle, messages, coroutines, triggers, cloning).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		public static float FrameSeconds = 1f / 30f;
		public static string RequestedLevel;
		public static bool QuitRequested;
		// Exceptions thrown by scripts: logged to stderr and skipped, as Unity does, and kept here.
		public static readonly List<Exception> Errors = new List<Exception>();

		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
		internal static readonly List<Collider> colliders = new List<Collider>();
		internal static readonly List<Camera> cameras = new List<Camera>();
		static readonly List<Routine> routines = new List<Routine>();
		static readonly List<Component> pending = new List<Component>();
		static HashSet<long> touching = new HashSet<long>();
		static bool loading, dirty;
		internal static int frame;
		internal static double time, realtime;

		public static void PressKey(KeyCode key) => Input.pendingKeys.Add(key);
		public static void SetTouches(params Touch[] t) => Input.pendingTouches = t ?? new Touch[0];

		// Objects made inside build get Awake/OnEnable only after build returns, in creation order.
		public static void LoadScene(Action build)
		{
			if (loading) { build(); return; }
			loading = true;
			try { build(); }
			finally
			{
				loading = false;
				Component[] list = pending.ToArray();
				pending.Clear();
				foreach (Component c in list) c.deferred = false;
				foreach (Component c in list) Refresh(c);
			}
		}

		// One frame: pending Start, Update, coroutines, trigger enters, LateUpdate; then time advances.
		public static void Step()
		{
			frame++;
			Compact();
			Input.BeginFrame();
			MonoBehaviour[] snap = behaviours.ToArray();
			foreach (MonoBehaviour b in snap)
				if (!b.destroyed && b.enabledState && !b.started)
				{
					b.started = true;
					Call(b, b.msgs.Start, null);
				}
			foreach (MonoBehaviour b in snap)
				if (b.msgs.Update != null && !b.destroyed && b.enabledState && b.started) Call(b, b.msgs.Update, null);
			RunRoutines();
			RunTriggers();
			foreach (MonoBehaviour b in snap)
				if (b.msgs.LateUpdate != null && !b.destroyed && b.enabledState && b.started) Call(b, b.msgs.LateUpdate, null);
			time += Time.deltaTime;
			realtime += FrameSeconds;
			Input.EndFrame();
		}

		public static void Reset()
		{
			foreach (GameObject g in objects) MarkDestroyed(g);
			objects.Clear();
			behaviours.Clear();
			colliders.Clear();
			cameras.Clear();
			foreach (Routine r in routines) r.done = true;
			routines.Clear();
			pending.Clear();
			touching.Clear();
			loading = false;
			dirty = false;
			frame = 0;
			time = realtime = 0;
			Time.timeScale = 1f;
			Input.Clear();
			RequestedLevel = null;
			QuitRequested = false;
			AudioListener.pause = false;
			PlayerPrefs.Reload();
			Errors.Clear();
		}

		static void Compact()
		{
			if (!dirty) return;
			dirty = false;
			objects.RemoveAll(o => o.destroyed);
			behaviours.RemoveAll(o => o.destroyed);
			colliders.RemoveAll(o => o.destroyed);
			cameras.RemoveAll(o => o.destroyed);
		}

		internal static void LogException(Exception e)
		{
			Errors.Add(e);
			Console.Error.WriteLine(e);
		}

		static void Call(MonoBehaviour b, MethodInfo m, object[] args)
		{
			if (m == null) return;
			object r;
			try { r = m.Invoke(b, BindingFlags.DoNotWrapExceptions, null, args, null); }
			catch (Exception e) { LogException(e); return; }
			// Message methods returning IEnumerator run as coroutines, as in Unity.
			if (r is IEnumerator e2 && !b.destroyed && b.go.activeInHierarchy) StartRoutine(b, e2);
		}

		// ---- lifecycle ----

		internal static void Refresh(Component c)
		{
			if (c.destroyed || c.deferred) return;
			MonoBehaviour b = c as MonoBehaviour;
			bool active = c.go.activeInHierarchy;
			if (active && !c.awoken)
			{
				c.awoken = true;
				if ((object)b != null) Call(b, b.msgs.Awake, null);
				if (c.destroyed) return;
				active = c.go.activeInHierarchy;
			}
			bool want = active && c.SelfEnabled;
			if (want && !c.enabledState)
			{
				c.enabledState = true;
				c.EngineOnEnable();
				if ((object)b != null) Call(b, b.msgs.OnEnable, null);
			}
			else if (!want && c.enabledState)
			{
				c.enabledState = false;
				c.EngineOnDisable();
				if ((object)b != null) Call(b, b.msgs.OnDisable, null);
			}
			if ((object)b != null && b.routines.Count > 0 && !b.destroyed && !b.go.activeInHierarchy) StopRoutines(b);
		}

		internal static void HierarchyChanged(GameObject g)
		{
			foreach (Component c in g.components.ToArray()) Refresh(c);
			foreach (Transform t in g.transform.children.ToArray())
				if (t.go.activeSelfFlag) HierarchyChanged(t.go);
		}

		static void Attach(GameObject g, Component c)
		{
			c.go = g;
			g.components.Add(c);
			if (c is MonoBehaviour b) { b.msgs = Messages.Of(b.GetType()); behaviours.Add(b); }
			else if (c is Collider col) colliders.Add(col);
			else if (c is Camera cam) cameras.Add(cam);
			if (loading) { c.deferred = true; pending.Add(c); }
		}

		internal static Component AddComponent(GameObject g, Type type)
		{
			if (g.destroyed) return null;
			if (type == typeof(RectTransform)) return EnsureRect(g);
			if (type == typeof(Transform)) return g.transform;
			if (!typeof(Component).IsAssignableFrom(type) || type.IsAbstract)
			{
				Debug.LogError("AddComponent: " + type + " is not a component type");
				return null;
			}
			if (typeof(UI.Graphic).IsAssignableFrom(type) || typeof(UI.Selectable).IsAssignableFrom(type)) EnsureRect(g);
			var c = (Component)Activator.CreateInstance(type, true);
			Attach(g, c);
			Refresh(c);
			return c;
		}

		// Replaces the plain Transform by a RectTransform with the same values, parent and children.
		static RectTransform EnsureRect(GameObject g)
		{
			Transform old = g.transform;
			if (old is RectTransform r) return r;
			var rt = new RectTransform { go = g, lp = old.lp, lr = old.lr, ls = old.ls, parentT = old.parentT };
			if ((object)old.parentT != null) old.parentT.children[old.parentT.children.IndexOf(old)] = rt;
			foreach (Transform ch in old.children) { ch.parentT = rt; rt.children.Add(ch); }
			old.children.Clear();
			old.parentT = null;
			old.destroyed = true;
			g.components[0] = rt;
			return rt;
		}

		// ---- finding and messages ----

		internal static GameObject Find(string name)
		{
			if (name == null) return null;
			if (name.IndexOf('/') < 0)
			{
				foreach (GameObject g in objects)
					if (!g.destroyed && g.name == name && g.activeInHierarchy) return g;
				return null;
			}
			bool rooted = name[0] == '/';
			string[] parts = (rooted ? name.Substring(1) : name).Split('/');
			foreach (GameObject g in objects)
			{
				if (g.destroyed || g.name != parts[0] || (rooted && (object)g.transform.parentT != null) || !g.activeInHierarchy) continue;
				Transform t = g.transform.FindPath(parts, 1, true);
				if ((object)t != null) return t.go;
			}
			return null;
		}

		internal static void SendMessage(GameObject g, string name, object value, bool hasArg)
		{
			// As in Unity, inactive objects get no messages.
			if (g.destroyed || !g.activeInHierarchy) return;
			bool received = false;
			foreach (Component c in g.components.ToArray())
			{
				if (!(c is MonoBehaviour b) || b.destroyed) continue;
				MethodInfo m = b.msgs.ForMessage(name, value, hasArg);
				if (m == null) continue;
				received = true;
				Call(b, m, m.GetParameters().Length == 1 ? new[] { value } : null);
			}
			if (!received) Debug.LogError("SendMessage " + name + " has no receiver!");
		}

		internal sealed class Messages
		{
			static readonly Dictionary<Type, Messages> cache = new Dictionary<Type, Messages>();
			readonly Type type;
			readonly Dictionary<string, List<MethodInfo>> byName = new Dictionary<string, List<MethodInfo>>();
			internal readonly MethodInfo Awake, Start, Update, LateUpdate, OnEnable, OnDisable, OnTriggerEnter;

			internal static Messages Of(Type t)
			{
				if (!cache.TryGetValue(t, out Messages m)) cache[t] = m = new Messages(t);
				return m;
			}

			Messages(Type t)
			{
				type = t;
				Awake = First("Awake");
				Start = First("Start");
				Update = First("Update");
				LateUpdate = First("LateUpdate");
				OnEnable = First("OnEnable");
				OnDisable = First("OnDisable");
				foreach (MethodInfo m in Named("OnTriggerEnter"))
				{
					ParameterInfo[] p = m.GetParameters();
					if (p.Length == 1 && p[0].ParameterType.IsAssignableFrom(typeof(Collider))) { OnTriggerEnter = m; break; }
				}
			}

			MethodInfo First(string name)
			{
				foreach (MethodInfo m in Named(name))
					if (m.GetParameters().Length == 0) return m;
				return null;
			}

			// Methods of that name, public or not, most derived first, up to MonoBehaviour.
			List<MethodInfo> Named(string name)
			{
				if (byName.TryGetValue(name, out List<MethodInfo> list)) return list;
				list = new List<MethodInfo>();
				for (Type t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
					foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
						if (m.Name == name && !m.IsGenericMethodDefinition) list.Add(m);
				byName[name] = list;
				return list;
			}

			internal MethodInfo ForMessage(string name, object value, bool hasArg)
			{
				List<MethodInfo> list = Named(name);
				if (hasArg)
					foreach (MethodInfo m in list)
					{
						ParameterInfo[] p = m.GetParameters();
						if (p.Length == 1 && (value == null ? !p[0].ParameterType.IsValueType : p[0].ParameterType.IsInstanceOfType(value))) return m;
					}
				foreach (MethodInfo m in list)
					if (m.GetParameters().Length == 0) return m;
				return null;
			}
		}

		// ---- destroy and clone ----

		internal static void Destroy(Object o)
		{
			// Destruction takes effect at once here, as with DestroyImmediate. Unity's Destroy
			// waits until after the current Update loop, and it also calls OnDestroy, a message
			// this engine never sends.
			if (!o) return;
			dirty = true;
			if (o is GameObject g)
			{
				if (g.activeInHierarchy) { g.activeSelfFlag = false; HierarchyChanged(g); }
				Transform t = g.transform;
				t.parentT?.children.Remove(t);
				t.parentT = null;
				MarkDestroyed(g);
			}
			else if (o is Transform)
				Debug.LogError("Can't destroy Transform component of '" + o.name + "'. Destroy the game object instead.");
			else if (o is Component c)
			{
				if (c.enabledState)
				{
					c.enabledState = false;
					c.EngineOnDisable();
					if (c is MonoBehaviour b) Call(b, b.msgs.OnDisable, null);
				}
				if (c is MonoBehaviour mb) StopRoutines(mb);
				c.go.components.Remove(c);
				c.destroyed = true;
			}
			else o.destroyed = true;
		}

		static void MarkDestroyed(GameObject g)
		{
			g.destroyed = true;
			foreach (Component c in g.components)
			{
				c.destroyed = true;
				if (c is MonoBehaviour b) StopRoutines(b);
			}
			foreach (Transform t in g.transform.children) MarkDestroyed(t.go);
		}

		internal static Object Clone(Object original, bool placed, Vector3 position, Quaternion rotation)
		{
			if (!original) throw new ArgumentException("The Object you want to instantiate is null.");
			GameObject src = original as GameObject ?? (original as Component)?.go;
			if ((object)src == null)
			{
				// Assets (materials, clips...): a plain copy.
				var copy = (Object)Activator.CreateInstance(original.GetType(), true);
				CopyFields(original, copy, new Dictionary<Object, Object>());
				copy.name = original.name + "(Clone)";
				return copy;
			}
			var map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
			GameObject clone = CloneTree(src, map);
			clone.name = src.name + "(Clone)";
			Transform ct = clone.transform;
			if (placed) { ct.lp = position; ct.lr = rotation; }
			else { ct.lp = src.transform.position; ct.lr = src.transform.rotation; }
			foreach (KeyValuePair<Object, Object> pair in map)
				if (pair.Key is Component sc && !(sc is Transform)) CopyFields(sc, pair.Value, map);
			var created = new List<Component>();
			CollectComponents(clone, created);
			if (loading)
				foreach (Component c in created) { c.deferred = true; pending.Add(c); }
			else if (clone.activeInHierarchy)
				HierarchyChanged(clone);
			return map[original];
		}

		static GameObject CloneTree(GameObject src, Dictionary<Object, Object> map)
		{
			var g = new GameObject(src.name) { tag = src.tag, layer = src.layer };
			g.activeSelfFlag = src.activeSelfFlag;
			map[src] = g;
			Transform st = src.transform;
			Transform t = st is RectTransform sr ? new RectTransform { go = g, sizeDelta = sr.sizeDelta } : g.transform;
			g.components[0] = t;
			t.lp = st.lp;
			t.lr = st.lr;
			t.ls = st.ls;
			map[st] = t;
			foreach (Component sc in src.components)
			{
				if (sc is Transform) continue;
				var c = (Component)Activator.CreateInstance(sc.GetType(), true);
				c.go = g;
				g.components.Add(c);
				if (c is MonoBehaviour b) { b.msgs = Messages.Of(b.GetType()); behaviours.Add(b); }
				else if (c is Collider col) colliders.Add(col);
				else if (c is Camera cam) cameras.Add(cam);
				if (sc is Behaviour sb) ((Behaviour)c).enabledFlag = sb.enabledFlag;
				map[sc] = c;
			}
			foreach (Transform sch in st.children)
			{
				GameObject ch = CloneTree(sch.go, map);
				ch.transform.parentT = t;
				t.children.Add(ch.transform);
			}
			return g;
		}

		static void CollectComponents(GameObject g, List<Component> into)
		{
			into.AddRange(g.components);
			foreach (Transform t in g.transform.children) CollectComponents(t.go, into);
		}

		static readonly Dictionary<Type, List<FieldInfo>> fieldCache = new Dictionary<Type, List<FieldInfo>>();

		// Every instance field, public or private, of the script and built-in component classes;
		// the engine's own bookkeeping in Object/Component/Behaviour/MonoBehaviour is left out.
		static List<FieldInfo> FieldsOf(Type type)
		{
			if (fieldCache.TryGetValue(type, out List<FieldInfo> list)) return list;
			list = new List<FieldInfo>();
			for (Type t = type; t != null && t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component) && t != typeof(Object); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (!typeof(Delegate).IsAssignableFrom(f.FieldType)) list.Add(f);
			fieldCache[type] = list;
			return list;
		}

		static void CopyFields(Object src, Object dst, Dictionary<Object, Object> map)
		{
			// Every instance field is copied, including private fields and those Unity does not
			// serialize, such as dictionaries. Unity's Instantiate carries over only serialized
			// fields.
			foreach (FieldInfo f in FieldsOf(src.GetType()))
				f.SetValue(dst, Remap(f.GetValue(src), map));
		}

		// References into the cloned hierarchy point at the clone's own; arrays and lists are
		// copied (elements remapped, not cloned); anything else is shared.
		static object Remap(object v, Dictionary<Object, Object> map)
		{
			switch (v)
			{
				case null: return null;
				case Object o: return map.TryGetValue(o, out Object m) ? m : o;
				case System.Array a:
					var ac = (System.Array)a.Clone();
					if (a.Rank == 1 && !a.GetType().GetElementType().IsValueType)
						for (int i = 0; i < ac.Length; i++) ac.SetValue(Remap(ac.GetValue(i), map), i);
					return ac;
			}
			Type t = v.GetType();
			if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))
			{
				var list = (IList)Activator.CreateInstance(t);
				foreach (object e in (IList)v) list.Add(Remap(e, map));
				return list;
			}
			if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(Dictionary<,>))
				return Activator.CreateInstance(t, v);
			// Unity gives the clone its own copy of each serializable class object held in a
			// serialized field. Here the clone shares the same object.
			return v;
		}

		// ---- coroutines ----

		internal sealed class Routine
		{
			internal MonoBehaviour owner;
			internal IEnumerator it;
			internal Coroutine handle;
			internal int mode; // 0 next frame, 1 seconds, 2 waiting for another routine
			internal double remaining;
			internal int lastFrame;
			internal bool done;
			internal List<Routine> waiters;
		}

		internal static Routine StartRoutine(MonoBehaviour owner, IEnumerator it)
		{
			var r = new Routine { owner = owner, it = it };
			r.handle = new Coroutine { routine = r };
			routines.Add(r);
			owner.routines.Add(r);
			Advance(r);
			return r;
		}

		static void Advance(Routine r)
		{
			r.lastFrame = frame;
			object cur;
			try
			{
				if (!r.it.MoveNext()) { Finish(r); return; }
				cur = r.it.Current;
			}
			catch (Exception e) { LogException(e); Finish(r); return; }
			if (r.done) return;
			// Any yielded value other than WaitForSeconds, an unfinished Coroutine or an
			// IEnumerator resumes on the next frame. Unity resumes WaitForEndOfFrame later in the
			// same frame.
			r.mode = 0;
			switch (cur)
			{
				case WaitForSeconds w:
					r.mode = 1;
					r.remaining = w.seconds;
					break;
				case Coroutine c when c.routine != null && !c.routine.done:
					WaitFor(r, c.routine);
					break;
				case IEnumerator e:
					Routine child = StartRoutine(r.owner, e);
					if (!child.done) WaitFor(r, child);
					break;
			}
		}

		static void WaitFor(Routine r, Routine child)
		{
			r.mode = 2;
			(child.waiters ??= new List<Routine>()).Add(r);
		}

		static void Finish(Routine r)
		{
			r.done = true;
			r.owner.routines.Remove(r);
			if (r.waiters != null)
				foreach (Routine w in r.waiters)
					if (!w.done) Advance(w);
		}

		static void StopRoutines(MonoBehaviour b)
		{
			foreach (Routine r in b.routines) r.done = true;
			b.routines.Clear();
		}

		static void RunRoutines()
		{
			foreach (Routine r in routines.ToArray())
			{
				if (r.done || r.lastFrame == frame) continue;
				if (r.mode == 0) Advance(r);
				else if (r.mode == 1)
				{
					r.remaining -= Time.deltaTime;
					if (r.remaining <= 1e-6) Advance(r);
				}
			}
			routines.RemoveAll(r => r.done);
		}

		// ---- triggers ----

		static void RunTriggers()
		{
			// Any two overlapping box colliders that are enabled, active and on different objects
			// get OnTriggerEnter once when their contact begins. Unity also requires one of the
			// colliders to be marked isTrigger and a Rigidbody on one side. It tests every
			// collider shape, works in the physics step, and also sends OnTriggerStay and
			// OnTriggerExit, neither of which is sent here.
			var cs = new List<Collider>();
			var lo = new List<Vector3>();
			var hi = new List<Vector3>();
			foreach (Collider c in colliders)
				if (c is BoxCollider && !c.destroyed && c.enabled && c.go.activeInHierarchy)
				{
					Bounds b = c.WorldBounds();
					cs.Add(c);
					lo.Add(b.min);
					hi.Add(b.max);
				}
			// Sweep along the axis where the boxes spread most (the road's length, usually).
			int n = cs.Count, axis = 0;
			if (n > 1)
			{
				Vector3 a0 = lo[0], a1 = lo[0];
				foreach (Vector3 v in lo)
				{
					a0 = new Vector3(Math.Min(a0.x, v.x), Math.Min(a0.y, v.y), Math.Min(a0.z, v.z));
					a1 = new Vector3(Math.Max(a1.x, v.x), Math.Max(a1.y, v.y), Math.Max(a1.z, v.z));
				}
				Vector3 spread = a1 - a0;
				axis = spread.z >= spread.x && spread.z >= spread.y ? 2 : spread.y > spread.x ? 1 : 0;
			}
			float[] key0 = new float[n], key1 = new float[n];
			int[] order = new int[n];
			for (int i = 0; i < n; i++)
			{
				order[i] = i;
				key0[i] = axis == 0 ? lo[i].x : axis == 1 ? lo[i].y : lo[i].z;
				key1[i] = axis == 0 ? hi[i].x : axis == 1 ? hi[i].y : hi[i].z;
			}
			System.Array.Sort((float[])key0.Clone(), order);
			var now = new HashSet<long>();
			var entered = new List<(Collider, Collider)>();
			for (int oi = 0; oi < n; oi++)
			{
				int i = order[oi];
				Vector3 l1 = lo[i], h1 = hi[i];
				for (int oj = oi + 1; oj < n && key0[order[oj]] <= key1[i]; oj++)
				{
					int j = order[oj];
					Vector3 l2 = lo[j], h2 = hi[j];
					if (l1.x > h2.x || l2.x > h1.x || l1.y > h2.y || l2.y > h1.y || l1.z > h2.z || l2.z > h1.z) continue;
					Collider a = cs[i], b = cs[j];
					if ((object)a.go == b.go) continue;
					long key = a.id < b.id ? ((long)a.id << 32) | (uint)b.id : ((long)b.id << 32) | (uint)a.id;
					now.Add(key);
					if (!touching.Contains(key)) entered.Add((a, b));
				}
			}
			touching = now;
			foreach ((Collider a, Collider b) in entered)
			{
				SendTrigger(a, b);
				SendTrigger(b, a);
			}
		}

		// Sent to every script of the object, enabled or not (as Unity does).
		static void SendTrigger(Collider self, Collider other)
		{
			if (self.destroyed || other.destroyed || !self.go.activeInHierarchy) return;
			foreach (Component c in self.go.components.ToArray())
				if (c is MonoBehaviour b && !b.destroyed && b.msgs.OnTriggerEnter != null && b.go.activeInHierarchy)
					Call(b, b.msgs.OnTriggerEnter, new object[] { other });
		}
	}
}
