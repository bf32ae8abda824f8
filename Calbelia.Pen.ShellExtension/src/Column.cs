/*
 * Supplies four extra Explorer detail columns for .pen files, each showing a value read from the
 * file's document information. The shell first calls GetColumnInfo with rising indexes until it
 * gets S_FALSE, then calls GetItemData for each file and column. Both methods dispatch by index
 * into the shared m_columns array, whose order gives each column's pid. GetItemData keeps the last
 * loaded document, so several columns of the same file need only one load.
 */
using System;
using System.IO;
using System.Drawing;
using System.Resources;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;
using Calbelia.Pen.Preview;
using Calbelia.Pen.HandwrittenData.Persistence;
using Calbelia.Pen.HandwrittenData.Business;

namespace Calbelia.Pen.ShellExtension
{
	[Guid("590F6931-DEC5-48eb-9D12-DC367ACD0C16")]
	[ComVisible(true)]
	public unsafe class Column : gcIColumnProvider
	{
		/// <summary>
		/// The position in this array equals the pid each entry sets, 0 to 3, so reordering it
		/// changes which handler answers which pid.
		/// </summary>
		private static InitColumnData[] m_columns;
		private static DocumentSerializer m_serializer;
		private string m_lastFileName;
		private Document m_lastDocument;

		static Column()
		{
			m_columns = new InitColumnData[]
				{
					new InitColumnDataTo(),
					new InitColumnDataSubject(),
					new InitColumnDataLastDownload(),
					new InitColumnDataComment()
				};
			m_serializer = DocumentSerializerFactory.Create();
		}

		public Column()
		{
			m_lastFileName = string.Empty;
			m_lastDocument = null;
		}

		public virtual unsafe int Initialize(SHCOLUMNINIT* psci)
		{
			return 0;
		}
	
		public virtual unsafe int GetColumnInfo(uint dwIndex, SHCOLUMNINFO* psci)
		{
			int hr;
			try
			{
				// S_FALSE for an index past the end ends the shell's column enumeration.
				if (dwIndex >= m_columns.Length)
				{
					hr = ComCodes.S_FALSE;
					return hr;
				}

				m_columns[dwIndex].InitColumnInfo(psci);
				hr = ComCodes.S_OK;
			}
			catch (Exception)
			{
				hr = unchecked((int)ComCodes.E_FAIL);
			}

			return hr;
		}

		public virtual unsafe int GetItemData(SHCOLUMNID* pscid, SHCOLUMNDATA* pscd, tagVARIANT* pvarData)
		{
			int hr;
			try
			{
				byte[] b = new byte[16];
				b.Initialize();

				IntPtr indirect = new IntPtr(pscid);
				Marshal.Copy(indirect, b, 0, 16);

				Guid guid = new Guid(b);
				// The first 16 bytes of SHCOLUMNID are its format id, and only the id that
				// GetColumnInfo handed out is served.
				if (guid != typeof(Calbelia.Pen.ShellExtension.Column).GUID)
				{
					hr = ComCodes.S_FALSE;
					return hr;
				}

				if (string.Compare(new string(pscd->pwszExt), ".pen", true) != 0)
				{
					hr = ComCodes.S_FALSE;
					return hr;
				}

				if (pscid->pid >= m_columns.Length)
				{
					hr = ComCodes.S_FALSE;
					return hr;
				}

				// The file name is compared case-insensitively.
				if (string.Compare(new string(pscd->wszFile), m_lastFileName, true) != 0)
				{
					// A different file name replaces the cache, while repeated requests for the
					// same file reuse the loaded document.
					m_lastFileName = new string(pscd->wszFile);
					m_lastDocument = m_serializer.Load(m_lastFileName, Document.ModelType.ShortInfoOnly);
				}
				m_columns[pscid->pid].InitItemData(m_lastDocument, pvarData);
				hr = ComCodes.S_OK;
			}
			catch (Exception)
			{
				// Any failure, a load error included, leaves the cell without data instead of
				// reporting an error.
				hr = ComCodes.S_FALSE;
			}

			return hr;
		}
	}
}
