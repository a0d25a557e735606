/*
 * Color that TkdShadow reads from the shadow light for its shadows.
 */
using UnityEngine;

public class TkdShadowConfig : MonoBehaviour
{
    [SerializeField] public Color Color = new Color(.0f, .0f, .0f, 1f);
}
