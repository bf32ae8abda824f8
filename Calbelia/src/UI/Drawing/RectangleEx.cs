using System;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace Calbelia.UI.Drawing {
	/// <summary>
	/// Rectangle services.
	/// </summary>
	public sealed class RectangleEx {
		private RectangleEx() {
		}

		/// <summary>
		/// Gets the bounds of a rectangle transformed by a matrix.
		/// </summary>
		public static RectangleF Transform( RectangleF rectangle, Matrix matrix ) {
			PointF[] corners = new PointF[] {
				new PointF( rectangle.Left, rectangle.Top ), new PointF( rectangle.Right, rectangle.Top ),
				new PointF( rectangle.Right, rectangle.Bottom ), new PointF( rectangle.Left, rectangle.Bottom ) };
			matrix.TransformPoints( corners );
			float left = corners[0].X, top = corners[0].Y, right = left, bottom = top;
			foreach( PointF corner in corners ) {
				left = Math.Min( left, corner.X );
				top = Math.Min( top, corner.Y );
				right = Math.Max( right, corner.X );
				bottom = Math.Max( bottom, corner.Y );
			}
			return RectangleF.FromLTRB( left, top, right, bottom );
		}

		/// <summary>
		/// Gets the smallest integer rectangle holding the transformed rectangle.
		/// </summary>
		public static Rectangle Transform( Rectangle rectangle, Matrix matrix ) {
			RectangleF bounds = Transform( (RectangleF) rectangle, matrix );
			return Rectangle.FromLTRB( (int) Math.Floor( bounds.Left ), (int) Math.Floor( bounds.Top ),
				(int) Math.Ceiling( bounds.Right ), (int) Math.Ceiling( bounds.Bottom ) );
		}
	}
}
