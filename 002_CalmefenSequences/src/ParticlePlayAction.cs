/*
 * When fired, calls Play on the assigned ParticleSystem.
 */
using System;
using UnityEngine;
using CalmefenSequences;
using CalmefenSequences.Core;


[Serializable]
public class ParticlePlayAction : OneShotAction
{
	public ParticleSystem targetParticleSystem;

	protected override void OnAction()
	{
		targetParticleSystem.Play();
	}
}
