using UnityEngine;

/// <summary>
/// The arena's fight camera; Shake jolts it and the jolt dies away in half a second per unit.
/// </summary>
public class TkdCamera : MonoBehaviour
{
    private static TkdCamera instance;

    private float shake;
    private Vector3 offset;

    public static TkdCamera Instance()
    {
        return instance;
    }

    public static void Shake(float amount)
    {
        if (instance != null)
        {
            instance.shake = Mathf.Max(instance.shake, amount);
        }
    }

    void Awake()
    {
        instance = this;
    }

    void OnDestroy()
    {
        if (instance == this) instance = null;
    }

    void LateUpdate()
    {
        transform.localPosition -= offset;
        offset = new Vector3(Random.Range(-1f, 1f), Random.Range(-1f, 1f), 0f) * (shake * 0.1f);
        transform.localPosition += offset;
        shake = Mathf.MoveTowards(shake, 0f, Time.deltaTime * 2f);
    }
}
