/*
 * On every enable, shows the low-end objects and hides the high-end ones on low-end devices, or
 * the reverse otherwise, skipping null entries. On low-end devices it also stops the listed sprite
 * animators.
 */
using UnityEngine;
	
public class PerformanceObjectSwitch : MonoBehaviour {
	
	public GameObject[] LowEndObjects;
	public GameObject[] HighEndObjects;
	public tk2dSpriteAnimator[] SpriteAnimators;
	
	void OnEnable () {
		
		bool isLow = TkdPerformanceSettings.GetIsLowEndDevice();
	
		foreach (GameObject go in LowEndObjects) {
			if (go != null) {
				go.SetActive(isLow);
			}
		}
		
		foreach (GameObject go in HighEndObjects) {
			if (go != null) {
				go.SetActive(!isLow);
			}	
		}
		
		if (isLow) {
			foreach (tk2dSpriteAnimator animator in SpriteAnimators) {
				animator.Stop();	
			}	
		}
		
	}
}
