// Stand-in for the UnityScript runtime library (UnityScript.Lang): the growable Array and the helpers converted scripts call.
using System.Collections;
using System.Collections.Generic;

namespace UnityScript.Lang
{
	public class Array
	{
		readonly List<object> items = new List<object>();

		public Array() { }
		public Array(params object[] items) { this.items.AddRange(items); }

		public int length => items.Count;

		// Setting past the end grows the array with nulls.
		public object this[int index]
		{
			get => items[index];
			set
			{
				while (items.Count <= index) items.Add(null);
				items[index] = value;
			}
		}

		public void RemoveAt(int index) => items.RemoveAt(index);
	}

	public static class UnityBuiltins
	{
		// Truncates toward zero, as UnityScript's parseInt(float).
		public static int parseInt(float value) => (int)value;
	}

	public static class UnityRuntimeServices
	{
		public static IEnumerator GetEnumerator(object obj)
		{
			if (obj == null) return new object[0].GetEnumerator();
			if (obj is IEnumerator e) return e;
			return ((IEnumerable)obj).GetEnumerator();
		}

		// Writes a changed loop variable back into the collection in UnityScript; the two converted
		// loops never change it, and a Transform or List enumerator has nothing to write to.
		public static void Update(IEnumerator e, object newValue) { }
	}
}
