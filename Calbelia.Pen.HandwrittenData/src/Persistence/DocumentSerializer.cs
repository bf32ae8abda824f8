using System.Xml;
using System.Xml.Serialization;

using Persist = Calbelia.Pen.HandwrittenData.Persistence;
using System.Resources;
using System.Windows.Forms;
using Calbelia.Diagnostics.Traces;
using Calbelia.Diagnostics.DesignByContract;
using Calbelia.Pen.HandwrittenData.Business;

namespace Calbelia.Pen.HandwrittenData.Persistence
{
	using Core = Calbelia.Pen.HandwrittenData.Business;

	/// <summary>
	/// A serializer of a Document object to an XML file (It uses XMLDocumenSerializer class implementing the low level behaviour based on System.Xml.Serialization).
	/// </summary>
	public abstract class DocumentSerializer 
	{
		///	<summary>
		///	Returns a Document load from a XML file.
		///	</summary>
		public abstract Core.Document Load (string path);
		/// <summary>
		/// returns a document load from an xml file. The return file maybe skecthed with the form f the model. 
		/// </summary>
		public abstract Core.Document Load (string path, Document.ModelType model);    

		///	<summary>
		///	Fill the Document with the XML data resulting from loading a Document
		///	</summary>
		public abstract void Load(Core.Document doc);
		/// <summary>
		/// Fill the Document with the XML data resulting from loading a Document
		/// and trunc needless XML nodes (Recognition | Neural net)
		/// </summary>
		public abstract void Load(Core.Document doc, Document.ModelType model);


		///	<summary>
		///	Save the Document to a XML file.
		///	</summary>
		public abstract void Save (string path, Core.Document doc);
		///	<summary>
		///	Save the Document to a XML file.
		///	</summary>
		public abstract void Save (string path, Core.Document doc, bool compressed);
		///	<summary>
		///	Save the Document to a XML file.
		///	</summary>
		public abstract void Save (string path, Core.Document doc, string version);
		///	<summary>
		///	Save the Document to a XML file.
		///	</summary>
		public abstract void Save (string path, Core.Document doc, string version, bool compressed);

		#region For IValidate association

		/// <summary>
		/// Sets the IValidate reference.
		/// </summary>
		public Calbelia.Persistence.IValidate Validator
		{ set{ m_validator = value;}}
		/// <summary>
		/// Holds a reference to the Validator partner.
		/// </summary>
		private Calbelia.Persistence.IValidate m_validator;
		/// <summary>
		/// Validate the XML document at the given path with the IValidate instance.
		/// Returns true if the validation has been successful.
		/// </summary>
		/// <param name="path">The path to the xml document to be validate.</param>
		/// <returns>true if the validation has been successful.</returns>
		protected bool Validate(string path)
		{
			// With no validator set, every path counts as valid.
			bool validated = true;
			// If Validator is set excetue its behaviour else default no validation.
			if (m_validator != null)	
			{
				// The result depends only on the validator; no other check is made here.
				validated = m_validator.Validate(path); 
			}
			return validated;
		}

		#endregion
	}
}
