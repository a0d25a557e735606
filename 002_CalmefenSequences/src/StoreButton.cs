/*
 * Button holding a PurchasableItem whose PriceTag text mesh, found by path during validation,
 * callers can set.
 */
using Hello;
using Hello.Validation;
using UnityEngine;
using RenvaTra.Modules.StoreModules;
using CalmefenSequences;

public class StoreButton : Button {
	public PurchasableItem item;

	tk2dTextMesh priceTag;
	
	protected override void OnValidateComponent (ValidationResultHandler pResultHandler) {
		base.OnValidateComponent(pResultHandler);
		priceTag = GetElement<tk2dTextMesh>("*/PriceTag");
	}

	public void SetPriceTag (string text) {
		priceTag.text = text;
	}
}
