/*
 * Keeps the GameObject it sits on alive across scene loads.
 */
using UnityEngine;

public class DontDestroyOnLoadObject : MonoBehaviour
{
	void Awake()
	{
		GameObject.DontDestroyOnLoad(this.gameObject);
	}
}
