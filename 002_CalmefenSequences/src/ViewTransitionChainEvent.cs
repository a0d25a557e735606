/*
 * Builds a group chain event that plays, for each Animation given, the first clip whose name
 * contains a filter string. Each clip plays in one direction from its current time, and components
 * with no matching clip are skipped.
 */
using RenvaTra.ChainReaction;
using UnityEngine;

public class ViewTransitionChainEvent : ChainReactionGroupEvent
{
    public ViewTransitionChainEvent(Animation[] pComponents, string pClipFilter, AnimationPlaybackEvent.Direction pDir)
        : base(new IChainReactionEvent[] { }
            )
    {
        foreach (Animation animComponent in pComponents)
        {
            string clipName = FindClipnameMatching(pClipFilter, animComponent);
            if (clipName != null)
            {
                eventList.Add(new AnimationPlaybackEvent(animComponent, clipName, pDir, false));
            }
        }
    }

    public string FindClipnameMatching(string pFilter, Animation pComponent)
    {
        foreach (AnimationState animState in pComponent)
        {
            // The match is a case-sensitive substring test taken in the component's enumeration
            // order, so the filter "In" would also match a clip named "FadeInOut".
            if (animState.name.Contains(pFilter))
            {
                return animState.name;
            }
        }
        return null;
    }

    public void SnapToEnd()
    {
        // Each entry the constructor adds is an AnimationPlaybackEvent, so every one is snapped to
        // its end.
        foreach (IChainReactionEvent evt in eventList)
        {
            (evt as AnimationPlaybackEvent).SnapToEnd();
        }
    }
}
