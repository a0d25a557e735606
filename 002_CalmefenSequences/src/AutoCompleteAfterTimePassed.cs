/*
 * Optional, non-vital tutorial action that turns complete once more than TimePassed seconds of
 * game time have passed since Activate; each completion check after that also shows the Next
 * button.
 */
using UnityEngine;

public class AutoCompleteAfterTimePassed : TutorialAction 
{
	public float TimePassed;

	private float startTime;
	private ViewTutorial viewTutorial;

	public override void Activate(ViewManager vm)
	{
		IsVitalToCompleteStep = false;
		viewTutorial = vm.GetView<ViewTutorial>();
		startTime = Time.time;
	}

	public override bool MustCompleteToBeDone 
	{
		get { return false; }
	}

	public override void Deactivate(ViewManager vm) 
	{
	}

	public override bool GetIsComplete()
	{
		bool isDone = startTime + TimePassed < Time.time;

		if (isDone) {
			viewTutorial.ShowNextButton(true);
		}
		return isDone;
	}
}
