/*
 * Required tutorial action that points the focus indicator at one HUD hover button and waits for
 * the player to press it. Activate looks up the button and its indicator group; GetIsComplete
 * latches the first press, keeps re-focusing until then, and reports done two seconds later.
 */
using UnityEngine;

public class FocusButtonAction : TutorialAction 
{
	private const float doneDelay = 2f;

	public ViewHud.HoverButtonItem item;

	private HoverButton target;
	private int targetGroup;
	private bool isDone;
	private ViewManager vm;
	private float doneTime;

	public override void Activate(ViewManager vm) 
	{
		this.vm = vm;
		isDone = false;

		ViewHud viewHud = vm.GetView<ViewHud>();

		target = viewHud.GetButton(item);
		targetGroup = viewHud.GetIndicatorGroup(item);

		if (target == null) {
			return;
		}

		vm.GetView<ViewTutorial>().FocusIndicatorOn(target.transform, targetGroup);
	}

	public override bool MustCompleteToBeDone
	{
		get { return true; }
	}

	public override bool GetIsComplete() 
	{
		// With no such button the action reports complete at once, so the step can't stall on it.
		if (target == null) {
			return true;
		}

		if (target.IsVisuallyDown && !isDone) {
			isDone = true;
			doneTime = Time.time;
		}

		if (!isDone) {
			vm.GetView<ViewTutorial>().FocusIndicatorOn(target.transform, targetGroup);
		}

		// A press latched at 10.0 makes this true only once Time.time passes 12.0.
		return isDone && (doneTime + doneDelay) < Time.time;
	}

	public override void Deactivate(ViewManager vm) 
	{
		if (target == null) {
			return;
		}

		vm.GetView<ViewTutorial>().RemoveFocusIndicatorFrom(target.transform);
	}
}
