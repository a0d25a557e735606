/*
 * Scriptable asset holding analytics configuration: tracking code, domain, build version, flags
 * and a web request timeout, with no validation checks.
 */
using Hello.Validation;
using UnityEngine;

public class GoogleAnalyticsSetting : ValidatableScriptableObject
{
	public string trackingCode; 	
	public string domain; 	
	public string buildVersion;
	public bool debug;
	
	public bool keepBuildVersionUpToDate = true;
	public bool rememberPlayerBetweenSessions = true;
	public float wwwTimeout = 15f;

	#region ValidatableScriptableObject
	
	public override void OnValidateObject(ValidationResultHandler pResultHandler) {
	}
	
	#endregion	
}
