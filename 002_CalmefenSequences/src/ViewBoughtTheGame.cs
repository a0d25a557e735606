/*
 * Story popup that adds a chest element it can show or hide.
 */
using Hello;
using Hello.Validation;
using UnityEngine;
using CalmefenSequences;

public class ViewBoughtTheGame : ViewStoryPopup
{
	private Transform transformChest;


    public ViewBoughtTheGame() : base()
    {
    }

	protected override void OnValidateGUIElement(ValidationResultHandler pResultHandler)
	{
		base.OnValidateGUIElement(pResultHandler);
		// The chest is looked up here, so ChestActive needs validation to have run first.
		transformChest				= this.GetElement<Transform>("*/ChestMoveOut");
	}

	public void ChestActive(bool active)
	{
		transformChest.gameObject.SetActive(active);
	}
}
