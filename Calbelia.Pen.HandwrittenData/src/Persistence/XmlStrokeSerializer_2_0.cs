/*
 * Stroke format 2.0 moves the start time, duration, width and colour into attributes on the Stroke
 * element. It inherits the F, X and Y lists and the child scan in Read from version 1.0. Both
 * constructors switch the number format to the invariant culture after the base has set fr-CH, so
 * the inherited list parsing and writing follow it too.
 */
using System;
using System.Xml;
using System.Globalization;
using System.Drawing;

using Calbelia.Pen.HandwrittenData.Business;

namespace Calbelia.Pen.HandwrittenData.Persistence
{
	internal class XmlStrokeSerializer_2_0 : XmlStrokeSerializer_1_0
	{
		public XmlStrokeSerializer_2_0(XmlTextReader reader) : base(reader)
		{
			m_formatProvider = CultureInfo.InvariantCulture;
		}

		public XmlStrokeSerializer_2_0(XmlTextWriter writer) : base(writer)
		{
			m_formatProvider = CultureInfo.InvariantCulture;
		}

		#region reading
		/// <summary>
		/// Reads the width, color, start ("s.mmm") and duration attributes of the Stroke node; a
		/// missing attribute keeps its default.
		/// </summary>
		protected override void ReadAttributes(ref int startS, ref int startMS, ref int duration, ref int color, ref float width)
		{
			// A non-numeric attribute value is not caught, and the exception propagates out of
			// Read.
			if (m_reader.MoveToAttribute(XmlTags.StrokeNode.WidthAttribute.NAME))
				width = Convert.ToSingle(m_reader.Value, m_formatProvider);
			if (m_reader.MoveToAttribute(XmlTags.StrokeNode.ColorAttribute.NAME))
				color = Convert.ToInt32(m_reader.Value, m_formatProvider);
			if (m_reader.MoveToAttribute(XmlTags.StrokeNode.StartAttribute.NAME))
			{
				// start holds seconds with a fractional part: "12.345" gives startS 12 and startMS
				// round(0.345 × 1000) = 345.
				Decimal value = Convert.ToDecimal(m_reader.Value, m_formatProvider);
				startS = (int)Decimal.Truncate(value);
				startMS = (int)Decimal.Round((value - startS) * 1000);
			}
			if (m_reader.MoveToAttribute(XmlTags.StrokeNode.DurationAttribute.NAME))
				duration = Convert.ToInt32(m_reader.Value, m_formatProvider);
			// Returns from the last attribute to the Stroke element, which the base Read's
			// IsEmptyElement check and child scan rely on.
			m_reader.MoveToElement();
		}
		#endregion

		#region writing
		/// <summary>
		/// Write a Stroke node in a XML file
		/// </summary>
		/// <param name="stroke"></param>
		public override void Write(Calbelia.Pen.HandwrittenData.Business.Stroke stroke)
		{
			Calbelia.Diagnostics.DesignByContract.Check.Require.IsTrue(m_writer != null);

			// XML writers accept attributes only before any child content, so the four attributes
			// must precede the F, X and Y elements.
			m_writer.WriteStartElement(XmlTags.StrokeNode.NAME);
			{
				WriteWidthAttribute	(stroke);
				WriteColorAttribute	(stroke);
				WriteStartAttribute	(stroke);
				WriteDurationAttribute(stroke);
				WriteForceValuesNode(stroke);
				WriteCoordinatesNodes(stroke);
			}
			m_writer.WriteEndElement();
		}

		protected virtual void WriteWidthAttribute(Stroke stroke)
		{
			m_writer.WriteAttributeString(XmlTags.StrokeNode.WidthAttribute.NAME, stroke.Width.ToString(m_formatProvider));
		}

		protected virtual void WriteColorAttribute(Stroke stroke)
		{
			m_writer.WriteAttributeString(XmlTags.StrokeNode.ColorAttribute.NAME, stroke.Color.ToString(m_formatProvider));
		}

		protected virtual void WriteStartAttribute(Stroke stroke)
		{
			// The inverse of the start parsing: StartS 12 and StartMS 345 become 12.345, exact in
			// decimal.
			Decimal value = (Decimal)stroke.StartS + ((Decimal)stroke.StartMS/(Decimal)1000.0);
			m_writer.WriteAttributeString(XmlTags.StrokeNode.StartAttribute.NAME, value.ToString(m_formatProvider));
		}

		protected virtual void WriteDurationAttribute(Stroke stroke)
		{
			m_writer.WriteAttributeString(XmlTags.StrokeNode.DurationAttribute.NAME, stroke.Duration.ToString(m_formatProvider));
		}
		#endregion

		/// <summary>
		/// Hides the 1.0 tag set inside this class. The inherited methods still use the 1.0
		/// constants, whose values match these.
		/// </summary>
		internal new class XmlTags
		{
			public class StrokeNode
			{
				public const string NAME = "Stroke";

				public class WidthAttribute		{ public const string NAME = "width"; }
				public class ColorAttribute		{ public const string NAME = "color"; }
				public class StartAttribute		{ public const string NAME = "start"	; }
				public class DurationAttribute	{ public const string NAME = "duration"; }
				public class XNode				{ public const string NAME = "X"; }
				public class YNode				{ public const string NAME = "Y";	}
				public class FNode				{ public const string NAME = "F"; }
			}
		}
	}
}
