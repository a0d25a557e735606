/*
 * When the one-shot action fires, enables the given Animator and tells it to play the state named
 * by stateName.
 */
using CalmefenSequences.Core;
using System;
using UnityEngine;

namespace CalmefenSequences.Actions
{
	[Serializable]
	public class AnimatorAction : OneShotAction
	{
		public Animator animator;
		public string stateName;
		
		protected override void OnAction()
		{
			if( animator == null ) {
				Debug.Log("animator == null " + this.transform.FullName() );
			}
			animator.enabled = true;
			animator.Play(stateName);
		}
	}
}
