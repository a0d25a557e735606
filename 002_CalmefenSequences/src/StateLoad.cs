/*
 * Runs a chain that loads each dependency not yet loaded, in order, re-shows the loading view
 * after each one and finally switches to the given next state. Update advances the chain.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Hello.Dependency;
using RenvaTra.ChainReaction;

public class StateLoad : BaseState
{
	BaseState 		_nextState;
	bool			_showViewLoad;
	ChainReaction	_chainReaction = new ChainReaction();
	
	public StateLoad(BaseState pNextState, IList<IDependency> pLoadThese, ApplicationSession pSession, bool pShowViewLoad = true )
	{
		session = pSession;
		_nextState = pNextState;
		_showViewLoad = pShowViewLoad;
		
		// progress and dependency are declared inside the loop, so each lambda keeps its own
		// values. With four dependencies the third reports 0.75, and already-loaded ones are
		// skipped, leaving gaps in the progress values.
		for(int i = 0; i < pLoadThese.Count; i++)
		{
			IDependency dependency = pLoadThese[i];
			if(dependency.isLoaded)
			{
				continue;
			}
			
			_chainReaction.Add( new DependencyLoadChainEvent( dependency ) );
			
			float progress = (float)(i+1) / (float)pLoadThese.Count; 
			
			_chainReaction.AddAction( () => {  UpdateProgress( progress, dependency.GetType().Name ); });
		}
		
		_chainReaction.AddAction( () => { session.GotoState(_nextState, true); });
		
		
	}
	
	
	void UpdateProgress( float pProgress, string pText )
	{
		if(!_showViewLoad) return;
		
		// Re-adds the loading view only if it has started hiding.
		if(viewManager != null && viewManager.GetView<ViewLoad>().state == View.State.HIDING)
		{
			viewManager.AddToActiveViews<ViewLoad>().SetState ( ViewLoad.LoadState.Loading );
		}	
	}
	
    public override void Begin ()
    {
    	GC.Collect();
    	if(viewManager != null && _showViewLoad)
		{
			viewManager.AddToActiveViews<ViewLoad>().SetState( ViewLoad.LoadState.Loading );
		}
    	
    	UpdateProgress(0, "Begin");
    }

    public override void End ()
    {
    }
    
    public override void Update ()
    {
    	_chainReaction.Update();
    }
    
    public override IList<IDependency> GetDependencies ()
    {
    	return new IDependency[]{ };
    }
}
