/*
 * When the one-shot action fires, sets the Animator's enabled flag to the EnableAnimator value.
 */
using CalmefenSequences.Core;
using System;
using UnityEngine;

namespace CalmefenSequences.Actions
{
	[Serializable]
	public class AnimatorEnableAction : OneShotAction
	{
		public Animator animator;

		public bool EnableAnimator;
		
		protected override void OnAction()
		{
			animator.enabled = EnableAnimator;
		}
	}
}
