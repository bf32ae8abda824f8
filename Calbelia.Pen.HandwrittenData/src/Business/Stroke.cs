using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Collections;

using Calbelia.Diagnostics.DesignByContract;
using Calbelia.Diagnostics.Traces;


namespace Calbelia.Pen.HandwrittenData.Business
{
	/// <summary>
	/// Stroke represents a pen stroke, i.e a contiguous set of 2D point captured by a device
	/// between a PEN DOWN and a PEN UP.
	/// Points of a stroke are captured with a sampling rate that varies dynamically from the time
	/// of writing e.g heighter when drawing quickly without abrupt changes of directivity
	/// Thus, point density is corrrelated to the signal's bandidth.
	/// </summary>
	[Serializable]
	public class Stroke : IComparable 
	{


		protected static LogTrace t = new LogTrace(System.Diagnostics.TraceLevel.Warning);
		#region Fields

		/// <summary> 
		/// Stroke contains an internal ID value, which can uniquely identify a stroke in an "ink".
		/// </summary>
		protected int m_strokeID;

		/// <summary>
		/// Stroke contains the start system time which, measured in seconds.
		/// </summary>
		protected int m_startS;
		/// <summary>
		/// Stroke contains the start system time which, measured in milliseconds.
		/// </summary>
		protected int m_startMS;
		/// <summary>
		/// Stroke contains the duration time.
		/// </summary>
		protected int m_duration;

		/// <summary>
		/// Stroke contains a composite integer value corresponding to the color coded R,G,B,Alpha.
		/// Color encoding: fieldName = (R|G|B|A)
		/// Color directoryIndex = 0 A R G B
		/// 					   | | | | | | | | | | | | | | | |
		///  					   ALPHA        	RED        GREEN	       BLUE  
		/// </summary>
		protected int m_color;

		/// <summary>
		/// Stroke contains the integer value corresponding to the stroke's width.
		/// </summary>
		protected float m_width;
		/// <summary>
		/// Stroke is made of array of (x,y) 2D points.
		/// For instance, an empty stroke has its points' array field initialized to null by the default constructor.
		/// </summary>
		protected PointF[] m_points;
		/// <summary>
		/// Stroke is made of array of pressure force values.
		/// For instance, an empty stroke has its pressure array field initialized to null by the default constructor.
		/// </summary>
		protected byte[] m_forces;
		/// <summary>
		/// A helper member that can be used to manage additional features as Direction, Smoothness, DPC.
		/// </summary>
		[NonSerialized] protected ICloneable m_features = null;
		#endregion

		#region Constructor methods
		/// <summary>
		/// General use Stroke builder. 
		/// </summary>
		public Stroke(int strokeID, PointF[] points, byte[] forces, int startS, int startMS, int duration,int color, float width)
		{
			// A Stroke must have matching, non-null point and force arrays with at least one
			// point.
			Check.Require.IsTrue((points != null) && (forces != null),"Failed to instanciate an empty stroke");
			Check.Require.IsTrue(points.Length == forces.Length, "points and forces have not the same length!");
			Check.Require.IsTrue(points.Length!=0,"Failed to build a stroke with no points!");

			this.m_strokeID = strokeID;
			// The arrays are kept by reference, not copied, so later changes by the caller show up
			// in the stroke.
			this.m_points = points;
			this.m_forces = forces;
			this.m_startS = startS;
			this.m_startMS = startMS;
			this.m_duration = duration;
			this.m_color = color;
			this.m_width = width;
			this.m_features = null;
		}

		/// <summary>
		/// Protected default constructor.
		/// </summary>
		protected Stroke()
		{
		}

		#endregion

		#region Coordinates transformation
		/// <summary>
		/// Transforms stroke coordinates
		/// </summary>
		/// <param name="matrix"> a 3x3 transformation matrix defined following Drawing2D.Matrix </param>
		public void Transform(Matrix matrix)
		{
			// TransformPoints changes the points array in place, which also affects anyone else
			// holding the same array.
			matrix.TransformPoints(this.Points);
		}

		#endregion
		#region IComparable implemtation to sort out strokes chronologically
		/// <summary>
		/// Implements the IComparable.CompareTo(Object) interface on Stroke to sort strokes
		/// chronologiucally. Algorithm is based on the stroke's startS (seconds) then startMS
		/// (miliseconds since system midnight) and returns respectively : 
		/// - [1] if this stroke starts after the given one
		/// - [0] if both strokes start at the same time
		/// - [-1] if this stroke starts before the given one or because of an exception.
		/// </summary>
		/// <param name="stroke">a Stroke instance compared to this.</param>
		/// <returns>[1] if this stroke starts later, [0] if both start at the same time
		/// and [-1] if this stroke starts earlier or an exception occured.</returns>
		public int CompareTo(object stroke)
		{
			// The order is by seconds first and then by milliseconds; for example, (10 s, 900 ms)
			// comes before (11 s, 0 ms).
			try
			{
				if (this.m_startS > ((Stroke)stroke).StartS)
					return  1;
				else if(this.m_startS < ((Stroke)stroke).StartS)
					return -1;
				else
				{
					if (this.m_startMS > ((Stroke)stroke).StartMS)
						return  1;
					else if (this.m_startMS < ((Stroke)stroke).StartMS)
						return -1;
					else
						return  0;
				}
			}
			catch
			{
				// A non-Stroke argument is logged and treated as later, so mixed lists still sort
				// without throwing.
				t.Error("Failed to compare with the object :" + stroke);
				return -1;
			}
		}
		#endregion
		#region Properties
		/// <summary>Set/Get the strokeID value.</summary>
		public int StrokeID
		{
			get { return this.m_strokeID; }
			set { this.m_strokeID = value; }
		}
		/// <summary>Get the member pen pressure force values sequence.</summary>
		public byte[] Forces
		{
			get { return this.m_forces; }

		}
		/// <summary>Get the member start seconds value.</summary>
		public int StartS
		{
			get { return this.m_startS; }

		}
		/// <summary>Get the member start miliseconds value.</summary>
		public int StartMS
		{
			get { return this.m_startMS; }

		}
		/// <summary>Get the duration value.</summary>
		public int Duration
		{
			get { return this.m_duration; }
		}
		/// <summary>Set/Get the stroke color.</summary>
		public int Color
		{
			get { return this.m_color; }
			set { this.m_color = value; }
		}
		/// <summary>Set/Get the stroke width.</summary>
		public float Width
		{
			get { return this.m_width; }
			set { this.m_width = value; }
		}
		/// <summary>Get an array of points forming the stroke.</summary>
		public PointF[] Points
		{
			get { return this.m_points; }
		}
		/// <summary>Set/Get a reference to stroke's features.</summary>
		public ICloneable Features
		{
			get { return m_features; }
			set { m_features = value; }
		}
		#endregion
	};

	#region Stroke utils

	public class StrokeIdComparer : IComparer
	{
		public int Compare(object stroke1, object stroke2)
		{
			// Both arguments must be strokes, or the precondition fails.
			Check.Require.IsTrue((stroke1 is Stroke) && (stroke2 is Stroke),"Failed to compare this 2 objects:"
				+stroke1+" and "
				+stroke2);
			// The order is by ascending StrokeID; start times are not looked at.
			if (((Stroke)stroke1).StrokeID < ((Stroke)stroke2).StrokeID)
				return -1;
			else if (((Stroke)stroke1).StrokeID == ((Stroke)stroke2).StrokeID)
				return 0;
			else 
				return 1;
		}
	}
	#endregion
}
