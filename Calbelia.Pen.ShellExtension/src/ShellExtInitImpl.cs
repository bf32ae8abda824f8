/*
 * Base for shell handlers that the shell initializes with the current selection. It asks the data
 * object for the file list in CF_HDROP form and keeps the returned handle, which subclasses read
 * through HandleDrop.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;
using Microsoft.Win32;
using System.Windows.Forms;

namespace Calbelia.Pen.ShellExtension
{
	public class ShellExtInitImpl : gcIShellExtInit
	{
		private unsafe void *m_hDrop;
		
		public  ShellExtInitImpl() : base()
		{

		}

		/// <summary>
		/// Keeps the CF_HDROP handle of the selected files; Menu reads the file names from it.
		/// </summary>
		public virtual unsafe int Initialize(_ITEMIDLIST* pidlFolder, IDataObject* pdtobj, void* hkeyProgID)
		{
			System.Runtime.InteropServices.ComTypes.IDataObject dataObject = (System.Runtime.InteropServices.ComTypes.IDataObject)Marshal.GetObjectForIUnknown(new IntPtr(pdtobj));
			FORMATETC format = new FORMATETC();
			format.cfFormat = 15;       // CF_HDROP
			format.dwAspect = DVASPECT.DVASPECT_CONTENT;
			format.lindex = -1;
			format.tymed = TYMED.TYMED_HGLOBAL;
			STGMEDIUM medium;
			// If the data object offers no file list, GetData throws and Initialize fails with
			// that error.
			dataObject.GetData(ref format, out medium);
			m_hDrop = medium.unionmember.ToPointer();
			return 0;
		}

		// Properties
		protected unsafe void* HandleDrop    { get { return m_hDrop; } }
	}
}
