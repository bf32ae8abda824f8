using System.Windows.Forms;

namespace Calbelia.UI.Wrappers
{
  /// <summary>
  /// Shows message boxes; the result is the <see cref="DialogResult"/> value as an int.
  /// </summary>
  public class MessageBoxWrapper : IMessageBox
  {
    public int Show(IWin32Window owner, string txt, string caption, MessageBoxButtons buttons)
    {
      return (int)MessageBox.Show(owner, txt, caption, buttons);
    }

    public int Show(string txt, string caption, MessageBoxButtons buttons)
    {
      return (int)MessageBox.Show(txt, caption, buttons);
    }

    public int Show(string txt, string caption, MessageBoxButtons buttons, MessageBoxIcon icon)
    {
      return (int)MessageBox.Show(txt, caption, buttons, icon);
    }
  }
}
