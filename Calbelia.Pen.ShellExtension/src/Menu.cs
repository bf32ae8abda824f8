/*
 * Context-menu handler for .pen files that offers print, plugin action, group, ungroup and
 * document-info entries, and runs the chosen one. Each Insert helper takes the menu, a position
 * pointer and the first free command id. It appends a Cmd to m_cmds, places one item at *index and
 * advances it, then returns how many ids it used, or 0 when the entry does not apply.
 * InvokeCommand later maps the shell's command id back to m_cmds. As IPenProps, the class also
 * loads the selected files for plugins.
 */
using System;
using System.Collections;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Calbelia.Pen.HandwrittenData.Persistence;
using Calbelia.Pen.HandwrittenData.Business;
using Calbelia.Pen.PlugIns;
using Calbelia.Pen.PlugIns.Business;

namespace Calbelia.Pen.ShellExtension
{
	[Guid("D0D48191-63ED-428f-B0E5-F6DEDDD8B263")]
	[ComVisible(true)]
	public partial class Menu : ShellExtInitImpl, gcIContextMenu, IPenProps
	{
		private const int CmicMaskFlagNoUi = 0x0400;

		private PluginFactory  m_pluginFactory;
		private ArrayList      m_cmds;
		/// <summary>
		/// Static, so every Menu instance shares one selection list.
		/// </summary>
		private static ArrayList m_files;
		/// <summary>
		/// Holds the latest plugin action menu, and each InsertIoActionsMenu call replaces it.
		/// </summary>
		private static MenuItem m_menu;
		private static DocumentSerializer m_serializer;

		#region "Static methods"
		
		/// <summary>
		/// static constructor of menu
		/// </summary>
		static Menu()
		{
			m_files = new ArrayList();
			m_serializer = DocumentSerializerFactory.Create();
		}
		
		#endregion //Static methods

		#region "Constructor / Destructor"

		public Menu() : base()
		{
			// The factory gets this object as its IPenProps, so plugins reach the selected files
			// through GetData.
			m_pluginFactory = new PluginFactory(this);
			m_pluginFactory.ReLoadAllPlugins();
		}

		#endregion //Constructor / Destructor
		#region IContextMenu impl

		public virtual unsafe int InvokeCommand(_CMINVOKECOMMANDINFO* lpici)
		{
			try
			{
				// When CMIC_MASK_NOUI is set no UI may be shown, so the command is refused.
				if ((lpici->fMask & CmicMaskFlagNoUi) != 0)
					return unchecked((int)ComCodes.E_FAIL);

				// The command id is read from lpVerb and used as an index into m_cmds. Ids must
				// therefore follow the order in which commands were added.
				int cmd = (int)lpici->lpVerb;

				((Cmd)m_cmds[cmd]).Invoke();
			}
			catch (Exception)
			{
				// An out-of-range index, such as a string verb whose pointer value exceeds the
				// command count, ends here with E_FAIL.
				return unchecked((int)ComCodes.E_FAIL);
			}

			return 0;
		}

		public virtual unsafe int GetCommandString(uint idCmd, uint uType, uint* pwReserved, sbyte* pszName, uint cchMax)
		{
			return unchecked((int)ComCodes.E_NOTIMPL);
		}
		
		#endregion //IContextMenu impl

		#region IPenProps impl
		
		public virtual PluginsData GetData(object sender)
		{
			// Every selected file is loaded in full. The first file that fails discards the
			// others, shows an error box and returns an empty PluginsData.
			DocumentSerializer serializer = DocumentSerializerFactory.Create();
			Document[] documents = new Document[m_files.Count];
			try
			{
				for (int i = 0; i < m_files.Count; ++i)
					documents[i] = serializer.Load(m_files[i].ToString(), Document.ModelType.All);
			}
			catch (Exception)
			{
				MessageBox.Show(Resources.Manager.GetString("ErrorInvalidFile"), Resources.Manager.GetString("ErrorAction"), MessageBoxButtons.OK, MessageBoxIcon.Error);
				return new PluginsData();
			}

			return new PluginsData(documents);
		}

		public virtual bool DataAvailable
		{
			get
			{
				return (m_files.Count > 0);
			}
		}

		public virtual System.Windows.Forms.IWin32Window ParentWindow
		{
			get
			{
				return null;
			}
		}

		#endregion //IPenProps impl

		#region Unregistration routine

		public static void UnregisterServer()
		{
			Guid guid = typeof(Menu).GUID;
			// {{{0}}} formats the GUID between braces, the same key form that Installer uses.
			Module.UnregisterComServer(String.Format("{{{0}}}", guid.ToString()));
		}

		#endregion //Unregistration routine

		#region Helper methods / MenuItem builders

		private unsafe int InsertPrintMenu(void* hMenu, int* index, int id)
		{
			// Nothing is added and no id is used when printing is unavailable.
			if (!Printing.Applicative.PrintManager.Available)
				return 0;

			m_cmds.Add(new PrintCmd(m_files));
			InsertPrintMenuA(hMenu, (*index)++, id);
			return 1;
		}

		private unsafe int InsertIoActionsMenu(void* hMenu, int* index, int id)
		{
			m_pluginFactory.ReLoadAllPlugins();
			m_menu = new MenuItem();
			if (m_pluginFactory.GetActionMenus(m_menu, 0, null) == 0)
				return 0;

			m_cmds.Add(new ActionCmd(m_menu));
			InsertIoActionsMenuA(hMenu, m_menu.Handle, (*index)++, id);
			// The popup takes id, and its submenu items are numbered from id+1, so the count
			// returned is those items plus one.
			return InitMenusId(m_menu.MenuItems, id+1) + 1;     //Don't forget this one
		}

		private unsafe int InsertGroupMenu(void* hMenu, int* index, int id)
		{
			m_cmds.Add(new GroupCmd(m_files));
			InsertGroupMenuA(hMenu, (*index)++, id);
			return 1;
		}

        private unsafe int InsertUngroupMenu(void* hMenu, int* index, int id)
        {
            // Only the first selected file is checked, and the entry appears only when it has two
            // or more pages.
            Document doc = m_serializer.Load(m_files[0].ToString(), Document.ModelType.ShortInfoOnly);
            if (doc.Pages.Length < 2)
                return 0;

            m_cmds.Add(new UngroupCmd(m_files));
            InsertUngroupMenuA(hMenu, (*index)++, id);
            return 1;
        }

		private unsafe int InsertDocumentInfoMenu(void* hMenu, int* index, int id)
		{
			m_cmds.Add(new DocumentInfoCmd(m_files));
			InsertDocumentInfoMenuA(hMenu, (*index)++, id);
			return 1;
		}

		internal static string GetCommand()
		{
			// ProductDir is joined without a separator, so it must end with one.
			string fileName = string.Format("{0}{1}", Configuration.ProductDir, "Calbelia.Pen.DocumentEditor.Launcher.exe");
			// On NT the executable path is quoted and %* passes any further arguments; otherwise
			// only %1 is passed.
			if (Environment.OSVersion.Platform == PlatformID.Win32NT)
				return string.Format("\"{0}\" \"%1\" %*", fileName);
			else
				return string.Format("{0} \"%1\"", fileName);
		}

		#region "String Properties"

		private static string MenuActions    { get { return Resources.Manager.GetString("MenuActions"   ); } }
		private static string MenuPrint      { get { return Resources.Manager.GetString("MenuPrint"     ); } }
        private static string MenuGroup      { get { return Resources.Manager.GetString("MenuGroup"     ); } }
        private static string MenuUngroup    { get { return Resources.Manager.GetString("MenuUngroup"   ); } }
		private static string MenuProperties { get { return Resources.Manager.GetString("MenuEmbeddedTags");  } }

		#endregion //"String Properties"

		#endregion //Helper methods / MenuItem builder
	}  
}
