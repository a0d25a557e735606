// Stands in for the Unity engine: Resources, TextAsset and ScriptableObject. Assets are read from the Resources folder
// next to the program (or $UNITY_RESOURCES_DIR): path.txt/.bytes/.json text, path.asset.json ScriptableObjects,
// path.prefab.json prefabs; art is a blank placeholder named after its path; anything else missing is null.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.Json;

namespace UnityEngine
{
	public class TextAsset : Object
	{
		readonly byte[] data;
		internal TextAsset(byte[] bytes) { data = bytes; }
		public string text { get { return Encoding.UTF8.GetString(data); } }
		public byte[] bytes { get { return data; } }
		public override string ToString() { return text; }
	}

	public class ScriptableObject : Object
	{
		public static ScriptableObject CreateInstance(Type type)
		{
			var so = (ScriptableObject)Create(type);
			so.Wake();
			return so;
		}
		public static T CreateInstance<T>() where T : ScriptableObject { return (T)CreateInstance(typeof(T)); }
		internal void Wake() { Messages.Send(this, "Awake", null); Messages.Send(this, "OnEnable", null); }
		internal override Object CloneAsset() { var so = (ScriptableObject)base.CloneAsset(); so.Wake(); return so; }
	}

	public static class Resources
	{
		/// <summary>
		/// Only these three extensions become TextAssets here; Unity also loads other text files,
		/// such as .xml, .csv and .html, as TextAssets.
		/// </summary>
		static readonly string[] textExtensions = { ".txt", ".bytes", ".json" };
		static readonly string[] artTypes = { "AudioClip", "Texture", "Texture2D", "Material", "Mesh", "Sprite", "AnimationClip", "Shader" };
		static readonly Dictionary<string, Object> cache = new Dictionary<string, Object>();

		static Resources() { Engine.resetting += cache.Clear; }

		static string Root { get { return Environment.GetEnvironmentVariable("UNITY_RESOURCES_DIR") ?? Path.Combine(AppContext.BaseDirectory, "Resources"); } }
		static string File(string path, string ext) { string f = Path.Combine(Root, path + ext); return System.IO.File.Exists(f) ? f : null; }

		public static Object Load(string path) { return Load(path, typeof(Object)); }
		public static T Load<T>(string path) where T : Object { return Load(path, typeof(T)) as T; }
		public static Object Load(string path, Type systemTypeInstance)
		{
			Type t = systemTypeInstance;
			string f, name = Path.GetFileName(path);
			if ((t.IsAssignableFrom(typeof(ScriptableObject)) || typeof(ScriptableObject).IsAssignableFrom(t)) && (f = File(path, ".asset.json")) != null)
			{
				Object so = Cached(f, () => { using (JsonDocument doc = JsonDocument.Parse(System.IO.File.ReadAllText(f))) return BuildAsset(doc.RootElement, t, name); });
				return t.IsInstanceOfType(so) ? so : null;
			}
			if ((t.IsAssignableFrom(typeof(GameObject)) || typeof(Component).IsAssignableFrom(t)) && (f = File(path, ".prefab.json")) != null)
			{
				var prefab = (GameObject)Cached(f, () => { using (JsonDocument doc = JsonDocument.Parse(System.IO.File.ReadAllText(f))) return BuildPrefab(doc.RootElement, name); });
				return t.IsAssignableFrom(typeof(GameObject)) ? prefab : prefab.GetComponent(t);
			}
			if (t.IsAssignableFrom(typeof(TextAsset)) && (f = textExtensions.Select(e => File(path, e)).FirstOrDefault(x => x != null)) != null)
				return Cached(f, () => new TextAsset(System.IO.File.ReadAllBytes(f)) { name = name });
			// Art is never read from disk: any of these types gives a new blank object named after
			// the path, even where no file exists, whereas Unity returns null for a missing asset.
			if (t.Namespace == "UnityEngine" && artTypes.Contains(t.Name))
				return Cached(path + "|" + t.Name, () => { Object art = Object.Create(t); art.name = name; return art; });
			return null;
		}

		/// The same object for every load of one asset, as the engine gives.
		static Object Cached(string key, Func<Object> make)
		{
			if (cache.TryGetValue(key, out Object hit) && hit) return hit;
			Object made = make();
			if (made != null) cache[key] = made;
			return made;
		}

		static Type FindType(string name)
		{
			foreach (var a in AppDomain.CurrentDomain.GetAssemblies())
			{
				Type t = a.GetType(name);
				if (t != null) return t;
			}
			throw new TypeLoadException("Resources: no type " + name);
		}

		/// A ScriptableObject from its JSON: "$type" names the class (optional when the wanted type is concrete), "name" its name
		/// (default: the file's).
		internal static Object BuildAsset(JsonElement json, Type wanted, string name = "")
		{
			Type t = json.TryGetProperty("$type", out JsonElement tn) ? FindType(tn.GetString()) : wanted;
			if (!wanted.IsAssignableFrom(t)) return null;
			var so = (ScriptableObject)Object.Create(t);
			so.name = json.TryGetProperty("name", out JsonElement n) && n.ValueKind == JsonValueKind.String ? n.GetString() : name;
			JsonFields.Fill(so, json);
			so.Wake();
			return so;
		}

		/// A prefab template: not in the scene and not woken; Object.Instantiate makes a live copy.
		static GameObject BuildPrefab(JsonElement json, string name)
		{
			var g = new GameObject(json.TryGetProperty("name", out JsonElement n) ? n.GetString() : name, true);
			if (json.TryGetProperty("components", out JsonElement comps))
				foreach (JsonElement c in comps.EnumerateArray())
				{
					Type t = FindType(c.ValueKind == JsonValueKind.String ? c.GetString() : c.GetProperty("type").GetString());
					Component added = g.components.FirstOrDefault(x => x.GetType() == t) ?? g.AddComponent(t);
					if (c.ValueKind == JsonValueKind.Object && c.TryGetProperty("fields", out JsonElement fields)) JsonFields.Fill(added, fields);
				}
			if (json.TryGetProperty("children", out JsonElement children))
				foreach (JsonElement c in children.EnumerateArray()) BuildPrefab(c, "").transform.SetParentRaw(g.transform);
			return g;
		}

		public static Object[] LoadAll(string path, Type systemTypeInstance)
		{
			string dir = Path.Combine(Root, path);
			if (!Directory.Exists(dir)) return new Object[0];
			return Directory.GetFiles(dir).Select(f => Path.GetFileName(f)).Select(f => f.EndsWith(".asset.json") || f.EndsWith(".prefab.json") ? f.Substring(0, f.LastIndexOf('.', f.Length - 6)) : Path.GetFileNameWithoutExtension(f))
				.Distinct().OrderBy(f => f, StringComparer.Ordinal).Select(f => Load(path.TrimEnd('/') + "/" + f, systemTypeInstance)).Where(o => o != null).ToArray();
		}
		public static T[] LoadAll<T>(string path) where T : Object { return LoadAll(path, typeof(T)).Cast<T>().ToArray(); }
	}
}
