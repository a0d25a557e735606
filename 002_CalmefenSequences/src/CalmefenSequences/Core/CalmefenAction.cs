using UnityEngine;

namespace CalmefenSequences.Core
{
	/// <summary>
	/// One action on a sequence's timeline, from startTime for duration seconds. The player drives
	/// it with times normalized to the action: 0 at its start, 1 at its end.
	/// </summary>
	public abstract class CalmefenAction : MonoBehaviour
	{
		public float startTime;
		public float duration = 1f;

		internal bool active;
		/// <summary>False while the sequence is only sampled to a pose.</summary>
		internal bool sequencePlaying;
		internal float sequenceSpeed = 1f;

		public virtual void OnInitialize() { }
		public virtual void OnActionEnter() { }
		public virtual void OnAction(float fromTime, float toTime) { }
		public virtual void OnActionPause() { }
		public virtual void OnActionLeave() { }
		public abstract float GetContentDuration();
	}
}
