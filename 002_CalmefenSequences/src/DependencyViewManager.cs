/*
 * Loads the GUI scene in Single mode, replacing open scenes, and stores the ViewManager found
 * there on the session. It counts as loaded once that is set.
 */
using UnityEngine;

public class DependencyViewManager : SceneResourceDependency<ViewManager> {
	ApplicationSession _session;
	
	public DependencyViewManager (ApplicationSession pSession) {
		_session = pSession;
	}
	
	public override void Load ()
	{
		BeginSceneLoad (ApplicationSession.GUI_SCENE, false);
	}
	
	protected override void SetResult (ViewManager pResult)
	{
		_session.viewManager = pResult;
	}
	public override bool isLoaded
	{
		get { return _session.viewManager != null; }
	}
}
