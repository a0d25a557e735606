/*
 * Supplies the store module with its Google Play key through an override.
 */
using UnityEngine;
using RenvaTra.Modules.StoreModules;

public class TKDStore : StoreModule 
{
	protected override string GetGooglePlayKey ()
	{
        return "GOOGLE_PLAY_LICENSE_KEY";
	}
}
