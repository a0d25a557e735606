// Stands in for the Unity engine: Component, the base of everything attached to a GameObject.
using System;

namespace UnityEngine
{
	public class Component : Object
	{
		internal GameObject go;

		public GameObject gameObject { get { return go; } }
		public Transform transform { get { return go.transform; } }
		public override string name { get { return go.name; } set { go.name = value; } }

		public Component GetComponent(Type type) { return go.GetComponent(type); }
		public T GetComponent<T>() { return go.GetComponent<T>(); }
		public T[] GetComponents<T>() { return go.GetComponents<T>(); }
		public T GetComponentInChildren<T>(bool includeInactive = false) { return go.GetComponentInChildren<T>(includeInactive); }
		public T GetComponentInChildren<T>() { return go.GetComponentInChildren<T>(false); }
		public T[] GetComponentsInChildren<T>(bool includeInactive = false) { return go.GetComponentsInChildren<T>(includeInactive); }
		public T[] GetComponentsInChildren<T>() { return go.GetComponentsInChildren<T>(false); }
		public T GetComponentInParent<T>() { return go.GetComponentInParent<T>(); }

		internal override void DestroyNow()
		{
			if (destroyed) return;
			(this as Behaviour)?.Dispose();
			go.components.Remove(this);
			destroyed = true;
		}
	}
}
