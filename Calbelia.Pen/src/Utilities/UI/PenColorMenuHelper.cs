using System;
using System.Drawing;
using System.Windows.Forms; //Menu, MenuItem and associated events
using System.Configuration;
using Calbelia.Pen.Anoto;

namespace Calbelia.Pen.Utilities.UI
{
	/// <summary>
	/// Summary description for PenColorMenuHelper.
	/// </summary>
	public class PenColorMenuHelper
	{
		#region private helpers
		/// <summary>
		/// Initializes the pen color menu
		/// </summary>
		protected void Initialize(EventHandler ehOnClick)
		{
			//-----------------------------------------------------------
			//setup our custom event handlers for owner-draw menu items 
			MeasureItemEventHandler ehMeasure 
				= new MeasureItemEventHandler(OnMeasureItem);

			DrawItemEventHandler ehDraw 
				= new DrawItemEventHandler(OnDrawItem);

			EventHandler ehSelect = new EventHandler(this.OnSelect);


			// Swatches appear in this order, followed by one plain "more colors" item.
			Color[] penColors = new System.Drawing.Color[] 
				{
					Colors.PenBlue,
					Colors.Black,
					Colors.Gray,
					Colors.White,
					Colors.DarkBlue,
					Colors.Blue,
					Colors.Purple,
					Colors.Pink,
					Colors.Brown,
					Colors.DarkRed,
					Colors.Red,
					Colors.Orange,
					Colors.DarkGreen,
					Colors.Green,
					Colors.LightGreen,
					Colors.Yellow		
				};

			MenuItemColor miColor;
			foreach(Color color in penColors)
			{
				miColor = new MenuItemColor();
				miColor.OwnerDraw = true;
				miColor.Color = color;
				miColor.Select += ehSelect;
				miColor.Click += ehOnClick;
				//set our custom event handlers
				miColor.MeasureItem += ehMeasure;
				miColor.DrawItem += ehDraw;

				// Items are appended after any the menu already holds.
				m_menu.MenuItems.Add(miColor);
			}

			//pop a Color picker
			MenuItem miCustom = 
				new MenuItem(Resources.Manager.GetString("MoreColors"), ehOnClick);
			// The custom item shares the click handler with the swatches. The handler can tell
			// them apart because only swatches are MenuItemColor.
			miCustom.Select += ehSelect;
			m_menu.MenuItems.Add(miCustom);
		}
		#endregion

		#region event handlers
		/// <summary>
		/// Select fires on highlight, so the check mark follows the highlighted item rather than
		/// the clicked one. Every item in the menu is unchecked, and highlighting the custom item
		/// leaves none checked.
		/// </summary>
		private void OnSelect(object obj, System.EventArgs ea)
		{
			//uncheck all menu items
			foreach(MenuItem mi in m_menu.MenuItems)
			{
				if(mi.Checked)
					mi.Checked = false;
			}

			//check this one
			if(obj is MenuItemColor)
				((MenuItemColor)obj).Checked = true;
		}

		//On a MeasureItem event, we're supposed to set our preferred height and width
		private void OnMeasureItem(Object obj, MeasureItemEventArgs miea)
		{
			// Each swatch asks for a 10 by 10 pixel cell.
			miea.ItemHeight = 10; 
			miea.ItemWidth = 10;
		}

		private void OnDrawItem
			(Object obj, DrawItemEventArgs diea)
		{
			// This cast holds because the draw handler is attached only to MenuItemColor items.
			MenuItemColor mic = (MenuItemColor)obj;
			Brush b = new SolidBrush(mic.Color);
			//since we don't want to paint across the border, make our display rectangle smaller
			Rectangle r = diea.Bounds;
			// Insets one pixel on every side, so bounds (0,0,10,10) become (1,1,8,8) and the
			// border stays inside the cell.
			r.X += 1;
			r.Y += 1;
			r.Width -= 2;
			r.Height -= 2;

			diea.Graphics.FillRectangle(b, r);

			//indicate when checked or selected
			if(mic.Checked)
			{
				// we are selected:  darken border
				diea.Graphics.DrawRectangle(Pens.DarkBlue, r);
			}
			else
			{	// we are not selected:  use our background color as border color
				diea.Graphics.DrawRectangle(Pens.LightGray, r);
			}
		}

		/// <summary>
		/// Invoke a color picker dialog
		/// </summary>
		/// <param name="color">custom color selected</param>
		/// <returns></returns>
		public bool GetCustomColor(out Color color)
		{
			//assumes a false result, until proven otherwise
			color = Color.Empty;

			ColorDialog cd = new ColorDialog();
			cd.CustomColors = Configuration.PageEditor.CustomLineColor;
			DialogResult dr = cd.ShowDialog();
			
			// Custom colors are stored only on OK. Cancelling discards edits and leaves color as
			// Color.Empty.
			if(DialogResult.OK == dr)
			{
				color = cd.Color;
				//save custom color selections for next time
				Configuration.PageEditor.CustomLineColor = cd.CustomColors;
				return true;	
			}
				
			return false;
		}
		#endregion

		#region construction and destruction
		public PenColorMenuHelper
			(Menu menu, EventHandler ehOnClick)
		{
			m_menu = menu;
			Initialize(ehOnClick);
		}
		#endregion construction and destruction

		#region internals
		protected Menu m_menu;
		#endregion internals
	}

	/// <summary>
	/// Summary description for MenuItemColor.
	/// </summary>
	public class MenuItemColor : MenuItem
	{
		public MenuItemColor() 
		{
		}

		private Color	m_clr;
		public Color Color{get{return m_clr;} set{m_clr = value;}}
	}
}
