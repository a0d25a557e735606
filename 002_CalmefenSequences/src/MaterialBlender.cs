/*
 * Blends targetMaterial between two source materials, also in edit mode. Setting blend clamps the
 * value to 0 to 1, stores it, and lerps the materials at once.
 */
using UnityEngine;

[ExecuteInEditMode]
public class MaterialBlender : MonoBehaviour
{
    public Material targetMaterial;
    public Material sourceMaterialA;
    public Material sourceMaterialB;

    private float currentBlend;

    public float blend
    {
        get
        {
            return currentBlend;
        }
        set
        {
            targetMaterial.Lerp(sourceMaterialA, sourceMaterialB, currentBlend = Mathf.Clamp01(value));
        }
    }
}
