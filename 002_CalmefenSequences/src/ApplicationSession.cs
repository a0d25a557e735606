/*
 * Shared context that every state reaches through its session field. It holds the view manager,
 * language, game setup, player stats and store, and runs coroutines through delegates supplied by
 * the host behaviour. GotoState is the single way to switch states: it stops running coroutines,
 * binds the state to this session, and wraps the state in a StateLoad when any of its dependencies
 * is not yet loaded.
 */
using UnityEngine;
using Hello.ApplicationStateMachine;
using System;
using System.Collections.Generic;
using System.Collections;
using Hello.Dependency;

public class ApplicationSession
{
    public const string GUI_SCENE = "Gui";
    public const string BOOT_SCENE = "Boot";
    private ApplicationStateHandler<BaseState> _stateMachine;

    public ViewManager viewManager;
    public LanguageSettings languageSettings;

    public GameDefinition gameDefinition;
    public Tournament tournament { get; set; }
    public StateGame stateGame { get; private set; }

    public NameIdSerializer opponentId { get; set; }


    public bool hasPremium {
        get {
            // True when the device has no network or the store holds the "NoAds" receipt, so going
            // offline also counts as premium.
            return (Application.internetReachability == NetworkReachability.NotReachable || store.HasReceipt("NoAds"));
        }
    }

    public string versionString {
        get {
            string version = versionStringTrimmed;
            if(hasPremium) version += " " + Globalizer.GetLocalizedPhrase("home.premium");
            return version;
        }
    }

    public string versionStringTrimmed {
        get {
            return VersionUtil.TrimVersion(BuildData.Instance.bundleVersion);
        }
    }

    private Action<IEnumerator> coroutineRunner;
    private Action coroutineStopper;

    public LocalPlayerStats localPlayerStats { get; private set; }
    public TKDStore store { get; private set; }

    public ApplicationSession(ApplicationStateHandler<BaseState> pStateMachine, Action<IEnumerator> coroutineRunner, Action coroutineStopper)
    {
        _stateMachine = pStateMachine;
        this.coroutineRunner = coroutineRunner;
        this.coroutineStopper = coroutineStopper;
        // Stats are loaded when the session is built, before any state's Begin reads them.
        localPlayerStats = LocalPlayerStats.Load();
        store = new TKDStore();
    }

    public void StartCoroutine(IEnumerator enumerator)
    {
        coroutineRunner.Invoke(enumerator);
    }

    public void GotoState(BaseState pState, bool immediate = true)
    {
        // Every coroutine started through StartCoroutine is stopped before any state change,
        // including a change to null.
        coroutineStopper.Invoke();
        if (pState != null)
        {
            // Only the latest StateGame is kept; entering any other state leaves the previous one
            // here.
            if (pState is StateGame)
                stateGame = (pState as StateGame);
            pState.session = this;
            IList<IDependency> dependencies = pState.GetDependencies();
            // With at least one unloaded dependency, StateLoad receives the target state, the
            // dependency list and the immediate flag, and goes on to that state itself.
            if (NeedsPreloader(dependencies))
                _stateMachine.ChangeState(new StateLoad(pState, dependencies, this, immediate));
            else
                _stateMachine.ChangeState(pState);
        }
    }

    bool NeedsPreloader(IList<IDependency> pDependencies)
    {
        // Stops at the first dependency that is not loaded and logs its type. An empty list
        // returns false, so the state is entered directly.
        for (int i = 0; i < pDependencies.Count; i++)
        {
            if(!pDependencies[i].isLoaded)
            {
                Debug.Log(string.Format("{0} needs loading! ", pDependencies[i].GetType().Name ));
                return true;
            }
        }
        return false;
    }
}
