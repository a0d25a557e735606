/*
 * Declares a popup view with no behaviour beyond ViewStoryPopup's.
 */
using UnityEngine;
using CalmefenSequences;

public class ViewNoMoreAds : ViewStoryPopup
{	
}
