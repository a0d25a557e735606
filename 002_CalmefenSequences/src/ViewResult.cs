/*
 * Result screen: binds the OK, dojang-OK and home buttons, the win, key and no-keys groups, the
 * win and lose sequences, three dance buttons and one score text per player. Enabling the view
 * fills its labels with localized text.
 */
using UnityEngine;
using CalmefenSequences;

public class ViewResult : View
{
	public Button buttonOK;
	public Button buttonOKDojang;
	public Button buttonHome;
	public tk2dTextMesh[] gameScore;

	public Button[] danceButtons;

	public	Transform groupYouWin;
	public	Transform groupKey;
	public	Transform groupNoKeys;
	
	public CalmefenSequencePlayer resultLose;
	public CalmefenSequencePlayer resultWin;
	
	public tk2dTextMesh TextWin { get; private set; }
	public tk2dTextMesh TextLose { get; private set; }
	public tk2dTextMesh TextGameScore { get; private set; }
	public tk2dTextMesh TextMatchHistory { get; private set; }

	protected override void OnValidateGUIElement(Hello.Validation.ValidationResultHandler pResultHandler)
	{
		buttonOK			= GetElement<Button>("*/ButtonOK");
		buttonOKDojang		= GetElement<Button>("*/ButtonOKDojang");
		groupKey			= GetElement<Transform>("*/KeyGroup");
		buttonHome			= GetElement<Button>("*/ButtonHome");
		groupYouWin			= GetElement<Transform>("*/YouWin");
		groupNoKeys			= GetElement<Transform>("*/NoKeys");
		
		resultLose			= ValidateCalmefenSequencePlayer("ResultLose", false);
		resultWin			= ValidateCalmefenSequencePlayer("ResultWin", false);
		
		danceButtons = new Button[3];
		for (int i = 0; i < danceButtons.Length; i++) {
			danceButtons[i]			= GetElement<Button>("*/Dance"+(i+1));
		}

		gameScore = new tk2dTextMesh[2];
		for (int i = 0; i < gameScore.Length; i++) {
			gameScore[i] = GetElement<tk2dTextMesh>("*/Player" + i + "/GameScore");
		}

		TextWin = GetElement<tk2dTextMesh>("*/YouWin/UpperBoard/Text/Win/TextWin");
		TextLose = GetElement<tk2dTextMesh>("*/YouWin/UpperBoard/Text/Lose/TextLose");
		TextGameScore = GetElement<tk2dTextMesh>("*/YouWin/ScoreBoard/TitleSpace/Text");
		
	}

	protected override void OnViewEnabled ()
	{
		// Each label is checked for null, so a missing text is skipped rather than throwing.
		if (TextWin != null)
			this.TextWin.text = Globalizer.GetLocalizedPhrase("result.win");
		if (TextLose != null)
			this.TextLose.text = Globalizer.GetLocalizedPhrase("result.lose");
		if (TextGameScore != null)
			this.TextGameScore.text = Globalizer.GetLocalizedPhrase("result.gamescore");
		if (TextMatchHistory != null)
			this.TextMatchHistory.text = Globalizer.GetLocalizedPhrase("result.matchhistory");
	}
	
	protected override void OnViewDisabled ()
	{}
}
