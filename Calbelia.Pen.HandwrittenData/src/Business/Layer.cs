using System;

using Calbelia.Diagnostics;
using Calbelia.Diagnostics.Traces;
using Calbelia.Diagnostics.DesignByContract;

namespace Calbelia.Pen.HandwrittenData.Business
{
	/// <summary>
	/// Layer definition for different layer used by LPLS
	/// </summary>
	[Serializable]
	public class Layer
	{
		#region Members
		// A layer has an id, a start point, an end point, an id that is the same
		// as the one given by the pen on the last download
		protected int				m_downloadId;
		protected int				m_firstStrokeIndex;
		protected int				m_strokesCount;

		// This member may contain any extracted features.
		protected object			m_features;

		/// <summary>
		/// Default trace.
		/// </summary>
		static protected LogTrace t				= new LogTrace(System.Diagnostics.TraceLevel.Warning);
		#endregion		

		#region Methods
		/// <summary>
		/// Constructs a default instance.
		/// </summary>
		protected Layer()
		{
		}

		/// <summary>
		/// Constructs a Layer instance initialized with values.
		/// </summary>
		/// <param name="downloadId">The Layer DownloadId.</param>
		/// <param name="firstStrokeIndex">This Layer FirstStrokeIndex.</param>
		/// <param name="strokesCount">This Layer StrokesCount.</param>
		public Layer(int downloadId, int firstStrokeIndex, int strokesCount)
		{
			// Ids and indexes must be non-negative and a layer must hold at least one stroke. The
			// protected constructor skips these checks for cloning.
			Check.Require.IsTrue((downloadId>=0), "Failed to instanciate a layer with Id = "+downloadId);
			Check.Require.IsTrue((firstStrokeIndex>=0), "Failed to instanciate a layer with first stroke index = "+firstStrokeIndex);
			Check.Require.IsTrue((strokesCount>0), "Failed to instanciate a layer with "+strokesCount+" strokes!");

			m_downloadId			= downloadId;
			m_firstStrokeIndex		= firstStrokeIndex;
			m_strokesCount			= strokesCount;
			m_features				= null;
		}

		/// <summary>
		/// Duplicates this instance.
		/// </summary>
		/// <returns></returns>
		public Layer Clone()
		{
			Layer l					= new Layer();
			l.m_firstStrokeIndex	= m_firstStrokeIndex;
			l.m_strokesCount		= m_strokesCount;
			l.m_downloadId			= m_downloadId;
			// Features is shared by reference with the clone, not copied.
			l.m_features			= m_features;

			return l;
		}

		/// <summary>
		/// Sets the string representation to this layer
		/// </summary>
		/// <returns>the string which represents this layer</returns>
		public override string ToString()
		{
			string str;
			str = "{FirstStrokeIndex=" + FirstStrokeIndex;
			str+= ", StrokesCount =" + StrokesCount;
			str+= ", DownloadId ="+DownloadId+"}";
			return str;
		}

		/// <summary>
		/// Moifies the StrokeCount parameter of this Layer
		/// </summary>
		/// <param name="nbStrokes">the number of strokes that should be added stroke to the current layer</param>
		/// <returns>true if the input value was correct, else false</returns>
		public bool AddStrokes(int nbStrokes)
		{
			// Negative counts are refused so a layer can never shrink through this method; zero is
			// accepted.
			if (nbStrokes < 0)
				return false;
			m_strokesCount += nbStrokes;
			return true;
		}


		/// <summary>
		/// Moifies the FirstStrokeIndex of this Layer
		/// </summary>
		/// <param name="nbStrokes">the number of strokes we should shift from the layer</param>
		/// <returns>true if the input value was correct, else false</returns>
		public bool Shift(int nbStrokes)
		{
			int newFirstStrokeIndex = nbStrokes + m_firstStrokeIndex;

			// Shifting may go in either direction but may not move the first index below zero.
			// Example: index 5 shifted by -7 is refused, and the layer stays at 5.
			if (newFirstStrokeIndex < 0)
				return false;

			m_firstStrokeIndex = newFirstStrokeIndex;
			return true;
		}


		/// <summary>
		/// Indicates if the specified stroke is a part of this Layer.
		/// </summary>
		/// <param name="stroke">The specified stroke.</param>
		/// <returns><strong>true</strong> if the specified stroke is a part of this Layer; otherwise, <strong>false</strong>.</returns>
		public bool Contains(Stroke stroke) 
		{
			// The range is half-open. Example: first index 10 with 3 strokes covers stroke IDs 10,
			// 11 and 12.
			if (stroke.StrokeID >= FirstStrokeIndex && stroke.StrokeID < (FirstStrokeIndex + StrokesCount))
				return true;
			else
				return false;
		}
		#endregion

		#region Properties
		/// <summary>
		/// Gets the unique id assigned by the Pen to this Layer.
		/// </summary>
		public int DownloadId
		{
			get
			{
				return m_downloadId;
			}
		}
		/// <summary>
		/// Returns the index of the first stroke in this Layer.
		/// </summary>
		public int FirstStrokeIndex
		{
			get
			{
				return m_firstStrokeIndex;
			}
		}
		/// <summary>
		/// Returns the number of strokes in this Layer.
		/// </summary>
		public int StrokesCount
		{
			get
			{
				return m_strokesCount;
			}
		}
		/// <summary>
		/// Gets or sets the Layer features.
		/// </summary>
		public object Features
		{
			get
			{
				return m_features;
			}
			set
			{
				m_features = value;
			}
		}
		#endregion
	}
}
