/*
 * A store item that adds a list of avatar indexes to the base purchasable item.
 */
using UnityEngine;
using RenvaTra.Modules.StoreModules;

public class PurchasableAvatars : PurchasableItem 
{
	public int[] AvatarIndexesNotIds;
}
