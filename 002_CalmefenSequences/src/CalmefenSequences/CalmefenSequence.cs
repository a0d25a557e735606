using CalmefenSequences.Core;
using System;
using UnityEngine;

namespace CalmefenSequences
{
	/// <summary>
	/// A timeline of actions ordered by start time. A step from one time to another enters each
	/// action it reaches, drives it, and leaves it once past its far end.
	/// </summary>
	public class CalmefenSequence
	{
		readonly CalmefenAction[] actions;

		public float duration { get; private set; }

		public CalmefenSequence(CalmefenAction[] pActions)
		{
			actions = pActions;
			int[] order = new int[actions.Length];
			for (int i = 0; i < order.Length; i++) {
				order[i] = i;
			}
			// Stable by start time, so actions starting together keep their hierarchy order.
			Array.Sort(order, (a, b) => actions[a].startTime != actions[b].startTime ? actions[a].startTime.CompareTo(actions[b].startTime) : a.CompareTo(b));
			actions = Array.ConvertAll(order, i => pActions[i]);
			foreach (CalmefenAction action in actions) {
				duration = Mathf.Max(duration, action.startTime + action.duration);
				action.OnInitialize();
			}
		}

		/// <summary>
		/// With closedFrom the step also reaches actions ending (or, backward, starting) exactly at
		/// from; otherwise that point counts as done by the step before.
		/// </summary>
		public void Step(float from, float to, bool forward, bool playing, float speed, bool closedFrom)
		{
			for (int n = 0; n < actions.Length; n++) {
				CalmefenAction action = actions[forward ? n : actions.Length - 1 - n];
				float start = action.startTime;
				float end = start + action.duration;
				bool reached = forward
					? start <= to && (end > from || (closedFrom && end >= from))
					: end >= to && (start < from || (closedFrom && start <= from));
				if (!reached && !action.active) {
					continue;
				}
				action.sequencePlaying = playing;
				action.sequenceSpeed = speed;
				if (!action.active) {
					action.active = true;
					action.OnActionEnter();
				}
				action.OnAction(LocalTime(action, from, forward), LocalTime(action, to, forward));
				if (forward ? to >= end : to <= start) {
					action.active = false;
					action.OnActionLeave();
				}
			}
		}

		public void Pause()
		{
			foreach (CalmefenAction action in actions) {
				if (action.active) {
					action.OnActionPause();
				}
			}
		}

		static float LocalTime(CalmefenAction action, float time, bool forward)
		{
			if (action.duration > 0f) {
				return Mathf.Clamp01((time - action.startTime) / action.duration);
			}
			// An instant is passed at its start going forward, and only below it going backward.
			return (forward ? time >= action.startTime : time > action.startTime) ? 1f : 0f;
		}
	}
}
