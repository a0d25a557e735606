namespace CalmefenSequences.Core
{
	/// <summary>
	/// Runs OnAction once each time playback reaches it going forward; sampling does not fire it.
	/// </summary>
	public abstract class OneShotAction : CalmefenAction
	{
		bool fired;

		protected abstract void OnAction();

		public override void OnActionEnter()
		{
			fired = false;
		}

		public override void OnAction(float fromTime, float toTime)
		{
			if (!fired && sequencePlaying && sequenceSpeed > 0f) {
				fired = true;
				OnAction();
			}
		}

		public override float GetContentDuration()
		{
			return 0f;
		}
	}
}
