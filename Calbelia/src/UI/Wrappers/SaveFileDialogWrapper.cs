/*
 * Adapts the WinForms SaveFileDialog to ISaveFileDialog the same way the open-file wrapper does.
 * Explicit interface members forward to one dialog built in the constructor, and disposing the
 * wrapper disposes it. Only the shared file-dialog members are exposed, with no save-specific
 * options.
 */
using System;
using System.Windows.Forms;

namespace Calbelia.UI.Wrappers
{
  public class SaveFileDialogWrapper : ISaveFileDialog
  {
    private SaveFileDialog m_saveFileDialog = null;

    #region Constructors

    public SaveFileDialogWrapper()
    {
      m_saveFileDialog = new SaveFileDialog();
    }

    #endregion // Constructors

    #region IDisposable Members

    void IDisposable.Dispose()
    {
      m_saveFileDialog.Dispose();
    }

    #endregion // IDisposable Members

    #region IFileDialog Implementation

    int IFileDialog.ShowDialog()
    {
      DialogResult result = m_saveFileDialog.ShowDialog();

      // Cancel maps to DialogResultWrapper.Cancel and every other result maps to OK, matching the
      // open-file wrapper.
      return DialogResult.Cancel != result ? DialogResultWrapper.OK : DialogResultWrapper.Cancel;
    }

    string IFileDialog.Title
    {
      get { return m_saveFileDialog.Title; }
      set { m_saveFileDialog.Title = value; }
    }

    /// <summary>
    /// For a save dialog this defaults to off, since the chosen file usually does not exist yet.
    /// </summary>
    bool IFileDialog.CheckFileExists
    {
      get { return m_saveFileDialog.CheckFileExists; }
      set { m_saveFileDialog.CheckFileExists = value; }
    }

    bool IFileDialog.RestoreDirectory
    {
      get { return m_saveFileDialog.RestoreDirectory; }
      set { m_saveFileDialog.RestoreDirectory = value; }
    }

    string IFileDialog.FileName
    {
      get { return m_saveFileDialog.FileName; }
      set { m_saveFileDialog.FileName = value; }
    }

    string[] IFileDialog.FileNames
    {
      get { return m_saveFileDialog.FileNames; }
    }

    string IFileDialog.Filter
    {
      get { return m_saveFileDialog.Filter; }
      set { m_saveFileDialog.Filter = value; }
    }

    #endregion // IFileDialog Members
  }
}
