/*
 * Drop-down text-style menu for a toolbar button, built by a TextStyleMenuHelper that wires its
 * items to OnClick. A click copies the colour and font from the chosen item, or from the helper's
 * more-style prompt, into a new TextStyle, updates the menu and forwards a button click to the
 * toolbar. Update first asks the helper to add an item for the current style, then checks each
 * item whose colour and font both match it.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using Calbelia.UI.Wrappers;
using Calbelia.Pen.Utilities.UI;

namespace Calbelia.Pen.DocumentPreview.Presentation
{
    /// <summary>
    /// Summary description for DropDownMenuTextStyle.
    /// </summary>
    public class DropDownMenuTextStyle : ContextMenu
    {
		#region Fields
        protected TextStyleMenuHelper m_textStyleMenuHelper;
        protected ToolBarEx m_toolBar;
        protected ToolBarButton m_button;
        /// <summary>
        /// A default TextStyle is used until a click or the setter replaces it.
        /// </summary>
        protected TextStyle m_currentStyle = new TextStyle();
		#endregion Fields

        #region Constructors
        public DropDownMenuTextStyle(ToolBarEx toolBar, ToolBarButton button)
        {
            m_toolBar = toolBar;
            m_button = button;
            EventHandler Action = new EventHandler(OnClick);
            m_textStyleMenuHelper = new TextStyleMenuHelper(this, Action);

            InitializeComponent();
        }

        private void InitializeComponent()
        {
        }
        #endregion Constructors

        #region Miscellaneous methods
        private void OnClick(Object obj, EventArgs ea)
        {
            if (obj is MenuItemTextStyle)
            {
                MenuItemTextStyle item=(MenuItemTextStyle)obj;
                // A new TextStyle is built from the item's colour and font, so the current style
                // is never the item's own TextStyle object.
                m_currentStyle = new TextStyle(item.TextStyle.Color, item.TextStyle.Font);
            }
            else
            {
                TextStyle style;
                // If the prompt returns false, the current style is kept, but Update and the
                // toolbar click still run.
                if (m_textStyleMenuHelper.GetMoreStyle(out style))
                {
                    m_currentStyle = new TextStyle(style.Color, style.Font);
                }
            }
            Update();
            m_toolBar.OnButtonClick(obj,new ToolBarButtonClickEventArgs(m_button));
        }

        public void Update()
        {
            // This runs before the check loop on every Update, so an item added for the current
            // style is among those the loop can check.
            m_textStyleMenuHelper.AddTextStyleItem(m_currentStyle.Font, m_currentStyle.Color);
            // Checked items 
            foreach (MenuItem item in MenuItems)
            {
                if (item is MenuItemTextStyle)
                {
                    // An item is checked only when its colour matches by == and its font matches
                    // by Equals; matching one of the two is not enough.
                    if (((MenuItemTextStyle)item).TextStyle.Color == m_currentStyle.Color && ((MenuItemTextStyle)item).TextStyle.Font.Equals(m_currentStyle.Font))
                    {
                        item.Checked = true;
                    }
                    else
                    {
                        item.Checked = false;
                    }
                }
            }
        }
        #endregion Miscellaneous methods

        #region Accessors
        public TextStyle CurrentStyle
        {
            get {return m_currentStyle;}
            set
            {
                // Unlike OnClick, the setter stores the given TextStyle object itself rather than
                // building a new one.
                m_currentStyle = value;
                Update();
            }
        }
        #endregion Accessors
    }
}
