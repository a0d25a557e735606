namespace Hello.Validation {
	/// <summary>
	/// Receives each lookup or validation outcome.
	/// </summary>
	public delegate void ValidationResultHandler( ValidationResult pResult );

	public interface IValidatable {
		void Validate( ValidationResultHandler pResultHandler );
	}
}
