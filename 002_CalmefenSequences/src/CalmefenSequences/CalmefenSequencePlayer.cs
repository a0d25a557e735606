using CalmefenSequences.Core;
using System;
using UnityEngine;

namespace CalmefenSequences
{
	/// <summary>
	/// Plays the CalmefenActions on its GameObject and its children over time at speed (negative
	/// plays backward). The callback of Play runs once, when the sequence has played to its end;
	/// Stop drops it.
	/// </summary>
	public class CalmefenSequencePlayer : MonoBehaviour
	{
		public float speed = 1f;

		public float time { get; private set; }
		public bool isPlaying { get; private set; }

		CalmefenSequence _sequence;
		Action onComplete;
		bool firstStep;

		CalmefenSequence sequence
		{
			get
			{
				if (_sequence == null) {
					_sequence = new CalmefenSequence(GetComponentsInChildren<CalmefenAction>(true));
				}
				return _sequence;
			}
		}

		public void Play()
		{
			Play(null);
		}

		/// <summary>
		/// Goes on from the current time; at the end (the start when backward) it starts over.
		/// </summary>
		public void Play(Action pOnComplete)
		{
			float duration = sequence.duration;
			if (speed >= 0f ? time >= duration : time <= 0f) {
				time = speed >= 0f ? 0f : duration;
			}
			firstStep = speed >= 0f ? time <= 0f : time >= duration;
			onComplete = pOnComplete;
			isPlaying = true;
		}

		public void PlayFromStart(Action pOnComplete = null)
		{
			SampleStart();
			Play(pOnComplete);
		}

		/// <summary>
		/// Poses every action at its start, latest first, so the earliest pose wins.
		/// </summary>
		public void SampleStart()
		{
			sequence.Step(sequence.duration, 0f, false, false, speed, true);
			time = 0f;
		}

		public void SampleEnd()
		{
			sequence.Step(0f, sequence.duration, true, false, speed, true);
			time = sequence.duration;
		}

		/// <summary>
		/// Halts where it is, without the callback; Play goes on from here.
		/// </summary>
		public void Stop()
		{
			if (!isPlaying) {
				return;
			}
			isPlaying = false;
			onComplete = null;
			sequence.Pause();
		}

		void Update()
		{
			if (!isPlaying) {
				return;
			}
			float duration = sequence.duration;
			float to = Mathf.Clamp(time + Time.deltaTime * speed, 0f, duration);
			if (to != time || firstStep) {
				sequence.Step(time, to, speed >= 0f, true, speed, firstStep);
			}
			firstStep = false;
			time = to;
			if (speed >= 0f ? to < duration : to > 0f) {
				return;
			}
			isPlaying = false;
			Action callback = onComplete;
			onComplete = null;
			if (callback != null) {
				callback();
			}
		}
	}
}
