/*
 * Serves as the base for a screen whose visibility is its Camera's enabled flag and whose input is
 * a tk2dUICamera's enabled flag. Show and Hide jump straight to the end pose by sampling the in
 * and out sequence players, while TransitionIn and TransitionOut play those sequences. Each of
 * these methods sets state, which ViewManager reads to decide what to transition next. Input is on
 * only when both the view's own switch and the ViewManager's switch allow it. The sequence players
 * are assigned during validation, so Validate must run before Show, Hide or a transition.
 */
using Hello.Validation;
using CalmefenSequences;
using System;
using UnityEngine;

public abstract class View : ValidatableGUIElement
{
    public enum State
    {
        TRANSITIONING_IN,
        TRANSITIONING_OUT,
        SHOWING,
        HIDING
    }
    [HideInInspector]
    public State state;

    tk2dUICamera _cameraInstance;

    protected bool inited = false;
    protected abstract void OnValidateGUIElement(ValidationResultHandler pResultHandler);

    [SerializeField]
    [HideInInspector]
    public CalmefenSequencePlayer inSequencePlayer { get; private set; }

    [SerializeField]
    [HideInInspector]
    public CalmefenSequencePlayer outSequencePlayer { get; private set; }

    [SerializeField]
    [HideInInspector]
    public CalmefenSequencePlayer beginSequencePlayer { get; private set; }

    protected override void OnValidateComponent(ValidationResultHandler pResultHandler)
    {
        inSequencePlayer = ValidateCalmefenSequencePlayer("In", false);
        outSequencePlayer = ValidateCalmefenSequencePlayer("Out", false);
        beginSequencePlayer = ValidateCalmefenSequencePlayer("Begin", true);
        OnValidateGUIElement(pResultHandler);
    }

    protected abstract void OnViewEnabled();
    protected abstract void OnViewDisabled();

    RenvaTra.ChainReaction.ChainReaction _chainReaction = new RenvaTra.ChainReaction.ChainReaction();

    protected void Init()
    {
        inited = true;  
    }
     
    tk2dUICamera uiCamera
    {
        get
        {
            // The lookup repeats on every access while no tk2dUICamera is found.
            if ( _cameraInstance == null )
            {
                _cameraInstance = GetComponent<tk2dUICamera>();
            }
            return _cameraInstance;
        }
    }

    public string viewName
    {
        get
        {
            return GetType().Name;
        }
    }

    protected bool visible
    {
        get
        {
            return GetComponent<Camera>().enabled;
        }
        set
        {
            // The hooks fire only on a real change, so setting visible to true twice calls
            // OnViewEnabled once.
            bool wasVisible = GetComponent<Camera>().enabled;
            GetComponent<Camera>().enabled = value;

            if( value != wasVisible )
            {
                if (value)
                {
                    OnViewEnabled();
                }
                else
                {
                    OnViewDisabled();
                }
            }
        }
    }

    bool _manualInputEnabled = true;
    bool _inputEnabledByViewManager;

    bool actualInputEnabled
    {
        get
        {
            // Without a tk2dUICamera, input reads as off and writes are ignored.
            return uiCamera != null && uiCamera.enabled;
        }
        set
        {
            if( uiCamera != null )
            {
                uiCamera.enabled = value;
            }
        }
    }
    
    public bool inputEnabled
    {
        get
        {
            return actualInputEnabled;
        }
        set
        {
            _manualInputEnabled = value;
            // Effective input is the AND of both switches. For example, manual true with manager
            // false leaves input off until the manager enables it too; each setter stores its own
            // flag first, so neither one overrides the other.
            actualInputEnabled = _manualInputEnabled && _inputEnabledByViewManager;
        }
    }

    public bool inputEnabledByViewManager
    {
        set
        {
            _inputEnabledByViewManager = value;
            actualInputEnabled = _manualInputEnabled && _inputEnabledByViewManager;
        }
    }

    protected ViewTransitionChainEvent CreateInTransition(Animation[] pComponents)
    {
        return null;
    }

    protected ViewTransitionChainEvent CreateOutTransition(Animation[] pComponents)
    {
        return null;
    }

    public void Hide()
    {
        if( !inited )
        {
            Init();
        }
        // Rewinding the in sequence and sampling the out sequence at its end gives the hidden pose
        // without playing anything.
        state = State.HIDING;
        inSequencePlayer.SampleStart();
        outSequencePlayer.SampleEnd();

        visible = false;
        inputEnabledByViewManager = false;
        
        gameObject.SetActive( false );
    }

    

    public virtual void TransitionOut( Action pOnComplete = null )
    {
        if (!inited)
        {
            Init();
        }
        // Input is cut before the out sequence plays. visible is forced true so the animation can
        // be seen even if the view was hidden.
        inputEnabledByViewManager = false;
        visible = true;
        state = State.TRANSITIONING_OUT;
        
        inSequencePlayer.Stop();
        // The callback runs when the out sequence finishes, and pOnComplete runs before the
        // GameObject is deactivated.
        outSequencePlayer.Play(() =>
        {
            visible = false;
            state = State.HIDING;
            if (pOnComplete != null)
            {
                pOnComplete();
            }
            gameObject.SetActive(false);
        });
    }

    public void Show()
    {
        if( !inited )
        {
            Init();
        }

        Debug.Log("SHOW " + this);
        gameObject.SetActive( true );
        state = State.SHOWING;
        outSequencePlayer.SampleStart();
        inSequencePlayer.SampleEnd();

        visible = true;
        inputEnabledByViewManager = true;
    }

    public virtual void TransitionIn(Action pOnComplete = null )
    {
        // An already shown view returns here without calling pOnComplete.
        if( state == State.SHOWING )
        {
            return;
        }

        if (!inited)
        {
            Init();
        }

        // The view is activated first, since components on an inactive GameObject get no Update.
        gameObject.SetActive(true);

        state = State.TRANSITIONING_IN;
        inputEnabledByViewManager = true;
        visible = true;

        outSequencePlayer.Stop();
        inSequencePlayer.SampleStart();
        if (beginSequencePlayer != null)
        {
            beginSequencePlayer.Stop();
            beginSequencePlayer.SampleStart();
        }

        inSequencePlayer.Play(() =>
        {
            state = State.SHOWING;
            if (pOnComplete != null)
            {
                pOnComplete();
            }
            // If a begin sequence exists, it restarts from its start after every completed in
            // transition.
            if (beginSequencePlayer != null)
            {
                beginSequencePlayer.Stop();
                beginSequencePlayer.SampleStart();
                beginSequencePlayer.Play();
            }
        });
    }

    protected virtual void Update()
    {
        // The private chain is ticked every frame, whatever the state.
        _chainReaction.Update();

        if( state != State.HIDING )
        {
            UpdateInput();
        }

        // Every frame, Root's local y is replaced by the keyboard height value.
        Vector3 screenPos = transform.FindChild("Root").localPosition;
        screenPos.y = GetKeyboardHeight();
        transform.FindChild("Root").localPosition = screenPos;
    }

    private int GetKeyboardHeight()
    {
        // Reaches the Android view through JNI objects, each of which is disposed by using, and
        // reads the view's visible window frame.
        using (var unityClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
        using (var unityActivity = unityClass.GetStatic<AndroidJavaObject>("currentActivity"))
        using (var unityPlayer = unityActivity.Get<AndroidJavaObject>("mUnityPlayer"))
        using (var unityView = unityPlayer.Call<AndroidJavaObject>("getView"))
        {
            using (var rect = new AndroidJavaObject("android.graphics.Rect"))
            {
                unityView.Call("getWindowVisibleDisplayFrame", rect);
                // Returns half the screen height that the visible frame does not cover. For
                // example, a 1920 px screen with a 1200 px frame gives 360.
                return (Screen.height - rect.Call<int>("height"))/2;
            }
        }
    }

    /// <summary>
    /// Update calls this only while the state is not HIDING; by default it does nothing.
    /// </summary>
    protected virtual void UpdateInput()
    {

    }
}
