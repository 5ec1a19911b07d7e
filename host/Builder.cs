using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace Host
{
	/// <summary>
	/// Makes the objects of a scene, as a scene file would hold them: objects at a path
	/// ("A/B/C", parents made as needed), their components, local positions, tags and layers.
	/// It remembers every object it made (active or not) by path, the root objects, and the
	/// objects that are screens (for printing what the screen shows).
	/// </summary>
	public sealed class Builder
	{
		readonly Dictionary<string, GameObject> byPath = new Dictionary<string, GameObject>();
		readonly List<GameObject> roots = new List<GameObject>();
		readonly List<GameObject> screens = new List<GameObject>();

		public IReadOnlyList<GameObject> Roots => roots;
		public IReadOnlyList<GameObject> Screens => screens;

		/// <summary>The object at this path, made (active, at local zero) if missing.</summary>
		public GameObject Obj(string path)
		{
			if (byPath.TryGetValue(path, out GameObject found)) return found;
			int cut = path.LastIndexOf('/');
			string name = cut < 0 ? path : path.Substring(cut + 1);
			var g = new GameObject(name);
			if (cut < 0)
				roots.Add(g);
			else
			{
				// Parenting keeps the world values, so the local ones are set after it.
				g.transform.parent = Obj(path.Substring(0, cut)).transform;
				g.transform.localPosition = Vector3.zero;
				g.transform.localEulerAngles = Vector3.zero;
				g.transform.localScale = Vector3.one;
			}
			byPath[path] = g;
			return g;
		}

		/// <summary>The object at this path (made if missing), placed at a local position.</summary>
		public GameObject Obj(string path, float x, float y, float z)
		{
			GameObject g = Obj(path);
			g.transform.localPosition = new Vector3(x, y, z);
			return g;
		}

		/// <summary>An object that starts inactive (a hidden screen, a prefab, a pickup in waiting).</summary>
		public GameObject Off(string path)
		{
			GameObject g = Obj(path);
			g.SetActive(false);
			return g;
		}

		public T Add<T>(string path) where T : Component => Obj(path).AddComponent<T>();

		/// <summary>The component of that type on the object, added if missing.</summary>
		public T Get<T>(string path) where T : Component
		{
			GameObject g = Obj(path);
			T c = g.GetComponent<T>();
			if ((object)c == null || !(c as Object)) c = g.AddComponent<T>();
			return c;
		}

		/// <summary>An object made by this builder, active or not (for wiring: it must exist).</summary>
		public GameObject At(string path)
		{
			if (byPath.TryGetValue(path, out GameObject g)) return g;
			throw new System.InvalidOperationException("scene has no object " + path);
		}

		/// <summary>An object made by this builder, active or not; null if none.</summary>
		public GameObject TryAt(string path) => byPath.TryGetValue(path, out GameObject g) ? g : null;

		public Text Text(string path, string text)
		{
			Text t = Get<Text>(path);
			t.text = text;
			return t;
		}

		public TextMesh TextMesh(string path, string text)
		{
			TextMesh t = Get<TextMesh>(path);
			t.text = text;
			return t;
		}

		/// <summary>A box collider in the object's local space, with the object's tag and layer.</summary>
		public BoxCollider Box(string path, Vector3 center, Vector3 size, string tag, int layer = 0)
		{
			GameObject g = Obj(path);
			BoxCollider b = g.AddComponent<BoxCollider>();
			b.center = center;
			b.size = size;
			g.tag = tag;
			g.layer = layer;
			return b;
		}

		/// <summary>Marks the object as a screen: the host names it when it is active.</summary>
		public GameObject Screen(GameObject g)
		{
			if (!screens.Contains(g)) screens.Add(g);
			return g;
		}

		public GameObject Screen(string path) => Screen(Obj(path));

		public bool IsScreen(GameObject g) => screens.Contains(g);

		/// <summary>Hierarchy path of an object ("A/B/C").</summary>
		public static string PathOf(GameObject g)
		{
			string path = g.name;
			for (Transform t = g.transform.parent; t != null; t = t.parent) path = t.name + "/" + path;
			return path;
		}
	}
}
