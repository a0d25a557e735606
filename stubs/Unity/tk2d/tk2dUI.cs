// Stands in for 2D Toolkit (third-party engine-side code): tk2dCamera, tk2dUICamera, tk2dUIManager, tk2dUIItem and
// tk2dUIScrollableArea. There is no pointer here: a tap on an item is made with tk2dUIItem.SimulateClick, and it
// reaches the item as the toolkit's input would: only while the item is active and enabled, the UI manager (if there
// is one) is enabled, and the tk2dUICamera the item is under (if any) is enabled.
using System;
using UnityEngine;

public class tk2dCamera : MonoBehaviour
{
	public int nativeResolutionWidth = 960;
	public int nativeResolutionHeight = 640;
}

public class tk2dUICamera : MonoBehaviour { }

public class tk2dUIManager : MonoBehaviour
{
	static tk2dUIManager instance;

	public bool UseMultiTouch;

	/// The scene's UI manager, or null when there is none.
	public static tk2dUIManager Instance__NoCreate
	{
		get { if (instance == null) instance = FindObjectOfType<tk2dUIManager>(); return instance; }
	}
	/// The scene's UI manager, made when there is none.
	public static tk2dUIManager Instance
	{
		get { if (Instance__NoCreate == null) instance = new GameObject("tk2dUIManager").AddComponent<tk2dUIManager>(); return instance; }
	}
}

public class tk2dUIItem : MonoBehaviour
{
	[field: NonSerialized] public event Action OnDown, OnUp, OnClick;

	/// Whether a touch would reach this item now.
	bool CanReceiveTouch
	{
		get
		{
			if (!isActiveAndEnabled) return false;
			tk2dUIManager m = tk2dUIManager.Instance__NoCreate;
			if (m != null && !m.isActiveAndEnabled) return false;
			tk2dUICamera cam = GetComponentInParent<tk2dUICamera>();
			return cam == null || cam.enabled;
		}
	}

	/// A tap on the item: OnDown, OnUp, then OnClick. False when the touch does not reach it.
	public bool SimulateClick()
	{
		if (!CanReceiveTouch) return false;
		OnDown?.Invoke();
		OnUp?.Invoke();
		OnClick?.Invoke();
		return true;
	}
}

public class tk2dUIScrollableArea : MonoBehaviour
{
	public float ContentLength { get; set; }
}
