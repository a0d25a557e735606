/*
 * Base class for validatable ScriptableObject attributes; subclasses check themselves through
 * OnValidateAttribute. It offers helpers that parse a named JSON text asset and read a string at a
 * property path. Both helpers report each success or failure to _resultHandler as a
 * ValidationResult whose source is this object.
 */
using Hello.Validation;
using UnityEngine;
using System;
using JohJSON;

public abstract class GameAttribute : ValidatableScriptableObject
{
	public string description;

	public abstract void OnValidateAttribute( ValidationResultHandler pResultHandler );
    
    public override void OnValidateObject( ValidationResultHandler pResultHandler)
    {
    }   
    
    
    #region json parser
    
    /// <summary>
    /// An empty or null name returns false and a null result without any report. A missing asset or
    /// a parse exception is caught, reported with its message, and also returns false.
    /// </summary>
    protected bool CompileJSON( string pAssetName, out JSONNode pResult ) {
        if( !string.IsNullOrEmpty( pAssetName ) ) {
        	try	{
                TextAsset asset = GetAsset<TextAsset>(pAssetName);
                if( asset == null ) {
                    throw new UnityException( "no json asset: " + pAssetName );
                }
                pResult = JSONNode.CreateFromString( asset.text );

                _resultHandler( new ValidationResult{  success = true, message = string.Format("Valid JSON {0}", asset.name), source = this } );
                return true;

            } catch( Exception e ) {
                _resultHandler( new ValidationResult{ success = false, message = string.Format("Json Parsing Parsing Error {0} {1}", pAssetName, e.Message),  source = this } );
                pResult = null;
                return false;
            }
        } 
        pResult = null;
        return false;
	}
	
	/// <summary>
	/// Walks pPath one property at a time; for example, path a, b reads node[a][b] as text. The
	/// first missing step reports the dotted path and returns null. A null starting node returns
	/// null without any report.
	/// </summary>
	protected string GetJSONString( JSONNode pNode, params string[] pPath ) {
		JSONNode node = pNode;

		if( node == null ) return null;

		string dottedPath = string.Join(".", pPath);
		for( int i = 0; i < pPath.Length; ++i ) {
			if( !node.PropertyExists( pPath[i] ) ) {
				_resultHandler( new ValidationResult{ success = false, message =  string.Format("{0} could not be found", dottedPath ),  source = this });
				return null;
			}
			else {
				node = node[ pPath[i] ];
			}
		}

		_resultHandler( new ValidationResult{ success = true, message =  string.Format("found: {0}", string.Join(".", pPath ) ),  source = this });

		return node.asText;
	}
    #endregion
    
}
