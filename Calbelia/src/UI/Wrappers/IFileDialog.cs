using System;
using System.Windows.Forms;

namespace Calbelia.UI.Wrappers {
	/// <summary>
	/// The FileDialog class is a wrapper class around the 
	/// <see cref="System.Windows.Forms.FileDialog" /> class.
	/// </summary>
    public interface IFileDialog : IDisposable {
        /// <summary>
        /// ShowDialog returns an int rather than DialogResult, so a test double can return a plain
        /// code without showing a window.
        /// </summary>
        int ShowDialog();
        string Title{get;set;}
        bool CheckFileExists{get;set;}
        bool RestoreDirectory{get;set;}
        string FileName{get;set;}
        /// <summary>
        /// FileNames holds every selected path, which matters when multiple selection is on;
        /// FileName holds only one of them.
        /// </summary>
        string[] FileNames{get;}
        string Filter{get;set;}
    }
}
