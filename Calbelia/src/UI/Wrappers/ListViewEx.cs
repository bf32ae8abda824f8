using System.Windows.Forms;
using Calbelia.Notifications;

namespace Calbelia.UI.Wrappers
{
  /// <summary>
  /// A list view that tells when it has painted its items, so that its owner can fill in what
  /// became visible.
  /// </summary>
  public class ListViewEx : ListView
  {
    private const int WM_PAINT = 0x000F;

    /// <summary>
    /// Raised after the list has painted.
    /// </summary>
    public event NotificationHandler PaintList;

    protected override void WndProc(ref Message m)
    {
      base.WndProc(ref m);
      if (m.Msg == WM_PAINT && PaintList != null)
      {
        PaintList(this, new NotificationEventArgs(this));
      }
    }
  }
}
