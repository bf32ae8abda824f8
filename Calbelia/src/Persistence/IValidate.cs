namespace Calbelia.Persistence {
	/// <summary>
	/// The IValidate interface defines the contract
	/// that must be stripped by a validation object.
	/// </summary>
	public interface IValidate {
		/// <summary>
		/// Validates whether an object
		/// synchronized at path is valid.
		/// </summary>
		/// <param name="path">The path of the object to validate.</param>
		bool Validate( string path );
	}
}
