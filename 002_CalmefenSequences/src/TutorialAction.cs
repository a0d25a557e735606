/*
 * Base for tutorial actions: steps call Activate and Deactivate around their lifetime and poll
 * GetIsComplete. By default an action is vital, optional and never complete.
 */
using UnityEngine;

public abstract class TutorialAction : ScriptableObject
{
	public ApplicationSession session;

	[HideInInspector] public bool IsVitalToCompleteStep = true;

	public abstract void Activate(ViewManager vm);
	public abstract void Deactivate(ViewManager vm);

	public virtual bool GetIsComplete()
	{
		return false;
	}

	public virtual bool MustCompleteToBeDone 
	{
		get { return false; }
	}
}
