// Stands in for the Unity engine: the player loop that runs frames (Start, Update, coroutines, LateUpdate, destruction)
// and the Time it advances.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;

namespace UnityEngine
{
	public static class Engine
	{
		static readonly List<GameObject> objects = new List<GameObject>();
		static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
		static readonly List<Coroutine> coroutines = new List<Coroutine>();
		static readonly List<(Object obj, float at)> destroyQueue = new List<(Object, float)>();
		internal static event Action resetting;

		internal static void Register(GameObject g) { objects.Add(g); }
		internal static void Unregister(GameObject g) { objects.Remove(g); }
		internal static void Register(Behaviour b) { if (b is MonoBehaviour m) behaviours.Add(m); }
		internal static void AddCoroutine(Coroutine c) { coroutines.Add(c); }
		internal static IEnumerable<GameObject> LiveObjects() { return objects.Where(g => !g.destroyed).ToArray(); }
		internal static void QueueDestroy(Object obj, float delay)
		{
			if (obj.destroyQueued) return;
			obj.destroyQueued = delay <= 0f;
			destroyQueue.Add((obj, Time.time + delay));
		}

		/// Runs that many frames of dt seconds each.
		public static void RunFrames(int frames, float dt = 1f / 60f)
		{
			for (int i = 0; i < frames; i++) Frame(dt);
		}
		/// Runs frames of dt seconds until that much player-loop time has passed.
		public static void RunSeconds(float seconds, float dt = 1f / 60f)
		{
			RunFrames(Mathf.CeilToInt(seconds / dt - 0.0001f), dt);
		}

		static void Frame(float dt)
		{
			Time.Advance(dt);
			SceneManagement.SceneManager.RunPending();
			MonoBehaviour[] list = behaviours.ToArray();
			foreach (MonoBehaviour b in list)
				if (b.isOn && !b.started && !b.destroyed) { b.started = true; b.Send("Start"); }
			foreach (MonoBehaviour b in list)
				if (b.isOn && b.started && !b.destroyed) b.Send("Update");
			foreach (Coroutine c in coroutines.ToArray())
				if (!c.done && c.Ready) c.Step();
			coroutines.RemoveAll(c => c.done);
			foreach (MonoBehaviour b in list)
				if (b.isOn && b.started && !b.destroyed) b.Send("LateUpdate");
			foreach (var d in destroyQueue.Where(d => d.at <= Time.time).ToArray())
			{
				destroyQueue.Remove(d);
				d.obj.DestroyNow();
			}
			behaviours.RemoveAll(b => b.destroyed);
		}

		/// Destroys every object and starts Time and the scenes afresh.
		public static void Reset()
		{
			for (int pass = 0; pass < 3 && objects.Count > 0; pass++)
				foreach (GameObject g in objects.ToArray()) if (!g.destroyed && g.transform.parent == null) g.DestroyNow();
			objects.Clear();
			behaviours.Clear();
			coroutines.Clear();
			destroyQueue.Clear();
			Time.Reset();
			resetting?.Invoke();
		}
	}

	public static class Time
	{
		static readonly Stopwatch clock = Stopwatch.StartNew();
		static float unscaledTime;

		public static float deltaTime { get; private set; }
		public static float time { get; private set; }
		public static float timeScale { get; set; } = 1f;
		public static int frameCount { get; private set; }
		/// Real seconds since start, but never behind the player loop's own unscaled time, so frames run faster than real time count in full.
		public static float realtimeSinceStartup { get { return Math.Max((float)clock.Elapsed.TotalSeconds, unscaledTime); } }

		internal static void Advance(float dt)
		{
			frameCount++;
			deltaTime = dt * timeScale;
			unscaledTime = realtimeSinceStartup + dt;
			time += deltaTime;
		}
		internal static void Reset()
		{
			clock.Restart();
			unscaledTime = time = deltaTime = 0f;
			timeScale = 1f;
			frameCount = 0;
		}
	}
}
