/*
 * Switches a GameObject's active state over a curved action, reading activeSelf as the current
 * value. The duration is fixed at 1.
 */
using System;
using UnityEngine;
using CalmefenSequences;
using CalmefenSequences.Core;

namespace CalmefenSequences.Actions
{
	[Serializable]
	public class SetActiveAction : SimpleCurvedAction<bool>
	{
		public GameObject targetGameObject;

		protected override bool CurrentValue()
		{
			return targetGameObject.activeSelf;
		}

		protected override void ApplyValues(bool from, bool to, float time)
		{
			if( targetGameObject == null)
				Debug.Log("targetGameObject == null " + this.transform.FullName() );

			// The from state is held until time reaches 1, and only then does it switch to to; for
			// example, time 0.99 still applies from.
			targetGameObject.SetActive(time < 1f ? from : to);
		}

		public override float GetContentDuration()
		{
			return 1f;
		}
	}
}
