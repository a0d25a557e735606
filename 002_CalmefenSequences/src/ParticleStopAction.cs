/*
 * When fired, calls Stop on the assigned ParticleSystem.
 */
using System;
using UnityEngine;
using CalmefenSequences;
using CalmefenSequences.Core;

[Serializable]
public class ParticleStopAction : OneShotAction
{
	public ParticleSystem targetParticleSystem;

	protected override void OnAction()
	{
		targetParticleSystem.Stop();
	}
}
