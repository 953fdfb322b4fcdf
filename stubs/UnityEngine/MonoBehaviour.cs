// Stand-in for the Unity engine: MonoBehaviour with its messages, coroutines and Invoke timers.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;
		static readonly Dictionary<(Type, string), MethodInfo> messages = new Dictionary<(Type, string), MethodInfo>();

		internal static MethodInfo FindMethod(Type type, string name, Type[] args)
		{
			MethodInfo m;
			if (messages.TryGetValue((type, name), out m))
				return m;
			for (Type t = type; m == null && t != null && t != typeof(MonoBehaviour); t = t.BaseType)
				m = t.GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, args, null);
			messages[(type, name)] = m;
			return m;
		}

		internal static MethodInfo Message(Type type, string name)
		{
			switch (name)
			{
			case "OnTriggerEnter":
			case "OnTriggerExit":
				return FindMethod(type, name, new[] { typeof(Collider) });
			case "OnCollisionEnter":
				return FindMethod(type, name, new[] { typeof(Collision) });
			default:
				return FindMethod(type, name, Type.EmptyTypes);
			}
		}

		internal bool Has(string name)
		{
			return Message(GetType(), name) != null;
		}

		// Sends a Unity message; an exception is logged and the frame goes on, as in Unity.
		internal void Send(string name, object arg = null)
		{
			MethodInfo m = Message(GetType(), name);
			if (m == null)
				return;
			object result = Engine.Call(this, m, arg == null ? null : new[] { arg });
			if (result is IEnumerator e)
				StartCoroutine(e);
		}

		public Coroutine StartCoroutine(IEnumerator routine)
		{
			return Engine.StartCoroutine(this, routine, null);
		}

		public Coroutine StartCoroutine(string methodName)
		{
			MethodInfo m = FindMethod(GetType(), methodName, Type.EmptyTypes);
			if (m == null)
				throw new ArgumentException("Coroutine '" + methodName + "' couldn't be started");
			return Engine.StartCoroutine(this, (IEnumerator)m.Invoke(this, null), methodName);
		}

		public void StopCoroutine(string methodName)
		{
			foreach (Coroutine c in Engine.coroutines)
				if (c.owner == this && c.methodName == methodName)
					c.stopped = true;
		}

		public void StopAllCoroutines()
		{
			foreach (Coroutine c in Engine.coroutines)
				if (c.owner == this)
					c.stopped = true;
		}

		public void Invoke(string methodName, float time)
		{
			InvokeRepeating(methodName, time, -1);
		}

		public void InvokeRepeating(string methodName, float time, float repeatRate)
		{
			MethodInfo m = FindMethod(GetType(), methodName, Type.EmptyTypes);
			// A missing method throws here, while Unity only logs an error and goes on.
			if (m == null)
				throw new ArgumentException("Invoke: no method '" + methodName + "' on " + GetType().Name);
			Engine.invokes.Add(new Engine.Timer { owner = this, method = m, at = Time.time + time, rate = repeatRate });
		}

		public void CancelInvoke(string methodName)
		{
			foreach (Engine.Timer t in Engine.invokes)
				if (t.owner == this && t.method.Name == methodName)
					t.cancelled = true;
		}

		public void CancelInvoke()
		{
			foreach (Engine.Timer t in Engine.invokes)
				if (t.owner == this)
					t.cancelled = true;
		}

		internal override void OnCloned(Dictionary<Object, Object> map)
		{
			awoken = started = false;
		}
	}

	public class YieldInstruction
	{
	}

	public class WaitForSeconds : YieldInstruction
	{
		internal float seconds;

		public WaitForSeconds(float seconds)
		{
			this.seconds = seconds;
		}
	}

	public sealed class Coroutine : YieldInstruction
	{
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal string methodName;
		internal bool stopped, done;
		internal object waitFor;
		internal float resumeAt;
		internal int stepFrame;
	}
}
