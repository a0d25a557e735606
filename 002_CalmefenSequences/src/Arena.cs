/*
 * Names the stages a match can be set in, including night variants.
 */
using UnityEngine;

public enum Arena
{
	Iran,
	Mexico,
	Korea,
	Dojang,
	Iran_Night,
	Mexico_Night,
	Korea_Night,
	Shanghai_Night,
	Tanzania,
	USA,
	Rio
}
