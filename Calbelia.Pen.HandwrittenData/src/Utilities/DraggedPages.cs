/*
 * Serializable holder for an array of pages moved through the clipboard or drag and drop.
 */
using System;
using Calbelia.Pen.HandwrittenData.Business;

namespace Calbelia.Pen.HandwrittenData.Utilities
{
	/// <summary>
	/// Helper class for clipboard and drag'n'drop
	/// </summary>
	[Serializable]
	public class DraggedPages
	{
		protected Page[]			m_pages;

		/// <summary>
		/// The parameterless form leaves Pages null until it is set.
		/// </summary>
		public DraggedPages() : this(null) { }

		public DraggedPages(Page[] pages)
		{
			m_pages = pages;
		}
		
		public Page[]	Pages
		{
			get { return m_pages; }
			set { m_pages = value; }
		}
	}
}
