/*
 * A ScriptableObject loaded from Resources on every access to instance; GetAttribute returns the
 * first attribute whose name matches and which is a T, or null.
 */
using System.Collections.Generic;
using Hello.Validation;
using UnityEngine;

public class AttributeDatabase : ValidatableScriptableObject
{
	public List<GameAttribute> attributes;
    
    public override void OnValidateObject(ValidationResultHandler pResultHandler)
    {
    }

	public static AttributeDatabase instance
    {
		get
        {
			return Resources.Load("AttributeDatabase") as AttributeDatabase;
		}
	}
    
    public T GetAttribute<T>( string pName ) where T : GameAttribute
    {
    	return attributes.Find(p => p.name == pName && p is T ) as T;	
    }
}
