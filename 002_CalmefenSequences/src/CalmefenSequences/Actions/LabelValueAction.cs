/*
 * Tweens a ValueLabel. The label's current value is reported to the base, and each step sets a
 * linear blend of from and to at the given time. The content duration is fixed at 1.
 */
using CalmefenSequences.Core;
using System;
using UnityEngine;

namespace CalmefenSequences.Actions
{
	[Serializable]
	public class LabelValueAction : SimpleCurvedAction<float>
	{
		public ValueLabel targetValueLabel;
		public string format = "0.00";

		protected override float CurrentValue()
		{
			return targetValueLabel.currentValue;
		}

		protected override void ApplyValues(float from, float to, float time)
		{
			targetValueLabel.SetValue(Mathf.Lerp(from, to, time));
		}

		public override float GetContentDuration()
		{
			return 1f;
		}
	}
}
