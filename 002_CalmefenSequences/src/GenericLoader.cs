/*
 * Loads GameAttribute assets from Resources by id into a dictionary and hands them out by id.
 * During validation, the id list is rebuilt from the paths of every ResourceDependency on this
 * object and its children, inactive ones included. Load fills the dictionary, Get loads on first
 * use, and isLoaded checks that every listed id has a non-null entry.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using Hello;
using System.Linq;
using Hello.Validation;

public class GenericLoader : ValidatableMonoBehaviour
{
	public string[] resourcesToLoad;
	protected Dictionary<string,GameAttribute> LoadedResources;

	protected override void OnValidateComponent(ValidationResultHandler pResultHandler)
	{
		// The set keeps one copy of each path shared by several dependencies.
		HashSet<string> dependencyList = new HashSet<string>();

		ResourceDependency[] dependencies = gameObject.GetComponentsInChildren<ResourceDependency>(true);
		foreach( ResourceDependency dependency in dependencies ) {
			if( dependency != null && dependency.paths != null ) {
				foreach( string path in dependency.paths ) {
					if( !dependencyList.Contains( path ) ) {
						dependencyList.Add( path );
					}
				}
			}
		}

		// The list is rebuilt from scratch, which replaces any ids added earlier through Append.
		resourcesToLoad = new string[ dependencyList.Count ];
		dependencyList.CopyTo( resourcesToLoad );
	}

	public void Append( string id ) {
		resourcesToLoad = resourcesToLoad.Append<string>( id );
	}

	/// <summary>
	/// Ids already loaded are skipped, so a repeat call only fetches ids appended since. An id that
	/// fails to load is logged and left out, so it is tried again on the next call.
	/// </summary>
	public void Load() {
		if( LoadedResources == null ) {
			LoadedResources = new Dictionary<string, GameAttribute>();
		}

		if( resourcesToLoad == null ) return;

		foreach( string id in resourcesToLoad ) {
			if( !LoadedResources.ContainsKey(id) ) {
				GameAttribute attribute = (GameAttribute)Resources.Load(id);
				if( attribute == null ) {
					Debug.LogError( "Could not load T " + id );
				}
				else {
					LoadedResources.Add( id, attribute );
				}	
			}
		}
	}

	public bool isLoaded {
		get {
			foreach( string id in resourcesToLoad ) {
				if( LoadedResources.ContainsKey(id) ) {
					if( LoadedResources[id] == null ) {
						return false;
					}
				}
				else {
					return false;
				}
			}

			return true;
		}
	}

	/// <summary>
	/// Unlike Get, this does not load first; an id missing from the dictionary logs a warning and
	/// returns null.
	/// </summary>
	public GameAttribute GetResource( string resourceId ) {
		if( !LoadedResources.ContainsKey(resourceId) ) {
			Debug.LogWarning( "Resource not loaded [" + resourceId + "], forgot to add it to a ResourceDependency?" );
			return null; 
		}

		return LoadedResources[resourceId];
	}

	/// <summary>
	/// Returns null when the id is absent, when its entry is null, or when the asset is not a T.
	/// </summary>
	public T Get<T>( string resourceId ) where T:GameAttribute {
		if( LoadedResources == null ) {
			Load();
		}
		
		if( !LoadedResources.ContainsKey(resourceId) ) {
			return default(T);
		}
		
		GameAttribute attribute = LoadedResources[resourceId];
		if( attribute == null ) {
			return default(T);
		}
		
		if( !(attribute is T) ) {
			return default(T);			
		}
		
		return attribute as T;
	}

	/// <summary>
	/// Logs one "id = value" line for each loaded entry.
	/// </summary>
	public void Dump() {
		string text = string.Empty;

		foreach( KeyValuePair<string,GameAttribute> pair in LoadedResources ) {
			text += pair.Key + " = " + pair.Value + "\n";
		}

		Debug.Log(text);
	}
}
