// Stands in for the Unity engine: the legacy Animation component, AnimationState and AnimationClip. A clip is a blank
// placeholder with a length; a state's time runs in player-loop time (Time.time) at its speed while it is enabled,
// and a state that is not looped or clamped forever stops at its end, as the engine's do.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class AnimationClip : Object
	{
		public AnimationClip() { }
		/// Seconds the clip lasts (the placeholder has no curves to take it from).
		public float length { get; set; }
	}

	public class AnimationState
	{
		readonly Animation owner;
		readonly AnimationClip clip;
		bool _enabled;
		float _speed = 1f, baseTime, baseAt;
		WrapMode _wrapMode;

		internal AnimationState(Animation owner, AnimationClip clip, string name)
		{
			this.owner = owner; this.clip = clip; this.name = name;
		}

		public string name { get; set; }
		public float weight { get; set; }
		public float length { get { return clip != null ? clip.length : 0f; } }
		public WrapMode wrapMode { get { return _wrapMode; } set { Settle(); _wrapMode = value; } }

		bool Runs { get { return _enabled && owner.isActiveAndEnabled; } }
		float Raw { get { return Runs ? baseTime + (Time.time - baseAt) * _speed : baseTime; } }
		void Rebase(float t) { baseTime = t; baseAt = Time.time; }
		/// A state that plays once is stopped and rewound when it has run past its end (or before its start backwards).
		void Settle()
		{
			if (!Runs) return;
			bool once = _wrapMode != WrapMode.Loop && _wrapMode != WrapMode.PingPong && _wrapMode != WrapMode.ClampForever;
			float t = Raw;
			if (once && (t >= length && _speed > 0f || t <= 0f && _speed < 0f)) { _enabled = false; baseTime = 0f; }
		}

		public bool enabled { get { Settle(); return _enabled; } set { Settle(); if (value == _enabled) return; float t = Raw; _enabled = value; Rebase(t); } }
		public float speed { get { return _speed; } set { Settle(); float t = Raw; _speed = value; Rebase(t); } }
		public float time { get { Settle(); return Raw; } set { Settle(); Rebase(value); } }
	}

	public class Animation : Behaviour, IEnumerable
	{
		[SerializeField] AnimationClip m_Animation;
		[SerializeField] AnimationClip[] m_Animations = new AnimationClip[0];
		[NonSerialized] Dictionary<string, AnimationState> states;
		[NonSerialized] readonly List<AnimationState> order = new List<AnimationState>();

		public AnimationClip clip { get { return m_Animation; } set { m_Animation = value; } }

		Dictionary<string, AnimationState> States
		{
			get
			{
				if (states != null) return states;
				states = new Dictionary<string, AnimationState>();
				foreach (AnimationClip c in m_Animations) if (c != null) AddClip(c, c.name);
				if (m_Animation != null && !states.ContainsKey(m_Animation.name)) AddClip(m_Animation, m_Animation.name);
				return states;
			}
		}

		public AnimationState this[string name] { get { return States.TryGetValue(name, out AnimationState s) ? s : null; } }
		public IEnumerator GetEnumerator() { _ = States; return order.ToArray().GetEnumerator(); }

		public void AddClip(AnimationClip clip, string newName)
		{
			if (states == null) _ = States;
			if (states.TryGetValue(newName, out AnimationState old)) order.Remove(old);
			AnimationState st = new AnimationState(this, clip, newName);
			states[newName] = st;
			order.Add(st);
		}

		public bool isPlaying { get { foreach (AnimationState s in States.Values) if (s.enabled) return true; return false; } }

		/// Plays that state from its start, stopping the others.
		public bool Play(string animation)
		{
			AnimationState s = this[animation];
			if (s == null) return false;
			foreach (AnimationState o in States.Values) if (o != s) { o.enabled = false; o.time = 0f; }
			if (!s.enabled) s.time = 0f;
			s.weight = 1f;
			s.enabled = true;
			return true;
		}
		/// Applies the states' current poses; there is no skeleton to pose here.
		public void Sample() { }
	}
}
