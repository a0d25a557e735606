/*
 * Base for dependencies that load a scene asynchronously and then take the first component of type
 * T found in it. Load must call BeginSceneLoad before Update is polled.
 */
using UnityEngine;
using Hello.Dependency;
using UnityEngine.SceneManagement;

public abstract class SceneResourceDependency<T> : IDependency where T : Component {
	public void Update ()
	{
		if (_loadOperation.isDone) {
			// This runs on every Update once loading is done, so SetResult can be called
			// repeatedly. An error is logged while the subclass still reports not loaded.
			SetResult(UnityEngine.Object.FindObjectOfType(typeof(T)) as T);

			if (isLoaded == false) {
				Debug.LogError("Could not find resource " + typeof(T).Name + " in scene " + _scene);
			}
		}
	}
	
	protected abstract void SetResult(T pResult);
	public abstract void Load();
	
	protected void BeginSceneLoad (string pScene, bool pAdditive) {
		Scene scene = SceneManager.GetSceneByName(pScene);
		if (scene.isLoaded) {
			SceneManager.UnloadScene(pScene);
		}
		
		if (pAdditive) {
			_loadOperation = SceneManager.LoadSceneAsync(_scene = pScene, LoadSceneMode.Additive);
		} else {
			_loadOperation = SceneManager.LoadSceneAsync(_scene = pScene, LoadSceneMode.Single);
		}
	}
	
	private AsyncOperation _loadOperation;
	
	private string _scene = string.Empty;
	
	public abstract bool isLoaded { get; }
}
