// Stand-in for the Unity engine: the player loop, driven by the host one frame at a time.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		// Builds the objects of the named scene; called by LoadScene and by Application.LoadLevel.
		public static Action<string> SceneBuilder;
		public static int FrameRate = 60;
		public static bool QuitRequested { get; internal set; }
		public static TextWriter Output = Console.Out;

		internal class Timer
		{
			public MonoBehaviour owner;
			public MethodInfo method;
			public float at, rate;
			public bool cancelled;
		}

		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
		internal static readonly List<Animation> animations = new List<Animation>();
		internal static readonly List<Collider> colliders = new List<Collider>();
		internal static readonly List<Rigidbody> bodies = new List<Rigidbody>();
		internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
		internal static readonly List<Timer> invokes = new List<Timer>();
		internal static readonly List<Object> pendingDestroys = new List<Object>();
		internal static readonly List<KeyValuePair<float, Object>> timedDestroys = new List<KeyValuePair<float, Object>>();
		internal static string pendingLevel;
		internal static int frameCount;
		static double fixedAccumulator;
		static GameObject mouseTarget;
		static bool silent;

		public static void Reset()
		{
			silent = true;
			foreach (GameObject go in objects.ToArray())
				if (!go.destroyed && go.transform.parentTransform == null)
					DestroyNow(go);
			silent = false;
			objects.Clear();
			behaviours.Clear();
			animations.Clear();
			colliders.Clear();
			bodies.Clear();
			coroutines.Clear();
			invokes.Clear();
			pendingDestroys.Clear();
			timedDestroys.Clear();
			pendingLevel = null;
			QuitRequested = false;
			frameCount = 0;
			fixedAccumulator = 0;
			mouseTarget = null;
			Time.Reset();
			Input.Reset();
			GUI.Reset();
			Physics.Reset();
			Application.loadedLevelName = "";
			PlayerPrefs.Flush();
			PlayerPrefs.Forget();
			Random.InitState(0);
		}

		public static void LoadScene(string name)
		{
			foreach (GameObject go in objects.ToArray())
				if (!go.destroyed && !go.keep && go.transform.parentTransform == null)
					DestroyNow(go);
			Compact();
			Application.loadedLevelName = name;
			if (SceneBuilder != null)
				SceneBuilder(name);
		}

		public static void Frame()
		{
			frameCount++;
			Resources.DetachPrefabs();
			// Game time advances by exactly timeScale / FrameRate each frame (1/60 s at scale 1),
			// unlike Unity, where deltaTime follows the real time between frames.
			float dt = Time.timeScale / FrameRate;
			Time.time += dt;
			Time.deltaTime = dt;
			Input.BeginFrame();
			RunStarts();
			fixedAccumulator += dt;
			while (fixedAccumulator >= Time.fixedDeltaTime - 1e-6)
			{
				fixedAccumulator -= Time.fixedDeltaTime;
				Time.deltaTime = Time.fixedDeltaTime;
				Broadcast("FixedUpdate");
				Physics.Step(Time.fixedDeltaTime);
			}
			Time.deltaTime = dt;
			MouseMessages();
			RunStarts();
			Broadcast("Update");
			RunCoroutines();
			RunInvokes();
			foreach (Animation a in animations.ToArray())
				if (!a.destroyed && a.enabled && a.gameObject.activeInHierarchy)
					a.Advance(dt);
			Broadcast("LateUpdate");
			GUI.BeginFrame();
			// Each live, started behaviour with OnGUI gets one call per frame here; Unity calls
			// OnGUI several times a frame, once for each GUI event such as layout, repaint and
			// input.
			foreach (MonoBehaviour mb in behaviours.ToArray())
				if (Live(mb) && mb.started && mb.Has("OnGUI"))
				{
					GUI.BeginBehaviour();
					mb.Send("OnGUI");
				}
			foreach (KeyValuePair<float, Object> d in timedDestroys)
				if (Time.time >= d.Key)
					pendingDestroys.Add(d.Value);
			timedDestroys.RemoveAll(d => Time.time >= d.Key);
			foreach (Object o in pendingDestroys.ToArray())
				if (o)
					DestroyNow(o);
			pendingDestroys.Clear();
			if (pendingLevel != null)
			{
				string level = pendingLevel;
				pendingLevel = null;
				LoadScene(level);
			}
			PlayerPrefs.Flush();
			Input.EndFrame();
			Compact();
		}

		static bool Live(MonoBehaviour mb)
		{
			return !mb.destroyed && mb.enabled && mb.awoken && mb.gameObject.activeInHierarchy;
		}

		// Destroyed before its first frame (e.g. in its Awake): Unity never starts it.
		static bool Dying(MonoBehaviour mb)
		{
			if (pendingDestroys.Contains(mb))
				return true;
			for (Transform t = mb.transform; t != null; t = t.parentTransform)
				if (pendingDestroys.Contains(t.gameObject))
					return true;
			return false;
		}

		static void Broadcast(string message)
		{
			foreach (MonoBehaviour mb in behaviours.ToArray())
				if (Live(mb) && mb.started)
					mb.Send(message);
		}

		static void RunStarts()
		{
			foreach (MonoBehaviour mb in behaviours.ToArray())
				if (!mb.started && Live(mb) && !Dying(mb))
				{
					mb.started = true;
					mb.Send("Start");
				}
		}

		// OnMouseDown / OnMouseDrag / OnMouseUp on the collider under the pointer.
		static void MouseMessages()
		{
			// Only OnMouseDown, OnMouseDrag and OnMouseUp are sent; Unity also sends OnMouseEnter,
			// OnMouseOver, OnMouseExit and OnMouseUpAsButton.
			if (Input.GetMouseButtonDown(0))
			{
				mouseTarget = null;
				Camera cam = Camera.main;
				RaycastHit hit;
				if (cam != null && Physics.Raycast(cam.ScreenPointToRay(Input.mousePosition), out hit))
				{
					mouseTarget = hit.collider.gameObject;
					SendToObject(mouseTarget, "OnMouseDown", null);
				}
			}
			else if (Input.GetMouseButton(0) && mouseTarget)
				SendToObject(mouseTarget, "OnMouseDrag", null);
			if (Input.GetMouseButtonUp(0) && mouseTarget)
			{
				SendToObject(mouseTarget, "OnMouseUp", null);
				mouseTarget = null;
			}
		}

		internal static void SendToObject(GameObject go, string message, object arg)
		{
			foreach (Component c in go.components.ToArray())
				if (c is MonoBehaviour mb && !mb.destroyed && mb.awoken)
					mb.Send(message, arg);
		}

		internal static object Call(object target, MethodInfo m, object[] args)
		{
			try
			{
				return m.Invoke(target, args);
			}
			catch (TargetInvocationException e)
			{
				LogException(e.InnerException, target.GetType().Name + "." + m.Name);
				return null;
			}
		}

		static void LogException(Exception e, string where)
		{
			Output.WriteLine(e.GetType().Name + " in " + where + ": " + e.Message);
			string trace = e.StackTrace ?? "";
			int cut = trace.IndexOf('\n');
			Output.WriteLine(cut < 0 ? trace : trace.Substring(0, cut));
		}

		internal static void AddToScene(List<GameObject> made)
		{
			foreach (GameObject go in made)
			{
				go.inScene = true;
				go.isTemplate = false;
				objects.Add(go);
				foreach (Component c in go.components)
					Register(c);
			}
			foreach (GameObject go in made)
				if (go.activeInHierarchy)
					foreach (Component c in go.components.ToArray())
						if (c is MonoBehaviour mb)
							Wake(mb);
		}

		internal static void ComponentAdded(Component c)
		{
			Register(c);
			if (c is MonoBehaviour mb && c.gameObject.activeInHierarchy)
				Wake(mb);
		}

		static void Register(Component c)
		{
			if (c is MonoBehaviour mb)
				behaviours.Add(mb);
			else if (c is Animation a)
				animations.Add(a);
			else if (c is Collider col)
				colliders.Add(col);
			else if (c is Rigidbody rb)
				bodies.Add(rb);
		}

		static void Wake(MonoBehaviour mb)
		{
			if (!mb.awoken)
			{
				mb.awoken = true;
				mb.Send("Awake");
			}
			if (mb.enabled && !mb.destroyed && mb.gameObject.activeInHierarchy)
				mb.Send("OnEnable");
		}

		internal static void ActiveChanged(GameObject go, bool nowActive)
		{
			foreach (Component c in go.components.ToArray())
				if (c is MonoBehaviour mb && !mb.destroyed)
				{
					if (nowActive)
						Wake(mb);
					else if (mb.awoken)
					{
						if (mb.enabled)
							mb.Send("OnDisable");
						foreach (Coroutine co in coroutines)
							if (co.owner == mb)
								co.stopped = true;
					}
				}
			foreach (Transform child in go.transform.children.ToArray())
				if (child.gameObject.activeSelf)
					ActiveChanged(child.gameObject, nowActive);
		}

		internal static void DestroyNow(Object obj)
		{
			if (obj is GameObject go)
			{
				if (go.transform.parentTransform != null)
					go.transform.parentTransform.children.Remove(go.transform);
				go.transform.parentTransform = null;
				DestroyTree(go);
			}
			else if (obj is Component c)
			{
				// Destroying a Transform is silently ignored here; Unity refuses it and logs an
				// error.
				if (c is Transform)
					return;
				if (c is MonoBehaviour mb && !silent && mb.awoken)
				{
					if (mb.enabled && mb.gameObject.activeInHierarchy)
						mb.Send("OnDisable");
					mb.Send("OnDestroy");
				}
				c.gameObject.components.Remove(c);
				c.destroyed = true;
			}
			else
				obj.destroyed = true;
		}

		static void DestroyTree(GameObject go)
		{
			foreach (Transform child in go.transform.children.ToArray())
				DestroyTree(child.gameObject);
			if (!silent)
				foreach (Component c in go.components.ToArray())
					if (c is MonoBehaviour mb && mb.awoken && !mb.destroyed)
					{
						if (mb.enabled && go.activeInHierarchy)
							mb.Send("OnDisable");
						mb.Send("OnDestroy");
					}
			foreach (Component c in go.components)
				c.destroyed = true;
			go.destroyed = true;
		}

		static void Compact()
		{
			objects.RemoveAll(o => o.destroyed);
			behaviours.RemoveAll(o => o.destroyed);
			animations.RemoveAll(o => o.destroyed);
			colliders.RemoveAll(o => o.destroyed);
			bodies.RemoveAll(o => o.destroyed);
			coroutines.RemoveAll(c => c.done);
			invokes.RemoveAll(t => t.cancelled);
		}

		internal static void Detach(GameObject go)
		{
			go.inScene = false;
			go.isTemplate = true;
			objects.Remove(go);
			behaviours.RemoveAll(c => c.gameObject == go);
			animations.RemoveAll(c => c.gameObject == go);
			colliders.RemoveAll(c => c.gameObject == go);
			bodies.RemoveAll(c => c.gameObject == go);
			foreach (Transform child in go.transform.children)
				Detach(child.gameObject);
		}

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine, string methodName)
		{
			Coroutine c = new Coroutine { owner = owner, routine = routine, methodName = methodName };
			if (!owner.gameObject.activeInHierarchy)
			{
				Output.WriteLine("Coroutine couldn't be started because " + owner.name + " is inactive");
				c.done = true;
				return c;
			}
			coroutines.Add(c);
			Step(c);
			return c;
		}

		static void Step(Coroutine c)
		{
			c.stepFrame = frameCount;
			c.waitFor = null;
			bool more = false;
			if (!c.stopped && c.owner)
			{
				try
				{
					more = c.routine.MoveNext();
				}
				catch (Exception e)
				{
					LogException(e, c.owner.GetType().Name + " coroutine");
				}
			}
			if (!more || c.stopped)
			{
				c.done = true;
				return;
			}
			// A yielded null or any other value not handled below resumes after the next frame's
			// Update, so WaitForEndOfFrame and WaitForFixedUpdate also wait for that point here,
			// unlike Unity, which resumes them at frame end or after FixedUpdate.
			object y = c.routine.Current;
			if (y is WaitForSeconds w)
				c.resumeAt = Time.time + w.seconds;
			else if (y is IEnumerator inner)
				c.waitFor = StartCoroutine(c.owner, inner, null);
			else if (y is Coroutine)
				c.waitFor = y;
			if (y is WaitForSeconds)
				c.waitFor = y;
		}

		static void RunCoroutines()
		{
			foreach (Coroutine c in coroutines.ToArray())
			{
				if (c.done)
					continue;
				if (c.stopped || !c.owner || !c.owner.gameObject.activeInHierarchy)
				{
					c.done = true;
					continue;
				}
				if (c.stepFrame == frameCount)
					continue;
				if (c.waitFor is WaitForSeconds && Time.time + 1e-5f < c.resumeAt)
					continue;
				if (c.waitFor is Coroutine inner && !inner.done)
					continue;
				Step(c);
			}
		}

		static void RunInvokes()
		{
			foreach (Timer t in invokes.ToArray())
			{
				if (t.cancelled)
					continue;
				if (!t.owner)
				{
					t.cancelled = true;
					continue;
				}
				if (Time.time + 1e-5f < t.at)
					continue;
				if (t.rate > 0)
					t.at += t.rate;
				else
					t.cancelled = true;
				Call(t.owner, t.method, null);
			}
		}
	}
}
