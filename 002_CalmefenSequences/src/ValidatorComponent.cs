/*
 * Provides the companion component that ValidatableMonoBehaviour requires; it removes itself when
 * enabled on a GameObject that carries no ValidatableMonoBehaviour.
 */
using Hello;
using System.Collections.Generic;
using UnityEngine;

public class ValidatorComponent : MonoBehaviour
{
    public ValidatableMonoBehaviour[] targets
    {
        get
        {
            List<Transform> transformsToScan = new List<Transform>();
            transformsToScan.Add(transform);
         
            // The result comes from GetComponents on this GameObject alone, so validatables on
            // children are not included.
            return FindValidatables(transformsToScan);
        }

    }

    void OnEnable()
    {
        if (targets.Length == 0)
        {
            // DestroyImmediate removes the component at once rather than at the end of the frame.
            DestroyImmediate(this);
        }
    }

    ValidatableMonoBehaviour[] FindValidatables(List<Transform> pTransformsToScan)
    {
        return GetComponents<ValidatableMonoBehaviour>();
    }

    ValidatableMonoBehaviour ScanTransform(Transform pTransform)
    {
        return pTransform.GetComponent<ValidatableMonoBehaviour>();
    }
}
