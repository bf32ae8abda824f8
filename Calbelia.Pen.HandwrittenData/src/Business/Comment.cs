/*
 * Holds a text annotation with a float bounding box, a font built from family, size and style, an
 * integer color and an orientation in degrees. The constructor and setters keep the text non-null
 * and the bounds non-empty, and Clone gives the copy its own Font.
 */
using System;
using System.Drawing;
using Calbelia.Diagnostics.DesignByContract;
using Calbelia.Diagnostics.Traces;


namespace Calbelia.Pen.HandwrittenData.Business
{
	/// <summary>
	/// Summary description for Comment.
	/// </summary>
	[Serializable]
	public class Comment
	{
		//comment id
		protected int m_commentID;
		
		//comment
		protected string	m_text;
		protected RectangleF	m_bounds;
		protected Font		m_font;
		protected int		m_color;

		protected float		m_orientation;

		/// <summary>
		/// Leaves every field at its default, including a null font.
		/// </summary>
		internal Comment(){}

		public Comment(int commentID,	string text, 
										RectangleF bounds,
										string fontFamily,
										float size,
										int style,
										int color,
										float orientation)
		{
			// RectangleF.Empty has all four values at zero, so any bounds with a non-zero value
			// pass this check.
			Check.Require.IsTrue(text != null && bounds != RectangleF.Empty, "Failed to create an empty comment");
			Check.Require.IsTrue(size!=0, "failed to create a comment with null size!");

			m_commentID = commentID;
			m_text	  = text;
			m_bounds  = bounds;
			// The style integer is cast to FontStyle flags: 1 is Bold and 3 is Bold|Italic. The
			// Font constructor itself rejects a non-positive size.
			m_font	  = new Font(fontFamily,size,(FontStyle)style);
			m_color   = color;
			m_orientation = orientation;
		}

		/// <summary>
		/// Copy of the comment with its own font.
		/// </summary>
		public Comment Clone()
		{
			Comment clone = (Comment) MemberwiseClone();
			// MemberwiseClone would share one Font, so the copy gets its own and disposing either
			// font leaves the other usable.
			clone.m_font = (m_font == null) ? null : (Font) m_font.Clone();
			return clone;
		}

		public int CommentID
		{
			get{ return(m_commentID);}
			set{ m_commentID = value;}
		}

		public string Text
		{
			get {return m_text;}
			set 
				{ 
				Check.Require.IsTrue(value != null, "Failed to set a null comment");
				m_text = value;
				}
		}

		public RectangleF Bounds
		{
			get {return m_bounds;}
			set 
			{
				Check.Require.IsTrue(value != RectangleF.Empty, "Failed to set empty bounds");
				m_bounds = value;
			}
		}

		public Font CommentFont
		{
			get { return m_font; }
			set
				{
                Check.Require.IsTrue(value != null, "Failed to set a null font!");
				m_font = value;
				}
		}
		
		public int Color
		{
			get { return m_color; }
			set { m_color = value; }
		}

		public float Orientation
		{
			get { return m_orientation;}
			// The C# % operator keeps the sign: 370 becomes 10, and -400 becomes -40. The
			// constructor stores orientation without this reduction.
			set { m_orientation = value % 360;}
		}

		protected static LogTrace t = new LogTrace(System.Diagnostics.TraceLevel.Warning);
	}
}
