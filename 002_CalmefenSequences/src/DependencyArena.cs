/*
 * Loads the scene for one Arena additively and records the ArenaRoot found in it as the shared
 * loaded arena, destroying the earlier one.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using System;

public class DependencyArena : SceneResourceDependency<ArenaRoot> {
	Arena arena;
	
	public DependencyArena (Arena arena) {
		this.arena = arena;
	}
	
	public override void Load ()
	{
		if (ArenaRoot.loadedArenaRoot != null) {
			UnityEngine.Object.Destroy(ArenaRoot.loadedArenaRoot);
		}
		
		BeginSceneLoad (GetSceneName (), true);
	}
	
	string GetSceneName ()
	{
		
		// Each listed Arena maps to the scene of the same name. Any value not listed falls back to
		// "Mexico".
		switch (arena) {
			case Arena.Iran : return "Iran";
			case Arena.Iran_Night : return "Iran_Night";
			case Arena.Korea: return "Korea";
			case Arena.Korea_Night : return "Korea_Night";
			case Arena.Mexico : return "Mexico";
			case Arena.Mexico_Night : return "Mexico_Night";
			case Arena.Dojang: return "Dojang";
			case Arena.Shanghai_Night : return "Shanghai_Night";
			case Arena.USA : return "USA";
			case Arena.Tanzania : return "Tanzania";
			case Arena.Rio : return "Rio";
		}
		
		return "Mexico";
	}
	
	protected override void SetResult (ArenaRoot pResult)
	{
		if (ArenaRoot.loadedArenaRoot != null) {
			UnityEngine.Object.Destroy(ArenaRoot.loadedArenaRoot.gameObject);
		}
		
		// The new arena's cameras are switched off before it becomes the shared loadedArenaRoot.
		pResult.DisableCameras();
		ArenaRoot.loadedArenaRoot = pResult;
	}
	
	public override bool isLoaded {
		get {
			// This is true only when the shared root belongs to this arena. Reading it while
			// another arena is loaded destroys that arena's GameObject as a side effect.
			bool result = ArenaRoot.loadedArenaRoot != null && ArenaRoot.loadedArenaRoot.arena == arena;
			if (result == false && ArenaRoot.loadedArenaRoot != null) {
				UnityEngine.Object.Destroy(ArenaRoot.loadedArenaRoot.gameObject);
			}
			
			return result;
		}
	}
}
