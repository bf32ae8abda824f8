/*
 * Minimal IPersistFile for shell handlers. Load only records the file name, which FileName and
 * GetCurFile then return; saving does nothing and GetClassID reports an empty GUID.
 */
using System;
using System.Windows;
using System.Runtime.InteropServices;

namespace Calbelia.Pen.ShellExtension
{
	public class PersistFile : UCOMIPersistFile
	{
		private Guid m_guid;
		private string m_fileName;
			
		
		public PersistFile(ref Guid guid) : base()
		{
			m_guid = guid;
		}
		
		#region UCOMIPersistFile impl
		public virtual void GetClassID(out System.Guid pClassID)
		{
			pClassID = Guid.Empty;
		}
		
		public virtual void GetCurFile(out string ppszFileName)
		{
			ppszFileName = m_fileName;
		}

		/// <summary>
		/// dwMode is ignored and the file is not opened here.
		/// </summary>
		public virtual void Load(string pszFileName, int dwMode)
		{
			m_fileName = pszFileName;
		}

		public virtual void Save(string pszFileName, [MarshalAs(UnmanagedType.U1)] bool fRemember)
		{
		}

		public virtual void SaveCompleted(string pszFileName)
		{
		}

		public virtual int IsDirty()
		{
			return unchecked((int)ComCodes.E_NOTIMPL);
		}
		#endregion //UCOMIPersistFile impl

		// Properties
		public string FileName		{	get { return m_fileName; }	}
	}
}
