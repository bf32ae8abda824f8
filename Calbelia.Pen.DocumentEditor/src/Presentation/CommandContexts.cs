using System;
using Calbelia.Pen.DocumentEditor.Applicative;
using Calbelia.Pen.DocumentPreview.Applicative;
using Calbelia.CommandManagement;
using Calbelia.CommandManagement.Events;
using Calbelia.Diagnostics.DesignByContract;
using System.Windows.Forms;
using Calbelia.Pen.Printing.Presentation;
using Calbelia.Pen.HandwrittenData.Business;
using Calbelia.Pen.DocumentPreview.Extensions.Rotation;
using static Calbelia.Pen.PageEditor.PageControl;
using Calbelia.Pen.PageEditor;
using Calbelia.Pen.Extensions;
using pen1000Resource = Calbelia.Pen.Resources;

namespace Calbelia.Pen.DocumentEditor.Presentation
{
    using UI = Calbelia.Pen.Utilities.UI;

    #region DefaultCommandContext
    /// <summary>
    /// Default command context
    /// </summary>
    public class DefaultCommandContext : DefaultCommandInvocationContext
    {
        /// <summary>
        /// The DocumentPEditor controller on which the action relies
        /// </summary>
        protected Controller        m_controller = null;

        /// <summary>
        /// Create a new instance
        /// </summary>
        /// <param name="control">The control on which the command applies</param>
        /// <param name="eventType">The event on which the command applies</param>
        /// <param name="controller">The DocumentEditor controller on which the action relies</param>
        public DefaultCommandContext( object control, AbstractEvents eventType, Controller controller )
            : base( control, eventType )
        {
            // Shared by every derived context; its View must be set before any predicate or
            // tooltip is evaluated.
            m_controller    = controller;
        }

        /// <summary>
        /// Target to display the status bar tooltip
        /// </summary>
        public override object ToolTipTarget
        {
            get
            {
                // Tooltips go to the status bar help panel instead of a popup.
                return m_controller.View.ContextualHelpPanel;
            }
        }

    }

    #endregion

    #region CommandActiveDocumentContext
    /// <summary>
    /// Default invocation context for all commands that rely on the current active document
    /// </summary>
    public class CommandActiveDocumentContext : DefaultCommandContext
    {
        /// <summary>
        /// Create a new instance
        /// </summary>
        /// <param name="control">The control on which the command applies</param>
        /// <param name="eventType">The event on which the command applies</param>
        /// <param name="controller">The DocumentEditor controller on which the action relies</param>
        public CommandActiveDocumentContext( object control, AbstractEvents eventType, Controller controller)
            : base( control, eventType, controller )
        {
        }

        /// <summary>
        /// Enable predicate
        /// </summary>
        /// <param name="commandRunnable">Whether or not the command could be executed if any</param>
        /// <returns>A boolean value indicating if the command can be activated at the moment</returns>
        public override bool Enabled( bool commandRunnable )
        {
            // commandRunnable is ignored; availability depends only on a document being open.
            return m_controller.OneFileIsOpen;
        }

        /// <summary>
        /// Command argument. This is the current active document
        /// </summary>
        public override object CommandArgs
        {
            get
            {
                // May be null when no document is open; Enabled keeps the command off in that
                // case.
                return m_controller.View.DocumentPreview.Document;	
            }
        }

    
    }

    #endregion

    #region CommandClosing
    /// <summary>
    /// DocumentEditor closing command exposition type.
    /// </summary>
    public class CommandClosing : AbstractCommand
    {
        /// <summary>
        /// The DocumentEditor controller on which the action relies
        /// </summary>
        protected Controller        m_controller = null;

        /// <summary>
        /// Create a new instance
        /// </summary>
        /// <param name="commandName">The command name</param>
        /// <param name="controller">The DocumentEditor controller on which the action relies</param>
        public CommandClosing( string commandName, Controller controller )
            :base( commandName )
        {        
            // Not null-checked; Execute relies on it.
            m_controller        = controller;
        }

        /// <summary>
        /// Wired to the form's closing event; setting Cancel to true keeps the window open when the
        /// user declines to close the document.
        /// </summary>
        public override void Execute(object sender, System.EventArgs e)
        {
            // Command is triggered by FormClosingEvent
            Check.Require.IsTrue( e is System.ComponentModel.CancelEventArgs );
            ( (System.ComponentModel.CancelEventArgs) e ).Cancel = !m_controller.AttemptClosing();

        }
    }
    #endregion

    #region CommandControlPanel
    /// <summary>
    /// Control Panel control panel command exposition type.
    /// </summary>
    public class CommandControlPanel : AbstractCommand
    {
        /// <summary>
        /// The Document Editor application controller on which the action relies
        /// </summary>
        protected Controller        m_controller = null;

        /// <summary>
        /// Create a new instance
        /// </summary>
        /// <param name="commandName">The command name</param>
        /// <param name="controller">The DocumentEditor controller on which the action relies</param>
        public CommandControlPanel( string commandName, Controller controller )
            :base( commandName )
        {        
            // Not null-checked; Execute relies on it.
            m_controller        = controller;
        }

        /// <summary>
        /// Open the control panel
        /// </summary>
        /// <param name="sender">The object which is the source of the event</param>
        /// <param name="e">The event</param>
        public override void Execute( object sender, EventArgs e )
        {
            // Errors while launching are traced inside ControlPanel, not raised here.
            m_controller.ControlPanel();
        }

        /// <summary>
        /// Tool tip
        /// </summary>
        public override string ToolTip
        {
            get
            {
                return pen1000Resource.Manager.GetString( "CommandControlPanelToolTip" );
            }
        }

    }
    #endregion

    #region CommandExit
    /// <summary>
    /// DocumentEditor Exit command exposition type.
    /// </summary>
    public class CommandExit : AbstractCommand
    {
        /// <summary>
        /// The DocumentEditor controller on which the action relies
        /// </summary>
        protected Controller        m_controller = null;

        /// <summary>
        /// Create a new instance
        /// </summary>
        /// <param name="commandName">The command name</param>
        /// <param name="controller">The DocumentEditor controller on which the action relies</param>
        public CommandExit( string commandName, Controller controller )
            :base( commandName )
        {        
            // Not null-checked; Execute relies on it.
            m_controller        = controller;
        }

        /// <summary>
        /// Unlike CommandClosing, no result comes back; a refused close just leaves the application
        /// running.
        /// </summary>
        public override void Execute(object sender, System.EventArgs e)
        {
            m_controller.Exit();
        }

        /// <summary>
        /// Tool tip
        /// </summary>
        public override string ToolTip
        {
            get
            {
                // This uses Resources, not the pen1000Resource alias used by the other tooltips.
                return Resources.Manager.GetString( "CommandExitToolTip" );
            }
        }

    }
    #endregion

    #region CommandHelp
    /// <summary>
    /// Help type
    /// </summary>
    public class CommandHelp : AbstractCommand
    {
        /// <summary>
        /// The DocumentEditor controller on which the action relies
        /// </summary>
        protected Controller        m_controller = null;

        /// <summary>
        /// Create a new instance
        /// </summary>
        /// <param name="commandName">The command name</param>
        /// <param name="controller">The DocumentEditor controller on which the action relies</param>
        public CommandHelp( string commandName, Controller controller )
            :base( commandName )
        {        
            // Not null-checked; Execute relies on it.
            m_controller        = controller;
        }

        /// <summary>
        /// A missing help path is reported to the user inside Help.
        /// </summary>
        public override void Execute(object sender, System.EventArgs e)
        {
            m_controller.Help();
        }

        /// <summary>
        /// Tool tip
        /// </summary>
        public override string ToolTip
        {
            get
            {
                return pen1000Resource.Manager.GetString( "CommandHelpToolTip" );
            }
        }
    }
    #endregion

    #region CommandInflatePageInvocationContext
    /// <summary>
    /// Invocation context to inflate the Page on the screen 
    /// </summary>
    public class CommandInflatePageInvocationContext : DefaultCommandContext
    {
        /// <summary>
        /// A multiplier on the current scale, not an absolute zoom; for example 2.0 gives a zoom in
        /// and 0.5 a zoom out.
        /// </summary>
        private float               m_inflateFactor;

        /// <summary>
        /// Create a new instance
        /// </summary>
        /// <param name="control">The control on which the command applies</param>
        /// <param name="eventType">The event on which the command applies</param>
        /// <param name="inflateFactor">The factor applied to the currently selected page until now</param>
        /// <param name="controller">The DocumentEditorcontroller on which the action relies</param>
        public CommandInflatePageInvocationContext( object control, AbstractEvents eventType, float inflateFactor, Controller controller )
            : base( control, eventType, controller )
        {
            // Fixed per menu entry, so repeated use compounds the change.
            m_inflateFactor         = inflateFactor;
        }

        /// <summary>
        /// This predicate returns the new scale of the selected page
        /// </summary>
        public override object CommandArgs
        {
            get
            {
                // For example, a scale of 1.5 with factor 1.25 gives 1.875; a second use gives
                // 2.34375. It needs a selected page control.
                float scale         = m_controller.View.DocumentPreview.SelectedPageControl.Scale * m_inflateFactor;
                // Boxed float; the receiving command has to unbox it as float.
                return scale;
            }
        }
    }

    #endregion

    #region CommandInfoPaper
    /// <summary>
    /// Info Papers command type
    /// </summary>
    public class CommandInfoPaper : AbstractCommand
    {
        /// <summary>
        /// The DocumentEditor controller on which the action relies
        /// </summary>
        protected Controller        m_controller = null;

        /// <summary>
        /// Create a new instance
        /// </summary>
        /// <param name="commandName">The command name</param>
        /// <param name="controller">The DocumentEditor controller on which the action relies</param>
        public CommandInfoPaper( string commandName, Controller controller )
            :base( commandName )
        {        
            // Not null-checked; Execute relies on it.
            m_controller        = controller;
        }

        public override void Execute(object sender, System.EventArgs e)
        {
            // Exceptions from starting the process are not caught on this path.
            m_controller.InfoPaper();
        }

        /// <summary>
        /// Tool tip
        /// </summary>
        public override string ToolTip
        {
            get
            {
                return pen1000Resource.Manager.GetString( "CommandInfoPaperToolTip" );
            }
        }
    }
    #endregion

    #region CommandOpen
    /// <summary>
    /// Open commmand type
    /// </summary>
    public class CommandOpen : AbstractCommand
    {
        /// <summary>
        /// The DocumentEditor controller on which the action relies
        /// </summary>
        protected Controller            m_controller = null;

        /// <summary>
        /// Filled by SetUp before Execute; it is only read for drag-and-drop.
        /// </summary>
        private string[]                m_filePathList = null;

        /// <summary>
        /// Create a new instance
        /// </summary>
        /// <param name="commandName">The command name</param>
        /// <param name="controller">The DocumentEditor controller on which the action relies</param>
        public CommandOpen( string commandName, Controller controller )
            :base( commandName )
        {        
            m_controller        = controller;
        }

        public override void SetUp( object commandArgs )
        {
            // The cast fails when the args are not a string array.
            m_filePathList      = (string[])commandArgs;
        }

        /// <summary>
        /// A drag opens the first dropped path only; extra files are ignored. Any other event shows
        /// the file dialog.
        /// </summary>
        public override void Execute(object sender, System.EventArgs e)
        {
            if( e is DragEventArgs )
            {
                // An empty array would throw here.
                m_controller.OpenDocument( m_filePathList[0] );
            }
            else
            {
                m_controller.OpenDocument();
            }
        }

        /// <summary>
        /// Tool tip
        /// </summary>
        public override string ToolTip
        {
            get
            {
                return pen1000Resource.Manager.GetString( "CommandOpenToolTip" );
            }
        }
    }
    #endregion

    #region CommandOptions
    /// <summary>
    /// Options command type
    /// </summary>
    public class CommandOptions : AbstractCommand
    {
        /// <summary>
        /// The DocumentEditor controller on which the action relies
        /// </summary>
        protected Controller        m_controller = null;

        /// <summary>
        /// Create a new instance
        /// </summary>
        /// <param name="commandName">The command name</param>
        /// <param name="controller">The DocumentEditor controller on which the action relies</param>
        public CommandOptions( string commandName, Controller controller )
            :base( commandName )
        {        
            // Not null-checked; Execute relies on it.
            m_controller        = controller;
        }

        public override void Execute(object sender, System.EventArgs e)
        {
            // Modal; returns only when the options dialog closes.
            m_controller.Options();
        }

        /// <summary>
        /// Tool tip
        /// </summary>
        public override string ToolTip
        {
            get
            {
                return pen1000Resource.Manager.GetString( "CommandOptionsToolTip" );
            }
        }
    }
    #endregion

    #region CommandPrint
    /// <summary>
    /// Command print type
    /// </summary>
    public class CommandPrint : AbstractCommand
    {
        /// <summary>
        /// The DocumentEditor controller on which the action relies
        /// </summary>
        protected Controller        m_controller = null;

        /// <summary>
        /// Create a new instance
        /// </summary>
        /// <param name="commandName">The command name</param>
        /// <param name="controller">The DocumentEditor controller on which the action relies</param>
        public CommandPrint( string commandName, Controller controller )
            :base( commandName )
        {        
            // Not null-checked; Execute relies on it.
            m_controller        = controller;
        }

        /// <summary>
        /// Print the current active document
        /// </summary>
        /// <param name="sender">The object which is the source of the event</param>
        /// <param name="e">The event</param>
        public override void Execute(object sender, System.EventArgs e)
        {
            // Needs an open document, as the precondition in Print requires.
            m_controller.Print();
        }

        /// <summary>
        /// Tool tip
        /// </summary>
        public override string ToolTip
        {
            get
            {
                return pen1000Resource.Manager.GetString( "CommandPrintToolTip" );
            }
        }

    }
    #endregion

    #region CommandPrintingContext
    /// <summary>
    /// This context wraps up all predicates relative to the print functionality
    /// </summary>
    public class CommandPrintingContext : DefaultCommandContext
    {
        /// <summary>
        /// Create a new instance
        /// </summary>
        /// <param name="control">The control on which the command applies</param>
        /// <param name="eventType">The event on which the command applies</param>
        /// <param name="controller">The DocumentEditor controller on which the action relies</param>
        public CommandPrintingContext( object control, AbstractEvents eventType, Controller controller )
            : base( control, eventType, controller )
        {
        }

        /// <summary>
        /// Enable predicate
        /// </summary>
        /// <param name="commandRunnable">Whether or not the command could be executed if any</param>
        /// <returns>A boolean value indicating if the command can be activated at the moment</returns>
        public override bool Enabled(bool commandRunnable)
        {
            // At least one file must be opened and a printer be available
            // If no printer is available, printing is impossible
            return m_controller.OneFileIsOpen  && m_controller.PrinterAvailable;
        }
    }

    #endregion

    #region CommandPrintPreview
    /// <summary>
    /// Print Preview command type
    /// </summary>
    public class CommandPrintPreview : AbstractCommand
    {
        /// <summary>
        /// The DocumentEditor controller on which the action relies
        /// </summary>
        protected Controller        m_controller = null;

        /// <summary>
        /// Create a new instance
        /// </summary>
        /// <param name="commandName">The command name</param>
        /// <param name="controller">The DocumentEditor controller on which the action relies</param>
        public CommandPrintPreview( string commandName, Controller controller )
            :base( commandName )
        {        
            // Not null-checked; Execute relies on it.
            m_controller        = controller;
        }

        /// <summary>
        /// Print preview the current active document
        /// </summary>
        /// <param name="sender">The object which is the source of the event</param>
        /// <param name="e">The event</param>
        public override void Execute( object sender, System.EventArgs e )
        {
            // Needs an open document, as the precondition in PrintPreview requires.
            m_controller.PrintPreview();
        }

        /// <summary>
        /// Tool tip
        /// </summary>
        public override string ToolTip
        {
            get
            {
                return pen1000Resource.Manager.GetString( "CommandPrintPreviewToolTip" );
            }
        }

    }
    #endregion

    #region CommandPrintSetup
    /// <summary>
    /// Command Print Setup type
    /// </summary>
    public class CommandPrintSetup : AbstractCommand
    {
        /// <summary>
        /// The DocumentEditor controller on which the action relies
        /// </summary>
        protected Controller        m_controller = null;

        /// <summary>
        /// Create a new instance
        /// </summary>
        /// <param name="commandName">The command name</param>
        /// <param name="controller">The DocumentEditor controller on which the action relies</param>
        public CommandPrintSetup( string commandName, Controller controller )
            :base( commandName )
        {        
            // Not null-checked; Execute relies on it.
            m_controller        = controller;
        }

        /// <summary>
        /// Print Setup the current active document
        /// </summary>
        /// <param name="sender">The object which is the source of the event</param>
        /// <param name="e">The event</param>
        public override void Execute(object sender, System.EventArgs e)
        {
            // Needs an open document, as the precondition in PrintSetup requires.
            m_controller.PrintSetup();
        }

        /// <summary>
        /// Tool tip
        /// </summary>
        public override string ToolTip
        {
            get
            {
                return pen1000Resource.Manager.GetString( "CommandPrintSetupToolTip" );
            }
        }
    }
    #endregion

    #region CommandRotateSelectionInvocationContext
    /// <summary>
    /// Invocation context to rotate the selection within the active Page
    /// </summary>
    public class CommandRotateSelectionInvocationContext : DefaultCommandContext
    {
        /// <summary>
        /// Left_90, Right_90 or Custom; any other value gives a zero angle.
        /// </summary>
        private RotationType        m_rotationType;

        /// <summary>
        /// Create a new instance
        /// </summary>
        /// <param name="control">The control on which the command applies</param>
        /// <param name="eventType">The event on which the command applies</param>
        /// <param name="rotationType">Left or right</param>
        /// <param name="controller">The DocumentEditor controller on which the action relies</param>
        public CommandRotateSelectionInvocationContext( object control, AbstractEvents eventType, RotationType rotationType, Controller controller )
            : base( control, eventType, controller )
        {
            m_rotationType          = rotationType;
        }

        /// <summary>
        /// This predicate returns the needed rotation angle
        /// </summary>
        public override object CommandArgs
        {
            get
            {
                // Negative angles turn left and positive turn right, in degrees.
                switch( m_rotationType )
                {
                    case RotationType.Left_90:
                        return -90f;
                    case RotationType.Right_90:
                        return 90f;
                    case RotationType.Custom:
                        // Custom asks the user each time the arguments are read, so reading them
                        // opens a modal dialog.
                        RotationAngleDialog rad = new RotationAngleDialog();
                        // User clicked on OK
                        if( rad.ShowDialog() == DialogResult.OK )
                        {
                            // The dialog's angle is cast to float so that every branch returns the
                            // same boxed type.
                            return (float)rad.Angle;
                        }
                        // User clicked on Cancel; do nothing
                        break;

                    default:
                        break;
                }

                // Zero is also returned when the custom dialog is cancelled, so the rotation has
                // no effect.
                return 0f;
            }
        }

        /// <summary>
        /// Tool tip
        /// </summary>
        public override string ToolTip
        {
            get
            {
                // The key is built from the enum name, so renaming a RotationType member needs a
                // matching resource entry. Right_90, for example, gives
                // "CommandRotateRight_90SelectionToolTip".
                string tooltipResourceName = "CommandRotate" + m_rotationType.ToString() + "SelectionToolTip";
                return Resources.Manager.GetString( tooltipResourceName );
            }
        }

    }
    #endregion

    #region CommandSelectUserToolInvocationContext
    /// <summary>
    /// Invocation context to setup/cancel user tools
    /// </summary>
    public class CommandSelectUserToolInvocationContext : DefaultCommandContext
    {
        private SelectionToolEnum   m_userTool;

        /// <summary>
        /// Create a new instance
        /// </summary>
        /// <param name="control">The control on which the command applies</param>
        /// <param name="eventType">The event on which the command applies</param>
        /// <param name="userTool">The tool to setup for the current user</param>
        /// <param name="controller">The DocumentEditor controller on which the action relies</param>
        public CommandSelectUserToolInvocationContext( object control, AbstractEvents eventType, SelectionToolEnum userTool, Controller controller )
            : base( control, eventType, controller )
        {
            m_userTool              = userTool;
        }

        /// <summary>
        /// This predicate indicates that the command is already toggled
        /// </summary>
        /// <param name="commandRunnable">Whether or not the command could be executed if any</param>
        /// <returns>True if the page UI is already setup for the tool this is supposed to trigger</returns>
        public override bool Marked( bool commandRunnable )
        {
            // Never marked while the command cannot run; this also avoids reading
            // SelectedPageControl when there may be none.
            if( commandRunnable == false ) 
            { 
                return false; 
            }
            // Marked when this tool is the one currently active on the selected page, so only one
            // tool entry shows as checked.
            return (m_controller.View.DocumentPreview.SelectedPageControl.UserSelectionTool == m_userTool );
        }

        /// <summary>
        /// This predicate provides the selection tool to setup
        /// </summary>
        public override object CommandArgs
        {
            get
            {
                // The same enum value the constructor received, boxed.
                return m_userTool;
            }
        }

        /// <summary>
        /// Tool tip
        /// </summary>
        public override string ToolTip
        {
            get
            {
                // The key is built from the enum name, so the resources must contain one entry for
                // each SelectionToolEnum member.
                string tooltipResourceName = "CommandSelect" + m_userTool.ToString() + "UserToolToolTip";
                return pen1000Resource.Manager.GetString( tooltipResourceName );
            }
        }

    
    }

    #endregion

    #region MenuItemPenColor
    /// <summary>
    /// Summary description for MenuItemColor.
    /// </summary>
    public class MenuItemPenColor : System.Windows.Forms.MenuItem
    {
        /// <summary>
        /// The helper fills this menu with colour items and routes their clicks to OnClick.
        /// </summary>
        private UI.PenColorMenuHelper m_colorMenuHelper;
        /// <summary>
        /// Default Color (empty) until a colour is chosen or set from outside.
        /// </summary>
        protected System.Drawing.Color m_currentPenColor;

        public MenuItemPenColor()
        {
            EventHandler evt = new EventHandler(OnClick);
            // The helper has to exist before InitializeComponent sets the text and hooks Popup.
            m_colorMenuHelper = new UI.PenColorMenuHelper(this, evt);
            InitializeComponent();
        }

        private void InitializeComponent() 
        {
            Text = "Color";
            Popup += new EventHandler( MenuItemPenColor_Popup );
        }

        private void OnClick(object obj , EventArgs ea)
        {
            // A preset colour item carries its own colour; any other item goes through the custom
            // colour picker.
            if (obj is UI.MenuItemColor)
            {
                UI.MenuItemColor mic = obj as UI.MenuItemColor;
                m_currentPenColor = mic.Color;
            }
            else
            {
                System.Drawing.Color color;
                // If the picker is cancelled, the previous colour is kept.
                if(m_colorMenuHelper.GetCustomColor(out color))
                {
                    m_currentPenColor = color;
                }
            }

            // The menu's Click is raised even after a cancelled pick, so listeners may receive an
            // unchanged colour.
            OnClick(ea);
        }

        public void Reset()
        {
            // Check marks are cleared each time the menu opens; this class never sets them back.
            foreach (MenuItem mi in this.MenuItems)
                mi.Checked = false;
        }

        public System.Drawing.Color CurrentPenColor
        {
            get
            {
                return m_currentPenColor;
            }
            set
            {
                m_currentPenColor = value;
            }
        }

        private void MenuItemPenColor_Popup( object sender, EventArgs e )
        {
            Reset();
        }
    }
    #endregion
    #region MenuItemPenWidth
    /// <summary>
    /// Summary description for MenuItemWidth.
    /// </summary>
    public class MenuItemPenWidth : System.Windows.Forms.MenuItem
    {
        private UI.PenWidthMenuHelper m_widthMenuHelper;
        /// <summary>
        /// Starting width reported until a width item is clicked.
        /// </summary>
        protected float m_currentPenWidth = 0.3f;

        public MenuItemPenWidth()
        {
            EventHandler evt = new EventHandler(OnClick);
            // The helper has to exist before InitializeComponent runs.
            m_widthMenuHelper = new UI.PenWidthMenuHelper(this, evt);
            InitializeComponent();
        }

        private void InitializeComponent() 
        {
            Text = "Width";
            Popup += new EventHandler( MenuItemPenWidth_Popup );
        }

        private void OnClick(object obj , EventArgs ea)
        {
            // Direct cast; every submenu item that reaches here must be a MenuItemWidth.
            UI.MenuItemWidth miw = (UI.MenuItemWidth)obj;
            m_currentPenWidth = miw.Width;

            // Raises this menu's Click so the command framework reads CurrentPenWidth.
            OnClick(ea);
        }

        public void Reset()
        {
            // A typed foreach: any child that is not a MenuItemWidth throws while casting.
            foreach (UI.MenuItemWidth mi in this.MenuItems)
                mi.Checked = false;
        }

        public float CurrentPenWidth
        {
            get
            {
                return m_currentPenWidth;
            }
            set
            {
                m_currentPenWidth = value;
            }
        }

        private void MenuItemPenWidth_Popup( object sender, EventArgs e )
        {
            Reset();
        }
    }
    #endregion
    #region CommandSetStrokeColorInvocationContext
    /// <summary>
    /// Invocation context to setup the current color of the pen
    /// </summary>
    public class CommandSetStrokeColorInvocationContext : DefaultCommandContext
    {
        private MenuItemPenColor     m_colorMenuItem;

        /// <summary>
        /// Create a new instance
        /// </summary>
        /// <param name="control">The control on which the command applies</param>
        /// <param name="eventType">The event on which the command applies</param>
        /// <param name="colorMenuItem">The MenuItemPenColor Menu</param>
        /// <param name="controller">The DocumentEditor controller on which the action relies</param>
        public CommandSetStrokeColorInvocationContext( object control, AbstractEvents eventType, MenuItemPenColor colorMenuItem, Controller controller )
            : base( control, eventType, controller )
        {
            // The menu item is read at invocation time, so the colour reflects the latest click.
            m_colorMenuItem         = colorMenuItem;
        }

        /// <summary>
        /// This predicate provides the color to setup
        /// </summary>
        public override object CommandArgs
        {
            get
            {
                // Boxed Color value.
                return m_colorMenuItem.CurrentPenColor;
            }
        }
    
    }

    #endregion

    #region CommandSetStrokeWidthInvocationContext
    /// <summary>
    /// Invocation context to setup the current width of the pen
    /// </summary>
    public class CommandSetStrokeWidthInvocationContext : DefaultCommandContext
    {
        private MenuItemPenWidth     m_widthMenuItem;

        /// <summary>
        /// Create a new instance
        /// </summary>
        /// <param name="control">The control on which the command applies</param>
        /// <param name="eventType">The event on which the command applies</param>
        /// <param name="widthMenuItem">The MenuItemPenWidth Menu</param>
        /// <param name="controller">The DocumentEditor controller on which the action relies</param>
        public CommandSetStrokeWidthInvocationContext( object control, AbstractEvents eventType, MenuItemPenWidth widthMenuItem, Controller controller )
            : base( control, eventType, controller )
        {
            // Read at invocation time, like the colour menu.
            m_widthMenuItem         = widthMenuItem;
        }

        /// <summary>
        /// This predicate provides the width to setup
        /// </summary>
        public override object CommandArgs
        {
            get
            {
                // Boxed float, 0.3 until a width has been chosen.
                return m_widthMenuItem.CurrentPenWidth;
            }
        }
    
    }

    #endregion
    #region MenuItemTxtStyle
    /// <summary>
    /// Summary description for MenuItemTxtStyle.
    /// </summary>
    public class MenuItemTxtStyle : System.Windows.Forms.MenuItem
    {
        private UI.TextStyleMenuHelper m_textstyleMenuHelper;
        /// <summary>
        /// Assigned again in the constructor, after the helper is set up.
        /// </summary>
        protected UI.TextStyle m_currentTextStyle = new UI.TextStyle();

        public MenuItemTxtStyle()
        {
            EventHandler evt = new EventHandler(OnClick);
            m_textstyleMenuHelper = new UI.TextStyleMenuHelper(this, evt);
            InitializeComponent();
            m_currentTextStyle = new UI.TextStyle();
        }

        private void InitializeComponent() 
        {
            Text = "Text";
            Popup += new EventHandler( MenuItemTextStyle_Popup );
        }

        private void OnClick(object obj , EventArgs ea)
        {
            if (obj is UI.MenuItemTextStyle)
            {
                UI.MenuItemTextStyle mits = obj as UI.MenuItemTextStyle;
                // A new TextStyle is built, so later changes to the item's style do not change the
                // current style.
                m_currentTextStyle = new UI.TextStyle(mits.TextStyle.Color, mits.TextStyle.Font);
            }
            else
            {
                UI.TextStyle curtextstyle;
                // If the style dialog is cancelled, the previous style is kept.
                if(m_textstyleMenuHelper.GetMoreStyle(out curtextstyle))
                {
                    m_currentTextStyle = new UI.TextStyle(curtextstyle.Color, curtextstyle.Font);
                }
            }

            // Click is raised even when the dialog was cancelled.
            OnClick(ea);
        }

        public void Reset()
        {
            // Clears check marks each time the menu opens.
            foreach (MenuItem mi in this.MenuItems)
                mi.Checked = false;
        }

        public UI.TextStyle CurrentTextStyle
        {
            get
            {
                return m_currentTextStyle;
            }
            set
            {
                m_currentTextStyle = value;
            }
        }

        private void MenuItemTextStyle_Popup( object sender, EventArgs e )
        {
            Reset();
        }
    }
    #endregion
    #region CommandSetTextStyleInvocationContext
    /// <summary>
    /// Invocation context to setup the current Color and Font of the text style
    /// </summary>
    public class CommandSetTextStyleInvocationContext : DefaultCommandContext
    {
        private MenuItemTxtStyle     m_textstyleMenuItem;

        /// <summary>
        /// Create a new instance
        /// </summary>
        /// <param name="control">The control on which the command applies</param>
        /// <param name="eventType">The event on which the command applies</param>
        /// <param name="textStyleMenuItem">The MenuItemTxtStyle Menu</param>
        /// <param name="controller">The DocumentEditor controller on which the action relies</param>
        public CommandSetTextStyleInvocationContext( object control, AbstractEvents eventType, MenuItemTxtStyle textStyleMenuItem, Controller controller )
            : base( control, eventType, controller )
        {
            m_textstyleMenuItem     = textStyleMenuItem;
        }

        /// <summary>
        /// This predicate provides the color and Font to setup
        /// </summary>
        public override object CommandArgs
        {
            get
            {
                // A new parameter object on each read, carrying the font and colour of the latest
                // choice.
                PageEditor.TextStyleParam param = new TextStyleParam();
                param.font = m_textstyleMenuItem.CurrentTextStyle.Font;
                param.color = m_textstyleMenuItem.CurrentTextStyle.Color;
                return param;
            }
        }
    
    }

    #endregion

    #region CommandShowHideStatusBar
    /// <summary>
    /// Status Bar show/hidde command exposition type.
    /// </summary>
    public class CommandShowHideStatusBar : AbstractCommand
    {
        /// <summary>
        /// The DocumentEditor controller on which the action relies
        /// </summary>
        protected Controller        m_controller = null;

        /// <summary>
        /// Create a new instance
        /// </summary>
        /// <param name="commandName">The command name</param>
        /// <param name="controller">The DocumentEditor controller on which the action relies</param>
        public CommandShowHideStatusBar( string commandName, Controller controller )
            :base( commandName )
        {        
            // Not null-checked; Execute and ToolTip both use it.
            m_controller        = controller;
        }

        /// <summary>
        /// Toggle the status bar Visible property
        /// </summary>
        /// <param name="sender">The object which is the source of the event</param>
        /// <param name="e">The event</param>
        public override void Execute( object sender, EventArgs e )
        {
            m_controller.ShowHideStatusBar();
        }

        /// <summary>
        /// Tool tip
        /// </summary>
        public override string ToolTip
        {
            get
            {
                // The text describes the next action: it offers "hide" while the bar is visible.
                return pen1000Resource.Manager.GetString( m_controller.View.StatusBarVisible ? "CommandHideStatusBarToolTip" : "CommandShowStatusBarToolTip" );
            }
        }

    }
    #endregion

    #region CommandShowHideStatusBarContext
    /// <summary>
    /// Show hide Status Bar command context
    /// </summary>
    public class CommandShowHideStatusBarContext : DefaultCommandContext
    {
        /// <summary>
        /// Create a new instance
        /// </summary>
        /// <param name="control">The control on which the command applies</param>
        /// <param name="eventType">The event on which the command applies</param>
        /// <param name="controller">The DocumentEditor controller on which the action relies</param>
        public CommandShowHideStatusBarContext( object control, AbstractEvents eventType, Controller controller )
            : base( control, eventType, controller )
        {
        }

        /// <summary>
        /// Check/Uncheck predicate
        /// </summary>
        /// <param name="commandRunnable">Whether or not the command could be executed if any</param>
        /// <returns>A boolean value indicating if the command is checked at the moment</returns>
        public override bool Marked( bool commandRunnable )
        {
            // The check mark follows the bar's current visibility; commandRunnable is ignored.
            return m_controller.View.StatusBarVisible;
        }
    
    }
    #endregion

    #region RedoCommandContext
    /// <summary>
    /// Summary description for CommandRedo.
    /// </summary>
    public class RedoCommandContext : DefaultRedoCommandInvocationContext
    {
        /// <summary>
        /// Undo and redo contexts do not derive from DefaultCommandContext, so the help panel is
        /// passed in directly.
        /// </summary>
        private System.Windows.Forms.StatusBarPanel        m_contextualHelpStatusBarPanel = null;

        /// <summary>
        /// Create a new instance
        /// </summary>
        /// <param name="manager">The command manager executing undo operations</param>
        /// <param name="control">The control on which the command applies</param>
        /// <param name="eventType">The event on which the command applies</param>
        /// <param name="contextualHelpStatusBarPanel">Status bar panel used to display Tooltips</param>
        public RedoCommandContext( CommandManager manager, object control, AbstractEvents eventType, System.Windows.Forms.StatusBarPanel contextualHelpStatusBarPanel )
            : base( manager, control, eventType )
        {
            // Tooltips for redo go to this panel.
            m_contextualHelpStatusBarPanel  = contextualHelpStatusBarPanel;
        }

        /// <summary>
        /// Target to display the status bar tooltip
        /// </summary>
        public override object ToolTipTarget
        {
            get
            {
                return m_contextualHelpStatusBarPanel;
            }
        }
    
    }
    #endregion

    #region UndoCommandContext
    /// <summary>
    /// Summary description for CommandUndo.
    /// </summary>
    public class UndoCommandContext : DefaultUndoCommandInvocationContext
    {
        /// <summary>
        /// Same reason as in RedoCommandContext: the panel is passed in, not taken from a
        /// controller.
        /// </summary>
        private System.Windows.Forms.StatusBarPanel   m_contextualHelpStatusBarPanel = null;

        /// <summary>
        /// Create a new instance
        /// </summary>
        /// <param name="manager">The command manager executing undo operations</param>
        /// <param name="control">The control on which the command applies</param>
        /// <param name="eventType">The event on which the command applies</param>
        /// <param name="contextualHelpStatusBarPanel">Status bar panel used to display Tooltips</param>
        public UndoCommandContext( CommandManager manager, object control, AbstractEvents eventType, System.Windows.Forms.StatusBarPanel contextualHelpStatusBarPanel )
            : base( manager, control, eventType )
        {
            // Tooltips for undo go to this panel.
            m_contextualHelpStatusBarPanel  = contextualHelpStatusBarPanel;
        }

        /// <summary>
        /// Target to display the status bar tooltip
        /// </summary>
        public override object ToolTipTarget
        {
            get
            {
                return m_contextualHelpStatusBarPanel;
            }
        }
    
    }
    #endregion
}
