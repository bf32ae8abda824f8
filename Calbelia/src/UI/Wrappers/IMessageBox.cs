using System.Windows.Forms;

namespace Calbelia.UI.Wrappers {
	/// <summary>
	/// The MessageBox class is a wrapper class around the 
	/// <see cref="System.Windows.Forms.MessageBox" />.
    /// </summary>
    public interface IMessageBox {
        /// <summary>
        /// Show returns an int instead of DialogResult, so a stub can script the user's answer
        /// without a user interface.
        /// </summary>
        int Show( IWin32Window owner, string txt, string caption, MessageBoxButtons buttons );
        int Show( string txt, string caption, MessageBoxButtons buttons );
        int Show( string txt, string caption, MessageBoxButtons buttons, MessageBoxIcon icon );
    }
}
