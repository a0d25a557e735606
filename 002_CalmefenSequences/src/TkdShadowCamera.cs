using UnityEngine;

public class TkdShadowCamera : MonoBehaviour
{
    private RenderTexture target;

    /// <summary>
    /// Gives the shadow camera a screen-sized render target for TkdShadowRenderer to show.
    /// </summary>
    void Awake()
    {
        var cam = this.GetComponent<Camera>();
        cam.targetTexture = target = new RenderTexture(Screen.width, Screen.height, 0, RenderTextureFormat.ARGB32);
    }

    /// <summary>
    /// The render target goes with the camera, so each scene load does not leave one behind.
    /// </summary>
    void OnDestroy()
    {
        Destroy(target);
    }
}
