/*
 * Routes the log output of the tkd and fenvibex libraries into the Unity console when the object
 * wakes, then its Start coroutine waits two frames and ends.
 */
using System.Collections;
using fenvibex;
using tkd;
using tkd_ai_brain;
using UnityEngine;

public class Bootstrap : MonoBehaviour
{
    void Awake()
    {
        tkd.Log.logCallback = Debug.Log;
        fenvibex.Log.Init(
            msg => { Debug.Log(msg); },
            msg => { Debug.LogWarning(msg); },
            msg => { Debug.LogError(msg); },
            exn => { Debug.LogException(exn); });
    }

    IEnumerator Start()
    {
        yield return null;
        yield return null;
    }
}
