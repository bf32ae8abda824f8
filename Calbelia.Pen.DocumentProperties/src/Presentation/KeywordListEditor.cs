using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Windows.Forms.Design;

using Calbelia.Collections;
using Calbelia.Pen.DocumentProperties.Applicative;

namespace Calbelia.Pen.DocumentProperties.Presentation
{
	internal class KeywordListEditor : UITypeEditor
	{
		/// <summary>
		/// Edits the given object value using the editor style provided by
		/// GetEditStyle. 
		/// </summary>
		public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object val)
		{
			// Access the documentification with the definition context.
			if (context != null && context.Instance != null && provider != null)
			{
				// Retrieves the IWindowsFormsEditorService.
				m_service = (IWindowsFormsEditorService) provider.GetService(typeof(IWindowsFormsEditorService));

				// Uses the IWindowsFormsEditorService to display a 
				// drop-down UI in the Properties window.
				if (m_service != null)
				{
		            DocumentKeywordListEditorForm editor = new DocumentKeywordListEditorForm();

		            // Initialize the document keyword list
		            editor.DocumentKeywords = (CaseInsensitiveStringSet) val;

					DocumentPropertyBag propertyBag = (DocumentPropertyBag) context.Instance;
					// The instance is cast to DocumentPropertyBag without a check, so this editor
					// only works on properties of that bag type.
					if (propertyBag.FileName != string.Empty)
						editor.Text = string.Format(Utilities.Resources.Manager.GetString("DocumentKeywordsTitleWithFileName"), propertyBag.FileName);
					else
						editor.Text = Utilities.Resources.Manager.GetString("DocumentKeywordsTitleWithoutFileName");

		            // The new set is returned only when the dialog is accepted and its keywords
		            // differ from the original set, so an unchanged set leaves the grid's value
		            // reference untouched.
		            if (m_service.ShowDialog(editor) == DialogResult.OK && !((CaseInsensitiveStringSet) val).Equals(editor.DocumentKeywords))
		            {
		                val = editor.DocumentKeywords;
		            }
				}
			}

			// When the context, instance, provider or editor service is missing, the incoming
			// value is returned unchanged.
			return val;
		}          

		/// <summary>
		/// Gets the editor style used by the EditValue method.
		/// </summary>
		public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
		{
			// Indicates whether the UITypeEditor provides a form-based (modal) dialog, 
			// drop down dialog, or no UI outside of the Properties window.
			if (context != null && context.Instance != null)
			{
				// Modal only when an instance is present, because EditValue reads the file name
				// from that instance.
				return UITypeEditorEditStyle.Modal;
			}

			return base.GetEditStyle(context);
		}      

		private IWindowsFormsEditorService m_service = null;
	}
}
