using Calbelia.Scripting.Business;
using Calbelia.Persistence;

namespace Calbelia.Scripting.Persistence
{
	///<summary>
	/// Serializes and desserializes a script into a XML file.
	///</summary>
	public abstract class Serializer
	{
		///<summary>
		/// Set the script validator responsible to validate scripts against their schema.
		///</summary>
		///<value>Script validator.</value>
		public IValidate Validator
		{
			// Write-only; a null value turns validation off.
			set
			{
				m_validator = value;
			}
		}

        ///<summary>
		/// Load the script from the file.
		///</summary>
		///<param name="path">Path of the script file.</param>
		///<param name="script">The script.</param>
		public abstract void Load(string path, Script script);
		///<summary>
		/// Save the script to the file.
		///</summary>
		///<param name="path">Path of the script file.</param>
		///<param name="script">The script.</param>
		public abstract void Save(string path, Script script);


		///<summary>
		/// Validate the script against its schema.
		///</summary>
		///<param name="path">Path of the script file.</param>
		/// <returns>True if the script is valid otherwise it returns false.</returns>
		protected bool Validate(string path)
		{
			// Without a validator every file counts as valid.
			bool valid = true;

			if(m_validator != null)
			{
				valid = m_validator.Validate(path);
			}
			return valid;
		}

		private IValidate m_validator;
	}
}
