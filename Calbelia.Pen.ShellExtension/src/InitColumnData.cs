/*
 * Describes and fills the four text columns that Column exposes. The base class has no-op virtuals
 * plus a shared helper that writes a column's SHCOLUMNINFO, using Column's GUID as the format id.
 * Each subclass passes its fixed pid and its localized title and description. In InitItemData,
 * each subclass writes one field of the loaded document into the VARIANT as a string. The pids 0
 * to 3 match the subclasses' positions in Column's array.
 */
using System;
using System.Runtime.InteropServices;
using Calbelia.Pen.HandwrittenData.Persistence;
using Calbelia.Pen.HandwrittenData.Business;

namespace Calbelia.Pen.ShellExtension
{
	class InitColumnData
	{
		public unsafe virtual void InitItemData(Document document, tagVARIANT* pvarData)
		{
		}

		public unsafe virtual void InitColumnInfo(SHCOLUMNINFO* psci)
		{
		}

		/// <summary>
		/// Describes a text column of Column's format id; pid is the column's place in Column.
		/// </summary>
		protected static unsafe void InitColumnInfo(SHCOLUMNINFO* psci, uint pid, string title, string description)
		{
			// Column.GetItemData accepts a request only when its format id equals this GUID.
			psci->scid.fmtid = typeof(Column).GUID;
			psci->scid.pid = pid;
			psci->vt = 8;           // VT_BSTR
			psci->fmt = 0;          // LVCFMT_LEFT
			// cChars is the default column width, in characters.
			psci->cChars = 20;
			psci->csFlags = 1;      // SHCOLSTATE_TYPE_STR
			CopyString(psci->wszTitle, 80, title);
			CopyString(psci->wszDescription, 128, description);
		}

		/// <summary>
		/// Copies at most size-1 characters and always ends with a terminator. A 100-character
		/// title put into the 80-char title buffer keeps 79 characters, with '\0' at index 79. text
		/// must not be null, since its Length is read.
		/// </summary>
		private static unsafe void CopyString(char* destination, int size, string text)
		{
			int length = Math.Min(text.Length, size - 1);
			for (int i = 0; i < length; i++)
				destination[i] = text[i];
			destination[length] = '\0';
		}
	}

	class InitColumnDataTo : InitColumnData
	{
		public override unsafe void InitColumnInfo(SHCOLUMNINFO* psci)
		{
			InitColumnInfo(psci, 0, Title, Description);
		}

		public override unsafe void InitItemData(Document document, tagVARIANT* pvarData)
		{
			IntPtr indirect = new IntPtr(pvarData);
			// A string marshals to a BSTR VARIANT, which matches the vt set in InitColumnInfo.
			Marshal.GetNativeVariantForObject(document.EditableDocumentInformation.To, indirect); 
		}

		private static string Title       { get { return Resources.Manager.GetString("ColumnToTitle"); } }
		private static string Description { get { return Resources.Manager.GetString("ColumnToDescription"); } }
	}

	class InitColumnDataSubject : InitColumnData
	{
		public override unsafe void InitColumnInfo(SHCOLUMNINFO* psci)
		{
			InitColumnInfo(psci, 1, Title, Description);
		}

		public override unsafe void InitItemData(Document document, tagVARIANT* pvarData)
		{
			IntPtr indirect = new IntPtr(pvarData);
			Marshal.GetNativeVariantForObject(document.EditableDocumentInformation.Subject, indirect); 
		}

		private static string Title       { get { return Resources.Manager.GetString("ColumnSubjectTitle"); } }
		private static string Description { get { return Resources.Manager.GetString("ColumnSubjectDescription"); } }
	}

	class InitColumnDataLastDownload : InitColumnData
	{
		public override unsafe void InitColumnInfo(SHCOLUMNINFO* psci)
		{
			InitColumnInfo(psci, 2, Title, Description);
		}

		public override unsafe void InitItemData(Document document, tagVARIANT* pvarData)
		{
			// DateTime.MinValue marks a document that was never downloaded, and it shows as an
			// empty cell instead of the minimum date.
			if (document.HistoryInformation.LastDownloaded != DateTime.MinValue)
			{
				IntPtr indirect = new IntPtr(pvarData);
				// Formatted with the current culture's default date and time pattern.
				Marshal.GetNativeVariantForObject(document.HistoryInformation.LastDownloaded.ToString(System.Globalization.DateTimeFormatInfo.CurrentInfo), indirect); 
			}
			else
			{
				IntPtr indirect = new IntPtr(pvarData);
				Marshal.GetNativeVariantForObject(string.Empty, indirect); 
			}
		}

		private static string Title       { get { return Resources.Manager.GetString("ColumnLastDownloadTitle"); } }
		private static string Description { get { return Resources.Manager.GetString("ColumnLastDownloadDescription"); } }
	}

	class InitColumnDataComment : InitColumnData
	{
		public override unsafe void InitColumnInfo(SHCOLUMNINFO* psci)
		{
			InitColumnInfo(psci, 3, Title, Description);
		}

		public override unsafe void InitItemData(Document document, tagVARIANT* pvarData)
		{
			IntPtr indirect = new IntPtr(pvarData);
			Marshal.GetNativeVariantForObject(document.EditableDocumentInformation.Comment, indirect); 
		}

		private static string Title       { get { return Resources.Manager.GetString("ColumnCommentTitle"); } }
		private static string Description { get { return Resources.Manager.GetString("ColumnCommentDescription"); } }
	}
}
