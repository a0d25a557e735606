/*
 * GetOrAddComponent returns the existing component of type T, adding one only when none is found.
 * The Component overload works on that component's GameObject.
 */
using UnityEngine;

static public class GameObjectExtensions  {
	static public T GetOrAddComponent<T>( this GameObject pSelf) where T : Component {
		T component = pSelf.GetComponent<T>();
		if( component == null ) {
			component = pSelf.AddComponent<T>();
		}
		return component;
	}
	
	static public T GetOrAddComponent<T>( this Component pSelf) where T : Component {
		T component = pSelf.gameObject.GetComponent<T>();
		if( component == null ) {
			component = pSelf.gameObject.AddComponent<T>();
		}
		return component;
	}
}
