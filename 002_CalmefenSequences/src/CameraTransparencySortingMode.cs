/*
 * Applies Mode to the attached camera's transparency sort mode on Awake, and again whenever
 * SetMode changes it.
 */
using UnityEngine;

public class CameraTransparencySortingMode : MonoBehaviour
{
    public TransparencySortMode Mode;

    private void Awake()
    {
        GetComponent<Camera>().transparencySortMode = Mode;
    }

    public void SetMode(TransparencySortMode mode)
    {
        Mode = mode;

        GetComponent<Camera>().transparencySortMode = Mode;
    }
}
