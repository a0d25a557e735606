/*
 * Heads-up display for one player: name and two-digit score text, two stamina bars, and sequences
 * for score effects, hits and low stamina, all found by path during validation. SetScore compares
 * each new score with the last one to choose point-burst animations. StartNewGame resets that
 * baseline and the effects.
 */
using Hello.Validation;
using CalmefenSequences;
using UnityEngine;

public class PlayerHud : ValidatableGUIElement {
	public tk2dTextMesh textName {get;private set;}
	public tk2dTextMesh textScore{get;private set;}
	public TiledProgressBar spriteStaminaBarCurrentAmount { get; private set; }
	public TiledProgressBar spriteStaminaCurrentMaxBar { get; private set; }
	
	CalmefenSequencePlayer scoreEffectAnimation;
	public CalmefenSequencePlayer hitAnimation{ get; private set; }
	public CalmefenSequencePlayer staminaLowAnimation{ get; private set; }
	CalmefenSequencePlayer[] scorePoints;
	tk2dSpriteAnimator scoreFlag;
	int lastScore;
	
	public void StartNewGame () {
		lastScore = 0;
		SetScore(0);
		ResetAnimations();
	}
	
	void Start () {
		if (TkdPerformanceSettings.GetIsLowEndDevice()) {
			scoreFlag.Stop();
		}
	}
	
	public void SetName (string firstName) {
		textName.text = firstName;
	}

	public void ResetAnimations () {
		scoreEffectAnimation.Stop();
		scoreEffectAnimation.SampleStart();
		// Each point-burst sequence is stopped and returned to its first frame.
		for (int i = 0; i < scorePoints.Length; i++) {
			scorePoints[i].Stop();
			scorePoints[i].SampleStart();
			scorePoints[i].Play();
			scorePoints[i].Stop();
		}
	}
	
	public int SetScore(int score) {
		// Pads to at least two digits, so 7 becomes "07". Nothing updates or animates unless this
		// text differs from what is shown, and in that case result stays 0.
		string scoreText = score.ToString ("D2");
		int result = 0;
		
		if (scoreText != textScore.text) {
			textScore.text = scoreText;
			
			if (score != 0) {
				scoreEffectAnimation.PlayFromStart (null);
			}
		
			// Points gained since the last call, e.g. 3 to 5 gives 2 and plays Score2Points. A
			// drop or no change plays no burst.
			result = score - lastScore;
			
			if (!TkdPerformanceSettings.GetIsLowEndDevice()) {

				
				if (result >= 1 && result <= 4) {
					scorePoints[result - 1].PlayFromStart (null);
				} else if (result > 4) {
					Debug.LogWarning("Got more than 4 points. got " + result);
					// Gains of 5 to 7 combine the 4-point burst with the 1-, 2- or 3-point one.
					// Larger gains only log the warning.
					if (result == 5) {
						scorePoints[0].PlayFromStart (null);
						scorePoints[3].PlayFromStart (null);
					}
					if (result == 6) {
						scorePoints[1].PlayFromStart (null);
						scorePoints[3].PlayFromStart (null);
					}
					if (result == 7) {
						scorePoints[2].PlayFromStart (null);
						scorePoints[3].PlayFromStart (null);
					}
					
				}
			}
			
		}
		
		// The baseline moves even when the text did not change, so the next difference is measured
		// from this score.
		lastScore = score;
		
		return result;
	}
	
	protected override void OnValidateComponent (ValidationResultHandler pResultHandler) {
		textName = GetElement<tk2dTextMesh>("*/Name");
		textScore = GetElement<tk2dTextMesh>("*/Score");
		spriteStaminaCurrentMaxBar = GetElement<TiledProgressBar>("*/StaminaBarCurrentMax");
		spriteStaminaBarCurrentAmount = GetElement<TiledProgressBar>("*/StaminaBarCurrentAmount");
		scoreFlag = GetElement<tk2dSpriteAnimator>("*/ScoreFlag");
		staminaLowAnimation = ValidateCalmefenSequencePlayer("StaminaLow", false);
		hitAnimation = ValidateCalmefenSequencePlayer("HitAnimation", false);
		scoreEffectAnimation = ValidateCalmefenSequencePlayer("ScoreEffect", false);
		scorePoints = new CalmefenSequencePlayer[4];
		scorePoints[0] = ValidateCalmefenSequencePlayer ("Score1Points", false);
		scorePoints[1] = ValidateCalmefenSequencePlayer ("Score2Points", false);
		scorePoints[2] = ValidateCalmefenSequencePlayer ("Score3Points", false);
		scorePoints[3] = ValidateCalmefenSequencePlayer ("Score4Points", false);
	}
}
