// Stands in for the Unity engine: UnityEngine.SceneManagement. Scenes are engine data that is not written, so a
// loaded scene starts empty; a Single load destroys every object not kept with DontDestroyOnLoad.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.SceneManagement
{
	public enum LoadSceneMode { Single, Additive }

	public struct Scene
	{
		internal int handle;
		internal Scene(int handle) { this.handle = handle; }
		SceneManager.Entry entry { get { return SceneManager.Get(handle); } }
		public string name { get { return entry?.name; } }
		public bool isLoaded { get { return entry != null && entry.loaded; } }
		internal GameObject[] GetRootGameObjects()
		{
			int h = handle;
			return Engine.LiveObjects().Where(g => g.transform.parent == null && g.sceneHandle == h).ToArray();
		}
	}

	public static class SceneManager
	{
		internal class Entry { public int handle; public string name; public bool loaded; }
		internal const int DontDestroyOnLoadHandle = -1;
		static readonly List<Entry> scenes = new List<Entry>();
		static readonly List<(string name, LoadSceneMode mode, AsyncOperation op)> pending = new List<(string, LoadSceneMode, AsyncOperation)>();
		static int nextHandle;
		internal static int ActiveHandle { get; private set; }

		public static event Action<Scene, LoadSceneMode> sceneLoaded;

		static SceneManager()
		{
			Engine.resetting += Reset;
			Reset();
		}
		static void Reset()
		{
			scenes.Clear();
			pending.Clear();
			ActiveHandle = Add("").handle;
		}
		static Entry Add(string name)
		{
			var e = new Entry { handle = ++nextHandle, name = name, loaded = true };
			scenes.Add(e);
			return e;
		}
		internal static Entry Get(int handle) { return scenes.Find(e => e.handle == handle); }

		public static Scene GetSceneByName(string name)
		{
			Entry e = scenes.Find(s => s.name == name);
			return new Scene(e == null ? 0 : e.handle);
		}

		/// Loads at the start of the next frame, as the engine does.
		public static void LoadScene(string sceneName) { LoadScene(sceneName, LoadSceneMode.Single); }
		public static void LoadScene(string sceneName, LoadSceneMode mode) { pending.Add((sceneName, mode, null)); }
		public static AsyncOperation LoadSceneAsync(string sceneName, LoadSceneMode mode)
		{
			var op = new AsyncOperation();
			pending.Add((sceneName, mode, op));
			return op;
		}

		internal static void RunPending()
		{
			foreach (var p in pending.ToArray())
			{
				pending.Remove(p);
				if (p.mode == LoadSceneMode.Single)
				{
					foreach (GameObject g in Engine.LiveObjects())
						if (g.transform.parent == null && g.sceneHandle != DontDestroyOnLoadHandle) g.DestroyNow();
					foreach (Entry e in scenes.ToArray()) Unload(e);
				}
				Entry loaded = Add(p.name);
				int active = p.mode == LoadSceneMode.Single ? loaded.handle : ActiveHandle;
				// The operation becomes done in one step, when the load runs, with no progress
				// between; Unity's AsyncOperation reports progress across frames.
				if (p.op != null) p.op.isDone = true;
				// What the handlers build is the loaded scene's content.
				ActiveHandle = loaded.handle;
				try { sceneLoaded?.Invoke(new Scene(loaded.handle), p.mode); }
				catch (Exception e) { Debug.LogException(e); }
				finally { ActiveHandle = active; }
			}
		}

		static void Unload(Entry e)
		{
			foreach (GameObject g in new Scene(e.handle).GetRootGameObjects()) g.DestroyNow();
			e.loaded = false;
			scenes.Remove(e);
		}

		/// Unloads at once; the last loaded scene stays.
		public static bool UnloadScene(string sceneName)
		{
			Entry e = scenes.Find(s => s.name == sceneName);
			if (e == null || scenes.Count == 1) return false;
			Unload(e);
			if (ActiveHandle == e.handle) ActiveHandle = scenes[0].handle;
			return true;
		}
	}
}
