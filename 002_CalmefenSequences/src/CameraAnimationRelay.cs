/*
 * Forwards CameraReady to the assigned callback, and does nothing if none is set.
 */
using UnityEngine;

public class CameraAnimationRelay : MonoBehaviour
{
    public System.Action CameraReadyCallback;
 
    public void CameraReady()
    {
        if (CameraReadyCallback != null)
        {
            CameraReadyCallback();
        }
    }
}
