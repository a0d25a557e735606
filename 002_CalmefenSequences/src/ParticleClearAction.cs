/*
 * When fired, clears every particle currently alive in the assigned ParticleSystem.
 */
using System;
using UnityEngine;
using CalmefenSequences;
using CalmefenSequences.Core;


[Serializable]
public class ParticleClearAction : OneShotAction
{
	public ParticleSystem targetParticleSystem;

	protected override void OnAction()
	{
		targetParticleSystem.Clear();
	}
}
