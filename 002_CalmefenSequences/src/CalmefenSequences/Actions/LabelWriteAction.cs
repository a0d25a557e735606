/*
 * Types targetText into a WriterLabel by showing a prefix whose length is time times the text
 * length, rounded. For example, 10 characters at time 0.34 show 3.
 */
using CalmefenSequences.Core;
using System;
using UnityEngine;

namespace CalmefenSequences.Actions
{
	[Serializable]
	public class LabelWriteAction : SimpleCurvedAction<float>
	{
		public WriterLabel targetLabel;
		public string targetText = string.Empty;

		protected override float CurrentValue()
		{
			// Progress is the fraction of the text already shown, clamped to 0 to 1.
			return Mathf.Clamp01((float)targetLabel.length / targetText.Length);
		}

		protected override void ApplyValues(float from, float to, float time)
		{
			targetLabel.text = targetText.Substring(0, Mathf.RoundToInt(time * targetText.Length));
		}

		public override float GetContentDuration()
		{
			return 1f;
		}
	}
}
