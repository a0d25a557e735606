using UnityEngine;

namespace CalmefenSequences.Core
{
	/// <summary>
	/// Moves a value from "from" to "to" along curve over the action's time; with fromCurrent the
	/// target's value when playback reaches the action becomes "from".
	/// </summary>
	public abstract class SimpleCurvedAction<T> : CalmefenAction
	{
		public T from;
		public T to;
		public bool fromCurrent;
		public AnimationCurve curve = AnimationCurve.Linear(0f, 0f, 1f, 1f);

		protected abstract T CurrentValue();
		protected abstract void ApplyValues(T from, T to, float time);

		public override void OnActionEnter()
		{
			if (fromCurrent && sequencePlaying) {
				from = CurrentValue();
			}
		}

		public override void OnAction(float fromTime, float toTime)
		{
			ApplyValues(from, to, curve.Evaluate(toTime));
		}
	}
}
