using System;
using System.Drawing;
using System.Windows.Forms;
using Calbelia.Pen.Editor;

namespace Calbelia.Pen.Utilities.UI
{
	/// <summary>
	/// Fills a menu with owner-drawn items, one for each pen line width,
	///  used for the pen width selection.
	/// </summary>
	
	public class PenWidthMenuHelper
	{
      protected Menu m_menu;

      /// <summary>
      /// Every width item is added to the given menu and raises ehOnClick when clicked; no item
      /// starts checked.
      /// </summary>
      public PenWidthMenuHelper(Menu menu, EventHandler ehOnClick)
      {
         m_menu = menu;
         Initialize(ehOnClick);
      }

      protected void Initialize(EventHandler ehOnClick)
      {
         // Cycle through all pen line widths creating a MenuItemWidth for each,
         //  add to menu, and add all event handlers
         MeasureItemEventHandler mieh = new MeasureItemEventHandler(OnMeasureItem);
         DrawItemEventHandler    dieh = new DrawItemEventHandler(OnDrawItem);
         EventHandler            eh   = new EventHandler(OnSelect);

         foreach (float width in Editor.Constants.LineWidths)
         {
            MenuItemWidth mi = new MenuItemWidth();
            mi.OwnerDraw = true;
            mi.Width = width;
            mi.Select      += eh;
            mi.Click       += ehOnClick;
            mi.MeasureItem += mieh;
            mi.DrawItem    += dieh;
            m_menu.MenuItems.Add(mi);
         }
      }

      private void OnSelect(object obj, EventArgs ea)
      {
         // The cast holds because OnSelect is only attached to MenuItemWidth items created in
         // Initialize.
         MenuItemWidth mi = (MenuItemWidth)obj;

         // uncheck all of the other menu items
         foreach (MenuItem m in m_menu.MenuItems)
         {
            if (m.Checked)
            {
               m.Checked = false;
            }
         }

         mi.Checked = true;
      }

      private void OnMeasureItem(Object obj, MeasureItemEventArgs miea)
      {
         // set height/width of lines (drop down list)
         miea.ItemHeight = 15;
         miea.ItemWidth  = 40;
      }

      private void OnDrawItem(Object obj, DrawItemEventArgs diea)
      {
         MenuItemWidth mi = (MenuItemWidth)obj;

         // Line thickness comes straight from the item's width, so a width of 3 draws a line 3
         // pixels thick.
         System.Drawing.Pen pen        = new System.Drawing.Pen(Color.Black, mi.Width);
         Rectangle          rectBounds = diea.Bounds;

         // set points of line
         diea.Graphics.DrawLine(pen, 4, rectBounds.Y + 1 + rectBounds.Height/2, rectBounds.Width - 3, rectBounds.Y + 1 + rectBounds.Height / 2);

         // get smaller rect to use for drawing box
         rectBounds.X      += 1;
         // Shrinking by one pixel on each side keeps the frame inside the item bounds, e.g. 40x15
         // becomes 38x13 at offset 1,1.
         rectBounds.Y      += 1;
         rectBounds.Width  -= 2;
         rectBounds.Height -= 2;

         // if this item is checked draw a box around it
         if (mi.Checked)
         {
            diea.Graphics.DrawRectangle(Pens.DarkBlue, rectBounds);
         }
         else //if not insure box is not drawn around it
         {
            // Unchecked items get a light gray frame so that a frame left from an earlier checked
            // state is painted over.
            diea.Graphics.DrawRectangle(Pens.LightGray, rectBounds);
         }
      }
   }

   /// <summary>
   /// Derives a version of MenuItem that handles a float.
   /// </summary>
   public class MenuItemWidth : MenuItem
   {
      private float m_width;

      public float Width
      {
         get
         {
            return m_width;
         }
         set
         {
            m_width = value;
         }
      }
   }
}
