using System;
using System.IO;
using System.Text;
using System.Drawing;
using System.Windows.Forms;
using System.Reflection;
using System.Threading;
using System.Resources;
using System.Globalization;
using System.Collections;
using Microsoft.Win32; 

using Calbelia.Pen.PlugIns;
using Calbelia.Pen.PlugIns.Exceptions;
using Calbelia.CommandManagement;
using Calbelia.CommandManagement.Events;
using System.Runtime.Serialization;

namespace Calbelia.Pen.PlugIns.Business
{
	/// <summary>
	/// Provides method and property to load, initialize and unload all available plugins
	/// </summary>
	/// 
	
	[Serializable]
	public class PluginFactory: ISerializable
	{
		 
		/// <summary>
		/// Version string passed to each plugin's IsCurrentVersionSupported; a plugin that rejects
		/// it is dropped by Initialize.
		/// </summary>
		private const string		IO_VERSION         = "2.0.0";
		private const string		MENU_SEPARATOR     = "-";
        
		/// <summary>
		/// Holds the assembly only while Initialize runs; the finally block there resets it to
		/// null.
		/// </summary>
		private Assembly			m_assemblyLoader;
		/// <summary>
		/// Maps each action's display text to its PluginItem. Several items can point to the same
		/// IPenActions instance when one plugin exposes several actions.
		/// </summary>
		private Hashtable			m_pluginList       = new Hashtable();
		/// <summary>
		/// After GetActionToolbar this is the toolbar's own ImageList, not the empty list created
		/// here.
		/// </summary>
		private ImageList			m_imageList        = new ImageList();
		private ToolBar             m_parentToolBar    = null;
		private MenuItem			m_parentMenu       = null;
		private ContextMenu			m_parentContextMenu= null;
        
		private IPenProps			m_penProps		   = null;
		
		/// <summary>
		/// Start and end positions of the block of items this factory inserted into each host
		/// control. The start is the index passed in; the end is the index after the last inserted
		/// item.
		/// </summary>
		private int					m_menuStartIndex    = 0;
		private int					m_menuEndIndex      = 0;
		private int					m_contextStartIndex = 0;
		private int					m_contextEndIndex   = 0;
		private int					m_toolbarStartIndex = 0;
		private int					m_toolbarEndIndex   = 0;
		
		private MenuItem			m_defaultMenuEmail;
		private MenuItem			m_defaultContextEmail;
		private ToolBarButton		m_defaultBarEmail;

		private MenuItem			m_defaultMenuCalendar;
		private MenuItem			m_defaultContextCalendar;
		private ToolBarButton		m_defaultBarCalendar;

		private MenuItem			m_defaultMenuTodo;
		private MenuItem			m_defaultContextTodo;
		private ToolBarButton		m_defaultBarTodo;
        
		private int					m_countEmailPlugins      = 0;
		private int					m_countCalendarPlugins   = 0;
		private int					m_countTodoPlugins       = 0;
		/// <summary>
		/// Copy of the table's values ordered by PluginIdComparer. Set only when at least one
		/// action loaded; the menu builders and GetActionText enumerate it.
		/// </summary>
		private Array				m_sortedPlugins          = null;
		/// <summary>
		/// Status bar panel handed in by the last menu or context menu builder call, exposed
		/// through ContextualStatusBarPanel.
		/// </summary>
		private StatusBarPanel		m_contextualStatusBarPanel = null;


		#region Constructor
		/// <summary>
		/// Constructs the Callout plugin loader object
		/// </summary>
		public PluginFactory(IPenProps activePenDocument)
		{
			// Source of the parent window and of the data passed to plugin actions.
			m_penProps = activePenDocument;
            
		}
		/// <summary>
		/// Restores the action table from a serialization stream
		/// </summary>
		protected PluginFactory(SerializationInfo info, StreamingContext context)
		{
			// Only the plugin table is restored; m_penProps and the sorted array stay unset.
			Deserialize(info, context);
		}
		~PluginFactory()
		{
			System.GC.Collect(System.GC.MaxGeneration);
		}

		public IPenProps PenProps
		{
			get {return m_penProps;}
		}

		/// <summary>
		/// Process-wide command registry. All menu, context menu and toolbar items register against
		/// this same instance.
		/// </summary>
		public Calbelia.CommandManagement.CommandManager CommandManager
		{
			get {return Calbelia.CommandManagement.CommandManager.Instance;}
		}

		/// <summary>
		/// Adds the command only if its name is not yet registered, so the first command object
		/// with a given name stays in use.
		/// </summary>
		private void AddCommand(AbstractCommand command)
		{
			if (!CommandManager.Commands.Contains(command.CommandName))
				CommandManager.Commands.Add(command);
		}

		private AbstractCommand GetCommand(string commandName)
		{
			return CommandManager.Commands[commandName];
		}

		public StatusBarPanel ContextualStatusBarPanel
		{
			get {return m_contextualStatusBarPanel;}
		}

		public void RefreshUserInterface()
		{
			CommandManager.RefreshUserInterface();
		}
		#endregion
		
		#region Plugins

		/// <summary>
		/// True once any action has been added. The table is empty before loading and after
		/// ReLoadAllPlugins clears it.
		/// </summary>
		public bool IsPluginsLoaded()
		{
			return !(m_pluginList.Count == 0);
		}
        
		private enum Commands
		{
			Email = 0,
			Todo = 1,
			Calendar = 2,
			Other = 3
		}
		/// <summary>
		/// Does nothing when actions are already loaded; use ReLoadAllPlugins to rebuild.
		/// </summary>
		public void LoadAllPlugins()
		{
			try
			{
				if (!this.IsPluginsLoaded())
				{
					string[] registeredPlugins = Configuration.RegisteredPlugins;
					foreach(string pluginClass in registeredPlugins)
					{
						// Each plugin is loaded in its own try block, so a missing file, a bad
						// class or a duplicate action text skips that plugin and the loop goes on
						// with the next one.
						try
						{
							
							string pluginLocation = Configuration.GetPluginLocation(pluginClass);
							// Returns null when the file is absent, the class is not found or the
							// version is rejected; in those cases nothing is added.
							IPenActions penActions = Initialize(pluginClass, pluginLocation);		
							if (penActions != null)
							{
								PopulatePlugins(penActions, pluginClass, pluginLocation);
							}
						}
						catch (System.Exception)
						{
							//ignore failload plugin
						}
					}
					//sort it
					try
					{
						// Copies the table's values into an array and sorts it so the menus and
						// toolbar list actions in comparer order, not in Hashtable order. A
						// failure here is swallowed and leaves m_sortedPlugins unchanged.
						if (this.IsPluginsLoaded())
						{
							m_sortedPlugins = Array.CreateInstance(typeof(PluginItem), m_pluginList.Count);
							m_pluginList.Values.CopyTo(m_sortedPlugins, 0);
							Array.Sort(m_sortedPlugins, new PluginIdComparer());
						}
					}
					catch(System.Exception)
					{
					}
				}
			}
			catch (System.Exception exception)
			{
				// Only errors outside the per-plugin blocks reach this handler, for example a
				// failure while reading the registered plugin list.
				string expMessage = Resources.Manager.GetString("PlugIns", "PluginLoadException");
				throw new PluginLoadException(expMessage, exception);
			}
		}
				
		/// <summary>
		/// Reload plugins
		/// </summary>
		public void ReLoadAllPlugins()
		{
			// Emptying the table first makes IsPluginsLoaded false; without this, LoadAllPlugins
			// would return at once.
			m_pluginList.Clear();
			LoadAllPlugins();
		}
		/// <summary>
		/// Initializes the plugin class instance through reflection
		/// </summary>
		/// <returns>an instance of the plugin class name</returns>
		public IPenActions Initialize(string pluginClass, string pluginLocation)
		{
			// Creates a fresh plugin instance each time it is called; the instance is not stored
			// in the table here.
			IPenActions penActions = null;
			try
			{
				FileInfo pluginDLLInfo = new FileInfo(pluginLocation);
				// A missing file is not an error: the method returns null.
				if (pluginDLLInfo.Exists)
				{
					m_assemblyLoader = Assembly.LoadFrom(pluginLocation);
					// Assembly.CreateInstance returns null when the type is not found. If the type
					// does not implement IPenActions, the cast throws and the error is wrapped in
					// PluginLoadException.
					penActions = (IPenActions) m_assemblyLoader.CreateInstance(pluginClass);
					// Drops the instance if it does not support IO_VERSION, so the caller gets
					// null.
					if (penActions != null && !penActions.IsCurrentVersionSupported(IO_VERSION))
						penActions = null;
				}
			}
			catch(System.Exception exception)
			{
				string expMessage = Resources.Manager.GetString("PlugIns","PluginLoadException");
				throw new PluginLoadException(expMessage, exception);
			}
			finally
			{
				m_assemblyLoader = null;
			}
			return penActions;
		}
		
		/// <summary>
		/// Populates the plugin Hashtable and plugin counters
		/// </summary>
		private void PopulatePlugins(IPenActions penActions, string pluginClass, string pluginLocation)
		{
			try
			{
				// Sets the UI culture before the plugin is asked for localized text, image and
				// tooltip, which all read Thread.CurrentThread.CurrentUICulture.
				Configuration.SetCurrentUICulture();
				int  actionCounter = 0;
				IO_ACTIONTYPE[] penActionsCountArray = penActions.ActionCount();
				foreach(IO_ACTIONTYPE ioAction in penActionsCountArray)
				{
					if(penActions.Introspection(ioAction))
					{
						PluginItem pi = new PluginItem();
						pi.ActionID = penActions.ActionID(ioAction, actionCounter);
						pi.ActionItemText = penActions.ActionText(pi.ActionID, Thread.CurrentThread.CurrentUICulture);
						pi.ActionImage = penActions.ActionImage(pi.ActionID, Thread.CurrentThread.CurrentUICulture);
						pi.ActionToolTip = penActions.ActionToolTip(pi.ActionID, Thread.CurrentThread.CurrentUICulture);
						pi.PlugIn = penActions;
						pi.PluginActionType = ioAction;
						pi.PluginClass = pluginClass;
						pi.PluginLocation = pluginLocation;
						// Hashtable.Add throws on a duplicate display text. The exception is
						// wrapped here and then ignored by LoadAllPlugins, so that plugin's
						// remaining actions are skipped while its earlier ones stay in the table.
						m_pluginList.Add(pi.ActionItemText, pi);
						actionCounter++;
						// Counts actions per default category; other action types are only added
						// to the table.
						switch(ioAction)
						{
							case IO_ACTIONTYPE.IO_EXPORT_AS_EMAIL:
								m_countEmailPlugins++;
								break;
							case IO_ACTIONTYPE.IO_EXPORT_AS_CALENDAR:
								m_countCalendarPlugins++;
								break;
							case IO_ACTIONTYPE.IO_EXPORT_AS_TODO:
								m_countTodoPlugins++;
								break;
						}
					}
				}
				if (actionCounter == 0)//does not support IO
					penActions = null;				
			}
			catch(System.Exception exception)
			{
				string expMessage = Resources.Manager.GetString("PlugIns","PluginLoadException");
				throw new PluginLoadException(expMessage, exception);
			}
			
		}	
		/// <summary>
		/// Loads the plugin class and executes the specified action
		/// </summary>
		/// <param name="pluginClass">the plugin class name</param>
		/// <param name="actionId">the action id</param>
		public void LoadAndExecutePlugin(string pluginClass, int actionId)
		{
			// Loads a separate instance by class name, runs one action synchronously with the
			// document's current data, then unloads it. The plugin table is neither read nor
			// changed.
			try
			{
				string pluginLocation = Configuration.GetPluginLocation(pluginClass);
				IPenActions penActions = Initialize(pluginClass, pluginLocation);		
				if (penActions != null)
				{
					penActions.InvokeAction(actionId, m_penProps.ParentWindow, m_penProps.GetData(null), null);
					penActions.UnLoad();
				}
				penActions = null;
			}
			catch(System.Exception exception)
			{
				string expMessage = Resources.Manager.GetString("PlugIns","PluginActionException");
				throw new PluginActionException(expMessage, exception);
			}
		}
	
		#endregion

		#region Serialization implementation
		/// <summary>
		/// Deserialize the plugins [Sync Engine]
		/// </summary>
		/// <param name="info">SerializationInfo object that we will use to get the Factory hashtable</param>
		/// <param name="context">StreamingContext specifying the source of the serializaton stream</param>
		public void Deserialize(SerializationInfo info, StreamingContext context) 
		{
			// Reads back the table written by GetObjectData under the same "PluginFactory" key.
			m_pluginList = (Hashtable)info.GetValue("PluginFactory",typeof(Hashtable)) ;
		}
		/// <summary>
		/// GetObjectData() implements ISerializable
		/// </summary>
		/// <param name="info">SerializationInfo object that we will use to send the Factory hashtable</param>
		/// <param name="context">StreamingContext that describes the destination of the serializaton stream</param>
		public void GetObjectData(SerializationInfo info, StreamingContext context) 
		{
			info.AddValue("PluginFactory", m_pluginList);
		}
		#endregion
		
		#region Support Methods
		/// <summary>
		/// Fills the combo box with the action texts of the given type and returns them. It
		/// preselects the configured default; if the default is not among them, it picks the action
		/// with the lowest ActionID and stores that as the new default.
		/// </summary>
		public string[] GetApps(ComboBox parentCombo, IO_ACTIONTYPE action)
		{
			int defaultIndex			= 0;
			string appText              = string.Empty;
			// Only the three default categories have a stored choice; for any other type appText
			// stays empty and no entry matches it.
			switch(action)
			{
				case IO_ACTIONTYPE.IO_EXPORT_AS_EMAIL:
					appText = Parse(Configuration.ForEmailUse);
					break;
				case IO_ACTIONTYPE.IO_EXPORT_AS_TODO:
					appText = Parse(Configuration.ForToDoUse);
					break;
				case IO_ACTIONTYPE.IO_EXPORT_AS_CALENDAR:
					appText = Parse(Configuration.ForCalendarEntriesUse);
					break;
			}
			// Empty array when nothing is loaded; the combo is still filled, or given the
			// placeholder below.
			string[] appList			= GetActionText(action);
			if (parentCombo != null)
			{
				int lastActionMsid				= int.MaxValue;
				string pluginClass				= string.Empty;
				int actionId					= int.MaxValue;
				IO_ACTIONTYPE actionType		= IO_ACTIONTYPE.IO_EXPORT;
				if (parentCombo != null)
				{
					if (appList != null)
					{
						bool foundAlreadyRegistered = false;
                        
						foreach (string appName in appList)
						{
						
							parentCombo.Items.Add(appName);
							if (appName.CompareTo(appText) == 0)
							{
								defaultIndex = parentCombo.Items.Count - 1;
								foundAlreadyRegistered = true;
							}
							
						}
						// Example: items "A" (id 4) and "B" (id 2) with no match. "A" beats
						// int.MaxValue, so index 0 is selected and saved; then "B" beats 4, so
						// index 1 is selected and saved. The last write, "B", is the stored
						// default.
						if (!foundAlreadyRegistered)
						{
							int searchIndex = 0;
							foreach (string appName in parentCombo.Items)
							{
                                // If a text is not in the table, the ref values keep their
                                // previous contents, so that entry compares with the previous
                                // actionId.
                                GetApplicationInfo(appName, ref pluginClass, ref actionId, ref actionType);
								if (actionId < lastActionMsid)
								{
									lastActionMsid = actionId;
									defaultIndex   = searchIndex;
									SetDefaultApplication(action,appName);
								}
								searchIndex++;
							}
						}
						
						// With no matching actions, a single "NoApplication" entry is shown at
						// index 0. Encode turns that entry into an empty string, which disables
						// the default items.
						if (parentCombo.Items.Count == 0)
							parentCombo.Items.Add(Resources.Manager.GetString("NoApplication"));
						parentCombo.SelectedIndex		= defaultIndex;		
					}
				}
			}
			return appList;
		}
		/// <summary>
		/// Walks the sorted array, so texts come out in comparer order.
		/// </summary>
		private string[] GetActionText(IO_ACTIONTYPE actionType)
		{
			ArrayList appArray = new ArrayList();
			if (IsPluginsLoaded())
			{
				foreach (PluginItem pluginItem in m_sortedPlugins)
				{
					if (pluginItem.PluginActionType.Equals(actionType))
					{
						appArray.Add(pluginItem.ActionItemText);
					}
				}
			}
			return (string[])appArray.ToArray(typeof(string));
		}

		/// <summary>
		/// Stores the chosen action as the default for its category and enables or disables that
		/// category's main menu item and toolbar button to match.
		/// </summary>
		public void SetDefaultApplication(IO_ACTIONTYPE actionType, string pluginActionText)
		{
			if (!IsPluginsLoaded())
				return;
			string appCodedString   = Encode(pluginActionText);
			// Example: "Mail" with ActionID 7 encodes to "Mail@7", which is non-empty, so the
			// items are enabled. An unknown text or the placeholder encodes to "", so the items
			// are disabled and the setting is cleared.
			int flag				= appCodedString.Length == 0 ? 0: 1;
			bool enabled            = flag == 0 ? false : true;
			
			
			switch(actionType)
			{
				case IO_ACTIONTYPE.IO_EXPORT_AS_EMAIL:
					Configuration.ForEmailUse = appCodedString;
					if (m_defaultMenuEmail != null)
						m_defaultMenuEmail.Enabled = enabled ;
					if (m_defaultBarEmail != null)
						m_defaultBarEmail.Enabled  = enabled ;
					break;
				case IO_ACTIONTYPE.IO_EXPORT_AS_CALENDAR:
					Configuration.ForCalendarEntriesUse = appCodedString;
					if (m_defaultMenuCalendar != null)
						m_defaultMenuCalendar.Enabled = enabled ;
					if (m_defaultBarCalendar  != null)
						m_defaultBarCalendar.Enabled  = enabled ;
					break;
				case IO_ACTIONTYPE.IO_EXPORT_AS_TODO:
					Configuration.ForToDoUse = appCodedString;
					if (m_defaultMenuTodo != null)
						m_defaultMenuTodo.Enabled = enabled ;
					if (m_defaultBarTodo != null)
						m_defaultBarTodo.Enabled  = enabled ;
					break;
			}
		}
		/// <summary>
		/// Copies the stored class, action id and type for a display text into the ref arguments.
		/// If nothing is loaded or the text is unknown, the arguments are left as they were.
		/// </summary>
		public void GetApplicationInfo(string pluginActionText, ref string pluginClass, ref int actionId, ref IO_ACTIONTYPE actionType)
		{
			if (!IsPluginsLoaded())
				return;
			PluginItem pluginItem = (PluginItem) m_pluginList[pluginActionText];
			if (pluginItem != null)
			{
				pluginClass  = pluginItem.PluginClass;
				actionId     = pluginItem.ActionID;
				actionType   = pluginItem.PluginActionType;
			}
		}
		#endregion
		
		#region "Add/Replace" Menus, ContextMenus and Plugins
		/// <summary>
		/// Inserts the three default items, a separator and one item per document, note, image or
		/// generic export action into parentMenu, starting at index. Returns the position after the
		/// last inserted item, so the caller can keep adding from there.
		/// </summary>
		public int GetActionMenus(MenuItem parentMenu, int index, StatusBarPanel contextualStatusBarPanel)
		{
			m_contextualStatusBarPanel = contextualStatusBarPanel;
			if (!this.IsPluginsLoaded())
				return index;

			m_menuStartIndex = index;
			m_parentMenu     = parentMenu;

			//email
			m_defaultMenuEmail = new System.Windows.Forms.MenuItem(Resources.Manager.GetString("UIDefaultEmail"));
			// If a command with this name was already registered by another builder, AddCommand
			// keeps that one. GetCommand then returns the shared command, and each call adds one
			// more invocation context for the new item.
			this.AddCommand(new CommandEmail(Resources.Manager.GetString("UIDefaultEmail"), this));
			this.GetCommand(Resources.Manager.GetString("UIDefaultEmail")).InvocationContexts.Add(new EmailMenuItemCommandContext(m_defaultMenuEmail, MenuItemEvents.Click, this));
			//calendar
			m_defaultMenuCalendar = new System.Windows.Forms.MenuItem(Resources.Manager.GetString("UIDefaultCalendar"));
			this.AddCommand(new CommandCalendar(Resources.Manager.GetString("UIDefaultCalendar"), this));
			this.GetCommand(Resources.Manager.GetString("UIDefaultCalendar")).InvocationContexts.Add(new CalendarMenuItemCommandContext(m_defaultMenuCalendar, MenuItemEvents.Click, this));
			//todo
			m_defaultMenuTodo = new System.Windows.Forms.MenuItem(Resources.Manager.GetString("UIDefaultTodo"));
			this.AddCommand(new CommandTodo(Resources.Manager.GetString("UIDefaultTodo"), this));
			this.GetCommand(Resources.Manager.GetString("UIDefaultTodo")).InvocationContexts.Add(new TodoMenuItemCommandContext(m_defaultMenuTodo, MenuItemEvents.Click, this));


			// The index is advanced after each insertion, so the items sit next to each other
			// starting at the given position.
			parentMenu.MenuItems.Add(index++, m_defaultMenuEmail);
			parentMenu.MenuItems.Add(index++, m_defaultMenuCalendar);
			parentMenu.MenuItems.Add(index++, m_defaultMenuTodo);
			parentMenu.MenuItems.Add(index++, MenuSeparator);

			// A stored default is kept only if its text, taken by Parse from "text@id", is still a
			// loaded action. Otherwise the setting is cleared and the item disabled. Example:
			// "Mail@7" looks up "Mail".
			if (Configuration.ForEmailUse.Length == 0 || m_pluginList[Parse(Configuration.ForEmailUse)] == null)
			{
				Configuration.ForEmailUse     = string.Empty;
				m_defaultMenuEmail.Enabled		        = false;
			}
			if (Configuration.ForCalendarEntriesUse.Length == 0 || m_pluginList[Parse(Configuration.ForCalendarEntriesUse)] == null)
			{
				Configuration.ForCalendarEntriesUse = string.Empty;
				m_defaultMenuCalendar.Enabled	    = false;
			}
			if (Configuration.ForToDoUse.Length == 0 || m_pluginList[Parse(Configuration.ForToDoUse)] == null)
			{
				Configuration.ForToDoUse	   = string.Empty;
				m_defaultMenuTodo.Enabled		   = false;
			}

			
			IEnumerator enumearator = m_sortedPlugins.GetEnumerator();
			while(enumearator.MoveNext())
			{
				PluginItem pluginItem = (PluginItem)enumearator.Current;
				if (pluginItem.PluginActionType.Equals(IO_ACTIONTYPE.IO_EXPORT_AS_DOCUMENT) ||
					pluginItem.PluginActionType.Equals(IO_ACTIONTYPE.IO_EXPORT_AS_NOTE) ||
					pluginItem.PluginActionType.Equals(IO_ACTIONTYPE.IO_EXPORT_AS_IMAGE) ||
					pluginItem.PluginActionType.Equals(IO_ACTIONTYPE.IO_EXPORT))
				{
					MenuItem appMenu = new System.Windows.Forms.MenuItem(pluginItem.ActionItemText);
					this.AddCommand(new CommandOther(pluginItem.ActionItemText, this, pluginItem.ActionToolTip));
					this.GetCommand(pluginItem.ActionItemText).InvocationContexts.Add(new MenuItemCommandContext(appMenu, MenuItemEvents.Click, this));
					
					parentMenu.MenuItems.Add(index++, appMenu);
				}
			}

			// Records where the inserted block ends; m_menuStartIndex holds where it begins.
			m_menuEndIndex = index;
			return index;
		}
		/// <summary>
		/// Does the same as GetActionMenus for a context menu, using the separate context item
		/// fields and indices. The commands it uses are the ones registered by name.
		/// </summary>
		public int GetActionContextMenus(ContextMenu parentMenu, int index, StatusBarPanel contextualStatusBarPanel)
		{
			m_contextualStatusBarPanel = contextualStatusBarPanel;
			if (!this.IsPluginsLoaded())
				return index;
			
			m_contextStartIndex = index;
			m_parentContextMenu = parentMenu;

			//email
			m_defaultContextEmail = new System.Windows.Forms.MenuItem(Resources.Manager.GetString("UIDefaultEmail"));
			this.AddCommand(new CommandEmail(Resources.Manager.GetString("UIDefaultEmail"), this));
			this.GetCommand(Resources.Manager.GetString("UIDefaultEmail")).InvocationContexts.Add(new EmailMenuItemCommandContext(m_defaultContextEmail, MenuItemEvents.Click, this));
			//calendar
			m_defaultContextCalendar = new System.Windows.Forms.MenuItem(Resources.Manager.GetString("UIDefaultCalendar"));
			this.AddCommand(new CommandCalendar(Resources.Manager.GetString("UIDefaultCalendar"), this));
			this.GetCommand(Resources.Manager.GetString("UIDefaultCalendar")).InvocationContexts.Add(new CalendarMenuItemCommandContext(m_defaultContextCalendar, MenuItemEvents.Click, this));
			//todo
			m_defaultContextTodo = new System.Windows.Forms.MenuItem(Resources.Manager.GetString("UIDefaultTodo"));
			this.AddCommand(new CommandTodo(Resources.Manager.GetString("UIDefaultTodo"), this));
			this.GetCommand(Resources.Manager.GetString("UIDefaultTodo")).InvocationContexts.Add(new TodoMenuItemCommandContext(m_defaultContextTodo, MenuItemEvents.Click, this));


			parentMenu.MenuItems.Add(index++, m_defaultContextEmail);
			parentMenu.MenuItems.Add(index++, m_defaultContextCalendar);
			parentMenu.MenuItems.Add(index++, m_defaultContextTodo);
			parentMenu.MenuItems.Add(index++, MenuSeparator);

			if (Configuration.ForEmailUse.Length == 0 || m_pluginList[Parse(Configuration.ForEmailUse)] == null)
			{
				Configuration.ForEmailUse     = string.Empty;
				m_defaultContextEmail.Enabled		     = false;
			}
			if (Configuration.ForCalendarEntriesUse.Length == 0 || m_pluginList[Parse(Configuration.ForCalendarEntriesUse)] == null)
			{
				Configuration.ForCalendarEntriesUse = string.Empty;
				m_defaultContextCalendar.Enabled	   = false;
			}
			if (Configuration.ForToDoUse.Length == 0 || m_pluginList[Parse(Configuration.ForToDoUse)] == null)
			{
				Configuration.ForToDoUse	   = string.Empty;
				m_defaultContextTodo.Enabled		   = false;
			}
			
			IEnumerator enumearator = m_sortedPlugins.GetEnumerator();
			while(enumearator.MoveNext())
			{
				PluginItem pluginItem = (PluginItem)enumearator.Current;
				if (pluginItem.PluginActionType.Equals(IO_ACTIONTYPE.IO_EXPORT_AS_DOCUMENT) ||
					pluginItem.PluginActionType.Equals(IO_ACTIONTYPE.IO_EXPORT_AS_NOTE) ||
					pluginItem.PluginActionType.Equals(IO_ACTIONTYPE.IO_EXPORT_AS_IMAGE) ||
					pluginItem.PluginActionType.Equals(IO_ACTIONTYPE.IO_EXPORT))
				{
					MenuItem appMenu = new System.Windows.Forms.MenuItem(pluginItem.ActionItemText);
					this.AddCommand(new CommandOther(pluginItem.ActionItemText, this, pluginItem.ActionToolTip));
					this.GetCommand(pluginItem.ActionItemText).InvocationContexts.Add(new MenuItemCommandContext(appMenu, MenuItemEvents.Click, this));
					
					parentMenu.MenuItems.Add(index++, appMenu);
				}
			}

		
			m_contextEndIndex = index;
			return index;
		}
		/// <summary>
		/// Inserts the three default buttons and one button per document, note, image or generic
		/// export action, starting at index, and adds their images to the toolbar's ImageList. Any
		/// exception stops the insertion and is swallowed.
		/// </summary>
		public void GetActionToolbar(ToolBar parentToolbar, int index, int imageIndex)
		{
			try
			{
				if (!this.IsPluginsLoaded())
					return;
				m_toolbarStartIndex = index;
				// The toolbar's own ImageList is kept, so images added below are available to its
				// buttons.
				m_imageList                = parentToolbar.ImageList;
				m_parentToolBar            = parentToolbar;

				//email
				m_defaultBarEmail = new System.Windows.Forms.ToolBarButton();
				m_defaultBarEmail.Tag= Resources.Manager.GetString("UIDefaultEmail");
				parentToolbar.Buttons.Insert(index++, m_defaultBarEmail);
				this.AddCommand(new CommandEmail(Resources.Manager.GetString("UIDefaultEmail"), this));
				this.GetCommand(Resources.Manager.GetString("UIDefaultEmail")).InvocationContexts.Add(new EmailToolBarButtonCommandContext(m_defaultBarEmail, ToolBarButtonEvents.Click, this));
				//calendar
				m_defaultBarCalendar = new System.Windows.Forms.ToolBarButton();
				parentToolbar.Buttons.Insert(index++, m_defaultBarCalendar);
				m_defaultBarCalendar.Tag= Resources.Manager.GetString("UIDefaultCalendar");
				this.AddCommand(new CommandCalendar(Resources.Manager.GetString("UIDefaultCalendar"), this));
				this.GetCommand(Resources.Manager.GetString("UIDefaultCalendar")).InvocationContexts.Add(new CalendarToolBarButtonCommandContext(m_defaultBarCalendar, ToolBarButtonEvents.Click, this));
				//todo
				m_defaultBarTodo = new System.Windows.Forms.ToolBarButton();
				parentToolbar.Buttons.Insert(index++, m_defaultBarTodo);
				m_defaultBarTodo.Tag= Resources.Manager.GetString("UIDefaultTodo");
				this.AddCommand(new CommandTodo(Resources.Manager.GetString("UIDefaultTodo"), this));
				this.GetCommand(Resources.Manager.GetString("UIDefaultTodo")).InvocationContexts.Add(new TodoToolBarButtonCommandContext(m_defaultBarTodo, ToolBarButtonEvents.Click, this));

				//Update imagelist with default buttons
				m_imageList.Images.Add(Resources.Manager.GetBitmap("10_create_email.bmp"));
				m_defaultBarEmail.ImageIndex = m_imageList.Images.Count - 1;
				m_imageList.Images.Add(Resources.Manager.GetBitmap("11_create_calendar.bmp"));
				m_defaultBarCalendar.ImageIndex  = m_imageList.Images.Count - 1;
				m_imageList.Images.Add(Resources.Manager.GetBitmap("12_create_todo.bmp"));
				m_defaultBarTodo.ImageIndex  = m_imageList.Images.Count - 1;

				//defaults =? plugins found
				if (Configuration.ForEmailUse.Length == 0 || m_pluginList[Parse(Configuration.ForEmailUse)] == null)
				{
					Configuration.ForEmailUse  = string.Empty;
					m_defaultBarEmail.Enabled		     = false;
				}
				if (Configuration.ForCalendarEntriesUse.Length == 0 || m_pluginList[Parse(Configuration.ForCalendarEntriesUse)] == null)
				{
					Configuration.ForCalendarEntriesUse  = string.Empty;
					m_defaultBarCalendar.Enabled   = false;
				}
				if (Configuration.ForToDoUse.Length == 0 || m_pluginList[Parse(Configuration.ForToDoUse)] == null)
				{
					Configuration.ForToDoUse = string.Empty;
					m_defaultBarTodo.Enabled		 = false;
				}

				IEnumerator enumearator = m_sortedPlugins.GetEnumerator();
				while(enumearator.MoveNext())
				{
					PluginItem pluginItem = (PluginItem)enumearator.Current;
					if (pluginItem.PluginActionType.Equals(IO_ACTIONTYPE.IO_EXPORT_AS_DOCUMENT) ||
						pluginItem.PluginActionType.Equals(IO_ACTIONTYPE.IO_EXPORT_AS_NOTE) ||
						pluginItem.PluginActionType.Equals(IO_ACTIONTYPE.IO_EXPORT_AS_IMAGE) ||
						pluginItem.PluginActionType.Equals(IO_ACTIONTYPE.IO_EXPORT))
					{
						ToolBarButton appButton = new System.Windows.Forms.ToolBarButton();
						// The tag holds the action text; the tooltip shows the same text rather
						// than ActionToolTip.
						parentToolbar.Buttons.Insert(index++, appButton);
						this.AddCommand(new CommandOther(pluginItem.ActionItemText, this, pluginItem.ActionToolTip));
						this.GetCommand(pluginItem.ActionItemText).InvocationContexts.Add(new ToolBarButtonCommandContext(appButton, ToolBarButtonEvents.Click, this));

						appButton.Tag        = pluginItem.ActionItemText;
						appButton.ToolTipText= pluginItem.ActionItemText;
						m_imageList.Images.Add(pluginItem.ActionImage);
						appButton.ImageIndex = m_imageList.Images.Count - 1;
					}
				}
				
			}
			catch (System.Exception)
			{
			}
			
			// Also runs after a swallowed exception, and then records how far the insertion got.
			// It is not reached when nothing is loaded, because that case returns earlier.
			m_toolbarEndIndex = index;
		}
		/// <summary>
		/// Returns each stored PluginItem once, in Hashtable enumeration order; the list is empty
		/// when nothing is loaded.
		/// </summary>
		public ArrayList GetActionsTypes()
		{
			ArrayList pluginItems    = new ArrayList();

			if (!this.IsPluginsLoaded())
				return pluginItems;
			
			foreach(string key in m_pluginList.Keys)
			{
				PluginItem pluginItem =(PluginItem)m_pluginList[key];
				if (!pluginItems.Contains(pluginItem))
					pluginItems.Add(pluginItem);
			}
			return pluginItems;
		}
		/// <summary>
		/// Works like GetActionMenus but enumerates the unsorted table and leaves out plain
		/// IO_EXPORT actions. It does not record the parent menu or the start and end indices.
		/// </summary>
		public int GetActionRules(MenuItem parentMenu, int index)
		{
			if (!this.IsPluginsLoaded())
				return index;
			//email
			m_defaultMenuEmail = new System.Windows.Forms.MenuItem(Resources.Manager.GetString("UIDefaultEmail"));
			this.AddCommand(new CommandEmail(Resources.Manager.GetString("UIDefaultEmail"), this));
			this.GetCommand(Resources.Manager.GetString("UIDefaultEmail")).InvocationContexts.Add(new EmailMenuItemCommandContext(m_defaultMenuEmail, MenuItemEvents.Click, this));
			//calendar
			m_defaultMenuCalendar = new System.Windows.Forms.MenuItem(Resources.Manager.GetString("UIDefaultCalendar"));
			this.AddCommand(new CommandCalendar(Resources.Manager.GetString("UIDefaultCalendar"), this));
			this.GetCommand(Resources.Manager.GetString("UIDefaultCalendar")).InvocationContexts.Add(new CalendarMenuItemCommandContext(m_defaultMenuCalendar, MenuItemEvents.Click, this));
			//todo
			m_defaultMenuTodo = new System.Windows.Forms.MenuItem(Resources.Manager.GetString("UIDefaultTodo"));
			this.AddCommand(new CommandTodo(Resources.Manager.GetString("UIDefaultTodo"), this));
			this.GetCommand(Resources.Manager.GetString("UIDefaultTodo")).InvocationContexts.Add(new TodoMenuItemCommandContext(m_defaultMenuTodo, MenuItemEvents.Click, this));


			parentMenu.MenuItems.Add(index++, m_defaultMenuEmail);
			parentMenu.MenuItems.Add(index++, m_defaultMenuCalendar);
			parentMenu.MenuItems.Add(index++, m_defaultMenuTodo);
			parentMenu.MenuItems.Add(index++, MenuSeparator);

			if (Configuration.ForEmailUse.Length == 0 || m_pluginList[Parse(Configuration.ForEmailUse)] == null)
			{
				Configuration.ForEmailUse     = string.Empty;
				m_defaultMenuEmail.Enabled		        = false;
			}
			if (Configuration.ForCalendarEntriesUse.Length == 0 || m_pluginList[Parse(Configuration.ForCalendarEntriesUse)] == null)
			{
				Configuration.ForCalendarEntriesUse = string.Empty;
				m_defaultMenuCalendar.Enabled	  = false;
			}
			if (Configuration.ForToDoUse.Length == 0 || m_pluginList[Parse(Configuration.ForToDoUse)] == null)
			{
				Configuration.ForToDoUse	  = string.Empty;
				m_defaultMenuTodo.Enabled		  = false;
			}
			

			foreach(string key in m_pluginList.Keys)
			{
				PluginItem pluginItem =(PluginItem)m_pluginList[key];
				if (pluginItem.PluginActionType.Equals(IO_ACTIONTYPE.IO_EXPORT_AS_DOCUMENT) ||
					pluginItem.PluginActionType.Equals(IO_ACTIONTYPE.IO_EXPORT_AS_NOTE) ||
					pluginItem.PluginActionType.Equals(IO_ACTIONTYPE.IO_EXPORT_AS_IMAGE))
				{
					MenuItem appMenu = new System.Windows.Forms.MenuItem(key);
					this.AddCommand(new CommandOther(key, this, pluginItem.ActionToolTip));
					this.GetCommand(key).InvocationContexts.Add(new MenuItemCommandContext(appMenu, MenuItemEvents.Click, this));
					parentMenu.MenuItems.Add(index++, appMenu);
				}
			}

			return index;
		}
		#endregion
		
		#region "Execute" Methods
		/// <summary>
		/// Runs synchronously with the document's current data, from GetData(null), and its parent
		/// window.
		/// </summary>
		public ExecutionStatus ExecutePlugin(string pluginActionText, object[] arg)
		{
			return ExecutePlugin(pluginActionText, m_penProps.GetData(null), m_penProps.ParentWindow, arg);
		}

		/// <summary>
		/// Executes the plugin action text method
		/// </summary>
		/// <param name="pluginActionText">the plugin action text</param>
		public ExecutionStatus ExecutePlugin(string pluginActionText)
		{
			return this.ExecutePlugin(pluginActionText, null);
		}
		/// <summary>
		/// Executes the plugin action text method based on the first action id for the specifeid actionType
		/// </summary>
		/// <param name="actionType"></param>
		/// <param name="args"></param>
		public ExecutionStatus ExecutePlugin(IO_ACTIONTYPE actionType, object[] args)
		{
			// Picks the first matching action in Hashtable enumeration order, not in sorted order.
			// RunAction returns before the plugin runs, so PluginFound only means the action was
			// dispatched.
			ExecutionStatus eplugin = ExecutionStatus.PluginNotFound;
			foreach(string key in m_pluginList.Keys)
			{
				PluginItem pluginItem = (PluginItem)m_pluginList[key];
				if (pluginItem.PluginActionType.Equals(actionType) && m_pluginList.ContainsKey(pluginItem.ActionItemText))
				{
					eplugin = ExecutionStatus.PluginFound;
					this.RunAction(pluginItem.ActionItemText, null, args);
					break;
				}
			}
			return eplugin;
		}
		/// <summary>
		/// Same as the overload by action type, but matches on ActionID. ActionIDs are supplied by
		/// each plugin, so several plugins can share an id; the first one enumerated wins.
		/// </summary>
		public ExecutionStatus ExecutePlugin(int actionID, object[] args)
		{
			ExecutionStatus eplugin = ExecutionStatus.PluginNotFound;
			
        
			foreach(string key in m_pluginList.Keys)
			{
				PluginItem pluginItem = (PluginItem)m_pluginList[key];
				if (pluginItem.ActionID.Equals(actionID) && m_pluginList.ContainsKey(pluginItem.ActionItemText))
				{
					eplugin = ExecutionStatus.PluginFound;
					this.RunAction(pluginItem.ActionItemText, null, args);
					break;
				}
			}
			return eplugin;
		}

		/// <summary>
		/// Matches the private ExecutePlugin overload so RunAction can start it with BeginInvoke.
		/// </summary>
		private delegate ExecutionStatus ExecutePluginHandler(string pluginActionText,  PluginsData data, IWin32Window parentWindow, object[] args);
		/// <summary>
		/// Executes the plugin action text method
		/// </summary>
		/// <param name="pluginActionText"></param>
		/// <param name="data"></param>
		/// <param name="parentWindow"></param>
		/// <param name="args"></param>
		private ExecutionStatus ExecutePlugin(string pluginActionText, PluginsData data, IWin32Window parentWindow, object[] args)
		{
			ExecutionStatus eplugin = ExecutionStatus.PluginNotFound;
			try
			{
				// Returns PluginNotFound when nothing is loaded, the text is unknown or the data
				// is empty. Exceptions thrown by the plugin come out wrapped in
				// PluginActionException.
				if ( this.IsPluginsLoaded() && m_pluginList.ContainsKey(pluginActionText) && !data.IsEmpty)
				{
					eplugin = ExecutionStatus.PluginFound;
					
					PluginItem pluginItem = (PluginItem)m_pluginList[pluginActionText];
					IPenActions penActions = pluginItem.PlugIn;
					penActions.InvokeAction(pluginItem.ActionID, parentWindow, data, args);
				}
			}
			catch(System.Exception exception)
			{
				string expMessage = Resources.Manager.GetString("PlugIns","PluginActionException");
				throw new PluginActionException(expMessage, exception);
			}
			return eplugin;
		}

		/// <summary>
		/// An empty caption, which Parse returns for an unset default, does nothing.
		/// </summary>
		private void RunAction(string actionCaption, object sender, object[] args)
		{
			if (actionCaption.Length == 0)
				return;
			// The data and the parent window are read on the calling thread. The action then runs
			// on a thread-pool thread, and this method returns without waiting or reading the
			// returned status.
			ExecutePluginHandler ep = new ExecutePluginHandler(this.ExecutePlugin);
			ep.BeginInvoke(actionCaption, m_penProps.GetData(sender), m_penProps.ParentWindow, args, 
				null, null);
		}
		#endregion

		/// <summary>
		/// Runs the configured default for each category, or the named action for ActionOther. A
		/// cleared default yields an empty caption, and nothing runs.
		/// </summary>
		public void ActionEmail(object sender)
		{
			RunAction(Parse(Configuration.ForEmailUse), sender, null);
		}
		public void ActionTodo(object sender)
		{
			RunAction(Parse(Configuration.ForToDoUse), sender, null);
		}
		public void ActionCalendar(object sender)
		{
			RunAction(Parse(Configuration.ForCalendarEntriesUse), sender, null);
		}
		public void ActionOther(string action, object sender)
		{
			RunAction(action, sender, null);
		}

		/// <summary>
		/// Turns a display text into the "text@id" form stored in Configuration. Empty input, the
		/// "NoApplication" placeholder, an unknown text or any exception all give "".
		/// </summary>
		private string Encode(string pluginActionText)
		{
			try
			{
				if (pluginActionText.Length == 0 ||
					pluginActionText.Equals(Resources.Manager.GetString("NoApplication")))
				{
					return string.Empty;
				}
				else
				{
					string appCoded		   = string.Empty;
					PluginItem pluginItem = (PluginItem)m_pluginList[pluginActionText];
					if (pluginItem != null)
					{
						appCoded = pluginItem.ActionItemText + "@" + pluginItem.ActionID;
					}
					return appCoded;
				}
			}
			catch
			{
				return string.Empty;
			}
		}

		/// <summary>
		/// Returns the text before the first "@"; for example, "Mail@7" gives "Mail". With no "@",
		/// IndexOf returns -1 and Substring throws; that exception, like one from a null argument,
		/// is caught and "" is returned.
		/// </summary>
		public string Parse(string regConfiguration)
		{
			try
			{
				return regConfiguration.Substring(0, regConfiguration.IndexOf("@"));
			}
			catch
			{
				return string.Empty;
			}
		}

		/// <summary>
		/// Returns a new MenuItem on each access, so every menu gets its own separator. Windows
		/// Forms draws a menu item whose text is "-" as a separator line.
		/// </summary>
		private static MenuItem MenuSeparator
		{
			get {return new MenuItem(MENU_SEPARATOR);}
		}
		private static ToolBarButton ToolBarSeparator
		{
			get
			{
				ToolBarButton separator = new ToolBarButton();
				separator.Style         = ToolBarButtonStyle.Separator;
				return separator;
			}
		}
	}
}
