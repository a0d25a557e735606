/*
 * Optional tutorial action that shows the try-it prompt while its step is active and hides it on
 * Deactivate; it never reports complete.
 */
using UnityEngine;

public class TryItAction : TutorialAction 
{
	public override void Activate(ViewManager vm) 
	{
		vm.GetView<ViewTutorial>().ShowTryIt();
	}

	public override bool MustCompleteToBeDone
	{
		get { return false; }
	}

	public override void Deactivate(ViewManager vm) 
	{
		vm.GetView<ViewTutorial>().HideTryIt();
	}
}
