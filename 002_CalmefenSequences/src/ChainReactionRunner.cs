/*
 * Hosts a ChainReaction on a GameObject and ticks it every frame. It also offers a helper that
 * tweens the local position and a factory that creates a host object.
 */
using RenvaTra.ChainReaction;
using UnityEngine;

public class ChainReactionRunner : MonoBehaviour {


	public ChainReaction chain = new ChainReaction();

	public bool RemoveWhenEmpty = false;
	private int updatesUntilRemoveablEnabled = 2;

	void Update()
	{
		if( RemoveWhenEmpty && chain.isEmpty )
		{
			// The counter only drops on frames where the chain is empty, so the component is
			// removed on the second such frame.
			updatesUntilRemoveablEnabled--;
			if( updatesUntilRemoveablEnabled <= 0 )
			{
				Destroy( this );
			}
		}
		chain.Update ();
	}

	public void ToLocalPosition( Vector3 toPos, float duration )
	{
		// Replaces the whole chain, dropping any queued events instead of appending to them.
		chain = new ChainReaction();
		chain.Add (new ChainReactionLerpEvent<Vector3> (transform.localPosition, toPos, duration, Vector3.Lerp, delegate(Vector3 v) { transform.localPosition = v; }));
	}

	public void Dispose ()
	{
		// Destroys the whole GameObject, unlike the self-removal in Update, which removes only
		// this component.
		Destroy(this.gameObject);
	}

	public static ChainReactionRunner Create()
	{
		GameObject go = new GameObject ("ChainReactionRunner");
		return go.AddComponent<ChainReactionRunner> ();
	}
}
