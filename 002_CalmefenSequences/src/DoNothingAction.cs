/*
 * A one-shot action whose firing has no effect.
 */
using CalmefenSequences;
using CalmefenSequences.Core;
using System;

[Serializable]
public class DoNothingAction : OneShotAction
{
	protected override void OnAction()
	{
	}
}
