using UnityEngine;
using System.Collections.Generic;
using Hello.Validation;
using Hello;
using System;

public class ResourceDependency : MonoBehaviour
{
	public string[] paths = new string[0];

	/// <summary>
	/// Duplicates are dropped. The result's order is not guaranteed to match the arguments.
	/// </summary>
	public void Set(params string[] resourcesToAdd)
	{
		paths = new string[0];
		var temp = new HashSet<string>();
		foreach (string s in resourcesToAdd)
			if (!temp.Contains(s))
				temp.Add(s);

		paths = new string[temp.Count];
		temp.CopyTo(paths);
	}
}
