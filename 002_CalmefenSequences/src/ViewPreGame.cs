/*
 * Pre-match screen showing a title, a status line with an optional loading spinner, both players'
 * names and ranks, a VS animation and a back button. Every text goes through SetTextfield, which
 * hides a text mesh whose text is null or empty, so passing an empty string clears and hides it.
 * The VS animation is reset and hidden at validation and on disable, and only StartVSAnimation
 * shows and plays it, clearing the status first.
 */
using System;
using UnityEngine;
using CalmefenSequences;

public class ViewPreGame : View
{
	tk2dTextMesh titleText;
	tk2dTextMesh statusMessageText;
	tk2dTextMesh playerUsernameText;
	tk2dTextMesh playerRankNumber;
	tk2dTextMesh opponentUsernameText;
	tk2dTextMesh opponentRankNumber;
	
	tk2dSpriteAnimator vsAnimated;
	tk2dSpriteAnimator animatedLoadingSprite;
	
	Transform opponentRankBox;
	Transform playerRankBox;

	Button buttonBack;

	protected override void OnValidateGUIElement(Hello.Validation.ValidationResultHandler pResultHandler)
	{
		titleText = GetElement<tk2dTextMesh>("*/TitleText");
		animatedLoadingSprite = GetElement<tk2dSpriteAnimator>("*/AnimatedLoadingSprite");
		statusMessageText = GetElement<tk2dTextMesh>("*/StatusMessageText");

		vsAnimated = GetElement<tk2dSpriteAnimator>("*/VSAnimated");
		vsAnimated.StopAndResetFrame();
		vsAnimated.gameObject.SetActive(false);
		
		opponentRankNumber = GetElement<tk2dTextMesh>("*/OpponentRankNumber");
		playerRankNumber = GetElement<tk2dTextMesh>("*/PlayerRankNumber");
		opponentUsernameText = GetElement<tk2dTextMesh>("*/OpponentUsernameText");
		playerUsernameText = GetElement<tk2dTextMesh>("*/PlayerUsernameText");
		
		opponentRankBox = GetElement<Transform>("*/OpponentRankBoxBlue");
		playerRankBox = GetElement<Transform>("*/PlayerRankBoxRed");

		buttonBack = GetElement<Button>("*/ButtonBack");
	}

	public void StartVSAnimation()
	{
		// Clears and hides the status text and hides the spinner before the VS animation shows.
		ShowStatus(string.Empty, false);
		vsAnimated.gameObject.SetActive(true);
		vsAnimated.Play();
	}
	
	/// <summary>
	/// rankNumber -1 means no rank: the rank box is hidden and the number cleared; 12 shows as
	/// "12".
	/// </summary>
	public void SetOpponentTexts(string pUsername, int rankNumber = -1)
	{
		opponentRankBox.gameObject.SetActive (rankNumber != -1);
		SetTextfield(opponentRankNumber, rankNumber == -1 ? string.Empty : rankNumber + "");
		SetTextfield(opponentUsernameText, pUsername);
	}
	
	public void SetPlayerTexts(string pUsername, int rankNumber = -1)
	{
		playerRankBox.gameObject.SetActive (rankNumber != -1);
		SetTextfield(playerRankNumber, rankNumber == -1 ? string.Empty : rankNumber + "");
		SetTextfield(playerUsernameText, pUsername);
	}

	void ShowLoadingSprite(bool show)
	{
		animatedLoadingSprite.gameObject.SetActive(show);
	}

	public void ShowStatus(string pStatus, bool loading)
	{
		ShowLoadingSprite(loading);
		SetTextfield(statusMessageText, pStatus);		
	}
	
	public void SetTitle(string pTitle)
	{
		SetTextfield(titleText, pTitle);		
	}
	
	void SetTextfield(tk2dTextMesh textMesh, string text)
	{
		// Null or empty text hides the object.
		textMesh.gameObject.SetActive(!string.IsNullOrEmpty(text));
		textMesh.text = text;
	}

	protected override void OnViewEnabled ()
	{
	}

	/// <summary>
	/// A null action hides the button; otherwise the action becomes its click handler.
	/// </summary>
	public void SetButtonBack (Action onBackPressed)
	{
        buttonBack.gameObject.SetActive(onBackPressed != null);
		buttonBack.Click = onBackPressed;
	}
	
	protected override void OnViewDisabled ()
	{
		vsAnimated.StopAndResetFrame();
		vsAnimated.gameObject.SetActive(false);
	}
}
