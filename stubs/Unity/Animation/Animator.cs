// Stands in for the Unity engine: Animator. Its controller is engine data that is not here, so it keeps the
// parameters it is given and the state it is told to play; nothing is posed.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Animator : Behaviour
	{
		[NonSerialized] readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();
		[NonSerialized] readonly HashSet<string> triggers = new HashSet<string>();
		[NonSerialized] string state = "";

		public void SetBool(string name, bool value) { bools[name] = value; }
		public bool GetBool(string name) { return bools.TryGetValue(name, out bool v) && v; }
		public void SetTrigger(string name) { triggers.Add(name); }
		/// Whether a trigger is set and not yet used up (there is no controller here to use it).
		public bool IsTriggerSet(string name) { return triggers.Contains(name); }

		public void Play(string stateName) { state = stateName; }
		/// The state last played.
		public string PlayingState { get { return state; } }
	}
}
