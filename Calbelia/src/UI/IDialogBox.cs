using System.Windows.Forms;

namespace Calbelia.UI {
	/// <summary>
	/// The DialogBox class implements a message dialog box
	/// to requests interactions with the user.
	/// </summary>
    public interface IDialogBox {
        /// <summary>
        /// These members mirror a message box, but return DialogBoxResult and take DialogBoxButtons
        /// rather than the Windows Forms types.
        /// </summary>
        bool Visible{get;set;}
        string Title{get;set;}
        string Message{get;set;}
        string Name{get;set;}
        Button Yes{get;}
        /// <summary>
        /// The owner window sets which window the dialog is modal to; the overload without it
        /// leaves that choice to the implementation.
        /// </summary>
        DialogBoxResult Show( IWin32Window owner, string text, string caption, DialogBoxButtons buttons );
        DialogBoxResult Show( string text, string caption, DialogBoxButtons buttons );
    }
}
