using CalmefenSequences;
using UnityEngine;

/// <summary>
/// Base of the GUI elements: finds their sequence players by child name.
/// </summary>
public abstract class ValidatableGUIElement : ValidatableMonoBehaviour
{
	/// <summary>
	/// The player on the first descendant named pName, reported like GetElement; an optional one
	/// that is missing gives null without a report.
	/// </summary>
	protected CalmefenSequencePlayer ValidateCalmefenSequencePlayer(string pName, bool pOptional = false)
	{
		string path = "*/" + pName;
		if (pOptional && FindTransform(path) == null) {
			return null;
		}
		return GetElement<CalmefenSequencePlayer>(path);
	}
}
