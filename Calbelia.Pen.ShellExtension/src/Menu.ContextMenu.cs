/*
 * Builds the shell context menu for the selected pen files. QueryContextMenu reloads the file list
 * from the drop handle, then each group of entries inserts itself and takes the next block of
 * command ids. InitMenusId numbers the action items and records one ActionCmd per id.
 */
using System;
using System.Collections;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace Calbelia.Pen.ShellExtension
{
	public partial class Menu
	{
		/// <summary>
		/// MENUITEMINFO mask bits that say which fields InsertMenuA and InitMenusId have filled.
		/// </summary>
		private const uint MiimId      = 0x0002;
		private const uint MiimSubmenu = 0x0004;
		private const uint MiimType    = 0x0010;

		#region IContextMenu impl

		/// <summary>
		/// Reads the selected files from the drop handle and inserts the entries at indexMenu. The
		/// command ids follow the order of m_cmds; the result is the number of ids used.
		/// </summary>
		public virtual unsafe int QueryContextMenu(void* hmenu, uint indexMenu, uint idCmdFirst, uint idCmdLast, uint uFlags)
		{
			try
			{
				m_cmds = new ArrayList();
				m_files.Clear();
				sbyte* fileName = stackalloc sbyte[260];
				// An index of 0xFFFFFFFF asks for the number of files, not for a name.
				uint count = Module.DragQueryFileA(HandleDrop, 0xFFFFFFFF, null, 0);
				for (uint i = 0; i < count; i++)
				{
					Module.DragQueryFileA(HandleDrop, i, fileName, 260);
					m_files.Add(new string(fileName));
				}

				// index is passed by pointer so that each inserter moves the position on for the
				// next one. id adds up the ids used, so if the actions take 4, printing starts at
				// idCmdFirst + 4.
				int index = (int)indexMenu;
				int id = 0;
				id += InsertIoActionsMenu(hmenu, &index, (int)idCmdFirst + id);
				id += InsertPrintMenu(hmenu, &index, (int)idCmdFirst + id);
				id += InsertGroupMenu(hmenu, &index, (int)idCmdFirst + id);
				id += InsertUngroupMenu(hmenu, &index, (int)idCmdFirst + id);
				id += InsertDocumentInfoMenu(hmenu, &index, (int)idCmdFirst + id);
				return id;
			}
			catch (Exception)
			{
				// Any failure reports E_FAIL to the shell instead of a count.
				return unchecked((int)ComCodes.E_FAIL);
			}
		}

		#endregion //IContextMenu impl

		#region Native menu items

		private unsafe void InsertPrintMenuA(void* hMenu, int index, int id)
		{
			InsertMenuA(hMenu, null, index, id, MenuPrint);
		}

		private unsafe void InsertIoActionsMenuA(void* hMenu, IntPtr subMenu, int index, int id)
		{
			InsertMenuA(hMenu, subMenu.ToPointer(), index, id, MenuActions);
		}

		private unsafe void InsertGroupMenuA(void* hMenu, int index, int id)
		{
			InsertMenuA(hMenu, null, index, id, MenuGroup);
		}

		private unsafe void InsertUngroupMenuA(void* hMenu, int index, int id)
		{
			InsertMenuA(hMenu, null, index, id, MenuUngroup);
		}

		private unsafe void InsertDocumentInfoMenuA(void* hMenu, int index, int id)
		{
			InsertMenuA(hMenu, null, index, id, MenuProperties);
		}

		private static unsafe void InsertMenuA(void* hMenu, void* subMenu, int index, int id, string text)
		{
			tagMENUITEMINFOA info = new tagMENUITEMINFOA();
			info.cbSize = (uint)sizeof(tagMENUITEMINFOA);
			// The submenu handle is read only when one is given; fType stays 0, a plain string
			// item.
			info.fMask = MiimId | MiimType | (subMenu != null ? MiimSubmenu : 0);
			info.wID = (uint)id;
			info.hSubMenu = subMenu;
			IntPtr typeData = Marshal.StringToHGlobalAnsi(text);
			info.dwTypeData = (sbyte*)typeData;
			// The argument 1 makes index a position, not an id. The menu keeps its own copy of the
			// text, so the buffer is freed right after.
			Module.InsertMenuItemA(hMenu, (uint)index, 1, &info);
			Marshal.FreeHGlobal(typeData);
		}

		/// <summary>
		/// Gives each action item (submenus included) the next id and its ActionCmd, so an item's
		/// id matches its place in m_cmds. Returns the number of ids used.
		/// </summary>
		private unsafe int InitMenusId(System.Windows.Forms.Menu.MenuItemCollection items, int id)
		{
			int count = 0;
			foreach (MenuItem item in items)
			{
				tagMENUITEMINFOA info = new tagMENUITEMINFOA();
				info.cbSize = (uint)sizeof(tagMENUITEMINFOA);
				info.fMask = MiimId;
				// Numbering is depth-first: with items A (children A1, A2) and B starting at 10, A
				// gets 10, A1 11, A2 12 and B 13, and 4 is returned.
				info.wID = (uint)(id + count);
				Module.SetMenuItemInfoA(item.Parent.Handle.ToPointer(), (uint)item.Index, 1, &info);
				m_cmds.Add(new ActionCmd(item));
				count++;
				count += InitMenusId(item.MenuItems, id + count);
			}
			return count;
		}

		#endregion //Native menu items
	}
}
