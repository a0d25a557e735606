// Stands in for the Unity engine: UnityEngine.Object, the base of every engine object.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
	public class Object
	{
		static int nextId;
		int instanceId = ++nextId;
		string _name = "";
		internal bool destroyed, destroyQueued;

		public virtual string name { get { return _name; } set { _name = value; } }
		public override string ToString() { return name + " (" + GetType().FullName + ")"; }

		static bool IsNull(Object o) { return (object)o == null || o.destroyed; }
		public static bool operator ==(Object a, Object b)
		{
			bool an = IsNull(a), bn = IsNull(b);
			return an || bn ? an && bn : ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public static implicit operator bool(Object o) { return !IsNull(o); }
		public override bool Equals(object o) { return o is Object u ? this == u : o == null && destroyed; }
		public override int GetHashCode() { return instanceId; }

		/// A copy of an asset: an engine object (material ...) as it is, a script's ScriptableObject by its serialized fields.
		/// GameObject and Component clone their hierarchy instead.
		internal virtual Object CloneAsset()
		{
			Object copy;
			if (GetType().Assembly == typeof(Object).Assembly) { copy = (Object)MemberwiseClone(); copy.instanceId = ++nextId; }
			else { copy = Create(GetType()); ObjectCloner.CopyFields(this, copy, null); }
			copy.name = name + "(Clone)";
			return copy;
		}

		/// Makes a script object as the engine does: by its parameterless constructor, or, when it has none, uninitialized
		/// with only the engine base classes constructed.
		internal static Object Create(Type t)
		{
			const BindingFlags any = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
			if (t.GetConstructor(any, null, Type.EmptyTypes, null) != null) return (Object)Activator.CreateInstance(t, true);
			object o = RuntimeHelpers.GetUninitializedObject(t);
			for (Type b = t.BaseType; b != null; b = b.BaseType)
			{
				ConstructorInfo c = b.GetConstructor(any, null, Type.EmptyTypes, null);
				if (c != null) { c.Invoke(o, null); break; }
			}
			return (Object)o;
		}

		public static Object Instantiate(Object original) { return Clone(original, null, null); }
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) { return Clone(original, position, rotation); }
		public static T Instantiate<T>(T original) where T : Object { return (T)Clone(original, null, null); }
		static Object Clone(Object original, Vector3? position, Quaternion? rotation)
		{
			if (IsNull(original)) throw new ArgumentException("The Object you want to instantiate is null.");
			if (original is GameObject || original is Component) return ObjectCloner.Clone(original, position, rotation);
			return original.CloneAsset();
		}

		public static void Destroy(Object obj) { Destroy(obj, 0f); }
		public static void Destroy(Object obj, float t)
		{
			if (IsNull(obj)) return;
			if (obj is Transform) { Debug.LogError("Destroying the transform component is not permitted. Destroy the GameObject instead."); return; }
			Engine.QueueDestroy(obj, t);
		}
		public static void DestroyImmediate(Object obj)
		{
			if (IsNull(obj)) return;
			if (obj is Transform) { Debug.LogError("Destroying the transform component is not permitted. Destroy the GameObject instead."); return; }
			obj.DestroyNow();
		}
		internal virtual void DestroyNow() { destroyed = true; }

		public static void DontDestroyOnLoad(Object target)
		{
			GameObject go = target is Component c ? c.gameObject : target as GameObject;
			if (IsNull(go)) return;
			if (go.transform.parent != null) { Debug.LogWarning("DontDestroyOnLoad only works for root GameObjects or components on root GameObjects."); return; }
			go.sceneHandle = SceneManagement.SceneManager.DontDestroyOnLoadHandle;
		}

		public static Object[] FindObjectsOfType(Type type)
		{
			IEnumerable<Object> found;
			// Only live GameObjects and their components are searched here, while Unity's
			// FindObjectsOfType also returns other loaded objects of the type, such as
			// ScriptableObject instances.
			if (type == typeof(GameObject)) found = Engine.LiveObjects().Where(g => g.activeInHierarchy);
			else found = Engine.LiveObjects().Where(g => g.activeInHierarchy).SelectMany(g => g.components)
				.Where(c => type.IsInstanceOfType(c)).Cast<Object>();
			return found.ToArray();
		}
		public static T[] FindObjectsOfType<T>() where T : Object { return FindObjectsOfType(typeof(T)).Cast<T>().ToArray(); }
		public static Object FindObjectOfType(Type type) { return FindObjectsOfType(type).FirstOrDefault(); }
		public static T FindObjectOfType<T>() where T : Object { return (T)FindObjectOfType(typeof(T)); }
	}
}
