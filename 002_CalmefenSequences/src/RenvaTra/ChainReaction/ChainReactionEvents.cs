using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace RenvaTra.ChainReaction
{
	public interface ITimeProvider
	{
		float Now();
	}

	/// <summary>
	/// One link of a chain: Begin when it becomes current, then Update and CheckComplete each frame
	/// until complete, then End.
	/// </summary>
	public interface IChainReactionEvent
	{
		ITimeProvider timeProvider { get; set; }
		void Begin();
		void Update();
		bool CheckComplete();
		void End();
	}

	/// <summary>
	/// An event made of delegates; with no OnCheckComplete it completes on its first update.
	/// </summary>
	public class ChainReactionEvent : IChainReactionEvent
	{
		public Action OnBegin;
		public Action OnUpdate;
		public Action OnEnd;
		public Func<bool> OnCheckComplete;

		public ITimeProvider timeProvider { get; set; }

		public void Begin()
		{
			if (OnBegin != null) OnBegin();
		}

		public void Update()
		{
			if (OnUpdate != null) OnUpdate();
		}

		public bool CheckComplete()
		{
			return OnCheckComplete == null || OnCheckComplete();
		}

		public void End()
		{
			if (OnEnd != null) OnEnd();
		}
	}

	/// <summary>
	/// Completes once the given seconds have passed on the chain's clock since it began.
	/// </summary>
	public class ChainReactionDelayEvent : IChainReactionEvent
	{
		float _delay;
		float _startTime;

		public ChainReactionDelayEvent(float pDelay)
		{
			_delay = pDelay;
		}

		public ITimeProvider timeProvider { get; set; }

		public void Begin()
		{
			_startTime = timeProvider.Now();
		}

		public void Update()
		{
		}

		public bool CheckComplete()
		{
			return timeProvider.Now() - _startTime >= _delay;
		}

		public void End()
		{
		}
	}

	/// <summary>
	/// Steps the enumerator once per update and completes when it has no more steps.
	/// </summary>
	public class EnumeratorChainReactionEvent : IChainReactionEvent
	{
		IEnumerator _enumerator;
		bool _finished;

		public EnumeratorChainReactionEvent(IEnumerator pEnumerator)
		{
			_enumerator = pEnumerator;
		}

		public ITimeProvider timeProvider { get; set; }

		public void Begin()
		{
		}

		public void Update()
		{
			_finished = !_enumerator.MoveNext();
		}

		public bool CheckComplete()
		{
			return _finished;
		}

		public void End()
		{
		}
	}

	/// <summary>
	/// Runs its events together on the group's clock; each is ended as it completes, and the group
	/// completes when all have.
	/// </summary>
	public class ChainReactionGroupEvent : IChainReactionEvent
	{
		protected List<IChainReactionEvent> eventList;
		List<IChainReactionEvent> _running = new List<IChainReactionEvent>();

		public ChainReactionGroupEvent(IChainReactionEvent[] pEvents)
		{
			eventList = new List<IChainReactionEvent>(pEvents);
		}

		public ITimeProvider timeProvider { get; set; }

		public void Begin()
		{
			_running = new List<IChainReactionEvent>(eventList);
			foreach (IChainReactionEvent evt in _running)
			{
				evt.timeProvider = timeProvider;
				evt.Begin();
			}
		}

		public void Update()
		{
			foreach (IChainReactionEvent evt in _running.ToArray())
			{
				evt.Update();
				if (evt.CheckComplete())
				{
					evt.End();
					_running.Remove(evt);
				}
			}
		}

		public bool CheckComplete()
		{
			return _running.Count == 0;
		}

		public void End()
		{
		}
	}

	/// <summary>
	/// Applies lerp(from, to, t) each update as t goes from 0 to 1 over duration seconds, and the
	/// exact end value when it ends.
	/// </summary>
	public class ChainReactionLerpEvent<T> : IChainReactionEvent
	{
		T _from;
		T _to;
		float _duration;
		float _startTime;
		Func<T, T, float, T> _lerp;
		Action<T> _apply;

		public ChainReactionLerpEvent(T pFrom, T pTo, float pDuration, Func<T, T, float, T> pLerp, Action<T> pApply)
		{
			_from = pFrom;
			_to = pTo;
			_duration = pDuration;
			_lerp = pLerp;
			_apply = pApply;
		}

		public ITimeProvider timeProvider { get; set; }

		float progress
		{
			get { return _duration <= 0f ? 1f : Mathf.Clamp01((timeProvider.Now() - _startTime) / _duration); }
		}

		public void Begin()
		{
			_startTime = timeProvider.Now();
		}

		public void Update()
		{
			_apply(_lerp(_from, _to, progress));
		}

		public bool CheckComplete()
		{
			return progress >= 1f;
		}

		public void End()
		{
			_apply(_to);
		}
	}

	/// <summary>
	/// The chain's queue: current is the running event, Count the events still waiting.
	/// </summary>
	public class ChainReactionEventList : IEnumerable<IChainReactionEvent>, IDisposable
	{
		List<IChainReactionEvent> _waiting = new List<IChainReactionEvent>();

		public IChainReactionEvent current { get; private set; }

		public int Count
		{
			get { return _waiting.Count; }
		}

		public void Add(IChainReactionEvent pEvent)
		{
			_waiting.Add(pEvent);
		}

		public void Next()
		{
			current = null;
			if (_waiting.Count > 0)
			{
				current = _waiting[0];
				_waiting.RemoveAt(0);
			}
		}

		public void Dispose()
		{
			_waiting.Clear();
			current = null;
		}

		public IEnumerator<IChainReactionEvent> GetEnumerator()
		{
			return _waiting.GetEnumerator();
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return GetEnumerator();
		}
	}
}
