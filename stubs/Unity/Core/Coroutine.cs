// Stands in for the Unity engine: coroutines and what they can wait for (YieldInstruction, WaitForSeconds, AsyncOperation).
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class YieldInstruction { }

	public sealed class WaitForSeconds : YieldInstruction
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	/// <summary>
	/// Only isDone is kept here, while Unity's AsyncOperation also has progress, priority,
	/// allowSceneActivation and a completed event.
	/// </summary>
	public class AsyncOperation : YieldInstruction
	{
		public bool isDone { get; internal set; }
	}

	/// A running coroutine: stepped by the player loop once what it yielded is over.
	public sealed class Coroutine : YieldInstruction
	{
		internal readonly MonoBehaviour owner;
		internal readonly IEnumerator routine;
		internal bool done;
		object waitFor;
		int waitFrame;
		float resumeAt;
		readonly List<Coroutine> waiters = new List<Coroutine>();

		internal Coroutine(MonoBehaviour owner, IEnumerator routine) { this.owner = owner; this.routine = routine; }

		internal bool Ready
		{
			get
			{
				switch (waitFor)
				{
					case WaitForSeconds _: return Time.time >= resumeAt;
					case Coroutine c: return c.done;
					case AsyncOperation op: return op.isDone;
					default: return Time.frameCount > waitFrame;
				}
			}
		}

		internal void Step()
		{
			if (done) return;
			bool more;
			try { more = routine.MoveNext(); }
			catch (Exception e) { Debug.LogException(e); more = false; }
			if (done) return;
			if (!more) { Finish(); return; }
			waitFor = routine.Current;
			waitFrame = Time.frameCount;
			if (waitFor is WaitForSeconds w) resumeAt = Time.time + w.seconds;
			else if (waitFor is IEnumerator e) waitFor = owner.StartCoroutine(e);
			if (waitFor is Coroutine c && !c.done) c.waiters.Add(this);
		}

		void Finish()
		{
			Stop();
			foreach (Coroutine w in waiters) if (!w.done && w.waitFor == this) w.Step();
		}

		internal void Stop()
		{
			done = true;
			owner.coroutines.Remove(this);
		}
	}
}
