/*
 * Adapts the WinForms OpenFileDialog to IOpenFileDialog so callers can use file dialogs through an
 * interface. Members are implemented explicitly, so they are reachable only through the interface.
 * Each member forwards to the single dialog created in the constructor, and disposing the wrapper
 * disposes that dialog.
 */
using System;
using System.Windows.Forms;

namespace Calbelia.UI.Wrappers
{
  public class OpenFileDialogWrapper : IOpenFileDialog
  {
    private OpenFileDialog m_openFileDialog = null;

    #region Constructors

    public OpenFileDialogWrapper()
    {
      m_openFileDialog = new OpenFileDialog();
    }

    #endregion // Constructors

    #region IDisposable Members

    void IDisposable.Dispose()
    {
      m_openFileDialog.Dispose();
    }

    #endregion // IDisposable Members

    #region IFileDialog Implementation

    int IFileDialog.ShowDialog()
    {
      DialogResult result = m_openFileDialog.ShowDialog();

      // Any result other than Cancel, not just OK, is reported as DialogResultWrapper.OK.
      return DialogResult.Cancel != result ? DialogResultWrapper.OK : DialogResultWrapper.Cancel;
    }

    string IFileDialog.Title
    {
      get { return m_openFileDialog.Title; }
      set { m_openFileDialog.Title = value; }
    }

    bool IOpenFileDialog.Multiselect
    {
      get { return m_openFileDialog.Multiselect; }
      set { m_openFileDialog.Multiselect = value; }
    }

    bool IFileDialog.CheckFileExists
    {
      get { return m_openFileDialog.CheckFileExists; }
      set { m_openFileDialog.CheckFileExists = value; }
    }

    bool IFileDialog.RestoreDirectory
    {
      get { return m_openFileDialog.RestoreDirectory; }
      set { m_openFileDialog.RestoreDirectory = value; }
    }

    string IFileDialog.FileName
    {
      get { return m_openFileDialog.FileName; }
      set { m_openFileDialog.FileName = value; }
    }

    string[] IFileDialog.FileNames
    {
      // Read-only here; when Multiselect is set it holds every chosen file, while FileName holds
      // the first.
      get { return m_openFileDialog.FileNames; }
    }

    string IFileDialog.Filter
    {
      get { return m_openFileDialog.Filter; }
      set { m_openFileDialog.Filter = value; }
    }

    #endregion // IFileDialog Members
  } // class
} // namespace
