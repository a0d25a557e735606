/*
 * Draws the tutorial overlay: instruction text, prev, next and OK buttons, the try-it and good
 * animations, and highlight boxes around the on-screen elements a step points at. StartStep sets
 * the buttons and instruction for a TutorialStep and clears the highlights and animations.
 * clickedPrev and clickedNext carry the player's navigation out to the caller. Highlights come in
 * ViewHud.IndicatorCount groups: FocusIndicatorOn and RemoveFocusIndicatorFrom edit a group's
 * targets, then UpdateFocus places and sizes one sliced sprite per group around them. Validation
 * must have run in play mode before any indicator or focus method, since it creates those arrays.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using CalmefenSequences;

public class ViewTutorial : View
{
    /// <summary>
    /// The indicator placed in the scene; it becomes slot 0 and the template for the others.
    /// </summary>
    tk2dSlicedSprite _buttonIndicator;
    tk2dSlicedSprite[] buttonIndicators;
    Transform textBackground;
    Transform textBackgroundGroupUpperRight;
    tk2dTextMesh textTutorial;

    public Action clickedPrev;
    public Action clickedNext;

    Button buttonBack;
    Button buttonNext;
    Button buttonOk;

    CalmefenSequencePlayer animTryIt;
    CalmefenSequencePlayer animGood;

    Transform groupNext;

    Action dispatchOkClick;

    public bool IsShowingGood = false;

    /// <summary>
    /// One set of target transforms per indicator, indexed like buttonIndicators.
    /// </summary>
    HashSet<Transform>[] focusElementGroups;

    protected override void OnValidateGUIElement(Hello.Validation.ValidationResultHandler pResultHandler)
    {
        _buttonIndicator = GetElement<tk2dSlicedSprite>("*/ButtonIndicator");
        this.textTutorial = base.GetElement<tk2dTextMesh>("*/TextTutorial");
        this.textBackground = base.GetElement<Transform>("*/TextBackgroundGroup");
        this.textBackgroundGroupUpperRight = base.GetElement<Transform>("*/TextBackgroundGroupUpperRight");
        buttonBack = GetElement<Button>("*/ButtonBack");
        buttonNext = GetElement<Button>("*/ButtonNext");
        groupNext = GetElement<Transform>("*/NextGroup");
        buttonOk = GetElement<Button>("*/ButtonOk");

        animTryIt = ValidateCalmefenSequencePlayer("TryIt");
        animGood = ValidateCalmefenSequencePlayer("Good");

        // Runs only in play mode and only once; repeated validation keeps the clones already made.
        if (Application.isPlaying && buttonIndicators == null)
        {
            buttonIndicators = new tk2dSlicedSprite[ViewHud.IndicatorCount];
            buttonIndicators[0] = _buttonIndicator;

            for(int i = 1; i < buttonIndicators.Length; i++)
            {
                // Clones share the original's parent and local position, so they start in the same
                // spot.
                buttonIndicators[i] = GameObject.Instantiate(_buttonIndicator);
                buttonIndicators[i].transform.parent = _buttonIndicator.transform.parent;
                buttonIndicators[i].transform.localPosition = _buttonIndicator.transform.localPosition;
            }

            focusElementGroups = new HashSet<Transform>[ViewHud.IndicatorCount];
            for (int i = 0; i < focusElementGroups.Length; i++)
                focusElementGroups[i] = new HashSet<Transform>();
        }

        // Both animations start out reset to their first frame.
        this.HideTryIt();
        this.HideGood();

        buttonBack.Click = OnClickedBack;
        buttonNext.Click = OnClickedNext;
        buttonOk.Click = OnClickedOk;

        // Hidden until a step or ShowOkButtonInsteadOfNext needs it.
        buttonOk.gameObject.SetActive(false);
    }

    public void StartStep(TutorialStep currentStep, ViewManager vm)
    {
        bool nextStepContainsTryAction = this.DoesNextStepContainActionOfType<TryItAction>(currentStep);
        bool containsTryAction = currentStep.ContainsActionOfType<TryItAction>();

        // When the next step holds a TryItAction, OK replaces Next.
        buttonOk.gameObject.SetActive(nextStepContainsTryAction);
        buttonNext.gameObject.SetActive(!nextStepContainsTryAction);

        // Going back is offered only if a previous step exists and this step has no TryItAction.
        ShowPrevButton(currentStep.Previous != null && !containsTryAction);

        ShowNextButton(currentStep.ShowNextButton);

        ShowInstruction(currentStep.Instruction, vm);

        // Every new step starts with no indicators, good or try-it showing, though the focus
        // groups keep their targets.
        this.HideIndicators();
        this.HideGood();
        this.HideTryIt();
    }

    public void ShowOkButtonInsteadOfNext(Action DispatchOkClick)
    {
        // One-shot: OnClickedOk runs it once and clears it, and going back clears it without
        // running it.
        dispatchOkClick = DispatchOkClick;
        buttonOk.gameObject.SetActive(true);
        buttonNext.gameObject.SetActive(false);
    }

    void OnClickedOk()
    {
        if (dispatchOkClick != null)
        {
            dispatchOkClick();
            dispatchOkClick = null;
        }

        // After any pending action has run, OK also acts as Next.
        OnClickedNext();
    }

    bool DoesNextStepContainActionOfType<T>(TutorialStep step)
    {
        if (step.Next == null)
            return false;
        return step.Next.ContainsActionOfType<TryItAction>();
    }

    public void HideIndicators()
    {
        // Only deactivates the sprites; the focus groups keep their targets, so the next
        // UpdateFocus shows them again.
        foreach (var indicator in this.buttonIndicators)
        {
            indicator.gameObject.SetActive(false);
        }
    }

    void OnClickedNext()
    {
        if(clickedNext != null)
            clickedNext();
    }

    void OnClickedBack()
    {
        if (clickedPrev != null)
            clickedPrev();

        dispatchOkClick = null;
    }

    public void ShowPrevButton(bool show)
    {
        buttonBack.gameObject.SetActive(show);
    }

    public void ShowNextButton(bool show)
    {
        groupNext.gameObject.SetActive(show);
    }

    public void ShowInstruction(string instruction, ViewManager vm)
    {
        // With no instruction, the text panels hide and the HUD buttons are enabled; with one, the
        // HUD buttons are disabled and the text shows.
        if (string.IsNullOrEmpty(instruction))
        {
            this.textBackground.gameObject.SetActive(false);
            this.textBackgroundGroupUpperRight.gameObject.SetActive(false);
            this.textTutorial.gameObject.SetActive(false);

            vm.GetView<ViewHud>().SetButtonsActive(true);
        }
        else
        {
            vm.GetView<ViewHud>().SetButtonsActive(false);

            this.textBackground.gameObject.SetActive(true);
            this.textBackgroundGroupUpperRight.gameObject.SetActive(true);
            this.textTutorial.gameObject.SetActive(true);
            this.textTutorial.text = instruction;
        }
    }

    public void ShowTryIt()
    {
        this.textBackground.gameObject.SetActive(false);
        this.textBackgroundGroupUpperRight.gameObject.SetActive(false);
        this.textTutorial.gameObject.SetActive(false);

        // Indicators visible now are hidden during the try-it animation and brought back, by
        // index, when it completes.
        List<int> hiddenIndicators = new List<int>();

        for (int i = 0; i < this.buttonIndicators.Length; i++)
        {
            if (buttonIndicators[i].gameObject.activeSelf)
            {
                buttonIndicators[i].gameObject.SetActive(false);
                hiddenIndicators.Add(i);
            }
        }

        // Stopped and reset first, so a repeated call replays from the start.
        this.animTryIt.Stop();
        this.animTryIt.SampleStart();
        
        if(hiddenIndicators.Count > 0)
        {
            this.animTryIt.Play(() =>
            {
                foreach(int i in hiddenIndicators)
                {
                    buttonIndicators[i].gameObject.SetActive(true);
                }
            });
        }
        else
        {
            this.animTryIt.Play();
        }
    }

    public void HideTryIt()
    {
        this.animTryIt.Stop();
        this.animTryIt.SampleStart();
    }

    public void ShowGood(System.Action CompleteCallback)
    {
        Debug.Log("ShowGood");
        // Stays set until HideGood runs; nothing here clears it when the animation ends.
        this.IsShowingGood = true;
        this.animGood.Stop();
        this.animGood.SampleStart();
        this.animGood.Play(CompleteCallback);
        this.HideTryIt();
        this.HideIndicators();
    }

    public void HideGood()
    {
        this.IsShowingGood = false;
        this.animGood.Stop();
        this.animGood.SampleStart();
    }


    /// <summary>
    /// focusGroup must be an index below ViewHud.IndicatorCount. A null target is ignored, and a
    /// target already in the group is not added twice.
    /// </summary>
    public void FocusIndicatorOn(Transform target, int focusGroup)
    {
        if (target == null)
            return;

        if (!focusElementGroups[focusGroup].Contains(target))
        {
            focusElementGroups[focusGroup].Add(target);
        }

        UpdateFocus();
    }

    void UpdateFocus()
    {
        // For each group, the indicator is centered on the average of the targets' offsets from
        // their tk2dUICamera and sized to the union of their bounds plus 100 on each axis.
        for (int i = 0; i < focusElementGroups.Length; i++)
        {
            var group = this.focusElementGroups[i];

            if (group.Count == 0)
            {
                buttonIndicators[i].gameObject.SetActive(false);
            }
            else
            {
                buttonIndicators[i].gameObject.SetActive(true);
                Vector2 min = Vector2.zero;
                Vector2 max = Vector2.zero;
                bool first = true;
                Vector3 pos = Vector3.zero;
                foreach (var transform in group)
                {
                    // A target with no tk2dUICamera above it, or with no Renderer on itself or its
                    // children, adds nothing to the position or the box.
                    var cam = transform.FindComponentInParent<tk2dUICamera>();
                    if (cam != null)
                    {
                        var renderer = transform.GetComponentInChildren<Renderer>();
                        if (renderer == null)
                            continue;

                        var bounds = renderer.bounds;

                        var offset = bounds.center - cam.transform.position;

                        pos += offset;

                        if (first)
                        {
                            // The first measured target seeds the box; converting to Vector2 drops
                            // the z of the bounds.
                            min = bounds.min;
                            max = bounds.max;
                            first = false;
                        }
                        else
                        {
                            min = Vector2.Min(min, bounds.min);
                            max = Vector2.Max(max, bounds.max);
                        }
                    }
                }

                // Divides by the whole group count, measured or not. Example: offsets (10,0,0) and
                // (30,0,0) give (20,0,0), and bounds x 0..20 and 20..40 with y -5..5 give
                // dimensions (140, 110).
                pos /= group.Count;

                buttonIndicators[i].transform.localPosition = pos;
                buttonIndicators[i].dimensions = new Vector2(max.x - min.x + 100, max.y - min.y + 100);
            }
        }
    }

    public void RemoveFocusIndicatorFrom(Transform target)
    {
        // The target is removed from every group that holds it.
        foreach(var group in this.focusElementGroups)
            group.Remove(target);
    
        UpdateFocus();
    }

    protected override void OnViewEnabled()
    {
    }

    protected override void OnViewDisabled()
    {
    }
}
