/*
 * Reads and writes a pen stroke in the version 1.0 layout. A Stroke element holds StartS, StartMS
 * and Dur child elements, plus space-separated X, Y and F lists for the point coordinates and
 * force values. Read first lets ReadAttributes pick up Stroke attributes, which does nothing here
 * and is overridden by version 2.0. It then scans child elements in any order and zips X and Y
 * into points. Write emits the children in a fixed order through virtual helpers that the 2.0
 * subclass reuses. List parse failures are logged and fall back to empty arrays, which then make
 * Read return null.
 */
using System;
using System.Xml;
using System.Globalization;
using System.Drawing;

using Calbelia.Diagnostics.Traces;
using Calbelia.Pen.HandwrittenData.Business;

namespace Calbelia.Pen.HandwrittenData.Persistence
{
	internal class XmlStrokeSerializer_1_0 : XmlStrokeSerializer
	{
		/// <summary>
		/// Blue as a signed ARGB integer, -16776961. It is used whenever no colour is read, which
		/// is always the case in 1.0.
		/// </summary>
		public static readonly int	DefaultColor		= Color.Blue.ToArgb();
		public const float			DefaultWidth		= 1;
		/// <summary>
		/// Shared empty arrays, returned as they are for missing or unparsable lists. A zero length
		/// is what Read's length check rejects.
		/// </summary>
		public static float[]		DefaultCoordinates	= new float[0];
		public const int			DefaultDuration		= 0;
		public static byte[]		DefaultForceValues	= new byte[0];

		/// <summary>
		/// Only a single space separates entries in the X, Y and F lists.
		/// </summary>
		internal const char			CoordinateSeparator	= ' ';

		/// <summary>
		/// Version 1.0 numbers use fr-CH formatting rules, with user overrides off so the machine's
		/// settings cannot change them. The 2.0 subclass switches to the invariant culture in its
		/// constructors.
		/// </summary>
		protected IFormatProvider	m_formatProvider	= new CultureInfo("fr-CH", false);

		public XmlStrokeSerializer_1_0(XmlTextReader reader) : base(reader) { }
		public XmlStrokeSerializer_1_0(XmlTextWriter writer) : base(writer) { }

		#region reading
		/// <summary>
		/// Read a Stroke node from a XML file. The reader stays on the Stroke end tag. A stroke
		/// without points, or whose X, Y and F lists differ in length, is reported and read as null.
		/// </summary>
		public override Stroke Read()
		{
			// Precondition: the reader sits on a Stroke start tag.
			Calbelia.Diagnostics.DesignByContract.Check.Require.IsTrue(m_reader != null);
			Calbelia.Diagnostics.DesignByContract.Check.Require.AreEqual(XmlTags.StrokeNode.Name, m_reader.Name);
			Calbelia.Diagnostics.DesignByContract.Check.Require.AreEqual(XmlNodeType.Element, m_reader.NodeType);

			int startS = 0;
			int startMS = 0;
			int duration = DefaultDuration;
			int color = DefaultColor;
			float width = DefaultWidth;
			ReadAttributes(ref startS, ref startMS, ref duration, ref color, ref width);

			float[] xPoints = DefaultCoordinates;
			float[] yPoints = DefaultCoordinates;
			byte[] forces = DefaultForceValues;
			// A self-closing <Stroke/> skips the loop; with all lists empty, it is rejected below.
			bool lookForMoreNodes = !m_reader.IsEmptyElement;
			while (lookForMoreNodes && m_reader.Read())
			{
				if (m_reader.NodeType == XmlNodeType.EndElement)
				{
					// Only the Stroke end tag stops the scan; end tags of the child elements are
					// stepped over.
					lookForMoreNodes = (m_reader.Name != XmlTags.StrokeNode.Name);
					continue;
				}
				if (m_reader.NodeType != XmlNodeType.Element)
					continue;
				switch (m_reader.Name)
				{
					case XmlTags.StrokeNode.StartSNode.Name:
						// Unlike the lists, a non-numeric StartS, StartMS or Dur value is not
						// caught, and the exception propagates out of Read.
						startS = Convert.ToInt32(m_reader.ReadString(), m_formatProvider);
						break;
					case XmlTags.StrokeNode.StartMSNode.Name:
						startMS = Convert.ToInt32(m_reader.ReadString(), m_formatProvider);
						break;
					case XmlTags.StrokeNode.DurationNode.Name:
						duration = Convert.ToInt32(m_reader.ReadString(), m_formatProvider);
						break;
					case XmlTags.StrokeNode.FNode.Name:
						forces = ReadForceValuesNode();
						break;
					case XmlTags.StrokeNode.XNode.Name:
						xPoints = ReadXCoordinatesNode();
						break;
					case XmlTags.StrokeNode.YNode.Name:
						yPoints = ReadYCoordinatesNode();
						break;
				}
			}

			// All three lists must be non-empty and of equal length. Example: X "1 2 3", Y "4 5 6"
			// and F "10 20 30" give points (1,4), (2,5) and (3,6) with forces 10, 20 and 30. If F
			// were absent, its length 0 would differ from 3 and the stroke would be null.
			if ((xPoints.Length == 0) || (xPoints.Length != yPoints.Length) || (xPoints.Length != forces.Length))
			{
				t.Error("Failed to read '{0}' node: {1} X, {2} Y and {3} F values", XmlTags.StrokeNode.Name, xPoints.Length, yPoints.Length, forces.Length);
				return null;
			}
			PointF[] points = new PointF[xPoints.Length];
			for (int i = 0; i < points.Length; i++)
			{
				points[i] = new PointF(xPoints[i], yPoints[i]);
			}
			return new Stroke(0, points, forces, startS, startMS, duration, color, width);
		}

		/// <summary>
		/// Version 1.0 has no Stroke attributes: the start and duration are child nodes and the
		/// colour and width keep their defaults.
		/// </summary>
		protected virtual void ReadAttributes(ref int startS, ref int startMS, ref int duration, ref int color, ref float width)
		{
		}

		/// <summary>
		/// Read the X node and return a table of data.
		/// If the Stroke file is incorrect, a default value is used.
		/// </summary>

		protected virtual float[] ReadXCoordinatesNode()
		{
			// ReadString consumes the element's text. Any bad entry discards the whole list: "1
			// 2" splits into "1", "" and "2", the empty entry fails to convert, and the empty
			// default is returned.
			Calbelia.Diagnostics.DesignByContract.Check.Require.AreEqual(XmlTags.StrokeNode.XNode.Name, m_reader.Name);
			Calbelia.Diagnostics.DesignByContract.Check.Require.AreEqual(XmlNodeType.Element, m_reader.NodeType);

			float[] xPoints = DefaultCoordinates;

			try
			{
				string val = m_reader.ReadString();
				if (val.Length > 0)
				{
					string[] strPoints = val.Split(CoordinateSeparator);
					xPoints = new float[strPoints.Length];
					int i = 0;
					foreach (string strPoint in strPoints)
					{
						xPoints[i++] = Convert.ToSingle(strPoint, m_formatProvider);
					}
				}
			}
			catch (Exception ex)
			{
				t.Error("Failed to read '{0}' node: {1}", XmlTags.StrokeNode.XNode.Name, ex.Message);
				xPoints = DefaultCoordinates;
			}

			return xPoints;
		}

		/// <summary>
		/// Read the Y node and return a table of data.
		/// If the Stroke file is incorrect, a default value is used.
		/// </summary>

		protected virtual float[] ReadYCoordinatesNode()
		{
			// Parses exactly like the X list, so a double space or a non-number empties Y in the
			// same way.
			Calbelia.Diagnostics.DesignByContract.Check.Require.AreEqual(XmlTags.StrokeNode.YNode.Name, m_reader.Name);
			Calbelia.Diagnostics.DesignByContract.Check.Require.AreEqual(XmlNodeType.Element, m_reader.NodeType);

			float[] yPoints = DefaultCoordinates;

			try
			{
				string val = m_reader.ReadString();
				if (val.Length > 0)
				{
					string[] strPoints = val.Split(CoordinateSeparator);
					yPoints = new float[strPoints.Length];
					int i = 0;
					foreach (string strPoint in strPoints)
					{
						yPoints[i++] = Convert.ToSingle(strPoint, m_formatProvider);
					}
				}
			}
			catch (Exception ex)
			{
				t.Error("Failed to read '{0}' node: {1}", XmlTags.StrokeNode.YNode.Name, ex.Message);
				yPoints = DefaultCoordinates;
			}

			return yPoints;
		}

		/// <summary>
		/// Read the F node and return a table of force values.
		/// If the Stroke file is incorrect, a default value is used.
		/// </summary>

		protected virtual byte[] ReadForceValuesNode()
		{
			// Each entry must fit in a byte. "300" overflows, so the list falls back to empty and
			// Read then rejects the stroke.
			Calbelia.Diagnostics.DesignByContract.Check.Require.AreEqual(XmlTags.StrokeNode.FNode.Name, m_reader.Name);
			Calbelia.Diagnostics.DesignByContract.Check.Require.AreEqual(XmlNodeType.Element, m_reader.NodeType);

			byte[] forcesValues = DefaultForceValues;
			try
			{
				string val = m_reader.ReadString();
				if (val.Length > 0)
				{
					string[] strPoints = val.Split(CoordinateSeparator);
					forcesValues = new byte[strPoints.Length];
					int i = 0;
					foreach (string strPoint in strPoints)
					{
						forcesValues[i++] = Convert.ToByte(strPoint, m_formatProvider);
					}
				}
			}
			catch (Exception ex)
			{
				t.Error("Failed to read '{0}' node: {1}", XmlTags.StrokeNode.FNode.Name, ex.Message);
				forcesValues = DefaultForceValues;
			}

			return forcesValues;
		}
		#endregion

		#region writing
		/// <summary>
		/// Write a Stroke node in a XML file
		/// </summary>
		/// <param name="stroke"></param>
		public override void Write(Calbelia.Pen.HandwrittenData.Business.Stroke stroke)
		{
			// Write works only on an instance built with the writer constructor.
			Calbelia.Diagnostics.DesignByContract.Check.Require.IsTrue(m_writer != null);

			// Child order is StartS, StartMS, Dur, F, X, Y; Read accepts any order.
			m_writer.WriteStartElement(XmlTags.StrokeNode.Name);
			{
				WriteStartSNode(stroke);
				WriteStartMSNode(stroke);
				WriteDurationNode(stroke);
				WriteForceValuesNode(stroke);
				WriteCoordinatesNodes(stroke);
			}
			m_writer.WriteEndElement();
		}

		protected void WriteStartSNode(Stroke stroke)
		{
			m_writer.WriteStartElement(XmlTags.StrokeNode.StartSNode.Name);
			m_writer.WriteString(stroke.StartS.ToString(m_formatProvider));
			m_writer.WriteEndElement();
		}

		protected virtual void WriteStartMSNode(Stroke stroke)
		{
			m_writer.WriteStartElement(XmlTags.StrokeNode.StartMSNode.Name);
			m_writer.WriteString(stroke.StartMS.ToString(m_formatProvider));
			m_writer.WriteEndElement();
		}

		protected virtual void WriteDurationNode(Stroke stroke)
		{
			m_writer.WriteStartElement(XmlTags.StrokeNode.DurationNode.Name);
			m_writer.WriteString(stroke.Duration.ToString(m_formatProvider));
			m_writer.WriteEndElement();
		}

		protected virtual void WriteForceValuesNode(Stroke stroke)
		{
			m_writer.WriteStartElement(XmlTags.StrokeNode.FNode.Name);
			string[] forces = new string[stroke.Forces.Length];
			int i = 0;
			foreach (byte force in stroke.Forces)
			{
				forces[i] = force.ToString(m_formatProvider);
				i++;
			}
			// An empty force array writes an F element with no text, which Read turns back into an
			// empty list.
			m_writer.WriteString(string.Join(CoordinateSeparator.ToString(), forces));
			m_writer.WriteEndElement();
		}

		protected virtual void WriteCoordinatesNodes(Stroke stroke)
		{
			// X and Y are built in the same pass over Points, so they always have the same count.
			string[] dataX = new string[stroke.Points.Length];
			string[] dataY = new string[stroke.Points.Length];
			int i = 0;
			foreach (PointF pt in stroke.Points)
			{
				dataX[i] = pt.X.ToString(m_formatProvider);
				dataY[i] = pt.Y.ToString(m_formatProvider);
				i++;
			}

			m_writer.WriteStartElement(XmlTags.StrokeNode.XNode.Name);
			m_writer.WriteString(string.Join(CoordinateSeparator.ToString(), dataX));
			m_writer.WriteEndElement();

			m_writer.WriteStartElement(XmlTags.StrokeNode.YNode.Name);
			m_writer.WriteString(string.Join(CoordinateSeparator.ToString(), dataY));
			m_writer.WriteEndElement();
		}
		#endregion

		/// <summary>
		/// Created on first use at Warning level and shared by this class and its 2.0 subclass; it
		/// is separate from the segment serializer's trace.
		/// </summary>
		protected static LogTrace t
		{
			get
			{
				if (m_t == null)
				{
					m_t = new LogTrace(System.Diagnostics.TraceLevel.Warning);
				}
				return m_t;
			}
		}

		protected static LogTrace m_t = null;

		/// <summary>
		/// Child element names of the 1.0 layout. The inherited methods keep using them in 2.0,
		/// where Stroke, X, Y and F have the same values.
		/// </summary>
		internal class XmlTags
		{
			public class StrokeNode
			{
				public const string Name = "Stroke";

				public class StartSNode			{ public const string Name = "StartS"; }
				public class StartMSNode		{ public const string Name = "StartMS"; }
				public class DurationNode		{ public const string Name = "Dur"; }
				public class XNode				{ public const string Name = "X"; }
				public class YNode				{ public const string Name = "Y"; }
				public class FNode				{ public const string Name = "F"; }
			}
		}
	}
}
