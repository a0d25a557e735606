/*
 * Drives a tutorial at runtime: Init links the step tree, wires the view's Prev and Next buttons
 * and enters the root step. Each frame, once the current step is done and has a successor, it
 * shows either an auto-advancing good message or the Next button. Moving between steps deactivates
 * the old step before activating the new one.
 */
using UnityEngine;

public class Tutorial : MonoBehaviour 
{
	public TutorialStep masterTutorial;

	private TutorialStep currentStep;
	private ViewTutorial viewTutorial;
	private ViewManager vm;

	public void Init(TutorialStep masterTutorial, ViewManager vm, ApplicationSession session)
	{
		this.vm = vm;
		this.masterTutorial = masterTutorial;
		LinkSteps(masterTutorial, null, -1, session);

		viewTutorial = vm.GetView<ViewTutorial>();
		viewTutorial.clickedPrev = OnClickedPrev;
		viewTutorial.clickedNext = OnClickedNext;

		GotoStep(masterTutorial);
	}

	private void GotoStep(TutorialStep step)
	{
		if (currentStep != null) {
			currentStep.Deactivate(vm);
		}
		
		currentStep = step;
		viewTutorial.StartStep(currentStep, vm);
		currentStep.Activate(vm);
	}

	private void OnClickedPrev()
	{
		if (currentStep.Previous != null) {
			AudioInterface.PlaySound("gui_Button");
			GotoStep(GetFirstPreviousWithoutTryItAction(currentStep));
		}
	}

	/// <summary>
	/// Goes back past any step with a try-it action, but not past the root, whose Previous is
	/// null.
	/// </summary>
	private TutorialStep GetFirstPreviousWithoutTryItAction(TutorialStep step)
	{
		if (step.Previous.Previous != null && step.Previous.ContainsActionOfType<TryItAction>()) {
			return GetFirstPreviousWithoutTryItAction(step.Previous);
		}
		return step.Previous;
	}

	private void Update()
	{
		if (currentStep != null) {
			if (currentStep.IsDone && currentStep.Next != null) {
				ShowNextButton();
			}
		}
	}

	private void ShowNextButton() 
	{
		if (currentStep.IsDoneByDoingAllVitalActions) {
			// The guard keeps Update from restarting the message on every frame while it is
			// showing.
			if (!viewTutorial.IsShowingGood) {
				viewTutorial.ShowGood(OnAutoNext);
			}
		} else {
			viewTutorial.ShowNextButton(true);
		}
	}

	private void OnAutoNext()
	{
		OnClickedNext();
	}

	private void OnClickedNext()
	{
		if (currentStep.Next != null) {
			AudioInterface.PlaySound("gui_Button");
			GotoStep(currentStep.Next);
		}
	}

	/// <summary>
	/// Recursively sets each step's parent and sibling index and gives every action the session;
	/// the root gets index -1, which makes its sibling lookups return null.
	/// </summary>
	public static void LinkSteps(TutorialStep step, TutorialStep parent, int siblingIndex, ApplicationSession session)
	{ 
		step.Parent = parent;
		step.SiblingIndex = siblingIndex;
		step.actions.ForEach(x => x.session = session);
			
		for (int i = 0; i < step.ChildSteps.Count; i++)
		{
			LinkSteps(step.ChildSteps[i], step, i, session);
		}
	}
}
