/*
 * Forces the object's world rotation back to a fixed set of Euler angles on every frame.
 */
using UnityEngine;

public class TkdRotationReset : MonoBehaviour
{
    [SerializeField] private Vector3 eulerAngles;

    private void Update()
    {
        this.transform.rotation = Quaternion.Euler(this.eulerAngles);
    }
}
