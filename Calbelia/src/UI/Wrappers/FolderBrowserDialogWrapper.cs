/*
 * Adapts the Windows Forms folder browser to IFolderBrowserDialog, passing each property through
 * unchanged. Dialog results are reduced to the two DialogResultWrapper codes.
 */
using System;
using System.Windows.Forms;

namespace Calbelia.UI.Wrappers
{
  public class FolderBrowserDialogWrapper : IFolderBrowserDialog
  {
    private FolderBrowserDialog m_folderBrowserDialog = new FolderBrowserDialog();

    /// <summary>
    /// Reachable only through the interface, so callers must dispose via IDisposable.
    /// </summary>
    void IDisposable.Dispose()
    {
      m_folderBrowserDialog.Dispose();
    }

    string IFolderBrowserDialog.Description
    {
      get { return m_folderBrowserDialog.Description; }
      set { m_folderBrowserDialog.Description = value; }
    }

    Environment.SpecialFolder IFolderBrowserDialog.RootFolder
    {
      get { return m_folderBrowserDialog.RootFolder; }
      set { m_folderBrowserDialog.RootFolder = value; }
    }

    bool IFolderBrowserDialog.ShowNewFolderButton
    {
      get { return m_folderBrowserDialog.ShowNewFolderButton; }
      set { m_folderBrowserDialog.ShowNewFolderButton = value; }
    }

    string IFolderBrowserDialog.SelectedPath
    {
      get { return m_folderBrowserDialog.SelectedPath; }
    }

    int IFolderBrowserDialog.ShowDialog()
    {
      // Anything but Cancel counts as OK; for example, a None result also yields
      // DialogResultWrapper.OK.
      return DialogResult.Cancel != m_folderBrowserDialog.ShowDialog() ? DialogResultWrapper.OK : DialogResultWrapper.Cancel;
    }

    int IFolderBrowserDialog.ShowDialog(IWin32Window owner)
    {
      return DialogResult.Cancel != m_folderBrowserDialog.ShowDialog(owner) ? DialogResultWrapper.OK : DialogResultWrapper.Cancel;
    }
  }
}
