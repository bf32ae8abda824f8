using System;
using System.Collections;
using System.IO;
using System.Windows.Forms;
using System.Drawing;

using Calbelia.Notifications;
using Calbelia.Diagnostics.DesignByContract;
using Calbelia.CommandManagement;
using Calbelia.CommandManagement.Events;
using Calbelia.Pen.Organizer.Applicative;
using Calbelia.Pen.HandwrittenData.Business;
using Calbelia.Pen.HandwrittenData.Utilities;

using Calbelia.IO;

namespace Calbelia.Pen.Organizer.Presentation
{
	///<summary>
	///
	/// DefaultCommandContext instanciated for the command named "ActiveDocument"
	///
	///</summary>
	public class CommandActiveDocumentContext : DefaultCommandContext
	{
		///<summary>
		///  Constructor.
		///</summary>
		///<param name="control"> wrapped control</param>
		///<param name="eventType">Interacion Type</param>
		///<param name="controller">Instance of the controller</param>
		public CommandActiveDocumentContext(object control, AbstractEvents eventType, Controller controller) : base(control, eventType, controller)
		{
		}
		///<summary>
		/// Returns true if the command is enabled, depending on the current state.
		///</summary>
		///<param name="commandRunnable">Enabled if true</param>
		///<returns>True if the command is runnable on the invoked context</returns>
		public override bool Enabled(bool commandRunnable)
		{
			// The active document command needs exactly one selected file.
			return this.m_controller.ExactlyOneFileIsSelected;
		}
		///<summary>
		/// Returns the active view argument.
		///</summary>
		public override object CommandArgs
		{
			get	{return this.m_controller.View.ActiveDocument;}
		}
	}

	///<summary>
	///
	/// The command named "AllFoldersCommand"
	///
	///</summary>
	public class CommandAllFolders : AbstractCommand
	{
		///<summary>
		///  Controler instance
		///</summary>
		protected Controller m_controller = null;

		///<summary>
		///  Constructor
		///</summary>
		public CommandAllFolders(string commandName, Controller controller) : base(commandName)
		{
			this.m_controller = controller;
		}

		public override void Execute(object sender, EventArgs e)
		{
			this.m_controller.AllFolders();
		}
	}

	///<summary>
	///
	///  DefaultCommandContext instanciated for the command named "AllFolders", 
	/// an instance of the controller.
	///
	///</summary>
	public class CommandAllFoldersContext : DefaultCommandContext
	{
		///<summary>
		///  Constructor.
		///</summary>
		///<param name="control">Control instance wrapped by the context</param>
		///<param name="eventType">Interaction type</param>
		///<param name="controller">Controller instance</param>
		public CommandAllFoldersContext(object control, AbstractEvents eventType, Controller controller) : base(control, eventType, controller)
		{
		}
		///<summary>
		///  Returns true if the command is marked(the UI is checked).
		///</summary>
		///<param name="commandRunnable">True if command runnable</param>
		///<returns>True if the control is checked</returns>
		public override bool Marked(bool commandRunnable)
		{
			// The check mark follows the folder pane's state, not the command's runnable state.
			return this.m_controller.View.FolderPane.ViewAllFolders;
		}
		///<summary>
		///  Returns the tool tip defined by the resources
		///</summary>
		public override string ToolTip
		{
			get {return Resources.Manager.GetString("CommandAllFoldersToolTip");}
		}
	}

	///<summary>
	///
	///  The command named "AllFoldersMainFolders"
	///
	///</summary>
	public class CommandAllFoldersMainFolders : AbstractCommand
	{
		///<summary>
		///  Controler instance
		///</summary>
		protected Controller m_controller = null;

		///<summary>
		///  Constructor
		///</summary>
		public CommandAllFoldersMainFolders(string commandName, Controller controller) : base(commandName)
		{
			this.m_controller = controller;
		}

		public override void Execute(object sender, EventArgs e)
		{
			this.m_controller.AllFoldersMainFolders();
		}
	}

	///<summary>
	///  The command named "BeginRenameDocument"
	///</summary>
	public class CommandBeginRenameDocument : AbstractCommand
	{
		///<summary>
		///  Controler instance
		///</summary>
		protected Controller m_controller = null;

		///<summary>
		///  Constructor
		///</summary>
		public CommandBeginRenameDocument(string commandName, Controller controller) : base(commandName)
		{
			this.m_controller = controller;
		}

		public override void Execute(object sender, EventArgs e)
		{
			this.m_controller.BeginRenameDocument();
		}

		public override string ToolTip
		{
			get {return Resources.Manager.GetString("CommandRenameDocumentToolTip");}
		}
	}

	///<summary>
	///
	///  DefaultCommandContext instanciated for the command named "BeginRenameDocument", 
	/// an instance of the controler.
	///
	///</summary>
	public class CommandBeginRenameDocumentContext : DefaultCommandContext
	{
		///<summary>
		///  Constructor
		///</summary>
		public CommandBeginRenameDocumentContext(object control, AbstractEvents eventType, Controller controller) : base(control, eventType, controller)
		{
		}
		/// <summary>
		/// Checks wether or not the command is enabled
		/// </summary>
		/// <param name="commandRunnable">True if command runnable</param>
		/// <returns>True if the command is enabled</returns>
		public override bool Enabled(bool commandRunnable)
		{
			// A document in the trash cannot be renamed, and a rename needs exactly one selected
			// file.
			bool enabled = this.m_controller.ExactlyOneFileIsSelected &&
				this.m_controller.SelectedFileIsNotInTrash;
			return enabled;
		}
	}

	///<summary>
	///
	///  The command named "BeginRenameFolder", 
	/// an instance of the controler
	///
	///</summary>
	public class CommandBeginRenameFolder : AbstractCommand
	{
		///<summary>
		///  Controler instance
		///</summary>
		protected Controller m_controller = null;

		///<summary>
		///  Constructor
		///</summary>
		public CommandBeginRenameFolder(string commandName, Controller controller) : base(commandName)
		{
			this.m_controller = controller;
		}

		public override void Execute(object sender, EventArgs e)
		{
			this.m_controller.BeginRenameFolder();
		}

		public override string ToolTip
		{
			get {return Resources.Manager.GetString("CommandRenameFolderToolTip");}
		}
	}

	///<summary>
	///
	///  DefaultCommandContext instanciated for the command named "BeginRenameFolderCommand"
	///
	///</summary>
	public class CommandBeginRenameFolderContext : DefaultCommandContext
	{
		///<summary>
		///  Constructor
		///</summary>
		public CommandBeginRenameFolderContext(object control, AbstractEvents eventType, Controller controller) : base(control, eventType, controller)
		{
		}
		///<summary>
		///  Returns true if the command is runnable
		///</summary>
		public override bool Enabled(bool commandRunnable)
		{
			// Only custom folders that are not the repository may be renamed.
			return (this.m_controller.SelectedFolderIsCustomFolder &&
					this.m_controller.SelectedFolderIsNotRepository);
		}
	}

	///<summary>
	///  The command named "ControlPanel"
	///</summary>
	public class CommandControlPanel : AbstractCommand
	{
		///<summary>
		///  Controler instance
		///</summary>
		protected Controller m_controller = null;

		///<summary>
		///  Constructor
		///</summary>
		public CommandControlPanel(string commandName, Controller controller) : base(commandName)
		{
			this.m_controller = controller;
		}

		public override void Execute(object sender, EventArgs e)
		{
			this.m_controller.ControlPanel();
		}

		public override string ToolTip
		{
			get {return Calbelia.Pen.Resources.Manager.GetString("CommandControlPanelToolTip");}
		}
	}

	///<summary>
	///
	///  The command named "DeleteFiles", 
	/// an instance of the controler
	///
	///</summary>
	public class CommandDeleteFiles : AbstractCommand
	{
		///<summary>
		///  Controler instance
		///</summary>
		protected Controller m_controller = null;

		///<summary>
		///  Constructor
		///</summary>
		public CommandDeleteFiles(string commandName, Controller controller) : base(commandName)
		{
			this.m_controller = controller;
		}

		public override void Execute(object sender, EventArgs e)
		{
			// Deleting documents moves them to the trash rather than removing them from disk.
			this.m_controller.MoveDocumentsToTrash(this.m_controller.View.SelectedDocumentNames, true);
		}

		public override string ToolTip
		{
			get {return Resources.Manager.GetString("CommandDeleteFilesToolTip");}
		}
	}

	/// <summary>
	/// DefaultCommandContext instanciated for the command named "DeleteFiles", an instance of the controller.
	/// </summary>
	public class CommandDeleteFilesContext : DefaultCommandContext
	{
		///<summary>
		///  Constructor
		///</summary>
		public CommandDeleteFilesContext(object control, AbstractEvents eventType, Controller controller) : base(control, eventType, controller)
		{
		}
		///<summary>
		///  Returns true if the command is runnable
		///</summary>
		public override bool Enabled(bool commandRunnable)
		{
			// Delete is disabled inside the trash, and while a document name is being edited so
			// the key press is not taken for a delete.
			return (this.m_controller.OneFileAtLeastIsSelected &&
					this.m_controller.SelectedFolderIsNotTrash &&
					!this.m_controller.RenamingDocument);
		}
	}

	///<summary>
	///  The command named "DeleteFolders"
	///</summary>
	public class CommandDeleteFolders : AbstractCommand
	{
		///<summary>
		///  Controler instance
		///</summary>
		protected Controller m_controller = null;

		///<summary>
		///  Constructor
		///</summary>
		public CommandDeleteFolders(string commandName, Controller controller) : base(commandName)
		{
			this.m_controller = controller;
		}

		public override void Execute(object sender, EventArgs e)
		{
			this.m_controller.DeleteFolders(this.m_controller.View.FolderPane.SelectedFolderNames);
		}

		public override string ToolTip
		{
			get {return Resources.Manager.GetString("CommandDeleteFoldersToolTip");}
		}
	}

	///<summary>
	///
	///  DefaultCommandContext instanciated for the command named "DeleteFolders", 
	/// an instance of the controler
	///
	///</summary>
	public class CommandDeleteFoldersContext : DefaultCommandContext
	{
		///<summary>
		///  Constructor
		///</summary>
		public CommandDeleteFoldersContext(object control, AbstractEvents eventType, Controller controller) : base(control, eventType, controller)
		{
		}
		/// <summary>
		/// Checks whether the context is enabled
		/// </summary>
		public override bool Enabled(bool commandRunnable)
		{
			// Folders cannot be deleted while a folder name is being edited, and only custom
			// folders may be deleted.
			return (this.m_controller.SelectedFoldersAreCustomFolders && !this.m_controller.RenamingFolder);
		}
	}

	///<summary>
	///  The command named "DragDocuments", 
	///</summary>
	public class CommandDragDocuments : AbstractCommand
	{
		///<summary>
		///  Controler instance
		///</summary>
		protected Controller m_controller = null;

		///<summary>
		///  Constructor
		///</summary>
		public CommandDragDocuments(string commandName, Controller controller) : base(commandName)
		{
			this.m_controller = controller;
		}

		public override bool Runnable
		{
			get
			{
				// With no selected document there is nothing to pass to DoDragDrop, so the drag
				// command is not run.
				return (this.m_controller.View.SelectedDocumentNames.Length > 0);
			}
		}

		public override void Execute(object sender, EventArgs e)
		{
			// Reset event flags
			this.m_controller.View.FolderPane.DropOccured = false;
			this.m_controller.View.NavigationPane.DropOccured = false;
			// The flags are cleared before the drag starts so that a drop left over from an
			// earlier drag is not taken for this one. DragDropInitiated tells the drop contexts
			// that the documents come from this navigation pane, which changes the default effect
			// from Copy to Move.
			this.m_controller.View.NavigationPane.DragDropInitiated = true;

			// The selection is read once and passed as a string array; the drop contexts only
			// accept data present as string[], so a change to this type disables every document
			// drop target.
			string[] documentsToDrag = this.m_controller.View.SelectedDocumentNames;
			((Control)sender).DoDragDrop(documentsToDrag, DragDropEffects.Move | DragDropEffects.Copy | DragDropEffects.Link | DragDropEffects.Scroll);

			// Reset event flags
			this.m_controller.View.FolderPane.DropOccured = false;
			// DoDragDrop blocks until the drag ends, so this runs after the drop commands have
			// executed; the flags are cleared again so later drags from other sources are not
			// treated as local ones.
			this.m_controller.View.NavigationPane.DropOccured = false;
			this.m_controller.View.NavigationPane.DragDropInitiated = false;
		}
	}

	///<summary>
	/// The command named "DropDocumentsOnFolderPane", an interaction with the 
	/// folder pane as target.
	///</summary>
	public class CommandDropDocumentsOnFolderPane : AbstractCommand
	{
		///<summary>
		///  Controler instance
		///</summary>
		protected Controller m_controller = null;
		///<summary>
		///  Documents currently dragged
		///</summary>
		string[] m_documentNames = null; 
		///<summary>
		///  Folder name on which the documents are dragged
		///</summary>
		string m_recipientFolderName = null;
		///<summary>
		///  Constructor
		///</summary>
		///<param name="commandName">name of the command</param>
		///<param name="controller">instanice of the controller</param>
		public CommandDropDocumentsOnFolderPane(string commandName, Controller controller) : base(commandName)
		{
			this.m_controller = controller;
		}

		public override void SetUp(object commandArgs)
		{
			// Reads the array built by the context's CommandArgs: index 0 holds the dragged
			// document names and index 1 holds the recipient folder.
			this.m_documentNames = (string[])((object[])commandArgs)[0];
			this.m_recipientFolderName = (string)((object[])commandArgs)[1];
		}

		public override void Execute(object sender, EventArgs e)
		{
			// The drop effect decides between copy and move, so this command needs the drag event
			// arguments and cannot run from any other event.
			Check.Require.IsTrue(e is DragEventArgs);
			DragEventArgs dragEventArgs = e as DragEventArgs;

			try
			{
				// Only Copy and Move are handled; the folder pane context never offers Link, so
				// any other effect breaks the precondition below.
				switch(dragEventArgs.Effect)
				{
					case DragDropEffects.Copy:
						this.m_controller.CopyDocuments(this.m_documentNames, this.m_recipientFolderName);
						break;
					
					case DragDropEffects.Move:
						this.m_controller.MoveDocuments(this.m_documentNames, this.m_recipientFolderName);
						break;

					default:
						Check.Require.IsTrue(false, 
							string.Format("DragDropEffects unforcast '{0}'", dragEventArgs.Effect));
						break;
				}
			}
			finally
			{
				// The finally block clears the hover highlight and marks the drop as done even
				// when the copy or move throws, so the pane never stays in a half-dragged state.
				this.m_controller.View.FolderPane.ClearHoverSelection();
				this.m_controller.View.FolderPane.DropOccured = true;
			}
		}
	}

	///<summary>
	/// DefaultCommandContext instanticted for the command named "DropDocumentsOnFolderPane"
	/// the controller instance.
	///</summary>
	public class CommandDropDocumentsOnFolderPaneContext : DefaultCommandContext
	{
		///<summary>
		/// Drag effects
		///</summary>
		private DragDropEffects m_dragEffects = DragDropEffects.None;
		///<summary>
		/// The documents currently draggged.
		///</summary>
		private string[] m_documentNames = null;
		///<summary>
		/// The name of the recipient folder
		///</summary>
		private string m_recipientFolderName = null;
		///<summary>
		///  Constructor
		///</summary>
		///<param name="control">wrapped control</param>
		///<param name="eventType">event type</param>
		///<param name="controller">instance of the controller</param>
		public CommandDropDocumentsOnFolderPaneContext(object control, AbstractEvents eventType, Controller controller) : base(control, eventType, controller)
		{
		}
		///<summary>
		/// Returns true if the command is activated -- a drag effect is defined.
		///</summary>
		///<returns>True if the command is activated</returns>
		public override bool Activated(object sender, EventArgs args)
		{
			// The command fires only when the last DragEnter found string[] data; a drag carrying
			// other data leaves the effect at None and the drop is ignored.
			return (this.m_dragEffects != DragDropEffects.None);
		}
		///<summary>
		///  The method is invoked on the event "drag enter" on the 
		/// FolderPane.
		///</summary>
		///<param name="sender">The sender</param>
		///<param name="e">The event args</param>
		///<returns>The effect of the drag</returns>
		public override DragDropEffects DragEnter(object sender, DragEventArgs e)
		{
			// A new drag over the folder pane clears the flag so that only a drop completed during
			// this drag sets it again.
			this.m_controller.View.FolderPane.DropOccured = false;

			if(!e.Data.GetDataPresent(typeof(string[])))
			{
				return DragDropEffects.None;
			}
			
			this.m_documentNames = (string[])e.Data.GetData(typeof(string[]));
			// The effect is stored here because Activated, called on drop, checks it to decide
			// whether the command runs.
			this.m_dragEffects = this.EffectiveDragDropEffect;
			return this.m_dragEffects;
		}
		///<summary>
		/// The method is invoked on the event "drag over" on the FolderPane
		///</summary>
		///<param name="sender">The sender</param>
		///<param name="e">The event args</param>
		///<returns>The effect of the drag</returns>
		public override DragDropEffects DragOver(object sender, DragEventArgs e)
		{
			if(!e.Data.GetDataPresent(typeof(string[])))
			{
				return DragDropEffects.None;
			}

			this.m_dragEffects = this.EffectiveDragDropEffect;

			// The recipient is taken from the pointer position on every move, so at drop time
			// CommandArgs holds the last folder hovered.
			this.m_recipientFolderName = this.m_controller.View.FolderPane.GetHoveredFolderName(new Point(e.X, e.Y));
			
			// Documents may be dropped only on custom folders or on the trash; main folders and
			// the repository reject the drop.
			if(!Folder.IsCustomFolder(this.m_recipientFolderName) && !Folder.IsTrashFolder(this.m_recipientFolderName))
			{
				return DragDropEffects.None;
			}

			// This assumes the folder pane has at least one selected folder: the documents being
			// dragged are taken to come from the first selected folder. PathServices.Compare
			// returns 0 for equal paths.
			bool isFromSameFolder = 
				PathServices.Compare(this.m_controller.View.FolderPane.SelectedFolderNames[0], this.m_recipientFolderName) == 0;

			// Moving documents into the folder they already sit in is refused, but copying them
			// there is still allowed.
			if(isFromSameFolder && this.m_dragEffects == DragDropEffects.Move)
			{
				return DragDropEffects.None;
			}

			// Whatever the modifier keys, a drop on the trash is always a move, so the documents
			// leave their source folder.
			if(Folder.IsTrashFolder(this.m_recipientFolderName) && this.m_dragEffects != DragDropEffects.None)
			{
				return DragDropEffects.Move;
			}

			return this.m_dragEffects;
		}

		public override void DragLeave(object sender, EventArgs e)
		{
			this.m_controller.View.FolderPane.ClearHoverSelection();
		}
		/// <summary>
		/// The command argument
		/// </summary>
		public override object CommandArgs
		{
			get
			{
				// The array order, documents first and recipient second, must match the order read
				// by SetUp in CommandDropDocumentsOnFolderPane.
				return new object[]{this.m_documentNames, this.m_recipientFolderName};
			}
		}
		/// <summary>
		/// The effecitive drag drop effect
		/// </summary>
		protected DragDropEffects EffectiveDragDropEffect
		{
			get
			{
				// The defaults differ by origin: documents dragged from this program's navigation
				// pane move unless Ctrl is held, and documents from elsewhere copy unless Shift is
				// held. The tests use equality, so a second modifier held with Ctrl or Shift gives
				// the default effect.
				if(this.m_controller.View.NavigationPane.DragDropInitiated)
				{
					if(Control.ModifierKeys == Keys.Control )
					{
						return DragDropEffects.Copy;
					}
					else
					{
						return DragDropEffects.Move;
					}
				}
				else
				{
					if(Control.ModifierKeys == Keys.Shift)
					{					
						return DragDropEffects.Move;
					}
					else
					{
						return DragDropEffects.Copy;
					}
				}
			}
		}
	}

	///<summary>
	/// The command named "DropDocumentsOnNavigationPane", an commande interaction with the 
	/// navigation pane as target.
	///</summary>
	public class CommandDropDocumentsOnNavigationPane : AbstractCommand
	{
		///<summary>
		///  Controler instance
		///</summary>
		protected Controller m_controller = null;
		///<summary>
		///  document names involved
		///</summary>
		private string[] m_documentNames = null;
		///<summary>
		/// Recipient document name
		///</summary>
		private string m_recipientDocumentName = null;

		///<summary>
		///  Constructor
		///</summary>
		///<param name="commandName">Name of the command</param>
		///<param name="controller">Refernece on the controller</param>
		public CommandDropDocumentsOnNavigationPane(string commandName, Controller controller) : base(commandName)
		{
			this.m_controller = controller;
		}
		/// <summary>
		/// Reads the standard argument list
		/// </summary>
		/// <param name="commandArgs">The dragged document names and the recipient document name</param>
		public override void SetUp(object commandArgs)
		{
			// Index 0 holds the dragged document names and index 1 holds the hovered recipient
			// document, in the order built by the navigation pane context.
			this.m_documentNames = (string[])((object[])commandArgs)[0];
			this.m_recipientDocumentName = (string)((object[])commandArgs)[1];
		}

		public override void Execute(object sender, EventArgs e)
		{
			try
			{
				// With the option set, the user chooses how the documents are grouped in a dialog;
				// otherwise they are grouped into the recipient without asking.
				if(this.m_controller.DocumentGroupingView.AskMeWhereToGroup)
				{
					this.m_controller.ShowDocumentGroupingView(this.m_documentNames, this.m_recipientDocumentName);
				}
				else
				{
					this.m_controller.GroupSilently(this.m_documentNames, this.m_recipientDocumentName);
				}
			}
			finally
			{
				// Cleanup runs even if grouping fails, so the hover highlight is always removed
				// and the drop is recorded.
				this.m_controller.View.NavigationPane.ClearHoverSelection();
				this.m_controller.View.NavigationPane.DropOccured = true;
			}
		}
	}

	///<summary>
	/// DefaultCommandContext instanticted for the command named "DropDocumentsOnNavigationPane"
	/// It wrap the controller instance.
	///</summary>
	public class CommandDropDocumentsOnNavigationPaneContext : DefaultCommandContext
	{
		///<summary>
		/// Drag effects
		///</summary>
		private DragDropEffects m_dragEffects = DragDropEffects.None;
		///<summary>
		/// The documents currently draggged.
		///</summary>
		private string[] m_documentNames = null;
		///<summary>
		/// The name of the recipient document
		///</summary>
		private string m_recipientDocumentName = null;

		///<summary>
		///  Constructor
		///</summary>
		///<param name="control">wrapped control</param>
		///<param name="eventType">event type</param>
		///<param name="controller">instance of the controller</param>
		public CommandDropDocumentsOnNavigationPaneContext(object control, AbstractEvents eventType, Controller controller) : base(control, eventType, controller)
		{
		}

		/// <summary>
		///  The method is invoked on the event "drag enter" on the 
		/// NavigationPane.
		/// </summary>
		/// <param name="sender">The sender</param>
		/// <param name="e">The event args</param>
		/// <returns>The effect of the drag</returns>
		public override DragDropEffects DragEnter(object sender, DragEventArgs e)
		{
			this.m_controller.View.NavigationPane.DropOccured = false;

			if(!e.Data.GetDataPresent(typeof(string[])))
			{
				return DragDropEffects.None;
			}
			
			this.m_documentNames = (string[])e.Data.GetData(typeof(string[]));
			this.m_dragEffects = this.EffectiveDragDropEffect;

			return this.m_dragEffects;
		}

		/// <summary>
		/// The method is invoked on the event "drag over" on the NavigationPane
		/// </summary>
		/// <param name="sender">The sender</param>
		/// <param name="e">The event args</param>
		/// <returns>The effect of the drag</returns>
		public override DragDropEffects DragOver(object sender, DragEventArgs e)
		{
			if(!e.Data.GetDataPresent(typeof(string[])))
			{
				return DragDropEffects.None;
			}

			// The names are read from the drag data again on each move because DragEnter may have
			// stored a different array.
			string[] documentNames = (string[])e.Data.GetData(typeof(string[]));
			ArrayList documentList = new ArrayList(documentNames);

			this.m_dragEffects = this.EffectiveDragDropEffect;
			this.m_recipientDocumentName = this.m_controller.View.NavigationPane.GetHoveredDocumentName(new Point(e.X, e.Y));

			// GetHoveredDocumentName gives an empty string when no document is under the pointer.
			// A document cannot be grouped into itself, so a recipient that is one of the dragged
			// documents is refused.
			bool commandEnabled = this.m_recipientDocumentName != string.Empty &&
				!documentList.Contains(this.m_recipientDocumentName);

			// Documents in the trash cannot receive other documents.
			commandEnabled = commandEnabled && !this.m_controller.View.DocumentPreview.IsInTrashFolder(this.m_recipientDocumentName);

			if(!commandEnabled)
			{
				return DragDropEffects.None;
			}

			return this.m_dragEffects;
		}

		public override void DragLeave(object sender, EventArgs e)
		{
			this.m_controller.View.NavigationPane.ClearHoverSelection();
		}

		/// <summary>
		/// The command arguments
		/// </summary>
		public override object CommandArgs
		{
			get
			{
				return new object[]{this.m_documentNames, this.m_recipientDocumentName};
			}
		}
		/// <summary>
		/// The effective drag drop effect
		/// </summary>
		protected DragDropEffects EffectiveDragDropEffect
		{
			get
			{
				if(this.m_controller.View.NavigationPane.DragDropInitiated)
				{
					// Documents can be grouped only when they are dragged from this program's own
					// navigation pane; drags from other sources get None and are rejected.
					return DragDropEffects.Link;
				}
				return DragDropEffects.None;
			}
		}
	}

	///<summary>
	/// The command named "DropPagesOnFolderPane", an interaction with the folder pane as target.
	///</summary>
	public class CommandDropPagesOnFolderPane : AbstractCommand
	{
		///<summary>
		///  Controler instance
		///</summary>
		protected Controller m_controller = null;
		///<summary>
		///  Pages currently dragged
		///</summary>
		private Page[] m_pages = null;
		///<summary>
		///  Name of the recipient Folder
		///</summary>
		private string m_recipientFolderName = null;

		///<summary>
		///  Constructor
		///</summary>
		///<param name="commandName">name of the command</param>
		///<param name="controller">controller of the controller</param>
		public CommandDropPagesOnFolderPane(string commandName, Controller controller) : base(commandName)
		{
			this.m_controller = controller;
		}

		public override void SetUp(object commandArgs)
		{
			// The pages come wrapped in DraggedPages because the drag data is looked up by that
			// type; CommandArgs wraps them again so this cast matches.
			this.m_pages = ((DraggedPages)((object[])commandArgs)[0]).Pages;
			this.m_recipientFolderName = (string)((object[])commandArgs)[1];
		}

		public override void Execute(object sender, EventArgs e)
		{
			// Both fields are set only by SetUp, so these checks fail if Execute is called without
			// it.
			Check.Require.IsTrue(this.m_pages != null, "m_pages", typeof(ArgumentNullException));
			Check.Require.IsTrue(this.m_recipientFolderName != null, "m_recipientFolderName", typeof(ArgumentNullException));

			try
			{
				// Dropping pages on a folder creates a new document there from those pages; the
				// source document is left as it is.
				this.m_controller.CreateNewDocumentWithPages(this.m_pages, this.m_recipientFolderName);
			}
			finally
			{
				this.m_controller.View.FolderPane.ClearHoverSelection();
			}
		}
	}

	///<summary>
	/// DefaultCommandContext instanticted for the command named "DropPagesOnFolderPane",
	/// an instance of the controller.
	///</summary>
	public class CommandDropPagesOnFolderPaneContext : DefaultCommandContext
	{
		///<summary>
		/// Drag effects
		///</summary>
		private DragDropEffects m_dragEffects = DragDropEffects.None;
		///<summary>
		///  Pages currently dragged
		///</summary>
		private Page[] m_pages = null;
		///<summary>
		///  Name of the recipient folder
		///</summary>
		private string m_recipientFolderName = null;
		///<summary>
		///  Constructor
		///</summary>
		///<param name="control">wrapped control</param>
		///<param name="eventType">event type</param>
		///<param name="controller">instance of the controller</param>
		public CommandDropPagesOnFolderPaneContext(object control, AbstractEvents eventType, Controller controller) : base(control, eventType, controller)
		{
		}

		public override DragDropEffects DragEnter(object sender, DragEventArgs e)
		{
			this.m_controller.View.FolderPane.DropOccured = false;

			if(!e.Data.GetDataPresent(typeof(DraggedPages)))
			{
				return DragDropEffects.None;
			}
			
			this.m_pages = ((DraggedPages)e.Data.GetData(typeof(DraggedPages))).Pages;
			this.m_dragEffects = this.EffectiveDragDropEffect;

			return this.m_dragEffects;
		}

		public override bool Activated(object sender, EventArgs args)
		{
			return (this.m_dragEffects != DragDropEffects.None);
		}

		public override DragDropEffects DragOver(object sender, DragEventArgs e)
		{
			if(!e.Data.GetDataPresent(typeof(DraggedPages)))
			{
				return DragDropEffects.None;
			}

			this.m_dragEffects = this.EffectiveDragDropEffect;

			this.m_recipientFolderName = this.m_controller.View.FolderPane.GetHoveredFolderName(new Point(e.X, e.Y));

			// Pages may only create documents in custom folders; unlike documents, they cannot be
			// dropped on the trash.
			if(!Folder.IsCustomFolder(this.m_recipientFolderName))
			{
				return DragDropEffects.None;
			}

			return this.m_dragEffects;
		}

		public override void DragLeave(object sender, EventArgs e)
		{
			this.m_controller.View.FolderPane.ClearHoverSelection();
		}
		/// <summary>
		/// Standard argument list
		/// </summary>
		public override object CommandArgs
		{
			get
			{
				return new object[]{new DraggedPages(this.m_pages), this.m_recipientFolderName};
			}
		}
		/// <summary>
		/// The'effective drag drop effect
		/// </summary>
		protected DragDropEffects EffectiveDragDropEffect
		{
			get
			{
				// Pages are always copied, whatever modifier keys are held, so the drop never
				// removes pages from their source.
				return DragDropEffects.Copy;
			}
		}
	}

	///<summary>
	/// The command named "DropPagesOnNavigationPane", an interaction with the navigation pane as target.
	///</summary>
	public class CommandDropPagesOnNavigationPane : AbstractCommand
	{
		///<summary>
		///  Controler instance
		///</summary>
		protected Controller m_controller = null;
		///<summary>
		///  Pages currently dragged
		///</summary>
		private Page[] m_pages = null;
		///<summary>
		///  Name of the recipient document
		///</summary>
		private string m_recipientFileName = null;
		///<summary>
		///  Constructor
		///</summary>
		///<param name="commandName">name of the command</param>
		///<param name="controller">controller of the controller</param>
		public CommandDropPagesOnNavigationPane(string commandName, Controller controller) : base(commandName)
		{
			this.m_controller = controller;
		}

		public override void SetUp(object commandArgs)
		{
			this.m_pages = ((DraggedPages)((object[])commandArgs)[0]).Pages;
			this.m_recipientFileName = (string)((object[])commandArgs)[1];
		}

		public override void Execute(object sender, EventArgs e)
		{
			Check.Require.IsTrue(this.m_pages != null, "m_pages", typeof(ArgumentNullException));
			Check.Require.IsTrue(this.m_recipientFileName != null, "m_recipientFileName", typeof(ArgumentNullException));

			try
			{
				// The dropped pages are added to the existing hovered document.
				this.m_controller.AddPagesToFile(this.m_pages, this.m_recipientFileName);
			}
			finally
			{
				this.m_controller.View.NavigationPane.ClearHoverSelection();
			}
		}
	}

	///<summary>
	/// DefaultCommandContext instanticted for the command named "DropPagesOnNavigationPane", 
	/// wrapped on the controller instance.
	///</summary>
	public class CommandDropPagesOnNavigationPaneContext : DefaultCommandContext
	{
		///<summary>
		/// Drag effects
		///</summary>
		private DragDropEffects m_dragEffects = DragDropEffects.None;
		///<summary>
		/// Pages currently dragged
		///</summary>
		private Page[] m_pages = null;
		///<summary>
		///  Name of the recipient document
		///</summary>
		private string m_recipientFileName = null;
		///<summary>
		///  Constructor
		///</summary>
		///<param name="control">wrapped control</param>
		///<param name="eventType">event type</param>
		///<param name="controller">instance of the controller</param>
		public CommandDropPagesOnNavigationPaneContext(object control, AbstractEvents eventType, Controller controller) : base(control, eventType, controller)
		{
		}

		public override DragDropEffects DragEnter(object sender, DragEventArgs e)
		{
			// This clears the folder pane flag, not the navigation pane one, even though this
			// context belongs to the navigation pane.
			m_controller.View.FolderPane.DropOccured = false;

			if(!e.Data.GetDataPresent(typeof(DraggedPages)))
			{
				return DragDropEffects.None;
			}
			
			this.m_pages = ((DraggedPages)e.Data.GetData(typeof(DraggedPages))).Pages;
			this.m_dragEffects = this.EffectiveDragDropEffect;

			return this.m_dragEffects;
		}

		public override bool Activated(object sender, EventArgs args)
		{
			return (this.m_dragEffects != DragDropEffects.None);
		}

		public override DragDropEffects DragOver(object sender, DragEventArgs e)
		{
			if(!e.Data.GetDataPresent(typeof(DraggedPages)))
			{
				return DragDropEffects.None;
			}

			this.m_dragEffects = this.EffectiveDragDropEffect;

			this.m_recipientFileName = this.m_controller.View.NavigationPane.GetHoveredDocumentName(new Point(e.X, e.Y));

			// An empty name means no document is under the pointer; the pages also cannot be added
			// to a document in the trash.
			bool commandEnabled = this.m_recipientFileName != string.Empty;

			commandEnabled = commandEnabled && !this.m_controller.View.DocumentPreview.IsInTrashFolder(this.m_recipientFileName);

			if(!commandEnabled)
			{
				return DragDropEffects.None;
			}

			return this.m_dragEffects;
		}

		public override void DragLeave(object sender, EventArgs e)
		{
			// The highlight cleared here is the folder pane's one, while DragOver sets the
			// recipient from the navigation pane.
			this.m_controller.View.FolderPane.ClearHoverSelection();
		}

		/// <summary>
		/// Standard argument
		/// </summary>
		public override object CommandArgs
		{
			get
			{
				return new object[]{new DraggedPages(this.m_pages), this.m_recipientFileName};
			}
		}
		/// <summary>
		/// The effective drag drop effect.
		/// </summary>
		protected DragDropEffects EffectiveDragDropEffect
		{
			get
			{
				return DragDropEffects.Copy;
			}
		}
	}

	///<summary>
	///  The command named "EmptyTrash", 
	/// an instance of the controler
	///</summary>
	public class CommandEmptyTrash : AbstractCommand
	{
		///<summary>
		///  Controler instance
		///</summary>
		protected Controller m_controller = null;

		///<summary>
		///  Constructor
		///</summary>
		public CommandEmptyTrash(string commandName, Controller controller) : base(commandName)
		{
			this.m_controller = controller;
		}

		public override void Execute(object sender, EventArgs e)
		{
			this.m_controller.EmptyTrash();
		}

		public override string ToolTip
		{
			get {return Resources.Manager.GetString("CommandEmptyTrashToolTip");}
		}
	}

	///<summary>
	///  DefaultCommandContext instanciated for the command named "EmptyTrash", 
	/// an instance of the controller.
	///</summary>
	public class CommandEmptyTrashContext : DefaultCommandContext
	{
		public CommandEmptyTrashContext(object control, AbstractEvents eventType, Controller controller) : base(control, eventType, controller)
		{
		}

		/// <summary>
		/// Checks whether the command is runnable
		/// </summary>
		public override bool Enabled(bool commandRunnable)
		{
			// Emptying is offered only when the trash holds something.
			return (this.m_controller.TrashIsNotEmpty);
		}
	}

	///<summary>
	///  DefaultCommandContext instanciated for the command named "EmptyTrash", 
	/// an instance of the controller when it is implemented from the contextual 
	/// menu over the folder pane.
	///</summary>
	public class CommandEmptyTrashFromContextualMenuContext : DefaultCommandContext
	{
		///<summary>
		/// Constructor
		///</summary>
		///<param name="control">Wrapped control</param>
		///<param name="eventType">event type</param>
		///<param name="controller">controller instance</param>
		public CommandEmptyTrashFromContextualMenuContext(object control, AbstractEvents eventType, Controller controller) : base(control, eventType, controller)
		{
		}
		///<summary>
		///  Returns true if the command is runnable.
		///</summary>
		public override bool Enabled(bool commandRunnable)
		{
			// From the folder pane menu, emptying the trash also requires the trash folder to be
			// the one selected, unlike the main command context.
			return (this.m_controller.SelectedFolderIsTrash && this.m_controller.TrashIsNotEmpty);
		}
		/// <summary>
		/// Returns the tool tip target
		/// </summary>
		public override object ToolTipTarget
		{
			get
			{
				return this.m_controller.View.ContextualHelpPanel;
			}
		}
	}

	///<summary>
	/// The command named "EndRenameDocument"
	///</summary>
	public class CommandEndRenameDocument : AbstractCommand
	{
		///<summary>
		///  Controler instance
		///</summary>
		protected Controller m_controller = null;
		///<summary>
		///  Constructor
		///</summary>
		///<param name="commandName">Name of the command</param>
		///<param name="controller">Reference on the controller</param>
		public CommandEndRenameDocument(string commandName, Controller controller) : base(commandName)
		{
			this.m_controller = controller;
		}
		/// <summary>
		/// Executes the command on if a "NotificationEventArgs" object is 
		/// give as an argument.
		/// </summary>
		/// <param name="sender">The sender</param>
		/// <param name="e">The command's argument</param>
		public override void Execute(object sender, EventArgs e)
		{
			Check.Require.IsTrue(e is NotificationEventArgs);

			NotificationEventArgs notificationEventArgs = e as NotificationEventArgs;
			object dataAsObject = notificationEventArgs.Data;
			object[] data = dataAsObject as object[];

			// The notification data is expected to be an array of the list view, its label edit
			// arguments and the document being renamed, in that order.
			ListView listView = (ListView)data[0];
			LabelEditEventArgs labelEditEventArgs = (LabelEditEventArgs)data[1];
			Document document = (Document)data[2];

			// A null label means the user ended the edit without changing the text, so the edit is
			// cancelled and nothing is renamed.
			if(labelEditEventArgs.Label == null)
			{
				labelEditEventArgs.CancelEdit = true;
				return;
			}

			// MakeFileNameValid returns null when the typed name cannot be turned into a valid
			// file name; the label then keeps its old text.
			string fileName = m_controller.MakeFileNameValid(labelEditEventArgs.Label);

			if(fileName == null)
			{
				labelEditEventArgs.CancelEdit = true;
				return;
			}

			// Only the file name changes; the document stays in its current directory. For example
			// "C:\Docs\a.pen" renamed to "b.pen" gives "C:\Docs\b.pen".
			string newFullName = Path.GetDirectoryName(document.Name) +
				Path.DirectorySeparatorChar +
				fileName;

			// If the rename fails, cancelling the edit puts the old label back so the list stays
			// in step with the files on disk.
			if(!this.m_controller.AttemptRenameFile(document, newFullName))
			{
				labelEditEventArgs.CancelEdit = true;
				return;
			}
		}
	}
	///<summary>
	///  DefaultCommandContext instanciated for the command named "EndRenameDocument", 
	/// wrapping an instance of the controller.
	///</summary>
	public class CommandEndRenameDocumentContext : DefaultCommandContext
	{
		///<summary>
		///  Constructor
		///</summary>
		///<param name="control">wrapped control</param>
		///<param name="eventType">event type</param>
		///<param name="controller">instance of the controller</param>
		public CommandEndRenameDocumentContext(object control, AbstractEvents eventType, Controller controller) : base(control, eventType, controller)
		{
		}
		///<summary>
		///  Returns true if the command is enabled.
		///</summary>
		public override bool Enabled(bool commandRunnable)
		{
			// The command is always enabled, so ending an edit is never blocked; each check is
			// made in Execute.
			return true;
		}
	}

	///<summary>
	/// The command named "EndRenameFolder"
	///</summary>
	public class CommandEndRenameFolder : AbstractCommand
	{
		///<summary>
		///  Controler instance
		///</summary>
		protected Controller m_controller = null;
		///<summary>
		///  Constructor
		///</summary>
		///<param name="commandName">Name of the command</param>
		///<param name="controller">Reference on the controller</param>
		public CommandEndRenameFolder(string commandName, Controller controller) : base(commandName)
		{
			this.m_controller = controller;
		}
		///<summary>
		/// Executes the command.
		///</summary>
		///<param name="sender">Sender</param>
		///<param name="e">The command argument</param>
		public override void Execute(object sender, EventArgs e)
		{
			Check.Require.IsTrue(e is NotificationEventArgs);

			NotificationEventArgs notificationEventArgs = e as NotificationEventArgs;
			object dataAsObject = notificationEventArgs.Data;
			object[] data = dataAsObject as object[];

			Folder folder = (Folder)data[0];
			
			// Folders can be renamed from a list view or a tree view, which send different edit
			// argument types; both branches below follow the same steps.
			Check.Require.IsTrue(data[1] is LabelEditEventArgs || data[1] is NodeLabelEditEventArgs);

			if(data[1] is LabelEditEventArgs)
			{
				LabelEditEventArgs labelEditEventArgs = data[1] as LabelEditEventArgs;

				if(labelEditEventArgs.Label == null)
				{
					labelEditEventArgs.CancelEdit = true;
					return;
				}

				// Leading and trailing spaces are trimmed before validation and before the new
				// path is built, so "  Notes " becomes "Notes". Mono's list view label editor keeps
				// the newline of the Return that ends the edit, at the caret: it is dropped.
				if(!this.ValidateFolderName(labelEditEventArgs.Label.Replace("\n", "").Trim(' ')))
				{
					labelEditEventArgs.CancelEdit = true;
					return;
				}

				string newFullName = Path.GetDirectoryName(folder.Name) +
					Path.DirectorySeparatorChar +
					labelEditEventArgs.Label.Replace("\n", "").Trim(' ');

				// CancelEdit is the inverse of the rename result: a refused rename restores the
				// old label.
				labelEditEventArgs.CancelEdit = !this.m_controller.AttemptRenameFolder(folder, newFullName);
			}
			else
			{
				NodeLabelEditEventArgs nodeLabelEditEventArgs = data[1] as NodeLabelEditEventArgs;

				if(nodeLabelEditEventArgs.Label == null)
				{
					nodeLabelEditEventArgs.CancelEdit = true;
					return;
				}

				if(!this.ValidateFolderName(nodeLabelEditEventArgs.Label.Trim(' ')))
				{
					nodeLabelEditEventArgs.CancelEdit = true;
					return;
				}

				string newFullName = Path.GetDirectoryName(folder.Name) +
					Path.DirectorySeparatorChar +
					nodeLabelEditEventArgs.Label.Trim(' ');

				nodeLabelEditEventArgs.CancelEdit = !this.m_controller.AttemptRenameFolder(folder, newFullName);
			}
		}
		///<summary>
		/// Validates that folder name is actually a valid name
		/// in the file system. 
		///</summary>
		///<param name="name">the name</param>
		///<returns>True if the name is valid</returns>
		private bool ValidateFolderName(string name)
		{
			// An empty name, including one made only of spaces, is refused with its own message
			// before the character check runs.
			if(name.Length == 0)
			{				
				MessageBox.Show(
					string.Format(
						Resources.Manager.GetString("ErrorRenamingFolderMessage"), 
						name,
						Resources.Manager.GetString("ReasonEmptyName")),
						Resources.Manager.GetString("ErrorRenamingWindowTitle"), 
					MessageBoxButtons.OK, 
					MessageBoxIcon.Error);

				return false;
			}
			else if(!PathServices.IsNameValid(name))
			{					
				MessageBox.Show(
					string.Format(
						Resources.Manager.GetString("ErrorRenamingFolderMessage"), 
						name,					
						Resources.Manager.GetString("ReasonInvalidCharsInName")), 
					Resources.Manager.GetString("ErrorRenamingWindowTitle"), 
					MessageBoxButtons.OK, 
					MessageBoxIcon.Error);

				return false;
			}

			return true;
		}
	}
}
