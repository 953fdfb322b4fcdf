// Stand-in for the Unity engine: the base object, with Unity's "fake null", destroy and clone.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		static int nextId;
		internal int id = ++nextId;
		internal bool destroyed;
		string objectName = "";

		public virtual string name
		{
			get { return objectName; }
			set { objectName = value; }
		}

		public override string ToString()
		{
			// Unity writes the full type name with its namespace, as in "Cube
			// (UnityEngine.GameObject)", but only the short name is used here.
			return name + " (" + GetType().Name + ")";
		}

		public override bool Equals(object other)
		{
			return other is Object o ? this == o : other == null && destroyed;
		}

		public override int GetHashCode()
		{
			return id;
		}

		static bool IsNull(Object o)
		{
			return (object)o == null || o.destroyed;
		}

		public static bool operator ==(Object a, Object b)
		{
			bool an = IsNull(a), bn = IsNull(b);
			if (an || bn)
				return an && bn;
			return ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b)
		{
			return !(a == b);
		}

		public static implicit operator bool(Object o)
		{
			return !IsNull(o);
		}

		internal Object CloneRaw()
		{
			Object copy = (Object)MemberwiseClone();
			copy.id = ++nextId;
			copy.destroyed = false;
			return copy;
		}

		/// <summary>
		/// Only components are searched, so asking for GameObject gives null here, while Unity
		/// returns an active GameObject.
		/// </summary>
		public static Object FindObjectOfType(Type type)
		{
			foreach (GameObject go in Engine.objects)
			{
				if (go.destroyed || !go.activeInHierarchy)
					continue;
				foreach (Component c in go.components)
					if (!c.destroyed && type.IsInstanceOfType(c))
						return c;
			}
			return null;
		}

		public static Object[] FindObjectsOfType(Type type)
		{
			List<Object> found = new List<Object>();
			foreach (GameObject go in Engine.objects)
				if (!go.destroyed && go.activeInHierarchy)
					foreach (Component c in go.components)
						if (!c.destroyed && type.IsInstanceOfType(c))
							found.Add(c);
			return found.ToArray();
		}

		public static T FindObjectOfType<T>() where T : Object
		{
			return (T)FindObjectOfType(typeof(T));
		}

		public static Object Instantiate(Object original)
		{
			if (original is GameObject go)
				return Cloner.Clone(go);
			if (original is Component c)
			{
				Dictionary<Object, Object> map;
				Cloner.Clone(c.gameObject, out map);
				return map[c];
			}
			return original.CloneRaw();
		}

		public static T Instantiate<T>(T original) where T : Object
		{
			return (T)Instantiate((Object)original);
		}

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			Object copy = Instantiate(original);
			Transform t = copy is GameObject g ? g.transform : (copy as Component)?.transform;
			if (t != null)
			{
				t.position = position;
				t.rotation = rotation;
			}
			return copy;
		}

		public static void Destroy(Object obj)
		{
			if (obj)
				Engine.pendingDestroys.Add(obj);
		}

		public static void Destroy(Object obj, float t)
		{
			if (obj)
				Engine.timedDestroys.Add(new KeyValuePair<float, Object>(Time.time + t, obj));
		}

		public static void DestroyImmediate(Object obj)
		{
			if (obj)
				Engine.DestroyNow(obj);
		}

		public static void DontDestroyOnLoad(Object obj)
		{
			GameObject go = obj as GameObject ?? (obj as Component)?.gameObject;
			// Any object marks its root as kept here. Unity acts only on root GameObjects and
			// warns for others.
			if (go)
				go.transform.root.gameObject.keep = true;
		}
	}

	// Deep copy of a GameObject hierarchy, as Instantiate does.
	static class Cloner
	{
		static readonly Dictionary<Type, FieldInfo[]> fieldCache = new Dictionary<Type, FieldInfo[]>();

		public static GameObject Clone(GameObject original)
		{
			Dictionary<Object, Object> map;
			return Clone(original, out map);
		}

		public static GameObject Clone(GameObject original, out Dictionary<Object, Object> map)
		{
			map = new Dictionary<Object, Object>();
			bool inScene = original.inScene || original.isTemplate;
			List<GameObject> made = new List<GameObject>();
			GameObject root = CopyObject(original, null, map, made);
			root.name = original.name + "(Clone)";
			if (original.isTemplate)
				root.activeSelf = true;
			foreach (GameObject go in made)
				foreach (Component c in go.components)
					c.OnCloned(map);
			foreach (GameObject go in made)
				foreach (Component c in go.components)
					if (c is MonoBehaviour mb)
						Rebind(mb, map);
			if (inScene)
				Engine.AddToScene(made);
			return root;
		}

		static GameObject CopyObject(GameObject src, Transform parent, Dictionary<Object, Object> map, List<GameObject> made)
		{
			GameObject go = new GameObject(src.name, false);
			go.tag = src.tag;
			go.layer = src.layer;
			go.activeSelf = src.activeSelf;
			go.isPlaceholder = src.isPlaceholder;
			go.components.Clear();
			map[src] = go;
			made.Add(go);
			foreach (Component c in src.components)
			{
				// Every field is copied, private and non-serialized ones too. Unity copies only
				// serialized fields and leaves the others at their defaults.
				Component copy = (Component)c.CloneRaw();
				copy.gameObject = go;
				go.components.Add(copy);
				map[c] = copy;
				if (c == src.transform)
				{
					go.transform = (Transform)copy;
					go.transform.parentTransform = parent;
					go.transform.children = new List<Transform>();
					if (parent != null)
						parent.children.Add(go.transform);
				}
			}
			foreach (Transform child in src.transform.children)
				CopyObject(child.gameObject, go.transform, map, made);
			return go;
		}

		// Fields of a cloned script that point inside the original hierarchy point to the copies.
		static void Rebind(MonoBehaviour mb, Dictionary<Object, Object> map)
		{
			// Only single references and arrays are remapped, while Unity also remaps references
			// inside serialized lists.
			foreach (FieldInfo f in Fields(mb.GetType()))
			{
				object v = f.GetValue(mb);
				if (v is Object o)
				{
					Object copy;
					if (map.TryGetValue(o, out copy))
						f.SetValue(mb, copy);
				}
				else if (v is Array a && typeof(Object).IsAssignableFrom(a.GetType().GetElementType()))
				{
					Array b = (Array)a.Clone();
					for (int i = 0; i < b.Length; i++)
					{
						Object copy;
						if (b.GetValue(i) is Object e && map.TryGetValue(e, out copy))
							b.SetValue(copy, i);
					}
					f.SetValue(mb, b);
				}
			}
		}

		static FieldInfo[] Fields(Type type)
		{
			FieldInfo[] fields;
			if (fieldCache.TryGetValue(type, out fields))
				return fields;
			List<FieldInfo> list = new List<FieldInfo>();
			for (Type t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					list.Add(f);
			fieldCache[type] = fields = list.ToArray();
			return fields;
		}
	}
}
