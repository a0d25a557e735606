/*
 * Runs a one-shot fade-out of an AmplifyColorBase effect. InAndOut snaps the blend to full
 * strength and enables both components. Update then lowers BlendAmount along the In curve over
 * InDuration seconds and switches itself off at the end. Awake starts both components disabled, so
 * nothing runs until InAndOut is called, and DisableEffect can stop it early.
 */
using UnityEngine;

//-------------------------------------------------------
[RequireComponent(typeof(AmplifyColorBase))]
public class AnimateAmplifyColors : MonoBehaviour 
{
	public AnimationCurve In;
	public float InDuration;

	private AmplifyColorBase amplifyColorBase;
	private float startAt;

	//-------------------------------------------------------
	private void Awake()
	{
		amplifyColorBase = gameObject.GetComponent<AmplifyColorBase>();
		// Both start off so the effect is invisible and Update does not run before InAndOut is
		// called.
		amplifyColorBase.enabled = false;
		enabled = false;
	}
	
	//-------------------------------------------------------
	public void InAndOut()
	{
		startAt = Time.time;
		
		amplifyColorBase.BlendAmount = 1;
		amplifyColorBase.enabled = true;
		enabled = true;
	}
	
	//-------------------------------------------------------
	public void DisableEffect()
	{
		if(amplifyColorBase != null)
		{
			amplifyColorBase.enabled = false;
		}
		enabled = false;
	}
	
	//-------------------------------------------------------
	private void Update()
	{
		float progress = (Time.time - startAt) / InDuration;
		if(progress >= 1f)
		{
			amplifyColorBase.BlendAmount = 0;
			enabled = false;
		}
		else
		{
			// The curve value is inverted. For example, with progress 0.25 and In returning 0.25,
			// the blend is 0.75.
			amplifyColorBase.BlendAmount = 1 - In.Evaluate(progress);
		}
	}
}
