// Stands in for the Unity engine: PlayerPrefs, kept in a JSON file ($UNITY_PLAYERPREFS, default PlayerPrefs.json next to the program).
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
	public static class PlayerPrefs
	{
		class Store { public Dictionary<string, int> ints { get; set; } = new Dictionary<string, int>(); public Dictionary<string, string> strings { get; set; } = new Dictionary<string, string>(); }
		static Store store;
		static string loadedFrom;

		static string FilePath { get { return Environment.GetEnvironmentVariable("UNITY_PLAYERPREFS") ?? Path.Combine(AppContext.BaseDirectory, "PlayerPrefs.json"); } }
		static Store Prefs
		{
			get
			{
				string path = FilePath;
				if (store == null || loadedFrom != path)
				{
					store = File.Exists(path) ? JsonSerializer.Deserialize<Store>(File.ReadAllText(path)) : new Store();
					loadedFrom = path;
				}
				return store;
			}
		}
		static void Remove(Store s, string key) { s.ints.Remove(key); s.strings.Remove(key); }

		/// <summary>
		/// Each set writes the whole file at once, as does DeleteAll; Unity keeps changes in memory
		/// until Save is called or the application quits.
		/// </summary>
		public static void SetInt(string key, int value) { Store s = Prefs; Remove(s, key); s.ints[key] = value; Save(); }
		public static void SetString(string key, string value) { Store s = Prefs; Remove(s, key); s.strings[key] = value; Save(); }
		public static int GetInt(string key, int defaultValue = 0) { return Prefs.ints.TryGetValue(key, out int v) ? v : defaultValue; }
		public static string GetString(string key, string defaultValue = "") { return Prefs.strings.TryGetValue(key, out string v) ? v : defaultValue; }
		public static void DeleteAll() { store = new Store(); loadedFrom = FilePath; Save(); }
		/// Writes the file (every change is also written at once).
		public static void Save()
		{
			Store s = Prefs;
			string dir = Path.GetDirectoryName(Path.GetFullPath(loadedFrom));
			Directory.CreateDirectory(dir);
			File.WriteAllText(loadedFrom, JsonSerializer.Serialize(s));
		}
	}
}
