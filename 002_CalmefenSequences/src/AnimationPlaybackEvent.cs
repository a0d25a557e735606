/*
 * Drives one clip of a legacy Animation component by hand as a chain step. The clip's speed is
 * held at zero, and Update writes the clip time from the time elapsed on the injected time
 * provider. Begin picks the point playback starts from and the duration, based on the direction
 * and the from-start flag. CheckComplete reports done once that duration has passed or the event
 * has been aborted, and End disables the state. timeProvider must be set before Begin;
 * ChainReaction.Add sets it.
 */
using RenvaTra.ChainReaction;
using UnityEngine;

public class AnimationPlaybackEvent : IChainReactionEvent
{
    public enum Direction
    {
        Forward,
        Backward
    }


    AnimationState _state;
    Direction _direction;
    bool _fromStart;

    public float duration;

    public float _startTime;
    public float _animationStartTime;

    public AnimationPlaybackEvent(Animation pComponent, string pClipName, Direction pDirection, bool pFromStart)
    {
        _direction = pDirection;
        component = pComponent;
        _state = component[pClipName];
        if (_state == null)
        {
            Debug.LogError("No animation named " + pClipName + " in  " + pComponent.transform.FullName());
        }
        
        _fromStart = pFromStart;
        animationAborted = false;
    }

    public Animation component
    {
        get;
        private set;
    }

    public bool animationAborted
    {
        get;
        private set;
    }

    public void Begin()
    {
        if (animationAborted) return;

        PrepareAnim();
        _startTime = timeProvider.Now();
        // From the start, forward plays from 0 and backward plays from the clip length down to 0,
        // and the duration is the whole clip.
        if (_fromStart)
        {
            duration = _state.length;
            if (_direction == Direction.Forward)
            {
                _state.time = 0;

            }
            else {
                _state.time = _state.length;
            }
        }
        else
        {
            // Otherwise playback resumes from the current clip time. For example, a 2 s clip at
            // time 0.5 gives a 1.5 s duration forward or 0.5 s backward.
            if (_direction == Direction.Forward)
            {
                duration = _state.length - _state.time;

            }
            else
            {
                duration = _state.time;
            }
        }
        // Read after the jump above, so Update offsets from the point playback starts at.
        _animationStartTime = _state.time;
    }

    void PrepareAnim()
    {
        // Zero speed keeps Unity from advancing the clip by itself, so only Update and the snap
        // methods move it.
        _state.speed = 0.0f;
        _state.enabled = true;
        _state.weight = 1.0f;
        if (!component.isPlaying)
        {
            Debug.Log("starting component");
        }
    }


    public void Update()
    {
        if (animationAborted) return;

        float currentTime = timeProvider.Now() - _startTime;
        // Clamping keeps the written time inside the span chosen by Begin. For example, with a
        // start of 0.5, a duration of 1.5 and 2 s elapsed, a forward clip lands exactly on 2.0.
        float forwardTime = Mathf.Clamp(currentTime, 0, duration);
        if (_direction == Direction.Forward)
        {
            _state.time = _animationStartTime + forwardTime;
        }
        else
        {
            _state.time = _animationStartTime - forwardTime;
        }
    }

    public void End()
    {
        if (animationAborted) return;

        _state.speed = 0.0f;
        _state.enabled = false;
    }

    public bool CheckComplete()
    {
        float currentTime = timeProvider.Now() - _startTime;
        // An aborted event counts as complete, so a chain moves past it.
        return (animationAborted || currentTime >= duration);
    }

    public void AbortAnimation()
    {
        animationAborted = true;
    }

    public void SnapToEnd()
    {
        if (animationAborted) return;

        PrepareAnim();
        if (_direction == Direction.Forward)
        {

            _state.time = _state.length;
        }
        else
        {
            _state.time = 0;
        }
        // With a zero duration, the next CheckComplete succeeds as soon as the elapsed time is not
        // negative.
        duration = 0;
    }
    public void SnapToStart()
    {
        if (animationAborted) return;

        PrepareAnim();
        if (_direction == Direction.Forward)
        {
            _state.time = 0;
        }
        else
        {
            _state.time = _state.length;
        }
        
        // Only the clock restarts; duration and _animationStartTime keep the values set by the
        // last Begin.
        _startTime = timeProvider.Now();
    }

    public ITimeProvider timeProvider { get; set; }
}
