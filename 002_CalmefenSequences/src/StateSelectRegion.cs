/*
 * Lets the player pick a server region, stores it and switches the service client to it, then
 * moves to the state passed in. Begin starts a coroutine that shows the view and waits each frame
 * while mode is still Localhost. OnRegionSelected is the only place that changes mode. After a
 * pick, the routine waits half a second and calls GotoNextState.
 */
using UnityEngine;
using System.Collections;

public class StateSelectRegion : BaseState
{
	private BaseState nextState;
	/// <summary>
	/// Localhost marks that no region has been chosen yet. Routine keeps waiting for as long as
	/// mode holds it.
	/// </summary>
	private ServiceClientMode mode = ServiceClientMode.Localhost;
	
	public StateSelectRegion(BaseState nextState)
	{
		this.nextState = nextState;
	}
	
	public override void Begin()
	{
		session.StartCoroutine(Routine ());
	}
	
	public override System.Collections.Generic.IList<Hello.Dependency.IDependency> GetDependencies()
	{
		System.Collections.Generic.List<Hello.Dependency.IDependency> list = new System.Collections.Generic.List<Hello.Dependency.IDependency>();
		list.Add(new DependencyViewManager(session));
		return list;
	}
	
	private IEnumerator Routine()
	{
		viewManager.RemoveAllActiveViews();
		
		ViewSelectRegion viewSelectRegion = viewManager.AddToActiveViews<ViewSelectRegion>();
		viewSelectRegion.OnRegionSelected = OnRegionSelected;
		
		while (mode == ServiceClientMode.Localhost)
		{
			yield return null;
		}
		
		yield return new WaitForSeconds(0.5f);
		
		GotoNextState();
	}

	private void OnRegionSelected(ViewSelectRegion.Region region)
	{
        switch (region)
        {
            case ViewSelectRegion.Region.Europe:
                mode = ServiceClientMode.WestEurope;
                break;
            case ViewSelectRegion.Region.NorthAmerica:
                mode = ServiceClientMode.USCentral;
                break;
            case ViewSelectRegion.Region.SouthAmerica:
                mode = ServiceClientMode.Brazil;
                break;
            case ViewSelectRegion.Region.Oceania:
                mode = ServiceClientMode.SoutheastAsia;
                break;
            default:
                // For an unknown region, mode keeps its current value. If nothing was picked
                // before, that is Localhost, so Routine keeps waiting, although the stats are
                // still saved below.
                Debug.LogError("Unknown Region " + region);
                break;
		}

		session.localPlayerStats.viewSelectRegion = region.ToString();
		// The mode is stored as a string, and the service client is set from that stored string.
		session.localPlayerStats.serviceClientMode = mode.ToString();
		session.localPlayerStats.Save();

		// change server mode and destroy session
		SingletonObject<ServiceClient2>.Instance.DestroyAuthState();
		SingletonObject<ServiceClient2>.Instance.SetServiceModeFromString(session.localPlayerStats.serviceClientMode);
	}

	private void GotoNextState()
	{
		session.GotoState(nextState, true);
	}
}
