/*
 * Once at start, puts the render texture of the camera tagged ShadowCamera onto this object's own
 * material.
 */
using UnityEngine;

public class TkdShadowRenderer : MonoBehaviour
{
    void Start()
    {
        var cam = GameObject.FindGameObjectWithTag("ShadowCamera").GetComponent<Camera>();
        var plane = this.GetComponent<Renderer>();
        plane.material.mainTexture = cam.targetTexture;
    }

    void Update()
    {
    }
}
