// Stands in for the Unity engine: Animator. Its controller is engine data that is not here, so the parameters it is
// given and the states it is told to play change nothing; nothing is posed.
namespace UnityEngine
{
	public class Animator : Behaviour
	{
		public void SetBool(string name, bool value) { }
		public void SetTrigger(string name) { }
		public void Play(string stateName) { }
	}
}
