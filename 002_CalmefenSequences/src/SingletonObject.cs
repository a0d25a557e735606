using UnityEngine;

/// <summary>
/// The one T that lives across scene loads: the first one awake, or one made on first use.
/// </summary>
public class SingletonObject<T> : MonoBehaviour where T : MonoBehaviour
{
	static T _instance;

	public static T Instance
	{
		get
		{
			if (_instance == null)
			{
				_instance = (T)FindObjectOfType(typeof(T));
			}
			if (_instance == null)
			{
				_instance = new GameObject(typeof(T).Name).AddComponent<T>();
			}
			return _instance;
		}
	}

	protected void Awake()
	{
		if (_instance == null)
		{
			_instance = this as T;
		}
		DontDestroyOnLoad(gameObject);
	}
}
