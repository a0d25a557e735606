/*
 * Shows a localized loading message for the stage passed to SetState; textLoading is bound during
 * validation and must exist before SetState is called.
 */
using UnityEngine;

public class ViewLoad : View
{
	public enum LoadState {
		Purchasing,
		Loading,
		Connecting,
		Starting
	}
	
	tk2dTextMesh textLoading;

	protected override void OnValidateGUIElement(Hello.Validation.ValidationResultHandler pResultHandler)
	{
		textLoading = GetElement<tk2dTextMesh>("*/Loadingtxt");
	}
	protected override void OnViewEnabled ()
	{}
	protected override void OnViewDisabled ()
	{}

	public void SetState(LoadState state)
	{
		switch(state) {
		case LoadState.Loading: textLoading.text = Globalizer.GetLocalizedPhrase("viewload.loading"); break;
		case LoadState.Connecting: textLoading.text = Globalizer.GetLocalizedPhrase("viewload.connecting"); break;
		case LoadState.Starting: textLoading.text = Globalizer.GetLocalizedPhrase("viewload.starting"); break;
		case LoadState.Purchasing: textLoading.text = Globalizer.GetLocalizedPhrase("viewload.purchasing"); break;
		// A value outside the four named stages, such as a cast integer, shows its raw enum name.
		default: textLoading.text = state.ToString(); break;
		}
	}
}
