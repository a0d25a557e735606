// Stands in for the Unity engine: its serialization of script fields, used to clone objects (Instantiate) and to
// fill assets and prefabs from the JSON files in Resources.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text.Json;

namespace UnityEngine
{
	internal static class ObjectCloner
	{
		const BindingFlags Fields = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;

		/// The fields the engine serializes: not [NonSerialized]; public or [SerializeField], of a serializable type;
		/// engine-side classes (this assembly) keep all their other fields.
		internal static IEnumerable<FieldInfo> SerializedFields(Type type)
		{
			for (Type t = type; t != null && t != typeof(object) && t != typeof(Object) && t != typeof(Component)
				&& t != typeof(Behaviour) && t != typeof(MonoBehaviour) && t != typeof(ScriptableObject); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(Fields))
					if (!f.IsLiteral && !f.IsDefined(typeof(NonSerializedAttribute)) && (IsEngine(f) || !f.IsInitOnly
						&& (f.IsPublic || f.IsDefined(typeof(SerializeField), true)) && IsSerializable(f.FieldType)))
						yield return f;
		}
		static bool IsEngine(FieldInfo f) { return f.DeclaringType.Assembly == typeof(Object).Assembly; }

		static bool IsSerializable(Type t)
		{
			if (t.IsPrimitive || t.IsEnum || t == typeof(string) || typeof(Object).IsAssignableFrom(t)) return true;
			if (t.IsArray) return t.GetArrayRank() == 1 && IsSerializable(t.GetElementType());
			if (t.IsGenericType) return t.GetGenericTypeDefinition() == typeof(List<>) && IsSerializable(t.GetGenericArguments()[0]);
			if (t.IsAbstract || t.IsInterface || typeof(Delegate).IsAssignableFrom(t) || (t.Namespace ?? "").StartsWith("System")) return false;
			return t.Namespace == "UnityEngine" || t.IsDefined(typeof(SerializableAttribute), false);
		}

		internal static void CopyFields(object src, object dst, Dictionary<Object, Object> map)
		{
			foreach (FieldInfo f in SerializedFields(src.GetType()))
			{
				object v = f.GetValue(src);
				f.SetValue(dst, IsEngine(f) && !IsSerializable(f.FieldType) ? v : CopyValue(v, map));
			}
		}

		static object CopyValue(object v, Dictionary<Object, Object> map)
		{
			switch (v)
			{
				// A null stays null here, for arrays and lists too; Unity's serializer turns null
				// arrays, lists and fields of serializable plain classes into empty or
				// default-built ones.
				case null: return null;
				case Object o: return map != null && map.TryGetValue(o, out Object m) ? m : o;
				case string _: return v;
				case Array a:
					Array na = Array.CreateInstance(a.GetType().GetElementType(), a.Length);
					for (int i = 0; i < a.Length; i++) na.SetValue(CopyValue(a.GetValue(i), map), i);
					return na;
				case IList l when v.GetType().IsGenericType:
					var nl = (IList)Activator.CreateInstance(v.GetType());
					foreach (object e in l) nl.Add(CopyValue(e, map));
					return nl;
			}
			Type t = v.GetType();
			if (t.IsPrimitive || t.IsEnum || (t.IsValueType && t.Namespace == "UnityEngine")) return v;
			object copy = t.IsValueType ? v : Activator.CreateInstance(t, true);
			CopyFields(v, copy, map);
			return copy;
		}

		/// Instantiate of a GameObject or a component: copies the whole object with its children, references inside it
		/// pointing to the copies, then wakes the copy as AddComponent does.
		internal static Object Clone(Object original, Vector3? position, Quaternion? rotation)
		{
			GameObject src = original as GameObject ?? ((Component)original).gameObject;
			var map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
			GameObject copy = CopyTree(src, map);
			foreach (var pair in map.ToArray())
				if (pair.Key is Component && !(pair.Key is Transform)) CopyFields(pair.Key, pair.Value, map);
			copy.name = src.name + "(Clone)";
			foreach (GameObject g in map.Values.OfType<GameObject>())
			{
				g.isAsset = false;
				Engine.Register(g);
			}
			copy.sceneHandle = SceneManagement.SceneManager.ActiveHandle;
			Transform t = copy.transform;
			t.localPosition = position ?? src.transform.position;
			t.localRotation = rotation ?? src.transform.rotation;
			t.localScale = src.transform.lossyScale;
			copy.RefreshTree();
			return map[original];
		}

		static GameObject CopyTree(GameObject src, Dictionary<Object, Object> map)
		{
			var g = new GameObject(src.name, true) { tag = src.tag, layer = src.layer };
			if (!src.activeSelf) g.SetActive(false);
			map[src] = g;
			map[src.transform] = g.transform;
			g.transform.localPosition = src.transform.localPosition;
			g.transform.localRotation = src.transform.localRotation;
			g.transform.localScale = src.transform.localScale;
			foreach (Component c in src.components.Skip(1))
			{
				var nc = (Component)Object.Create(c.GetType());
				nc.go = g;
				if (c is Behaviour b) ((Behaviour)nc).enabledRaw = b.enabled;
				g.components.Add(nc);
				map[c] = nc;
			}
			foreach (Transform child in src.transform.children)
				CopyTree(child.gameObject, map).transform.SetParentRaw(g.transform);
			return g;
		}
	}

	/// Fills objects from the JSON of the Resources files (see Resources).
	internal static class JsonFields
	{
		internal static void Fill(object target, JsonElement json)
		{
			foreach (FieldInfo f in ObjectCloner.SerializedFields(target.GetType()))
				if (json.TryGetProperty(f.Name, out JsonElement v)) f.SetValue(target, Read(v, f.FieldType));
			if (target.GetType().Assembly == typeof(Object).Assembly)
				foreach (PropertyInfo p in target.GetType().GetProperties(BindingFlags.Instance | BindingFlags.Public))
					if (p.CanWrite && p.GetIndexParameters().Length == 0 && json.TryGetProperty(p.Name, out JsonElement v)) p.SetValue(target, Read(v, p.PropertyType));
		}

		internal static object Read(JsonElement v, Type t)
		{
			if (v.ValueKind == JsonValueKind.Null) return null;
			if (t == typeof(string)) return v.ValueKind == JsonValueKind.String ? v.GetString() : v.GetRawText();
			if (t == typeof(bool)) return v.GetBoolean();
			if (t.IsEnum) return v.ValueKind == JsonValueKind.String ? Enum.Parse(t, v.GetString()) : Enum.ToObject(t, v.GetInt64());
			if (t.IsPrimitive) return Convert.ChangeType(v.ValueKind == JsonValueKind.String ? v.GetString() : (object)v.GetDouble(), t, System.Globalization.CultureInfo.InvariantCulture);
			if (typeof(Object).IsAssignableFrom(t))
			{
				// An object field is given either as a Resources path string or as an inline asset
				// object; Unity's own asset files refer to objects by file and GUID ids instead.
				if (v.ValueKind == JsonValueKind.String) return Resources.Load(v.GetString(), t);
				return Resources.BuildAsset(v, t);
			}
			if (t.IsArray)
			{
				Type et = t.GetElementType();
				JsonElement[] items = v.EnumerateArray().ToArray();
				Array a = Array.CreateInstance(et, items.Length);
				for (int i = 0; i < items.Length; i++) a.SetValue(Read(items[i], et), i);
				return a;
			}
			if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))
			{
				var l = (IList)Activator.CreateInstance(t);
				foreach (JsonElement e in v.EnumerateArray()) l.Add(Read(e, t.GetGenericArguments()[0]));
				return l;
			}
			object o = Activator.CreateInstance(t, true);
			foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
				if (v.TryGetProperty(f.Name, out JsonElement fv) && !f.IsDefined(typeof(NonSerializedAttribute)) && (f.IsPublic || f.IsDefined(typeof(SerializeField), true)))
					f.SetValue(o, Read(fv, f.FieldType));
			return o;
		}
	}
}
