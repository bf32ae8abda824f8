/*
 * A save dialog: the IFileDialog members plus disposal, nothing more.
 */
using System;

namespace Calbelia.UI.Wrappers {
    public interface ISaveFileDialog : IFileDialog, IDisposable {
    }
}
