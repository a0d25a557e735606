// Stands in for the Unity engine: GameObject, the holder of components in the scene.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool isAsset;
		internal int sceneHandle;
		bool _activeSelf = true;

		public GameObject() : this("New Game Object") { }
		public GameObject(string name) : this(name, false) { }
		internal GameObject(string name, bool asset)
		{
			this.name = name;
			isAsset = asset;
			var t = new Transform();
			t.go = this;
			components.Add(t);
			if (!asset) { sceneHandle = SceneManagement.SceneManager.ActiveHandle; Engine.Register(this); }
		}

		public Transform transform { get { return (Transform)components[0]; } }
		/// <summary>
		/// Any string is accepted in this stub, while Unity throws when the tag is not defined in
		/// the project's tags.
		/// </summary>
		public string tag { get; set; } = "Untagged";
		/// <summary>
		/// Any number is kept here, while Unity refuses a layer outside 0 to 31 and logs an error.
		/// </summary>
		public int layer { get; set; }
		internal bool live { get { return !isAsset && !destroyed; } }

		public bool activeSelf { get { return _activeSelf; } }
		public bool activeInHierarchy
		{
			get { return _activeSelf && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}
		public void SetActive(bool value)
		{
			if (_activeSelf == value) return;
			_activeSelf = value;
			RefreshTree();
		}

		/// Runs Awake/OnEnable/OnDisable for this object and its children as their active state now says.
		internal void RefreshTree()
		{
			if (!live) return;
			foreach (Component c in components.ToArray()) (c as Behaviour)?.Refresh();
			foreach (Transform child in transform.children.ToArray()) child.gameObject.RefreshTree();
		}

		public Component AddComponent(Type componentType)
		{
			if (componentType == typeof(Transform)) return null;
			foreach (RequireComponent rc in componentType.GetCustomAttributes(typeof(RequireComponent), true))
				foreach (Type req in new[] { rc.m_Type0, rc.m_Type1 })
					if (req != null && GetComponent(req) == null) AddComponent(req);
			var c = (Component)Create(componentType);
			c.go = this;
			components.Add(c);
			(c as Behaviour)?.Refresh();
			return c;
		}
		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

		public Component GetComponent(Type type) { return components.FirstOrDefault(c => type.IsInstanceOfType(c) && !c.destroyed); }
		public T GetComponent<T>() { return (T)(object)GetComponent(typeof(T)); }
		public Component[] GetComponents(Type type) { return components.Where(c => type.IsInstanceOfType(c) && !c.destroyed).ToArray(); }
		public T[] GetComponents<T>() { return GetComponents(typeof(T)).Cast<T>().ToArray(); }

		IEnumerable<GameObject> SelfAndDescendants(bool includeInactive)
		{
			if (!includeInactive && !activeInHierarchy) yield break;
			yield return this;
			foreach (Transform child in transform.children.ToArray())
				foreach (GameObject g in child.gameObject.SelfAndDescendants(includeInactive)) yield return g;
		}
		IEnumerable<GameObject> SelfAndAncestors(bool includeInactive)
		{
			for (Transform t = transform; t != null; t = t.parent)
				if (includeInactive || t.gameObject.activeInHierarchy) yield return t.gameObject;
		}
		public Component[] GetComponentsInChildren(Type type, bool includeInactive = false)
		{
			return SelfAndDescendants(includeInactive).SelectMany(g => g.GetComponents(type)).ToArray();
		}
		public T[] GetComponentsInChildren<T>(bool includeInactive = false) { return GetComponentsInChildren(typeof(T), includeInactive).Cast<T>().ToArray(); }
		public Component GetComponentInChildren(Type type, bool includeInactive = false) { return GetComponentsInChildren(type, includeInactive).FirstOrDefault(); }
		public T GetComponentInChildren<T>(bool includeInactive = false) { return (T)(object)GetComponentInChildren(typeof(T), includeInactive); }
		public Component GetComponentInParent(Type type) { return SelfAndAncestors(false).SelectMany(g => g.GetComponents(type)).FirstOrDefault(); }
		public T GetComponentInParent<T>() { return (T)(object)GetComponentInParent(typeof(T)); }

		public static GameObject Find(string name)
		{
			bool rooted = name.StartsWith("/");
			string[] parts = name.Trim('/').Split('/');
			string rest = string.Join("/", parts.Skip(1));
			foreach (GameObject g in Engine.LiveObjects())
			{
				if (!g.activeInHierarchy || g.name != parts[0] || (rooted && g.transform.parent != null)) continue;
				if (rest.Length == 0) return g;
				Transform t = g.transform.Find(rest);
				if (t != null && t.gameObject.activeInHierarchy) return t.gameObject;
			}
			return null;
		}
		/// <summary>
		/// A tag that is not defined gives null in this stub, unlike Unity, which throws.
		/// </summary>
		public static GameObject FindGameObjectWithTag(string tag) { return Engine.LiveObjects().FirstOrDefault(g => g.activeInHierarchy && g.tag == tag); }

		internal override void DestroyNow()
		{
			if (destroyed) return;
			var tree = SelfAndDescendants(true).ToList();
			foreach (GameObject g in tree) g.dying = true;
			RefreshTree();
			foreach (GameObject g in tree)
				foreach (Component c in g.components.Skip(1).Reverse().ToArray()) c.DestroyNow();
			transform.SetParentRaw(null);
			foreach (GameObject g in tree) { g.destroyed = g.transform.destroyed = true; Engine.Unregister(g); }
		}
		internal bool dying;
	}
}
