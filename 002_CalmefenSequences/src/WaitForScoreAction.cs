/*
 * Required tutorial action that listens to the game's score callback while active and completes
 * two seconds after the chosen player scores an accepted amount.
 */
using UnityEngine;

public class WaitForScoreAction : TutorialAction 
{
	private const float doneDelay = 2f;

	public int ScoreNeeded;
	public int MaxScoreNeeded;
	public int playerId;
	private bool isDone;
	private float doneTime;

	public override void Activate(ViewManager vm) 
	{
		isDone = false;
		// Each Activate subscribes and each Deactivate unsubscribes, so the calls must stay paired
		// or one score is handled twice.
		session.stateGame.ScoreCallback += OnScore;
	}

	public override bool MustCompleteToBeDone
	{
		get { return true; }
	}

	/// <summary>
	/// With MaxScoreNeeded above ScoreNeeded, any score from ScoreNeeded up to the max passes:
	/// needed 3 and max 5 accepts 3 to 5.
	/// </summary>
	private bool GetIsScoreWithinRange(int scoreAmount)
	{
		if (scoreAmount == ScoreNeeded) {
			return true;
		}

		if (MaxScoreNeeded > ScoreNeeded && scoreAmount >= ScoreNeeded && scoreAmount <= MaxScoreNeeded) {
			return true;
		}
		return false;
	}

	private void OnScore(int playerId, int scoreAmount)
	{
		// Only the first matching score latches the time; later scores don't extend the wait.
		if (this.playerId == playerId && GetIsScoreWithinRange(scoreAmount) && !isDone) {
			isDone = true;
			doneTime = Time.time;
		}
	}

	public override void Deactivate(ViewManager vm) 
	{
		session.stateGame.ScoreCallback -= OnScore;
	}

	public override bool GetIsComplete() 
	{
		return isDone && (doneTime + doneDelay) < Time.time;
	}
}
