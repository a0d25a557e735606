/*
 * Pause screen with resume and home buttons. SetText fills the title and resume label with
 * localized text, choosing the multiplayer title when asked.
 */
using UnityEngine;

public class ViewPause : View
{	
	public tk2dTextMesh TextPause { get; private set; }
	public tk2dTextMesh TextResume { get; private set; }

	public Button buttonResume;
	public Button buttonHome;
	
	protected override void OnValidateGUIElement(Hello.Validation.ValidationResultHandler pResultHandler)
	{
		buttonResume = GetElement<Button>("*/ButtonResume");
		buttonHome = GetElement<Button>("*/ButtonHome");
		TextPause = GetElement<tk2dTextMesh>("*/AnchorUpperCenter/Text");
		TextResume = GetElement<tk2dTextMesh>("*/ButtonResume/Text");
	}
	
	protected override void OnViewEnabled ()
	{
	}
	
	public void SetText(bool isMultiplayer)
	{
		// Each text is checked for null, so a hierarchy missing either text leaves that label
		// untouched.
		if (TextPause != null) {
			if (isMultiplayer)
				this.TextPause.text = Globalizer.GetLocalizedPhrase("viewpause.pause.mp");
			else
				this.TextPause.text = Globalizer.GetLocalizedPhrase("viewpause.pause");
		}
		
		if (TextResume != null)
			this.TextResume.text = Globalizer.GetLocalizedPhrase("viewpause.resume");
	}
	
	protected override void OnViewDisabled ()
	{}
}
