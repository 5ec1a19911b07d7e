// Stand-in for the Unity engine: Transform (local values under a parent give the world values) and RectTransform.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Transform : Component, IEnumerable
	{
		internal Vector3 lp;
		internal Quaternion lr = Quaternion.identity;
		internal Vector3 ls = Vector3.one;
		internal Transform parentT;
		internal readonly List<Transform> children = new List<Transform>();

		internal Transform() { }

		public Vector3 localPosition { get => lp; set => lp = value; }
		public Vector3 localScale { get => ls; set => ls = value; }
		public Vector3 localEulerAngles { get => lr.eulerAngles; set => lr = Quaternion.Euler(value); }

		public Vector3 position
		{
			get => (object)parentT != null ? parentT.TransformPoint(lp) : lp;
			set => lp = (object)parentT != null ? parentT.InverseTransformPoint(value) : value;
		}

		public Quaternion rotation
		{
			get => (object)parentT != null ? parentT.rotation * lr : lr;
			set => lr = (object)parentT != null ? Quaternion.Inverse(parentT.rotation) * value : value;
		}

		public Vector3 eulerAngles { get => rotation.eulerAngles; }

		// Like Unity's, only exact without rotated non-uniform scale in the parents.
		public Vector3 lossyScale => (object)parentT != null ? Vector3.Scale(parentT.lossyScale, ls) : ls;

		public Vector3 forward { get => rotation * Vector3.forward; set => rotation = Quaternion.LookRotation(value); }
		public Vector3 up => rotation * Vector3.up;
		public Vector3 right => rotation * Vector3.right;

		internal Vector3 TransformPoint(Vector3 p)
		{
			Vector3 w = lp + lr * Vector3.Scale(ls, p);
			return (object)parentT != null ? parentT.TransformPoint(w) : w;
		}

		// A vector through rotation and scale of this transform and its parents.
		internal Vector3 TransformVector(Vector3 v)
		{
			Vector3 w = lr * Vector3.Scale(ls, v);
			return (object)parentT != null ? parentT.TransformVector(w) : w;
		}

		internal Vector3 InverseTransformPoint(Vector3 p)
		{
			if ((object)parentT != null) p = parentT.InverseTransformPoint(p);
			Vector3 v = Quaternion.Inverse(lr) * (p - lp);
			return new Vector3(Div(v.x, ls.x), Div(v.y, ls.y), Div(v.z, ls.z));
		}

		static float Div(float a, float b) => b == 0f ? 0f : a / b;

		// Setting the parent keeps the world position, rotation and scale, as in Unity.
		public Transform parent { get => parentT; set => SetParent(value, true); }

		internal void SetParent(Transform p, bool worldPositionStays)
		{
			if (p == null) p = null; // a destroyed parent counts as none
			if ((object)p == (object)parentT || destroyed) return;
			for (Transform t = p; (object)t != null; t = t.parentT)
				if ((object)t == this) { Debug.LogError("Cannot make " + name + " a child of its own descendant"); return; }
			Vector3 wp = position, ws = lossyScale;
			Quaternion wr = rotation;
			bool before = go.activeInHierarchy;
			parentT?.children.Remove(this);
			parentT = p;
			p?.children.Add(this);
			if (worldPositionStays)
			{
				position = wp;
				rotation = wr;
				Vector3 ps = (object)p != null ? p.lossyScale : Vector3.one;
				ls = new Vector3(Div(ws.x, ps.x), Div(ws.y, ps.y), Div(ws.z, ps.z));
			}
			if (before != go.activeInHierarchy) Engine.HierarchyChanged(go);
		}

		public Transform root
		{
			get
			{
				Transform t = this;
				while ((object)t.parentT != null) t = t.parentT;
				return t;
			}
		}

		public int childCount => children.Count;

		// A child by name or by path "A/B", active or not.
		public Transform Find(string n) => FindPath(n.Split('/'), 0, false);

		internal Transform FindPath(string[] parts, int i, bool activeOnly)
		{
			if (i >= parts.Length) return this;
			foreach (Transform c in children)
			{
				if (c.name != parts[i] || (activeOnly && !c.go.activeSelfFlag)) continue;
				Transform r = c.FindPath(parts, i + 1, activeOnly);
				if ((object)r != null) return r;
			}
			return null;
		}

		// Live, index based like Unity's: children moved away during the loop shift the rest.
		public IEnumerator GetEnumerator()
		{
			for (int i = 0; i < children.Count; i++) yield return children[i];
		}

		public void LookAt(Vector3 worldPosition, Vector3 worldUp)
		{
			Vector3 d = worldPosition - position;
			if (d.sqrMagnitude > 0f) rotation = Quaternion.LookRotation(d, worldUp);
		}

		public void RotateAround(Vector3 point, Vector3 axis, float angle)
		{
			Quaternion q = Quaternion.AngleAxis(angle, axis);
			position = point + q * (position - point);
			rotation = q * rotation;
		}
	}

	// Holds the UI size; anchoredPosition is the local x/y (anchors and pivot taken as centred).
	public sealed class RectTransform : Transform
	{
		Vector2 size = new Vector2(100f, 100f);

		public Vector2 sizeDelta { get => size; set => size = value; }

		internal RectTransform() { }

		public Vector2 anchoredPosition
		{
			get => new Vector2(lp.x, lp.y);
			set => lp = new Vector3(value.x, value.y, lp.z);
		}
	}
}
