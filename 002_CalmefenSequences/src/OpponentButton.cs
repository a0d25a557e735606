/*
 * Button for one opponent entry, exposing name and version text meshes, sort fields and
 * NOSymbol/OKSymbol transforms found by path during validation.
 */
using Hello;
using Hello.Validation;
using UnityEngine;
using RenvaTra.Modules.StoreModules;
using CalmefenSequences;

public class OpponentButton : Button {
	public tk2dTextMesh textName, textVersion;
	public int addedAtTime;
	public int ManualSortValue;
	public bool isNetworkUser;
	public Transform symbolNo;
	public Transform symbolOk;

	protected override void OnValidateComponent (ValidationResultHandler pResultHandler) {
		base.OnValidateComponent(pResultHandler);
		textName = GetElement<tk2dTextMesh>("*/TextName");
		textVersion = GetElement<tk2dTextMesh>("*/TextVersion");
		
		symbolNo = GetElement<Transform>("*/NOSymbol");
		symbolOk = GetElement<Transform>("*/OKSymbol");
	}

	/// <summary>
	/// Marks the entry as non-network with a fixed sort value of 10. CurrentName later reads this
	/// text back.
	/// </summary>
	public void SetOpponent (string testUser) {
		textName.text = testUser;
		ManualSortValue = 10;
		isNetworkUser = false;
	}
	
	public string CurrentName {
		get {
			return textName.text;
		}
	}
}
