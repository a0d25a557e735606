/*
 * Settings menu state. Begin wires every button, shows the stored toggles as disabled states and
 * fills in the low-quality notice and the stats. Each toggle flips a flag on localPlayerStats,
 * saves it, updates its button and, for sound and music, sets the matching audio bus mute.
 * Restoring purchases and feedback both disable input and re-enable it when they finish.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

//-------------------------------------------------------
public class StateSettings : BaseState 
{
	private ViewSettings view;
	private GameObject ads;
	
	public StateSettings ()
	{
	}
	
	//-------------------------------------------------------
	public override void Begin()
	{
		viewManager.RemoveAllActiveViews();

		view = viewManager.AddToActiveViews<ViewSettings>();
		
		view.ButtonGoBack.Click = GoBack;
		view.ButtonCredits.Click = OnClickedCredits;
		view.ButtonSound.Click = OnClickedSound;
		view.ButtonMusic.Click = OnClickedMusic;
		view.ButtonRecord.Click = OnClickedRecord;
		view.ButtonRegion.Click = OnClickedRegion;
		view.ButtonFeedback.Click = OnClickedFeedback;
		view.ButtonRestorePurchase.Click = OnClickedRestorePurchase;
		
		// A disabled button shows that the setting is off. Recording also shows as off when the
		// device does not support it.
		view.ButtonSound.SetDisabled(session.localPlayerStats.hasTurnedOffSoundEffects);
		view.ButtonMusic.SetDisabled(session.localPlayerStats.hasTurnedOffMusic);
		view.ButtonRecord.SetDisabled(!HelloEveryplay.Instance.isRecordingSupported || session.localPlayerStats.hasTurnedOffRecording);

        view.textLowQuality.gameObject.SetActive(TkdPerformanceSettings.GetIsLowEndDevice());

        string deviceModel = SystemInfo.deviceModel;
        // Cuts the model at the first comma. For example, "iPhone9,3" becomes "iPhone9".
        if (deviceModel.IndexOf(",") != -1)
            deviceModel = deviceModel.Substring(0, deviceModel.IndexOf(","));
        // The localized phrase takes the model as its {0} placeholder.
        string localizedLowreason = string.Format(Globalizer.GetLocalizedPhrase("settings.lowquality"), deviceModel);

        // maxChars is set to the text length so the whole message is shown.
        view.textLowQuality.maxChars = localizedLowreason.Length;
        view.textLowQuality.text = localizedLowreason;

		view.textStats.text = session.localPlayerStats.GetStatsString();
	}
	
	//-------------------------------------------------------
	string GetDeviceStats()
	{
		// Appended to the feedback mail body under the localized text.
		return 
			"Model: " + SystemInfo.deviceModel
			+ " os: " + SystemInfo.operatingSystem
			+ "\nAssemblyVersion: " + tkd.Version.AssemblyVersion
			+ " BundleVersion: " + BuildData.Instance.bundleVersion;
	}
	
	//-------------------------------------------------------
	private IEnumerator RestorePurchases ()
	{
		view.inputEnabled = false;
		
		// A loading view covers the screen while the store restore is awaited.
		viewManager.AddToActiveViews<ViewLoad>().SetState(ViewLoad.LoadState.Purchasing);
		
		yield return session.store.RestorePurchases();
		
		viewManager.RemoveFromActiveViews<ViewLoad>();
		
		// Input comes back only after the restore yields and the loading view is removed.
		view.inputEnabled = true;
	}

	//-------------------------------------------------------
	private void OnClickedRestorePurchase()
	{
		view.inputEnabled = false;

		// The session runs the coroutine.
		session.StartCoroutine(RestorePurchases());
	}

	private void OnClickedCredits()
	{
		AudioInterface.PlaySound("gui_Button");
		session.GotoState(new StateCredits());
	}
	
	private void OnClickedFeedback()
	{
		view.inputEnabled = false;

		ViewDialog dialog = viewManager.AddToActiveViews<ViewDialog>();
		dialog.ShowLocalized(viewManager, "home.feedbackdialog.title", "home.feedbackdialog.body", "yes", "no",
			(result) =>
			{
				// Ok is the "yes" button; input comes back whichever button was chosen.
				if(result == ViewDialog.DialogResult.Ok)
				{
					string email = Globalizer.GetLocalizedPhrase("home.feedback.email");
					string subject = Globalizer.GetLocalizedPhrase("home.feedback.subject");
					string body = Globalizer.GetLocalizedPhrase("home.feedback.body") + "\n\n" + GetDeviceStats();

					// The whole mailto string goes through UrlEncode, which only rewrites tabs,
					// spaces and newlines. For example, "Hi there\n" becomes "Hi%20there%0a".
					string feedbackUrl = UrlEncode(string.Format("mailto:{0}?subject={1}&body={2}", email, subject, body));
					
					Debug.Log(feedbackUrl);
					
					Application.OpenURL(feedbackUrl);
				}

				view.inputEnabled = true;
			});
	}
	
	string UrlEncode(string s)
	{
		// Tabs are encoded as spaces.
		s = s.Replace("\t", "%20");
		s = s.Replace(" ", "%20");
		s = s.Replace("\n", "%0a");
		
		return s;
	}
	
	//-------------------------------------------------------
	private void OnClickedSound()
	{
		// The click sound plays only when sound effects are being turned back on.
		if(session.localPlayerStats.hasTurnedOffSoundEffects)
		{
			session.localPlayerStats.hasTurnedOffSoundEffects = false;
			AudioInterface.PlaySound("gui_Button");
		}
		else
		{
			session.localPlayerStats.hasTurnedOffSoundEffects = true;
		}

		session.localPlayerStats.Save();
		// After saving, the SFX bus mute is set to match the flag.
		AudioInterface.GenericAction("SetBusMuteValue", "SFX", session.localPlayerStats.hasTurnedOffSoundEffects);
		
		view.ButtonSound.SetDisabled(session.localPlayerStats.hasTurnedOffSoundEffects);
	}
	
	//-------------------------------------------------------
	private void OnClickedMusic()
	{
		session.localPlayerStats.hasTurnedOffMusic = !session.localPlayerStats.hasTurnedOffMusic;
		session.localPlayerStats.Save();
		AudioInterface.PlaySound("gui_Button");
		// The click plays before the music mute changes, since it is a sound effect rather than
		// music.
		AudioInterface.GenericAction("SetBusMuteValue", "Music", session.localPlayerStats.hasTurnedOffMusic);

		view.ButtonMusic.SetDisabled(session.localPlayerStats.hasTurnedOffMusic);
	}
	
	//-------------------------------------------------------
	private void OnClickedRecord()
	{
		AudioInterface.PlaySound("gui_Button");
		
		if(!HelloEveryplay.Instance.isRecordingSupported)
		{
			// If recording is unsupported, an error popup appears and the stored flag stays
			// untouched.
			ViewStoryPopup.ShowPopup<ViewErrorPopup>(viewManager, view, "everyplay.notsupported.title", "everyplay.notsupported.bread");
		}
		else
		{
			session.localPlayerStats.hasTurnedOffRecording = !session.localPlayerStats.hasTurnedOffRecording;
			session.localPlayerStats.Save();

			view.ButtonRecord.SetDisabled(session.localPlayerStats.hasTurnedOffRecording);
		}
	}
	
	//-------------------------------------------------------
	private void OnClickedRegion()
	{
		AudioInterface.PlaySound("gui_Button");
		
		// Clears the chosen service mode and saves it, then opens region selection with a new
		// settings state to return to.
		session.localPlayerStats.serviceClientMode = string.Empty;
		session.localPlayerStats.Save();
		session.GotoState(new StateSelectRegion(new StateSettings()));
	}

	//-------------------------------------------------------
	public override void GoBack ()
	{
		// Blocked while a restore or the feedback dialog has input disabled.
		if(!view.inputEnabled) return;

		AudioInterface.PlaySound("gui_Button");
		session.GotoState(new StateHome(StateHome.State.Default));
	}
}
