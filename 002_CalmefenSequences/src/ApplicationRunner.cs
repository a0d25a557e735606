/*
 * Keeps the app's state machine alive across scene loads. Awake builds the handler and the
 * session, giving the session this behaviour's StartCoroutine and StopAllCoroutines. Each Update
 * ticks the current state, then counts down once before entering the boot state.
 */
using Hello.ApplicationStateMachine;
using UnityEngine;

public class ApplicationRunner : MonoBehaviour
{
	ApplicationStateHandler<BaseState> _stateHandler;
	ApplicationSession _session;

	public static StateBoot autostartState = new StateBoot();

	/// <summary>
	/// Counts down once per Update: 2, 1, 0. The boot state is entered on the third frame, and
	/// after that the value goes negative so the check never matches again.
	/// </summary>
	private int gotoStateWhenZero = 2;
	
	void Awake ()
	{
		GameObject.DontDestroyOnLoad(gameObject);
		_stateHandler = new ApplicationStateHandler<BaseState>();
		_session = new ApplicationSession(_stateHandler,
		   x => StartCoroutine(x),
		   StopAllCoroutines);
	}

	void GotoAutoStartState()
	{
		if(gotoStateWhenZero == 0)
			_session.GotoState(autostartState, false);
		gotoStateWhenZero--;
	}

	void Update()
	{
		_stateHandler.Update();
		GotoAutoStartState();
	}

	void OnApplicationPause(bool paused)
	{
		if(_stateHandler != null && _stateHandler.currentState != null)
		{
			_stateHandler.currentState.OnApplicationPause(paused);
		}
	}
}
