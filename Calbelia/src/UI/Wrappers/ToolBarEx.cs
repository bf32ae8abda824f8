using System.Drawing;
using System.Windows.Forms;

namespace Calbelia.UI.Wrappers
{
  /// <summary>
  /// A tool bar whose button clicks can be raised from outside (drop-down menus) and which can
  /// grey the images of disabled buttons itself.
  /// </summary>
  public class ToolBarEx : ToolBar
  {
    private bool m_useCustomDisabledImages = false;

    /// <summary>
    /// Gets or sets whether a disabled button shows a greyed copy of its image.
    /// </summary>
    public bool UseCustomDisabledImages
    {
      get { return m_useCustomDisabledImages; }
      set { m_useCustomDisabledImages = value; }
    }

    /// <summary>
    /// Raises the ButtonClick event for a button.
    /// </summary>
    public void OnButtonClick(object sender, ToolBarButtonClickEventArgs e)
    {
      base.OnButtonClick(e);
    }

    protected override void OnPaint(PaintEventArgs e)
    {
      base.OnPaint(e);
      if (!m_useCustomDisabledImages || ImageList == null)
        return;
      foreach (ToolBarButton button in Buttons)
      {
        if (!button.Enabled && button.Visible && button.ImageIndex >= 0 && button.ImageIndex < ImageList.Images.Count)
        {
          Rectangle bounds = button.Rectangle;
          Size size = ImageList.ImageSize;
          Point location = new Point(bounds.X + (bounds.Width - size.Width) / 2, bounds.Y + (ButtonSize.Height - size.Height) / 2);
          using (SolidBrush brush = new SolidBrush(BackColor))
          {
            e.Graphics.FillRectangle(brush, new Rectangle(location, size));
          }
          ControlPaint.DrawImageDisabled(e.Graphics, ImageList.Images[button.ImageIndex], location.X, location.Y, BackColor);
        }
      }
    }
  }
}
