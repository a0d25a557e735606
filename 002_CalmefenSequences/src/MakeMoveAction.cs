/*
 * Required tutorial action that highlights a set of HUD hover buttons and completes two seconds
 * after one poll finds all of them held down at the same time. FocusButtons adds or removes the
 * indicators, so Activate must run first to store the view manager it uses.
 */
using UnityEngine;
using System.Collections.Generic;

public class MakeMoveAction : TutorialAction 
{
	private const float doneDelay = 2f;

	public List<ViewHud.HoverButtonItem> buttons;

	private bool isComplete;
	private ViewManager vm;
	private float doneTime;

	public override void Activate(ViewManager vm) 
	{
		this.vm = vm;
		isComplete = false;
		FocusButtons(true);
	}

	public override void Deactivate(ViewManager vm) 
	{
		FocusButtons(false);
	}

	public override bool MustCompleteToBeDone
	{
		get { return true; }
	}

	private void FocusButtons(bool on)
	{
		ViewHud viewHud = vm.GetView<ViewHud>();
		ViewTutorial viewTutorial = vm.GetView<ViewTutorial>();

		foreach (ViewHud.HoverButtonItem item in buttons)
		{
			HoverButton btn = viewHud.GetButton(item);

			if (btn != null) {
				if (on) {
					viewTutorial.FocusIndicatorOn(btn.transform, viewHud.GetIndicatorGroup(item));
				} else {
					viewTutorial.RemoveFocusIndicatorFrom(btn.transform);
				}
			}
		}
	}

	public override bool GetIsComplete() 
	{
		// Buttons the HUD can't supply are skipped, so if none exist the first poll already
		// latches completion.
		if (!isComplete) {
			ViewHud viewHud = vm.GetView<ViewHud>();

			foreach (ViewHud.HoverButtonItem item in buttons)
			{
				HoverButton btn = viewHud.GetButton(item);

				if (btn == null) {
					continue;
				}

				if (!btn.IsVisuallyDown) {
					return false;
				}
			}
			doneTime = Time.time;
			isComplete = true;
		}

		// Latched at 5.0, this turns true once Time.time exceeds 7.0.
		return (doneTime + doneDelay) < Time.time;
	}
}
