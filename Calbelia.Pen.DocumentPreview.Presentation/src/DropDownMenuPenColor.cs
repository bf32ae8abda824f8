/*
 * Drop-down colour menu attached to a toolbar button. A PenColorMenuHelper fills the menu with
 * items wired to OnClick. A click takes its colour from the item, or from a custom-colour prompt,
 * stores it, checks the matching item, paints a swatch of it onto the button image and forwards a
 * button click to the toolbar. Setting CurrentPenColor runs the same check-and-paint path but does
 * not raise the click.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Calbelia.UI.Wrappers;
using Calbelia.Pen.Utilities.UI;

namespace Calbelia.Pen.DocumentPreview.Presentation
{
    /// <summary>
    /// Summary description for DropDownMenuPenColor.
    /// </summary>
    public class DropDownMenuPenColor : ContextMenu
    {
        #region Private members
        private PenColorMenuHelper m_colorMenuHelper;
        private ToolBarEx m_toolBar;
        private ToolBarButton m_button;
        protected Color m_currentPenColor;
        #endregion Private members

        #region Constructors
        public DropDownMenuPenColor(ToolBarEx toolBar, ToolBarButton button)
        {
            m_toolBar = toolBar;
            m_button = button;
            EventHandler Action = new EventHandler(OnClick);
            m_colorMenuHelper = new PenColorMenuHelper(this, Action);

            InitializeComponent();
        }

        private void InitializeComponent()
        {
        }
        #endregion Constructors

        #region Miscellaneous methods
        private void OnClick(Object obj, EventArgs ea)
        {
            // A sender that is not a MenuItemColor leads to the helper's custom-colour query. If
            // that query returns false, the previous colour is kept, yet the menu is still updated
            // and the click is still forwarded.
            if (obj is MenuItemColor)
            {
                MenuItemColor item=(MenuItemColor)obj;
                m_currentPenColor = item.Color;
            }
            else
            {
                Color c;
                if (m_colorMenuHelper.GetCustomColor(out c))
                {
                    m_currentPenColor = c;
                }
            }
            Update();
            m_toolBar.OnButtonClick(obj,new ToolBarButtonClickEventArgs(m_button));
        }

        public void Update()
        {
            // Checked items 
            foreach (MenuItem item in MenuItems)
            {
                if (item is MenuItemColor)
                {
                    // If no item's Color equals the current one, for example after a custom pick,
                    // every colour item ends up unchecked.
                    if (((MenuItemColor)item).Color == m_currentPenColor)
                    {
                        item.Checked = true;
                    }
                    else
                    {
                        item.Checked = false;
                    }
                }
            }
            UpdateColorButton(m_currentPenColor);
        }

        /// <summary>
        /// Paints a filled 9 by 3 pixel bar at (3,10) in the given colour, with a light grey
        /// outline, directly onto the button's image-list image. The image is then stored back and
        /// the toolbar refreshed so the new swatch appears.
        /// </summary>
        public void UpdateColorButton(Color clr)
        {
            // force the button refresh
            Image image = m_toolBar.ImageList.Images[m_button.ImageIndex];
            Graphics g = Graphics.FromImage(image);
            SolidBrush brush = new SolidBrush(clr);
            Rectangle rect = new Rectangle(3,10,9,3);
            g.FillRectangle(brush,rect);
            g.DrawRectangle(Pens.LightGray,rect);
            g.Dispose();
            m_toolBar.ImageList.Images[m_button.ImageIndex] = image;
            m_toolBar.Refresh();
        }
        #endregion Public methods

        #region Accessors
        public Color CurrentPenColor
        {
            get {return m_currentPenColor;}
            set
            {
                m_currentPenColor = value;
                Update();
            }
        }
        #endregion Accessors
    }
}
