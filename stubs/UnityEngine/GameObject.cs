// Stand-in for the Unity engine: GameObject, Component and Behaviour.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool activeSelf_ = true;
		internal bool inScene;
		internal bool isTemplate;
		internal bool keep;
		public Transform transform;
		/// <summary>
		/// Any string is accepted here, but Unity throws when a tag that is not defined is set.
		/// </summary>
		public string tag = "Untagged";
		public int layer;
		// Stands for an asset or scene object that is not in the repository: missing children
		// and engine components are made on first use.
		public bool isPlaceholder;

		public GameObject() : this("New Game Object")
		{
		}

		public GameObject(string name) : this(name, true)
		{
		}

		internal GameObject(string name, bool inScene, bool rect = false)
		{
			this.name = name;
			transform = rect ? new RectTransform() : new Transform();
			transform.gameObject = this;
			components.Add(transform);
			if (inScene)
				Engine.AddToScene(new List<GameObject> { this });
		}

		public static GameObject Placeholder(string name)
		{
			GameObject go = new GameObject(name, true, true);
			go.isPlaceholder = true;
			return go;
		}

		public GameObject gameObject
		{
			get { return this; }
		}

		public bool activeSelf
		{
			get { return activeSelf_; }
			internal set { activeSelf_ = value; }
		}

		public bool activeInHierarchy
		{
			get
			{
				for (Transform t = transform; t != null; t = t.parentTransform)
					if (!t.gameObject.activeSelf_)
						return false;
				return true;
			}
		}

		public bool active
		{
			get { return activeInHierarchy; }
			set { SetActive(value); }
		}

		public void SetActive(bool value)
		{
			if (activeSelf_ == value)
				return;
			bool was = activeInHierarchy;
			activeSelf_ = value;
			if (inScene && was != activeInHierarchy)
				Engine.ActiveChanged(this, !was);
		}

		public T AddComponent<T>() where T : Component
		{
			return (T)AddComponent(typeof(T));
		}

		public Component AddComponent(Type type)
		{
			Component c = (Component)Activator.CreateInstance(type, true);
			c.gameObject = this;
			components.Add(c);
			if (inScene)
				Engine.ComponentAdded(c);
			return c;
		}

		public T GetComponent<T>()
		{
			foreach (Component c in components)
				if (c is T t && !c.destroyed)
					return t;
			if (isPlaceholder && typeof(T).Assembly == typeof(GameObject).Assembly && !typeof(T).IsAbstract && typeof(Component).IsAssignableFrom(typeof(T)))
				return (T)(object)AddComponent(typeof(T));
			return default(T);
		}

		/// <summary>
		/// The name is compared whole, so a path with '/' finds nothing here, while Unity walks the
		/// hierarchy along it.
		/// </summary>
		public static GameObject Find(string name)
		{
			foreach (GameObject go in Engine.objects)
				if (!go.destroyed && go.name == name && go.activeInHierarchy)
					return go;
			return null;
		}

		/// <summary>
		/// A tag that is not defined gives null in this stub, unlike Unity, which throws.
		/// </summary>
		public static GameObject FindGameObjectWithTag(string tag)
		{
			foreach (GameObject go in Engine.objects)
				if (!go.destroyed && go.tag == tag && go.activeInHierarchy)
					return go;
			return null;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }

		public Transform transform
		{
			get { return gameObject.transform; }
		}

		public override string name
		{
			get { return gameObject.name; }
			set { gameObject.name = value; }
		}

		public string tag
		{
			get { return gameObject.tag; }
			set { gameObject.tag = value; }
		}

		public T GetComponent<T>()
		{
			return gameObject.GetComponent<T>();
		}

		// Fixes internal state after a memberwise copy made by Instantiate.
		internal virtual void OnCloned(Dictionary<Object, Object> map)
		{
		}
	}

	public class Behaviour : Component
	{
		bool enabled_ = true;

		public bool enabled
		{
			get { return enabled_; }
			set
			{
				if (enabled_ == value)
					return;
				enabled_ = value;
				if (this is MonoBehaviour mb && gameObject.inScene && gameObject.activeInHierarchy && mb.awoken)
					mb.Send(value ? "OnEnable" : "OnDisable");
			}
		}
	}
}
