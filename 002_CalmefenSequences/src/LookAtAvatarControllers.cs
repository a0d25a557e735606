/*
 * Each frame, turns this object toward the average position of the active AvatarControllers raised
 * by offset. It searches the scene again only when no tracked avatar remains.
 */
using UnityEngine;
using System.Collections.Generic;

public class LookAtAvatarControllers : MonoBehaviour {

public Vector3 offset = new Vector3(0,1);

List<AvatarController> avatars = new List<AvatarController>();

void Update () {
		// The loop runs backwards so RemoveAt skips no entries. Destroyed or inactive avatars are
		// dropped.
		for (int i = avatars.Count - 1; i >= 0; i--) {
			if (avatars[i] == null || avatars[i].gameObject == null || !avatars[i].gameObject.activeInHierarchy) {
				avatars.RemoveAt(i);
			}
		}
		
		if (avatars.Count == 0) {
			avatars = new List<AvatarController>();
			AvatarController[] list = FindObjectsOfType<AvatarController>();
			
			foreach (AvatarController avatar in list) {
				if (avatar.gameObject.activeInHierarchy) {
					avatars.Add(avatar);
				}
			}
			
		}
		
		int count = avatars.Count;
		
		if (count == 0) {
			return;
		}
		
		Vector3 pos = Vector3.zero;
		
		foreach (AvatarController avatar in avatars) {
			pos += avatar.transform.position;
		}
		
		// E.g. avatars at (0,0,0) and (2,0,0) with offset (0,1,0) give a look target of (1,1,0).
		pos /= count;
		
		
		transform.LookAt (pos + offset);	
	}
}
