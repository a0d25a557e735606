/*
 * Keeps the set of views that should be on screen and reconciles the views with it once per frame
 * in LateUpdate. Callers change ActiveViews through the add, remove and remove-all methods, which
 * set flags for views needing hiding or showing. LateUpdate sends out every inactive view at once,
 * but sends in the active views only when no view is mid-transition, so a show waits for pending
 * hides to finish. Start collects the child views, then validates and hides each one.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class ViewManager : MonoBehaviour
{
	public View[] views;

	bool hasViewsToShow = false;
	bool hasViewsToHide = false;

	public HashSet<View> ActiveViews = new HashSet<View> ();

	public View GetView (Type type)
	{
		return Hello.ArrayExtensions.Find (views, delegate(View view) {
			// Matches the exact type, while the generic overload uses "is T" and so also accepts
			// subclasses; both return the first match or null.
			return view.GetType () == type;
		});
	}

	public T GetView<T>() where T : View
	{	
		return (T)Hello.ArrayExtensions.Find (views, delegate(View view) {
			return view is T;
		});
	}

	[ContextMenu("Spread out Views")]
	void SpreadViews()
	{
		View[] childViews = GetComponentsInChildren<View>();
		if( childViews.Length == 0 ) return;
		View firstView = childViews[0];
		if( firstView == null ) return;
		tk2dCamera viewCamera = firstView.GetComponent<tk2dCamera>();

		// Lays the views out in a near-square grid. For example, 10 views give ceil(sqrt 10) = 4
		// columns, so rows of 4, 4 and 2.
		int numCols = Mathf.CeilToInt( Mathf.Sqrt( childViews.Length ) );

		int currCol=0;
		int currRow=0;

		for( int i=0; i<childViews.Length; i++ )
		{
			// Cells sit three native screen sizes apart, measured from the first view's
			// tk2dCamera.
			Vector3 position = new Vector3( currCol*viewCamera.nativeResolutionWidth*3, -currRow*viewCamera.nativeResolutionHeight*3, 0 );
			Debug.Log ("Placing " + childViews [i].name + " at " + position + "(c: " + currCol + " r:" + currRow + ")" );
			childViews[i].transform.position = position;
			currCol++;

			if( currCol >= numCols )
			{
				currCol = 0;
				currRow++;
			}
		}

	}

	public void RemoveAllActiveViews()
	{
		ActiveViews.Clear ();

		BeginTransitionActiveViews ();
	}

	public T AddToActiveViews<T>() where T : View
	{
		T theView = GetView<T>();
		// An unknown type is not added, but the flags are still recomputed and null is returned.
		if( theView != null )
		{
			ActiveViews.Add (theView);
		}
		
		BeginTransitionActiveViews ();

		return theView;
	}

	public T RemoveFromActiveViews<T>() where T : View
	{
		T theView = GetView<T>();
		ActiveViews.Remove (theView);
		
		BeginTransitionActiveViews ();

		return theView;
	}

	public void BeginTransitionActiveViews()
	{
		for (int i = 0; i < views.Length; i++) {
			// Scanning stops once both flags are set; this method only sets the flags, and
			// LateUpdate clears them after acting.
			if( hasViewsToHide && hasViewsToShow )
			{
				return;
			}

			if (ActiveViews.Contains (views [i])) {
				hasViewsToShow = true;
			} else {
				hasViewsToHide = true;
			}
		}
	}

	void LateUpdate()
	{
		if ( hasViewsToHide )
		{
            hasViewsToHide = false;
            for (int i = 0; i < views.Length; i++)
            {
                View v = views[i];
                if (!ActiveViews.Contains(v))
                {
                    TransitionOut(v);
                }
            }
        }

        // hasViewsToShow stays set while any view is transitioning, so showing is retried every
        // frame until all transitions end.
        if ( hasViewsToShow && !IsInTransition() )
        {
            hasViewsToShow = false;
            foreach ( View view in ActiveViews)
            {
                TransitionIn(view);
            }
        }
    }

    public void TransitionIn(View v)
    {   
        // Only hidden or leaving views are sent in, so repeated calls do not restart a view that
        // is already showing.
        if ( v.state == View.State.HIDING || 
             v.state == View.State.TRANSITIONING_OUT )
        {
            v.TransitionIn();
        }
    }

    public void TransitionOut(View v)
    {
        if ( v.state == View.State.SHOWING || 
             v.state == View.State.TRANSITIONING_IN )
        {
            v.TransitionOut();
        }
    }

    public bool IsInTransition()
    {
        for (int i = 0; i < views.Length; i++)
        {
            View v = views[i];
            if (v.state == View.State.TRANSITIONING_IN || 
                v.state == View.State.TRANSITIONING_OUT)
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// This field hides MonoBehaviour.enabled; InitViews copies its value to tk2dUIManager.
    /// </summary>
    public bool enabled = true;

	protected void InitViews()
	{
		views = GetComponentsInChildren<View> ();

		HashSet<Type> viewTypes = new HashSet<Type> ();
		for (int i = 0; i < views.Length; i++) {
			
			Type type = views[i].GetType();

			if( viewTypes.Contains(type))
			{
				// Duplicate types are logged but kept, and GetView then only ever returns the
				// first of them.
				Debug.LogError("Duplicate view types." + type + " " + views[i]);
			}
			else
			{
				viewTypes.Add(type);
			}

			// Validate runs before Hide because Hide uses the sequence players that validation
			// assigns.
			views [i].Validate (null);
			views [i].Hide ();
		}

		tk2dUIManager manager = tk2dUIManager.Instance;
		manager.enabled = enabled;
	}

	internal virtual void Start()
	{
		InitViews ();
	}
}
