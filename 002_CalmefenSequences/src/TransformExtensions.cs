using UnityEngine;

public static class TransformExtensions
{
	/// <summary>
	/// The path from the root, e.g. "Gui/ViewHome/Root".
	/// </summary>
	public static string FullName(this Transform pSelf)
	{
		return pSelf.parent == null ? pSelf.name : pSelf.parent.FullName() + "/" + pSelf.name;
	}

	/// <summary>
	/// The first descendant with the name, searched depth first; null if none.
	/// </summary>
	public static Transform FindRecursive(this Transform pSelf, string pName)
	{
		for (int i = 0; i < pSelf.childCount; i++)
		{
			Transform child = pSelf.GetChild(i);
			Transform found = child.name == pName ? child : child.FindRecursive(pName);
			if (found != null)
			{
				return found;
			}
		}
		return null;
	}

	/// <summary>
	/// The first T on this transform or any parent above it.
	/// </summary>
	public static T FindComponentInParent<T>(this Transform pSelf) where T : Component
	{
		for (Transform t = pSelf; t != null; t = t.parent)
		{
			T component = t.GetComponent<T>();
			if (component != null)
			{
				return component;
			}
		}
		return null;
	}
}
