using System;
using System.Windows.Forms;

namespace Calbelia.UI.Wrappers {
	/// <summary>
	/// The FolderBrowserDialog class is a wrapper class around the
	/// <see cref="System.Windows.Forms.FolderBrowserDialog" /> class.
	/// </summary>
    public interface IFolderBrowserDialog : IDisposable {
        /// <summary>
        /// This interface mirrors FolderBrowserDialog, so tests can replace the real dialog; its
        /// results come back as int codes, not DialogResult.
        /// </summary>
        string Description{get;set;}
        Environment.SpecialFolder RootFolder{get;set;}
        bool ShowNewFolderButton{get;set;}
        /// <summary>
        /// SelectedPath is read-only here, so callers cannot preset the starting folder through
        /// this interface.
        /// </summary>
        string SelectedPath{get;}
        int ShowDialog();
        int ShowDialog( IWin32Window owner );
    }
}
