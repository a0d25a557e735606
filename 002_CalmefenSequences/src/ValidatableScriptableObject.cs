/*
 * Acts as the ScriptableObject counterpart of ValidatableMonoBehaviour: Validate stores the
 * caller's handler, which may be null, where subclasses can read it, and then runs
 * OnValidateObject with it.
 */
using Hello.Validation;
using UnityEngine;

public abstract class ValidatableScriptableObject : ScriptableObject, IValidatable
{
    [ValidationAttribute]
    public bool hax;
    protected ValidationResultHandler _resultHandler;
    public abstract void OnValidateObject(ValidationResultHandler pResultHandler);

    
    public void Validate(ValidationResultHandler pResultHandler)
    {
        _resultHandler = pResultHandler;
        OnValidateObject(_resultHandler);
    }

    protected T GetAsset<T>(string pAssetName) where T : UnityEngine.Object
    {

        return default(T);
    }
}
