/*
 * Button subclasses holding an arena and lock animations. A button counts as having a lock only
 * when its rattle animation is assigned.
 */
using UnityEngine;

//-------------------------------------------------------
public class ArenaButton : LockButton 
{	
	public Arena arena;
	
}

//-------------------------------------------------------
public class LockButton : Button
{
    public CalmefenSequences.CalmefenSequencePlayer rattleLockAnimation;
    public CalmefenSequences.CalmefenSequencePlayer unlockAnimation;

	public bool isLocked;

	public bool HasLock
	{
		get { return rattleLockAnimation != null; }
	}
}
