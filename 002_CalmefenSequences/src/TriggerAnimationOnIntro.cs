/*
 * Fires the configured Animator trigger whenever the linked ArenaRoot raises EventPlayIntroCamera.
 * It subscribes only while enabled and fully configured.
 */
using UnityEngine;

public class TriggerAnimationOnIntro : MonoBehaviour {
	public Animator animator;
	public string trigger;
	public ArenaRoot arenaRoot;
	
	void OnEnable () {
		if (arenaRoot == null || animator == null || string.IsNullOrEmpty (trigger)) {
			return;
		}
		
		arenaRoot.EventPlayIntroCamera += ArenaRoot_EventPlayIntroCamera;
	}
	
	void OnDisable () {
		if (arenaRoot != null) {
			// Removing a handler that was never added does nothing, which covers an early return
			// in OnEnable.
			arenaRoot.EventPlayIntroCamera -= ArenaRoot_EventPlayIntroCamera;
		}
	}
	
	void ArenaRoot_EventPlayIntroCamera ()
	{
		animator.SetTrigger (trigger);
	}
}
