/*
 * Each frame, including in edit mode, shifts the "Container" child so its renderers' average
 * bounds centre sits at its origin on the enabled axes, plus a fixed offset.
 */
using UnityEngine;

[ExecuteInEditMode]
public class CenterChildren : ValidatableMonoBehaviour
{
	public Vector3 offset;
	public bool Vertical;
	public bool Horisontal = true;
	public bool Depth;

	Transform container;
	Vector3 center;

	protected override void OnValidateComponent (Hello.Validation.ValidationResultHandler pResultHandler)
	{
		container = GetElement<Transform>("Container");
	}

	public void CalculateCenter ()
	{
		bool first = true;
		float count = 0;
		
		center = Vector3.zero;
		
		for (int i = 0; i < container.childCount; i++) {
			Transform child = container.GetChild (i);
			Renderer childRenderer = child.GetComponent<Renderer>();
			
			if (childRenderer != null) {
				count ++;
				if (first) {
					first = false;
					// This is the offset from each renderer's bounds centre back to the container.
					// Averaging them gives the shift, e.g. centres at x=2 and x=4 with the
					// container at x=0 give -3.
					center = container.position - childRenderer.bounds.center;
				} else {
					center += (container.position - childRenderer.bounds.center);
				}
			}

			
		}
		
		// Children without a Renderer are skipped. If there are none, center stays zero and only
		// offset applies.
		if (count > 0) {
			center /= count;
		}
		
		
		container.transform.localPosition = offset + 
		new Vector3 ( Horisontal ? center.x : 0, 
		                           Vertical ? center.y : 0, 
		                           Depth ? center.z : 0);
	}

	void Update ()
	{
		CalculateCenter();
		
	}

}
