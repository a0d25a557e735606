/*
 * Optional, non-vital tutorial action that keeps the focus indicator on a HUD element while its
 * step is active. It never reports complete; Activate adds the indicator, each GetIsComplete poll
 * refreshes it and Deactivate removes it.
 */
using UnityEngine;

public class FocusElementAction : TutorialAction
{
	public ViewHud.Element item;

	private Transform target;
	private int targetGroup;
	private ViewManager vm;

	public override void Activate(ViewManager vm) 
	{
		this.vm = vm;
		IsVitalToCompleteStep = false;
		ViewHud viewHud = vm.GetView<ViewHud>();
		target = viewHud.GetElement(item);
		targetGroup = viewHud.GetIndicatorGroup(item);

		if (target == null) {
			return;
		}


		vm.GetView<ViewTutorial>().FocusIndicatorOn(target.transform, targetGroup);
	}

	public override bool MustCompleteToBeDone
	{
		get { return false; }
	}

	public override bool GetIsComplete() 
	{
		if (target == null) {
			return false;
		}

		vm.GetView<ViewTutorial>().FocusIndicatorOn(target.transform, targetGroup);
		return false;
	}

	public override void Deactivate(ViewManager vm) 
	{
		if (target == null) {
			return;
		}

		vm.GetView<ViewTutorial>().RemoveFocusIndicatorFrom(target.transform);
	}
}
