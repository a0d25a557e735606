// Stands in for the Unity engine: Behaviour and MonoBehaviour, with the script messages (Awake, OnEnable, Start,
// Update, LateUpdate, OnDisable, OnDestroy, OnApplicationPause) and coroutines.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Behaviour : Component
	{
		bool _enabled = true;
		internal bool awoken, isOn, started;

		public bool enabled { get { return _enabled; } set { if (_enabled == value) return; _enabled = value; Refresh(); } }
		public bool isActiveAndEnabled { get { return isOn; } }
		internal bool enabledRaw { set { _enabled = value; } }

		/// Brings the messages up to date with the object's state: Awake once it is first active, OnEnable/OnDisable as it turns on or off.
		internal void Refresh()
		{
			bool active = !destroyed && go.live && !go.dying && !dying && go.activeInHierarchy;
			if (active && !awoken)
			{
				awoken = true;
				Engine.Register(this);
				Send("Awake");
				if (destroyed) return;
				active = !go.dying && !dying && go.activeInHierarchy;
			}
			bool on = active && _enabled;
			if (on != isOn)
			{
				isOn = on;
				Send(on ? "OnEnable" : "OnDisable");
			}
			if (!active) StopOwnCoroutines();
		}
		internal bool dying;
		internal void Dispose()
		{
			dying = true;
			Refresh();
			if (awoken) Send("OnDestroy");
			StopOwnCoroutines();
		}
		internal virtual void Send(string message, object arg = null) { }
		internal virtual void StopOwnCoroutines() { }
	}

	/// Script messages, found by name on the script's own classes (private methods too, nearest class first).
	internal static class Messages
	{
		static readonly Dictionary<(Type, string, int), MethodInfo> methods = new Dictionary<(Type, string, int), MethodInfo>();

		internal static MethodInfo Find(Type type, string name, int args)
		{
			if (methods.TryGetValue((type, name, args), out MethodInfo m)) return m;
			for (Type t = type; m == null && t != null && t != typeof(MonoBehaviour) && t != typeof(ScriptableObject) && t != typeof(Object); t = t.BaseType)
				foreach (MethodInfo mi in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (mi.Name == name && mi.GetParameters().Length == args && !mi.ContainsGenericParameters) { m = mi; break; }
			return methods[(type, name, args)] = m;
		}

		internal static void Send(Object target, string message, object arg)
		{
			MethodInfo m = Find(target.GetType(), message, arg == null ? 0 : 1);
			if (m == null) return;
			try
			{
				object r = m.Invoke(target, arg == null ? null : new[] { arg });
				// Any message whose method returns an IEnumerator is run as a coroutine here,
				// Update included, while Unity runs messages such as Start this way but rejects an
				// Update that is a coroutine.
				if (r is IEnumerator e && target is MonoBehaviour mb) mb.StartCoroutine(e);
			}
			catch (TargetInvocationException ex) { Debug.LogException(ex.InnerException); }
		}
	}

	public class MonoBehaviour : Behaviour
	{
		internal readonly List<Coroutine> coroutines = new List<Coroutine>();

		internal override void Send(string message, object arg = null) { Messages.Send(this, message, arg); }

		public Coroutine StartCoroutine(IEnumerator routine)
		{
			if (routine == null) throw new NullReferenceException("routine is null");
			if (!go.activeInHierarchy || destroyed)
			{
				Debug.LogError("Coroutine couldn't be started because the the game object '" + name + "' is inactive!");
				return null;
			}
			var c = new Coroutine(this, routine);
			coroutines.Add(c);
			Engine.AddCoroutine(c);
			c.Step();
			return c;
		}
		public void StopAllCoroutines() { foreach (Coroutine c in coroutines.ToArray()) c.Stop(); }
		internal override void StopOwnCoroutines() { if (coroutines.Count > 0) StopAllCoroutines(); }
	}
}
