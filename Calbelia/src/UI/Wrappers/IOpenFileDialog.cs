using System;

namespace Calbelia.UI.Wrappers {
	/// <summary>
	/// The OpenFileDialog class is a wrapper class around 
	/// the <see cref="System.Windows.Forms.OpenFileDialog" /> class.
	/// </summary>
    public interface IOpenFileDialog : IFileDialog, IDisposable {
        /// <summary>
        /// Multiselect decides whether FileNames can hold more than one entry.
        /// </summary>
        bool Multiselect{get;set;}
    }
}
