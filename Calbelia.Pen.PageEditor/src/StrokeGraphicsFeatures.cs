/*
 * Turns a pen stroke into a drawable GraphicsPath and paints it with pens from a PencilBox. The
 * constructor checks its arguments, stores the pencil box, then builds the path by dropping
 * repeated adjacent points and fitting a curve or straight lines. Draw reads that path and pencil
 * box on every call, and Clone copies both.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Drawing2D;

using Calbelia.Pen.HandwrittenData.Business ;
using Calbelia.Pen.Utilities;
using Calbelia.Diagnostics.Traces;
using Calbelia.Diagnostics.DesignByContract;
using Require = Calbelia.Diagnostics.DesignByContract.Check.Require;

namespace Calbelia.Pen.PageEditor
{
	[Serializable]
	public class StrokeGraphicsFeatures: ICloneable
	{
		public StrokeGraphicsFeatures(Stroke stroke, PencilBox pencilBox)	
		{				
			Require.IsTrue(stroke != null, "Failed to instanciate a StrokeGraphicsFeatures with a null stroke!");					
			Require.IsTrue(pencilBox != null, "Failed to instanciate a StrokeGraphicsFeatures with a null pencilbox!");														

			m_pencilBox					= pencilBox;			
			CreateGraphicsPath(stroke);						
		}

		public Object Clone()
		{
			StrokeGraphicsFeatures clone	= new StrokeGraphicsFeatures();
			clone.m_gp						= (GraphicsPath)m_gp.Clone();
			clone.m_pencilBox				= PencilBox.Clone();
			return clone;
		}

		public void Draw(Graphics dc, bool selected)
		{
			if (selected)
			{
				// A selected stroke gets the selection pen first and the interior pen over it, so
				// the interior line sits on top of the selection outline.
				dc.DrawPath(PencilBox.SelectionPen, GraphicsPath);
				dc.DrawPath(PencilBox.InteriorPen, GraphicsPath);
			}
			else
			{
				dc.DrawPath(PencilBox.NormalPen, GraphicsPath);
			}
		}


		protected StrokeGraphicsFeatures(){}


		public GraphicsPath GraphicsPath			
		{ 
			get{return m_gp;}
		}

		/// <summary>
		/// Gets/sets the pencilbox characteristics.
		/// </summary>		
		public PencilBox PencilBox
		{
			get{ return m_pencilBox; }
			set 
			{ 
				Require.IsTrue(value != null, "Failed to set a null pencilbox!");
				m_pencilBox = value; 
			}			
		}

		protected PointF[] CreateGraphicsPath(Stroke stroke)
		{
			PointF[] pptArray = GetOptimizedPath(stroke);

			// Finally, update the graphics path of the character
			this.m_gp = new GraphicsPath();		
            // Three or more points get a smooth curve through them; one or two points get straight
            // segments instead.
            if (pptArray.Length > 2)	// at least 3 points...
                this.m_gp.AddCurve(pptArray);
			else
				this.m_gp.AddLines(pptArray);

			return pptArray;
		}		

		protected PointF[] GetOptimizedPath(Stroke stroke)
		{
			// Get rid of identical points
			ArrayList points = new ArrayList(stroke.Points.Length);
            // A point is kept only when it differs from the next one. For example, A,A,B,B,C keeps
            // A (index 1) and B (index 3), and the final C is appended below, giving A,B,C.
            for (int i = 0; i < stroke.Points.Length - 1; i++)
			{
				if (! stroke.Points[i].Equals(stroke.Points[i+1]))
					points.Add(stroke.Points[i]);
			}
			// The loop never keeps the last point, so it is appended here. An empty stroke yields
			// an empty array.
			if (stroke.Points.Length != 0)			
				points.Add(stroke.Points[stroke.Points.Length - 1]);

			PointF[] pptArray = new PointF[points.Count];			
			points.CopyTo(pptArray);

			return pptArray;
		}


		[NonSerialized]
		protected GraphicsPath m_gp;
		[NonSerialized]
		protected static LogTrace t = new LogTrace(TraceLevel.Warning);
		
		[NonSerialized]
		protected PencilBox m_pencilBox;								
	}

}
