/*
 * Base for every app state. It carries the session set by GotoState, declares no dependencies by
 * default, and turns an Escape key release into GoBack, which does nothing unless overridden.
 */
using Hello.ApplicationStateMachine;
using UnityEngine;
using System.Collections.Generic;
using Hello.Dependency;

public class BaseState : ApplicationState
{
    public ApplicationSession session;

    public virtual IList<IDependency> GetDependencies()
    {
        return new IDependency[] { };
    }

    public virtual void GoBack()
    {

    }

    public override void Update()
    {
        base.Update();
        if (Input.GetKeyUp(KeyCode.Escape))
            GoBack();
    }

    public virtual void OnApplicationPause(bool paused)
    {
        
    }

    public ViewManager viewManager
    {
        get
        {
            // Valid only after GotoState has assigned session.
            return session.viewManager;
        }
    }
}
