using System;
using System.Windows.Forms;

namespace Calbelia.Core.UI.Wrappers {
	/// <summary>
	/// Keeps the user from typing the filtered characters into a text box or combo box.
	/// </summary>
	public class TextFieldCharacterFilter {
		private char[] m_filtered;

		/// <param name="textField">The text box or combo box.</param>
		/// <param name="filtered">The characters to block.</param>
		public TextFieldCharacterFilter( Control textField, char[] filtered ) {
			m_filtered = filtered;
			textField.KeyPress += new KeyPressEventHandler( OnKeyPress );
		}

		private void OnKeyPress( object sender, KeyPressEventArgs e ) {
			if( Array.IndexOf( m_filtered, e.KeyChar ) >= 0 ) {
				e.Handled = true;
			}
		}
	}
}
