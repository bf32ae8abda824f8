/*
 * Draws each panel whose type name ends in "ProgressPanel" as a white-to-ForeColor gradient filled
 * in proportion to Value over Maximum, with the panel text on top. Other panels, and progress
 * panels at or below Minimum, use the base drawing.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace Calbelia.Pen.Utilities.UI
{
   public class ProgressStatusBar : StatusBar
   {
      public ProgressStatusBar() : base()
      {
         this.SizingGrip = false;
         this.ShowPanels = true;
      }

      #region Code to draw illustrative bar (progress of real work)

      protected override void OnDrawItem(StatusBarDrawItemEventArgs e)
      {
         if (e.Panel.GetType().ToString().EndsWith("ProgressPanel"))
         {
            ProgressPanel panel = (ProgressPanel)e.Panel;

            if (panel.Value > panel.Minimum)
            {
               // For example, Value 30, Maximum 120 and a panel Width of 200 give 0.25, so the
               // fill is 50 pixels wide.
               double dWork = (double)panel.Value / (double)panel.Maximum;
               int    iWidth = (int)(dWork * panel.Width);

               Rectangle        rect  = e.Bounds;
               // The gradient spans the full bounds before the width is cut, so a partial bar
               // shows only its lighter part.
               LinearGradientBrush brush = new LinearGradientBrush(rect, Color.White, panel.ForeColor, 0.0f);

               rect.Width = iWidth;

               e.Graphics.FillRegion(brush, new Region(rect));
               e.Graphics.DrawString(panel.Text, DefaultFont, Brushes.Black, e.Bounds);

               brush.Dispose();
            }
            else
            {
               base.OnDrawItem(e);
            }
         }
         else
         {
            base.OnDrawItem(e);
         }
      }
      #endregion
   }
}
