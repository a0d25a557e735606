/*
 * Each frame, in the editor too, keeps this camera's depth OrderOffset above the other camera's
 * depth.
 */
using UnityEngine;

[ExecuteInEditMode]
[RequireComponent(typeof(Camera))]
public class CameraRelativeOrder : MonoBehaviour {
	public Camera OtherCamera;
	public float OrderOffset = 0.5f;
	void Update () {
		if (OtherCamera == null) { return ;}
		GetComponent<Camera>().depth = OtherCamera.depth + OrderOffset;
	}
}
