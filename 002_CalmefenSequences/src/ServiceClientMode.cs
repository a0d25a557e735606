/*
 * Names the service regions and a local mode that GetEndPoint maps to endpoints.
 */
using UnityEngine;

public enum ServiceClientMode
{
	WestEurope,
	USCentral,
	SoutheastAsia,
	Brazil,
	Localhost
}
