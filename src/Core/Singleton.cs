using UnityEngine;

namespace Core
{
	/// <summary>
	/// One instance per type, made on first touch of Instance on an object of its own.
	/// </summary>
	public class Singleton<T> : MonoBehaviour where T : MonoBehaviour
	{
		private static T instance;

		public static T Instance
		{
			get
			{
				if (!instance)
				{
					instance = (T)new GameObject(typeof(T).Name).AddComponent(typeof(T));
				}
				return instance;
			}
		}
	}
}
