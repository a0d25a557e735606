using UnityEngine;

namespace RenvaTra.Modules.StoreModules
{
	/// <summary>
	/// A product the store sells; the asset's name is its asset name, id its store product id.
	/// </summary>
	public class PurchasableItem : ScriptableObject
	{
		public string id;
	}
}
