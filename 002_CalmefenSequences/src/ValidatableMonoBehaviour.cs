/*
 * Serves as the base for components that check their own setup on Awake. Subclasses implement
 * OnValidateComponent and look up children with GetElement or FindTransform, and each lookup
 * reports a ValidationResult to the handler in force. Validate installs the caller's handler, or
 * else one that logs failures as warnings, for the length of OnValidateComponent, and then
 * restores the logging handler. A found component that is itself IValidatable is validated in
 * turn, and its outcome is reported as one valid or not-valid result.
 */
using Hello;
using Hello.Validation;
using System.Collections.Generic;
using UnityEngine;

[RequireComponent(typeof(ValidatorComponent))]
public abstract class ValidatableMonoBehaviour : MonoBehaviour, IValidatable
{
    internal bool isValidated = false;
    internal bool logErrors = true;

    protected abstract void OnValidateComponent(ValidationResultHandler pResultHandler);
    private ValidationResultHandler _resultHandler;

    protected virtual void Awake()
    {
        Validate(null);
    }

    public void Validate(ValidationResultHandler pResultHandler)
    {
        // The handler is kept in a field because GetElement and ValidateNotNull read it instead of
        // taking it as a parameter.
        _resultHandler = pResultHandler != null ? pResultHandler : DefaultValidationResultHandler;
        OnValidateComponent(_resultHandler);
        // Resetting afterwards makes lookups outside Validate report to the logging handler rather
        // than to the last caller's handler.
        _resultHandler = DefaultValidationResultHandler;
    }

    private void DefaultValidationResultHandler(ValidationResult pResult)
    {
        // Only failures are logged; passing the source as context ties the warning to that object
        // in the Unity console.
        if (!pResult.success && logErrors)
        {
            Debug.LogWarning(pResult + " in source: " + pResult.source, (UnityEngine.Object)pResult.source);
        }
    }

    public Dictionary<string, T> GetElements<T>(string path, params string[] elementNames ) where T : Component
    {
        Dictionary<string, T> elements = new Dictionary<string, T>();
        foreach (var elementName in elementNames)
        {
            // Each key is the bare name, and each lookup path is path followed by name with no
            // separator added, so path should end in "/". For example, "Root/" and "Title" search
            // "Root/Title". A repeated name throws from Dictionary.Add.
            elements.Add(elementName, GetElement<T>("{0}{1}", path, elementName));
        }

        return elements;
    }

    public T GetElement<T>(string pMatch, params string[] pStrings) where T : Component
    {
        // string.Format fills the {n} placeholders of pMatch from pStrings.
        return GetElement<T>(string.Format(pMatch, pStrings));
    }

    public T GetElement<T>(string pMatch) where T : Component
    {
        Transform t = FindTransform(pMatch);
        // A missing transform is reported as a missing GameObject and yields null without trying
        // GetComponent.
        if (ValidateNotNull(t, typeof(GameObject), pMatch))
        {
            T comp = t.GetComponent<T>();
            ValidateGetComponentResult(comp, t, pMatch, _resultHandler);
            return comp;
        }

        return default(T);
    }

    public Transform FindTransform(string pPath)
    {
        string[] paths = pPath.Split(new char[] { '/' }, System.StringSplitOptions.RemoveEmptyEntries);
        Transform t = transform;
        bool searchInHierarchy = false;
        for (int i = 0; i < paths.Length && t != null; i++)
        {
            string subPath = paths[i];

            if (subPath == "*")
            {
                searchInHierarchy = true;
            }
            else if (searchInHierarchy)
            {
                t = t.FindRecursive(subPath);
                searchInHierarchy = false;
            }
            else
            {
                t = t.FindChild(subPath);
            }
        }

        return t;
    }

    public bool ValidateNotNull(object result, System.Type pType, string pPath = "")
    {
        if (result == null)
        {
            // A failure is reported only when a handler is set and logErrors is on, but false is
            // returned either way.
            if (_resultHandler != null && logErrors)
            {
                _resultHandler.Invoke(new FailedFindingComponent(pPath, transform, pType, this));
            }
            return false;
        }
        return true;
    }

    /// <summary>
    /// Returns whether the component was found; the handler is told either way.
    /// </summary>
    protected bool  ValidateGetComponentInChildren<T>(T result, string pName, ValidationResultHandler pHandler) where T : Component
    {
        // Unlike ValidateGetComponentResult, this method ignores logErrors and always reports "*"
        // as the path.
        if( result == null )
        {
            if( pHandler != null)
            {
                pHandler(new FailedFindingComponent("*", transform, typeof(T), this));
            }
            return false;
        }
        else
        {
            if( pHandler != null)
            {
                pHandler(new SuccededFindingComponent("*", transform, typeof(T), this));
            }
          
        }

        return true;
    }

    protected bool ValidateGetComponentResult<T>(T result, Transform t, string pPath, ValidationResultHandler pHandler) where T : Component
    {
        if (result == null)
        {
            if (pHandler != null && logErrors)
            {
                pHandler(new FailedFindingComponent(pPath, t, typeof(T), this));
            }

            return false;
        }
        else if (result is IValidatable)
        {
            // An IValidatable component is validated itself, and that outcome replaces the plain
            // "found" report.
            return ValidateIValidatable(result as IValidatable, t, pPath, pHandler);
        }
        else if (pHandler != null && logErrors)
        {
            pHandler(new SuccededFindingComponent(pPath, t, typeof(T), this));
        }

        return true;
    }

    protected bool ValidateIValidatable(IValidatable validatable, Transform t, string pPath, ValidationResultHandler pHandler)
    {
        bool errorFound = false;
        // Any single failing result sets errorFound, and the OR keeps later successes from
        // clearing it.
        validatable.Validate((ValidationResult result) => { errorFound = !result.success || errorFound; });

        if (errorFound)
        {
            if (pHandler != null)
            {
                // The reported type is the validatable's runtime type, not T.
                pHandler(new FailedValidating(pPath, t, validatable.GetType(), this));
            }

            return false;
        }

        if (pHandler != null)
        {
            pHandler(new SucceededValidating(pPath, t, validatable.GetType(), this));
        }

        return true;
    }
}
