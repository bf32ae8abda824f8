using System;
using System.Drawing;
using System.Windows.Forms;
using Calbelia.Core;

namespace Calbelia.Pen.Utilities.UI {
  /// <summary>
  /// Keeps a fixed menu layout: the default comment style at index 0, then a separator, then recent
  /// styles with their own separator when there are any, and the "more styles" item always last.
  /// </summary>
  public class TextStyleMenuHelper {
    protected System.Windows.Forms.Menu m_menu;
    protected EventHandler m_ehOnClick;

    public TextStyleMenuHelper( System.Windows.Forms.Menu menu,
                                EventHandler ehOnClick ) {
      m_menu = menu;
      m_ehOnClick = ehOnClick;
      // Fills the menu right away, so after construction it holds exactly three items.
      Initialize();
    }

    protected void Initialize() {
      /* create the custom text style,
       * currently the default text style is used.
       */
      System.Drawing.Color clr = Configuration.PageEditor.CommentColor;
      System.Drawing.Font  font = Configuration.PageEditor.CommentFont;
      MenuItemTextStyle styleItem = CreateTextStyleItem( font, clr );
      m_menu.MenuItems.Add( styleItem );

      // add seperate
      m_menu.MenuItems.Add( "-" );

      /* Add a User defined text menu item.
       * Which call the font dialog handler to create a new TextStyle.
       */
      EventHandler ehSelect = new EventHandler( OnSelect );
      // Clicking this item runs the caller's handler, which is expected to call GetMoreStyle.
      System.Windows.Forms.MenuItem moreStyle =
        new System.Windows.Forms.MenuItem( Resources.Manager.GetString("MoreTextStyles"), m_ehOnClick );
      moreStyle.Select += ehSelect;
      m_menu.MenuItems.Add( moreStyle );

    }



    /// <summary>
    /// Only one item shows as checked: every item is cleared first, then just the selected style
    /// item is checked. Selecting a plain item leaves nothing checked.
    /// </summary>
    private void OnSelect( object obj, System.EventArgs ea ) {
      foreach ( System.Windows.Forms.MenuItem item in m_menu.MenuItems ) {
        if ( item.Checked ) {
          item.Checked = false;
        }
      }
      if ( obj is MenuItemTextStyle ) { // under selection
        ( ( MenuItemTextStyle )obj ).Checked = true;
      }
    }

    private void OnMeasureItem( object obj, MeasureItemEventArgs miea ) {
      if ( obj is MenuItemTextStyle ) {
        Font font = ( ( MenuItemTextStyle )obj ).TextStyle.Font;
        SizeF sizef = miea.Graphics.MeasureString( font.Name, font );
        // Measures the font name in its own font, capped at 45 px high and 370 px wide, so a huge
        // font cannot stretch the menu.
        miea.ItemHeight = ( int )Math.Min( 45, Math.Ceiling( sizef.Height ) );
        miea.ItemWidth = ( int )Math.Min( 370, Math.Ceiling( sizef.Width ) );
        // Removes the check-mark width, since the owner-drawn item has no check mark.
        miea.ItemWidth -= System.Windows.Forms.SystemInformation.MenuCheckSize.Width;

      }
      else {  // default text style
        miea.ItemHeight = 15;
        miea.ItemWidth = 100;
      }
    }

    /// <summary>
    /// Attached only to style items, so the cast always holds.
    /// </summary>
    private void OnDrawItem( object obj, System.Windows.Forms.DrawItemEventArgs diea ) {
      MenuItemTextStyle styleItem = ( MenuItemTextStyle )obj;
      Brush brush = new SolidBrush( styleItem.TextStyle.Color );
      Font font = styleItem.TextStyle.Font;
      Rectangle bound = diea.Bounds;
      // adjust font size not to surpass the bound
      SizeF sizef = diea.Graphics.MeasureString( font.Name, font );
      string content = font.Name;
      // Shrinks the font one point at a time until the text fits the bounds. Once shrunk, the
      // original point size is shown too, e.g. "Arial(72)".
      while ( sizef.Height > bound.Height || sizef.Width > bound.Width ) {
        font = new Font( styleItem.TextStyle.Font.Name, font.Size - 1, styleItem.TextStyle.Font.Style );
        content = font.Name + "(" + ( int )styleItem.TextStyle.Font.SizeInPoints + ")";
        sizef = diea.Graphics.MeasureString( content, font );
      }

      // draw text use 1 pixel margin
      diea.Graphics.DrawString( content, font, brush, bound );
      // The one-pixel inset applies only to the border drawn below, not to the text.
      bound.X += 1;
      bound.Y += 1;
      bound.Width -= 2;
      bound.Height -= 2;

      // if mouse hover this menuItem,
      // it shouold be checked and draw border for it.
      if ( styleItem.Checked ) {
        diea.Graphics.DrawRectangle( Pens.DarkBlue, bound );
      }
      else {
        diea.Graphics.DrawRectangle( Pens.LightGray, bound );
      }
    }

    // add selected textstyle
    public bool GetMoreStyle( out TextStyle textstyle ) {

      textstyle = new TextStyle();
      FontDialog dlg = new FontDialog();
      dlg.ShowColor = true;

      DialogResult result = dlg.ShowDialog();

      if ( result == DialogResult.OK ) {
        // The dialog's font and colour are copied into the out style, and the style is also added
        // to the recent list.
        textstyle.Font = dlg.Font;        // not use rich edit font
        textstyle.Color = dlg.Color;
        AddTextStyleItem( dlg.Font, dlg.Color );
        return true;
      }

      // On cancel the out style stays empty, with no font set.
      return false;
    }

    // create textstyle and handler
    private MenuItemTextStyle CreateTextStyleItem( Font font, System.Drawing.Color color ) {
      MeasureItemEventHandler ehMeasure = new MeasureItemEventHandler( OnMeasureItem );
      DrawItemEventHandler ehDraw = new DrawItemEventHandler( OnDrawItem );
      EventHandler ehSelect = new EventHandler( OnSelect );

      MenuItemTextStyle styleItem = new MenuItemTextStyle();
      styleItem.OwnerDraw = true;
      styleItem.TextStyle.Font = font;
      styleItem.TextStyle.Color = color;
      styleItem.Select += ehSelect;
      styleItem.Click += m_ehOnClick;
      styleItem.MeasureItem += ehMeasure;
      styleItem.DrawItem += ehDraw;

      return styleItem;
    }

    /// <summary>
    /// A null font adds nothing.
    /// </summary>
    public void AddTextStyleItem( Font font, System.Drawing.Color color ) {
      if ( font == null ) {
        return;
      }

      int nItemCount = m_menu.MenuItems.Count;
      // is textstyle already in stack
      int count;
      // Stops before the last item, which is always the "more styles" entry.
      for ( count = 0; count < nItemCount - 1; count++ ) {
        if ( m_menu.MenuItems[count] is MenuItemTextStyle ) {
          MenuItemTextStyle mnu = m_menu.MenuItems[count] as MenuItemTextStyle;
          // An identical font and colour already in the menu is not added twice.
          if ( mnu.TextStyle.Font.Equals( font ) && mnu.TextStyle.Color == color ) {
            return;
          }
        }
      }

      MenuItemTextStyle styleItem = CreateTextStyleItem( font, color );

      // At nine items the menu holds five recent styles. Index 2 is the oldest one, so it is
      // dropped and the count stays at nine.
      if ( nItemCount >= 9 ) { // remove last style item
        m_menu.MenuItems.RemoveAt( 2 );
      }
      else if ( nItemCount == 3 ) { // add seperator
        MenuItem item = new MenuItem( "-" );
        m_menu.MenuItems.Add( 2, item );
      }

      // Inserts just above the last separator, so the newest style comes last in the recent block.
      // For example, with 5 items the new one goes at index 3.
      m_menu.MenuItems.Add( m_menu.MenuItems.Count - 2, styleItem );
    }
  }

  /// <summary>
  /// a class for menuitem contain textstyle
  /// when clicked , it apply the textstyle
  /// </summary>
  public class MenuItemTextStyle : MenuItem {

    /// <summary>
    /// textstyle member
    /// </summary>
    private TextStyle m_style;

    /// <summary>
    /// constructor
    /// </summary>    
    public MenuItemTextStyle() {
      m_style = new TextStyle();
    }
    /// <summary>
    /// constructor of MenuItemTextStyle
    /// </summary>
    /// <param name="style">
    /// textstyle member
    /// </param>
    public MenuItemTextStyle( TextStyle style ) {
      // Builds a new TextStyle from the given colour and font instead of keeping the caller's
      // instance.
      m_style = new TextStyle( style.Color, style.Font );
    }
    /// <summary>
    /// textstyle property
    /// </summary>
    public TextStyle TextStyle {
      get { return m_style; }
      set { m_style = value; }
    }
  }

  /// <summary>
  /// a class with font and color which used to display textbox text
  /// </summary>
  public class TextStyle {
    /// <summary>
    /// font color
    /// </summary>
    private System.Drawing.Color m_clr;
    /// <summary>
    /// font style
    /// </summary>
    private Font m_font;

    /// <summary>
    /// constructor of TextStyle
    /// </summary>
    public TextStyle() {
    }

    /// <summary>
    /// constructor
    /// </summary>
    /// <param name="clr">
    /// color</param>
    /// <param name="font">
    /// font</param>
    public TextStyle( System.Drawing.Color clr, Font font ) {
      m_clr = clr;
      m_font = font;
    }

    /// <summary>
    /// Color property
    /// </summary>
    public System.Drawing.Color Color {
      get { return m_clr; }
      set { m_clr = value; }
    }

    /// <summary>
    /// font property
    /// </summary>
    public Font Font {
      get { return m_font; }
      set { m_font = value; }
    }
  }
}
