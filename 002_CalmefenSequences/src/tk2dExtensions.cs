/*
 * Sets only the alpha of a tk2d text mesh color, keeping RGB.
 */
using UnityEngine;

public static class tk2dExtensions
{
	public static void SetAlpha(this tk2dTextMesh mesh, float alpha)
	{
		Color c = mesh.color;
		c.a = alpha;
		mesh.color = c;
	}
}
