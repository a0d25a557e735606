/*
 * Sets every listed GameObject active on each frame, so none of them can stay inactive.
 */
using UnityEngine;

public class ForceEnabled : MonoBehaviour
{
	public GameObject[] Objects;

	void Update()
	{
		foreach (GameObject target in this.Objects)
		{
			target.SetActive(true);
		}
	}
}
