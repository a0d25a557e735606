/*
 * Tutorial step asset forming a tree walked depth-first: Next goes to the first child, else the
 * next sibling, else the nearest ancestor's next sibling, while Previous goes to the previous
 * sibling or the parent. It also aggregates its actions to activate them, decide when the step is
 * done, and tell whether it finished through vital actions alone.
 */
using UnityEngine;
using System.Collections.Generic;

public class TutorialStep : ValidatableScriptableObject
{
	public List<TutorialStep> ChildSteps;

	public string instructionId;

	public List<TutorialAction> actions;

	[HideInInspector] public int SiblingIndex = -1;

	public bool R_MustCompleteToBeDone;

	/// <summary>
	/// Caches the computed flag in a serialized field and drops null entries from actions.
	/// </summary>
	public override void OnValidateObject(Hello.Validation.ValidationResultHandler pResultHandler)
	{
		R_MustCompleteToBeDone = MustCompleteToBeDone;
		actions = actions.FindAll(x => x != null);
	}

	public TutorialStep Parent { get; set; }

	public bool ContainsActionOfType<T>()
	{
		TutorialAction action = actions.Find(x => x is T);
		return action != null;
	}
		
	public bool ShowNextButton
	{
		get { 
			if (MustCompleteToBeDone) {
				return false;
			}
			
			if (Next == null) {
				return false;
			}
			return true;
		}
	}

	public string Instruction
	{
		get { 
			if (string.IsNullOrEmpty(instructionId)) {
				return null;
			}
			return Globalizer.GetLocalizedPhrase(instructionId);
		}
	}

	public TutorialStep PrevSibling
	{
		get { 
			if (SiblingIndex <= 0) {
				return null;
			}

			if (Parent == null) {
				return null;
			}

			if ((SiblingIndex - 1) >= Parent.ChildSteps.Count) {
				return null;
			}
			return Parent.ChildSteps[SiblingIndex - 1];
		}
	}

	public TutorialStep NextSibling
	{
		get { 
			if (SiblingIndex < 0) {
				return null;
			}

			if (Parent == null) {
				return null;
			}

			if ((SiblingIndex + 1) >= Parent.ChildSteps.Count) {
				return null;
			}
			return Parent.ChildSteps[SiblingIndex + 1];
		}
	}

	/// <summary>
	/// The Previous of B is A, not A1, so going back doesn't retrace the path Next took.
	/// </summary>
	public TutorialStep Previous
	{
		get { 
			if (PrevSibling != null) {
				return PrevSibling;
			}
			return Parent;
		}
	}

	/// <summary>
	/// With root R whose children are A and B, and A having child A1, Next runs R, A, A1, B, then
	/// null.
	/// </summary>
	public TutorialStep Next
	{
		get { 
			if (ChildSteps.Count > 0) {
				return ChildSteps[0];
			}

			if (NextSibling != null) {
				return NextSibling;
			}

			return ParentsNextSibling;
		}
	}

	public TutorialStep ParentsNextSibling
	{
		get {

			if (Parent == null) {
				return null;
			}

			if (Parent.NextSibling != null) {
				return Parent.NextSibling;
			}
			return Parent.ParentsNextSibling;
		}
	}

	#region actions

	public void Activate(ViewManager vm)
	{
		foreach (var action in actions)
		{
			action.Activate(vm);
		}
	}

	public void Deactivate(ViewManager vm)
	{
		foreach (var action in actions)
		{
			action.Deactivate(vm);
		}
	}
		
	public bool MustCompleteToBeDone
	{
		get {
			foreach (TutorialAction action in actions)
			{
				if (action == null) {
					continue;
				}
				if (action.MustCompleteToBeDone) {
					return true;
				}
			}
			return false;
		}
	}

	public bool IsDone
	{
		get { 
			// Every action is polled with no early exit, because polling also refreshes indicators
			// and buttons; a step whose actions are all optional is done at once.
			bool isDone = true;

			foreach (TutorialAction action in actions)
			{
				bool actionComplete = action.GetIsComplete();
				if (action.MustCompleteToBeDone && !actionComplete) {
					isDone = false;
				}
			}
			return isDone;
		}
	}

	public bool IsDoneByDoingAllVitalActions
	{
		get { 
			bool hasVitalActions = false;

			// False as soon as a required action is non-vital; otherwise true only if at least one
			// action is vital.
			foreach (TutorialAction action in actions)
			{
				if (action.IsVitalToCompleteStep) {
					hasVitalActions = true;
				}

				if (action.MustCompleteToBeDone && !action.IsVitalToCompleteStep) {
					return false;
				}
			}
			return hasVitalActions;
		}
	}
	#endregion

	/// <summary>
	/// Lists names forward to the last step, then back from there to the root.
	/// </summary>
	public string GetDeepNames()
	{
		string s = this.name;
		if (Next != null) {
			s += ", " + this.Next.GetDeepNames();
		} else {
			s += " PREV: ";
			s += GetPrevNames();
		}
		return s;
	}

	public string GetPrevNames()
	{
		string s = this.name;

		if (Previous != null) {
			s += ", " + Previous.GetPrevNames();
		}
		return s;
	}
}
