/*
 * Drop-down menu of pen widths for a toolbar button. A PenWidthMenuHelper fills the menu with
 * items wired to OnClick, which stores the clicked item's width and forwards a button click to the
 * toolbar. Check marks change only through the CurrentPenWidth setter, because OnClick does not
 * call Update.
 */
using System;
using System.Windows.Forms;
using Calbelia.UI.Wrappers;
using Calbelia.Pen.Utilities.UI;

namespace Calbelia.Pen.DocumentPreview.Presentation
{
    /// <summary>
    /// Summary description for DropDownMenuPenWidth.
    /// </summary>
    public class DropDownMenuPenWidth : ContextMenu
    {
        #region Private members
        private PenWidthMenuHelper m_widthMenuHelper;
        private ToolBarEx m_toolBar;
        private ToolBarButton m_button;
        /// <summary>
        /// Width used until a click or the setter changes it.
        /// </summary>
        protected float m_currentPenWidth = 0.3f;
        #endregion Private members

        #region Constructors
        public DropDownMenuPenWidth(ToolBarEx toolBar, ToolBarButton button)
        {
            m_toolBar = toolBar;
            m_button = button;
            EventHandler Action = new EventHandler(OnClick);
            m_widthMenuHelper = new PenWidthMenuHelper(this, Action);

            InitializeComponent();
        }

        private void InitializeComponent()
        {
        }
        #endregion Constructors

        #region Miscellaneous methods
        private void OnClick(Object obj, EventArgs ea)
        {
            // The cast assumes every clicked sender is a MenuItemWidth; any other sender throws
            // InvalidCastException.
            MenuItemWidth item=(MenuItemWidth)obj;
            m_currentPenWidth = item.Width;
            m_toolBar.OnButtonClick(obj,new ToolBarButtonClickEventArgs(m_button));
        }

        /// <summary>
        /// The foreach loop casts every menu item to MenuItemWidth, so a menu holding any other
        /// item type throws here.
        /// </summary>
        public void Update()
        {
            // Checked items 
            foreach (MenuItemWidth item in MenuItems)
            {
                // Widths are compared with exact float equality, so a value set through
                // CurrentPenWidth that differs slightly from every item leaves all items
                // unchecked.
                if (item.Width == m_currentPenWidth) 
                {
                    item.Checked = true;
                }
                else
                {
                    item.Checked = false;
                }
            }
        }
        #endregion Miscellaneous methods

        #region Accessors
        public float CurrentPenWidth
        {
            get {return m_currentPenWidth;}
            set
            {
                m_currentPenWidth = value;
                Update();
            }
        }
        #endregion Accessors
    }
}
