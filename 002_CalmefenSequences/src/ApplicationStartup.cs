/*
 * If a scene starts without an ApplicationRunner, loads the boot scene. Either way the startup
 * object destroys itself after its first Start.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

//--------------------------------------------------------
public class ApplicationStartup : MonoBehaviour
{
	//--------------------------------------------------------
	
	ApplicationRunner runner
	{
		get
		{		
			// Searches the scene again on every access, with no caching.
			return FindObjectOfType(typeof(ApplicationRunner)) as ApplicationRunner;
		}
	}
	
	//--------------------------------------------------------
	private void Start()
	{
		if(runner == null)
		{
			SceneManager.LoadScene(ApplicationSession.BOOT_SCENE);
		}

		Dispose();
	}
	
	//--------------------------------------------------------
	private void Dispose()
	{
		Destroy(gameObject);
	}
}
