/*
 * Button driven by a tk2dUIItem: it forwards clicks to Click and ClickElement and presses to
 * PressedElement, and it plays the Down and Up sequence players found during validation. Handlers
 * are attached in OnEnable and detached in OnDisable, so events arrive only while the button is
 * enabled.
 */
using UnityEngine;

[RequireComponent(typeof(tk2dUIItem), typeof(BoxCollider2D))]
public class Button : ValidatableGUIElement
{
	public System.Action Click;
	public System.Action<Button> ClickElement;
	public System.Action<Button> PressedElement;
	
	public bool IsDown { get; private set; }
	
	protected override void OnValidateComponent(Hello.Validation.ValidationResultHandler pResultHandler)
	{
		animationDown = ValidateCalmefenSequencePlayer("Down", false);
		animationUp = ValidateCalmefenSequencePlayer("Up", false);
	}
	
    void OnEnable()
    {
        tk2dUIItem uiItem = GetComponent<tk2dUIItem>();
        uiItem.OnClick += OnClick;
		uiItem.OnUp += this.OnUp;
		uiItem.OnDown += this.OnDown;
		
		IsDown = false;
		
		// The button starts released, with the up animation snapped to its end.
		animationUp.Stop();
		animationUp.SampleEnd();
    }
	
    void OnDisable()
    {
        tk2dUIItem uiItem = GetComponent<tk2dUIItem>();
        uiItem.OnClick -= OnClick;
		uiItem.OnUp -= this.OnUp;
		uiItem.OnDown -= this.OnDown;
		
		this.animationDown.Stop();
		this.animationUp.Stop();
		
		this.animationUp.SampleEnd();
    }

	void OnClick()
	{
		if (Click != null) { 
			Click();
		}
		
		if (ClickElement != null) {
			ClickElement(this);
		}

	}

	void OnUp()
	{
		IsDown = false;
		animationDown.Stop();
		animationUp.Stop();
		
		animationDown.SampleEnd();
		animationUp.SampleStart();
		animationUp.Play();
	}

	void OnDown()
	{
		IsDown = true;
		// Both animations are stopped first so the up animation cannot keep running over the down
		// one.
		animationDown.Stop();
		animationUp.Stop();
		
		animationUp.SampleEnd();
		animationDown.SampleStart();
		animationDown.Play();
		
		if (PressedElement != null) {
			PressedElement(this);
		}
	}

   	CalmefenSequences.CalmefenSequencePlayer animationDown;
	CalmefenSequences.CalmefenSequencePlayer animationUp;
}
