/*
 * Variant of ViewStoryPopup that adds only an empty constructor.
 */
using UnityEngine;

public class ViewErrorPopup : ViewStoryPopup
{
    public ViewErrorPopup()
    {
        
    }
}
