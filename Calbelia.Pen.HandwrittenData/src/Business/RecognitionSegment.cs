using System;
using System.Collections;

namespace Calbelia.Pen.HandwrittenData.Business
{
	/// <summary>
	/// Defines the recognitionn results of a segment candidates of an InkSegment.
	/// </summary>
	[Serializable]
	public class RecognitionSegment : ICloneable
	{
		private int m_firstStrokeIndex = 0;
		private int m_firstPointIndex = 0;
		private int m_lastStrokeIndex = 0;
		private int m_lastPointIndex = 0;
		/// <summary>
		/// Array of RecognitionCandidate.
		/// </summary>
		private ArrayList m_candidates = new ArrayList(Calbelia.Pen.HandwrittenData.Business.RecognitionCandidate.MaxNumber);
        private ArrayList m_subSegments = new ArrayList();

		/// <summary>
		/// Constructor to build an empty RecognitionSegment.
		/// </summary>
		public RecognitionSegment() 
		{
		}

		#region Clone
		object ICloneable.Clone()
		{
			RecognitionSegment clone = new RecognitionSegment();
			// The copy keeps the source list's capacity, so a list grown past MaxNumber stays that
			// large in the clone.
			clone.m_candidates = new System.Collections.ArrayList(Candidates.Capacity);
			foreach (RecognitionCandidate candidate in Candidates)
			{
				clone.Candidates.Add(candidate.Clone());
			}
			// This list is sized from the candidate capacity, not the sub-segment count; it still
			// grows as sub-segments are added.
			clone.m_subSegments = new System.Collections.ArrayList(Candidates.Capacity);
			foreach (RecognitionSegment subSegment in SubSegments)
			{
				// Each sub-segment is cloned in turn, so the whole tree of segments is copied
				// rather than shared.
				clone.SubSegments.Add(subSegment.Clone());
			}

			// The four range indices are plain ints and are copied last; they do not depend on the
			// lists.
			clone.m_firstStrokeIndex = this.m_firstStrokeIndex;
			clone.m_firstPointIndex = this.m_firstPointIndex;
			clone.m_lastStrokeIndex = this.m_lastStrokeIndex;
			clone.m_lastPointIndex = this.m_lastPointIndex;

			return clone;
		}

		/// <summary>
		/// Performs a deep copy of the RecognitionSegment object.
		/// </summary>
		/// <returns>a copy of the RecognitionSegment.</returns>
		public RecognitionSegment Clone()
		{
			return (RecognitionSegment)((ICloneable)this).Clone();
		}
		#endregion
		/// <summary>
		/// Call the public Clear() method of the array of RecognitionCandidate.
		/// </summary>
		public void Clear()
		{
			// Reset the strokes ranges to zero 
			m_firstStrokeIndex = m_firstPointIndex = m_lastStrokeIndex = m_lastPointIndex = 0;
			// The list objects are emptied in place, so any caller holding a reference from
			// Candidates or SubSegments sees them empty.
			Candidates.Clear();
			SubSegments.Clear();
		}

		#region Properties

		/// <summary>
		/// Retreive the array of RecognitionCandidate.
		/// </summary>
		public ArrayList Candidates
		{
			get { return m_candidates; }
		}

		/// <summary>
		/// Returns the live list, so callers can add or remove sub-segments directly; the Clone
		/// loop casts each entry to RecognitionSegment.
		/// </summary>
		public ArrayList SubSegments
		{
			get { return m_subSegments; }
		}

		/// <summary>
		/// Gets and Sets the index of the first Stroke defining the InkSegment.
		/// </summary>
		public int FirstStrokeIndex
		{
			get { return m_firstStrokeIndex; }
			set { m_firstStrokeIndex = value; }
		}
		/// <summary>
		/// Gets and Sets the index of the first points of the first table defining the InkSegment.
		/// </summary>
		public int FirstPointIndex
		{
			get { return m_firstPointIndex; }
			set { m_firstPointIndex = value; }
		}
		/// <summary>
		/// Gets and Sets the index of the last Stroke defining the InkSegment.
		/// </summary>
		public int LastStrokeIndex
		{
			get { return m_lastStrokeIndex; }
			set { m_lastStrokeIndex = value; }
		}
		/// <summary>
		/// Gets and Sets the index of the last point of the last table defining the InkSegment.
		/// </summary>
		public int LastPointIndex
		{
			get { return m_lastPointIndex; }
			set { m_lastPointIndex = value;	}
		}
		#endregion
	}
}
