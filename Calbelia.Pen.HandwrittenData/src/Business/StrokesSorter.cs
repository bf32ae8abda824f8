using System;
using System.Drawing;
using System.Collections;

using Calbelia.Diagnostics.DesignByContract;
using Calbelia.Diagnostics.Traces;

namespace Calbelia.Pen.HandwrittenData.Business
{
	/// <summary>
	/// Sort Strokes in the correct order of their creation.
	/// Behaviour of the class can be changed by defining the IComparable interface to the Stroke class.
	/// </summary>
	public class StrokesSorter
	{
		#region Fields
		/// <summary>
		/// Stores all sorted strokes of an ink (selection of strokes or all)
		/// </summary>
		private ArrayList m_strokes;
		#endregion
		#region Public methods
		/// <summary>
		/// Main constructor.
		/// </summary>
		/// <param name="page">Ink from which Stroke are selected and sorted.</param>
		public StrokesSorter(Page page)
		{
			// A null page is refused.
			Check.Require.IsTrue(page != null,"Failed to build a StrokesSorter with a null page object!");
			// The new list is a shallow copy of the page's strokes; the page's own collection
			// stays unsorted.
			m_strokes = new ArrayList(page.Strokes);
			// The sort uses Stroke.CompareTo, so the strokes end up in start-time order.
			m_strokes.Sort();
		}
		#endregion
		#region Private methods
		/// <summary>
		/// Default constructor. Used in clone method.
		/// Private meaning the class cannot be instantiate without an reference to an  Ink class object.
		/// </summary>
		protected StrokesSorter(){}
		/// <summary>
		/// Clone all members of this object.
		/// </summary>
		public StrokesSorter Clone()
		{
			StrokesSorter sorter = new StrokesSorter();
			// This is a shallow copy: the list is new but holds the same Stroke instances.
			sorter.m_strokes = new ArrayList(m_strokes);
			return sorter;
		}
		#endregion
		#region Properties
		#region m_strokes member accessor
		/// <summary>
		/// Get the set of sorted Strokes in chronologically order.
		/// </summary>
		public ArrayList Strokes
		{
			get{ return m_strokes;}
		}
		#endregion
		#endregion
	}
}
