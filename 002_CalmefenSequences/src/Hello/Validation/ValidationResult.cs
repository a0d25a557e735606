/*
 * Holds the records passed to validation handlers: a success flag, a message that ToString
 * returns, and the IValidatable that produced the record. FindComponentResult adds the searched
 * path, the transform the search started from and the expected type. Its four subclasses each fix
 * the success flag and build the message from the type name; for example, FailedFindingComponent
 * for typeof(Camera) reads "Missing <Camera>".
 */
using System;
using UnityEngine;

namespace Hello.Validation {
	public class ValidationResult {

		public bool success;
		public string message;
		public IValidatable source;

		/// <summary>
		/// Leaves every field at its default, so success is false and message is null;
		/// FindComponentResult relies on this and fills the fields itself.
		/// </summary>
		public ValidationResult() {

		}

		public ValidationResult( bool success, string message, IValidatable source)
		{
			this.success = success;
			this.message = message;
			this.source = source;
		}

		public override string ToString ()
		{
			// Returning the message lets string concatenation such as the warning in
			// ValidatableMonoBehaviour print it directly.
			return this.message;
		}
	}

	public class FindComponentResult : ValidationResult 
	{
		public Type componentType;
		public Transform transform;
		public string searchPath;

		public FindComponentResult( string pSearchPath, Transform pTransform, Type pTypeOfComponent, string pMessage, bool pSuccess, IValidatable pSource )
		{
			this.searchPath = pSearchPath;
			this.transform = pTransform;
			this.componentType = pTypeOfComponent;
			this.success = pSuccess;
			this.message = pMessage;
			this.source = pSource;
		}
	}

	public class FailedFindingComponent : FindComponentResult
	{
		/// <summary>
		/// Type.Name gives the name without the namespace.
		/// </summary>
		public FailedFindingComponent( string pSearchPath, Transform pTransform, Type pTypeOfComponent, IValidatable source  ) : 
			base( pSearchPath, pTransform, pTypeOfComponent, string.Format( "Missing <{0}>", pTypeOfComponent.Name ), false, source)
		{
			
		}
	}

	public class SuccededFindingComponent : FindComponentResult
	{
		public SuccededFindingComponent( string pSearchPath, Transform pTransform, Type pTypeOfComponent, IValidatable source ) : 
			base( pSearchPath, pTransform, pTypeOfComponent, string.Format( "Found <{0}>", pTypeOfComponent.Name ), true, source)
		{

		}
	}

	public class FailedValidating : FindComponentResult
	{
		public FailedValidating( string pSearchPath, Transform pTransform, Type pTypeOfValidatable, IValidatable source  ) : 
			base( pSearchPath, pTransform, pTypeOfValidatable, string.Format( "Not Valid <{0}>", pTypeOfValidatable.Name ), false, source)
		{
		}
	}

	public class SucceededValidating : FindComponentResult
	{
		public SucceededValidating( string pSearchPath, Transform pTransform, Type pTypeOfValidatable, IValidatable source ) : 
			base( pSearchPath, pTransform, pTypeOfValidatable, string.Format( "Valid <{0}>", pTypeOfValidatable.Name ), true, source)
		{

		}
	}
}
