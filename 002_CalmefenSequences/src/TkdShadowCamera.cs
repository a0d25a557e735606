using UnityEngine;

public class TkdShadowCamera : MonoBehaviour
{
    /// <summary>
    /// Gives the shadow camera a screen-sized render target for TkdShadowRenderer to show.
    /// </summary>
    void Awake()
    {
        var cam = this.GetComponent<Camera>();
        cam.targetTexture = new RenderTexture(Screen.width, Screen.height, 0, RenderTextureFormat.ARGB32);
    }
}
