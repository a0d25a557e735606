/*
 * Holds one current state and forwards Update to it. ChangeState ends the old state and raises the
 * exit event first. It then swaps in the new state, raises the init event and calls Begin. A null
 * pState throws at the log line, before anything changes.
 */
using System;
using UnityEngine;

namespace Hello.ApplicationStateMachine
{
	public class ApplicationStateHandler<T> where T : ApplicationState
	{
		public T currentState;

		public event Action<T> StateInitHandler;
		public event Action<T> StateExitHandler;
		
		public void Update() {
			if(currentState != null) {
				currentState.Update();
			}
		}
		
		public void ChangeState(T pState) {
		
			UnityEngine.Debug.Log("new state " + pState.GetType().Name);
		
			if(currentState != null) {
				currentState.End();
				if(this.StateExitHandler != null) {
					StateExitHandler(currentState);
				}
			}
						
			currentState = pState;
			if(this.StateInitHandler != null) {
				StateInitHandler(currentState);
			}			
			currentState.Begin();
		}
	}
}
