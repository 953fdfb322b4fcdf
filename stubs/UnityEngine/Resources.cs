// Stand-in for the Unity engine: Resources.Load of prefabs the host registered, else blank placeholders.
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Resources
	{
		// Prefab templates by path, as the host builds them; they are taken out of the scene.
		public static readonly Dictionary<string, GameObject> Prefabs = new Dictionary<string, GameObject>();
		static readonly Dictionary<string, Object> loaded = new Dictionary<string, Object>();

		internal static void DetachPrefabs()
		{
			foreach (GameObject go in Prefabs.Values)
				if (!go.isTemplate)
					Engine.Detach(go);
		}

		public static Object Load(string path)
		{
			return Load<GameObject>(path);
		}

		public static T Load<T>(string path) where T : Object
		{
			GameObject prefab;
			if (typeof(T) == typeof(GameObject) && Prefabs.TryGetValue(path, out prefab))
			{
				if (!prefab.isTemplate)
					Engine.Detach(prefab);
				return (T)(Object)prefab;
			}
			Object o;
			string key = typeof(T).Name + ":" + path;
			if (loaded.TryGetValue(key, out o) && o is T)
				return (T)o;
			if (typeof(T) == typeof(GameObject) || typeof(T) == typeof(Object))
			{
				GameObject go = new GameObject(path.Substring(path.LastIndexOf('/') + 1), false, true);
				go.isPlaceholder = true;
				go.isTemplate = true;
				o = go;
			}
			else
			{
				o = (Object)System.Activator.CreateInstance(typeof(T), true);
				o.name = path;
			}
			loaded[key] = o;
			return (T)o;
		}
	}
}
