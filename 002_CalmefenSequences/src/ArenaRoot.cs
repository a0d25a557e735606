/*
 * Holds the arena scene's cameras, found by path during validation, and the static loadedArenaRoot
 * that states use to reach the current arena. SetInGame switches between the main and FX cameras
 * and the menu camera. PlayCameraIntroAnimation turns on the camera-group animator, triggers its
 * intro and raises EventPlayIntroCamera. The screen effect calls are forwarded to the
 * AnimateAmplifyColors on the main camera when one exists.
 */
using UnityEngine;
using System;
using Hello;

public class ArenaRoot : ValidatableGUIElement
{
	//-------------------------------------------------------
	public Arena arena;
	
	//-------------------------------------------------------
	private Animator cameraAnimation;
	private Camera cameraMain;
	private Camera cameraMenu;
	private Camera cameraFx;

	/// <summary>
	/// Points at the most recently awoken instance. Unload destroys its GameObject.
	/// </summary>
	public static ArenaRoot loadedArenaRoot;

	private AnimateAmplifyColors animateAmplifyColors;

    public event Action EventPlayIntroCamera;

	//-------------------------------------------------------
	public static void Unload()
	{
		if(loadedArenaRoot != null)
		{
			GameObject.Destroy(loadedArenaRoot.gameObject);
		}
	}
	
	//-------------------------------------------------------
	protected override void Awake()
	{
		// Set before base.Awake so the static reference exists even while the base setup is still
		// running.
		loadedArenaRoot = this;
		
		base.Awake();

		// Uses the camera fields right after base.Awake, so they must already be filled by
		// OnValidateComponent at that point.
		cameraMain.gameObject.SetActive(false);
		cameraMenu.gameObject.SetActive(false);
		cameraFx.gameObject.SetActive(false);

		cameraAnimation.enabled = false;
	}
	
	//-------------------------------------------------------
	protected override void OnValidateComponent(Hello.Validation.ValidationResultHandler pResultHandler)
	{
		cameraMain = this.GetElement<Camera>("*/Camera_MAIN");
		cameraFx = this.GetElement<Camera>("*/Camera_FX");
		cameraMenu = this.GetElement<Camera>("*/MenuCamera");
		// This may find no component. TriggerScreenEffect logs a warning in that case and
		// RemoveScreenEffect does nothing.
		animateAmplifyColors = cameraMain.GetComponent<AnimateAmplifyColors>();

		cameraAnimation = GetElement<Animator>("*/Camera_GROUP");
		if(cameraAnimation != null)
		{
			// Kept disabled so the intro does not play until PlayCameraIntroAnimation enables it.
			cameraAnimation.enabled = false;
		}
	}
	
	//-------------------------------------------------------
	public void TriggerScreenEffect()
	{	
		if(animateAmplifyColors != null)
		{
			animateAmplifyColors.InAndOut();
		}
		else
		{
			Debug.LogWarning("No animateAmplifyColors");
		}
	}

	public void RemoveScreenEffect()
	{
		if(animateAmplifyColors != null)
		{
			animateAmplifyColors.DisableEffect();
		}
	}
	
	public void DisableCameras()
	{
        GetCameras().ForEach( (cam) =>
            {
		        if(cam != null && cam.gameObject != null)
		        {
				    cam.gameObject.SetActive(false);
			    }
            });
	}

    Camera[] GetCameras()
    {
        // The menu camera is not included, so DisableCameras leaves it as it is.
        return new Camera[] { cameraMain, cameraFx };
    }
	
	//-------------------------------------------------------
	public void SetInGame(bool inGame)
	{
		cameraMain.gameObject.SetActive(inGame);
		cameraFx.gameObject.SetActive(inGame);
		cameraMenu.gameObject.SetActive(!inGame);
	}

	//-------------------------------------------------------
	public void PlayCameraIntroAnimation()
	{
		SetInGame(true);
		cameraAnimation.enabled = true;
		// The trigger name must match a parameter on the Camera_GROUP animator.
		cameraAnimation.SetTrigger("PlayIntro");
        if (EventPlayIntroCamera != null)
            EventPlayIntroCamera();
	}
}
