/*
 * Stores resource paths without duplicates; Set replaces the whole array with the unique
 * arguments, in HashSet order rather than argument order.
 */
using UnityEngine;
using System.Collections.Generic;
using Hello.Validation;
using Hello;
using System;

public class ResourceDependency : MonoBehaviour
{
	public string[] paths = new string[0];

	public void Set(params string[] resourcesToAdd)
	{
		paths = new string[0];
		var uniquePaths = new HashSet<string>();
		foreach (string path in resourcesToAdd)
			if (!uniquePaths.Contains(path))
				uniquePaths.Add(path);

		paths = new string[uniquePaths.Count];
		uniquePaths.CopyTo(paths);
	}
}
