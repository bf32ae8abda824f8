using System;
using Calbelia.CommandManagement.Events;
using Calbelia.CommandManagement;
using Calbelia.UI.Wrappers;

namespace Calbelia.Pen.DocumentPreview.Presentation
{
    /// <summary>
    /// This class implements an invocation context which puts MenuItem visible or not.
    /// </summary>
    public class MenuItemVisibleContext : DefaultCommandInvocationContext
    {
        #region Private members
        private DocumentPreview m_controller;
        private bool m_visibleInEditor;
        #endregion Private members

        #region Constructors
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="control">targeted control. It's a MenuItem.</param>
        /// <param name="eventType">event which will trigger the invocation context</param>
        /// <param name="controller">controller of the targeted control</param>
        public MenuItemVisibleContext(Object control, AbstractEvents eventType, DocumentPreview controller, bool visibleInEditor) : base(control, eventType)
        {
            m_controller = controller;
            m_visibleInEditor = visibleInEditor;
        }
        #endregion Constructor

        #region ICommandInvocationContext overrided methods
        /// <see cref="Calbelia.CommandManagement.ICommandInvocationContext"/>
        public override bool Visible(bool commandRunnable)
        {
            // if menu item is visible in Editor mode, it is visible if selected page if NOT read only
            if (m_visibleInEditor)
            {
                return (! m_controller.SelectedPageControl.IsReadOnly);
            }
            else // else MenuItem is visible if selected page is read only
            {
                return (m_controller.SelectedPageControl.IsReadOnly);
            }
        }
        #endregion ICommandInvocationContext overrided methods
   }
}
