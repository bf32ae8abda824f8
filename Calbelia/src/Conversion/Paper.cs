/*
 * Converts a PaperKind into a PaperSize measured in hundredths of an inch, the unit PaperSize
 * takes. GetSize looks the kind up in a switch table whose entries give width, height and the unit
 * they are written in, some in millimetres and some in inches. It then hands both sides to
 * ConvertToHundredthsOfInch and names the result after the enum member.
 */
using System;
using System.Drawing.Printing ;


namespace Calbelia.Conversion
{
	/// <summary>
	/// Summary description for Paper.
	/// </summary>
	public class Paper
	{
		#region Types
		/// <summary>
		/// The unit in which a table entry's width and height are written. It picks the formula
		/// used in ConvertToHundredthsOfInch.
		/// </summary>
		public enum Unit
		{
			Inch,
			Mm
		}
		#endregion


		#region Constructors
		/// <summary>
		/// All members are static, so an instance carries no state.
		/// </summary>
		public Paper()
		{}
		#endregion


		#region Methods

		/// <summary>
		/// A kind with no case, such as PaperKind.Custom, keeps the zero width and height and comes
		/// back as a 0 by 0 size bearing its enum name.
		/// </summary>
		public static PaperSize GetSize( PaperKind pk )
		{
			float width = 0.0F;
			float height = 0.0F;
			// Mm is only a starting value. Every case sets its own unit.
			Paper.Unit unit = Paper.Unit.Mm;

			switch(pk)
			{
				// A2 at 420 by 594 mm becomes 1653 by 2338: 420 / 25.4 * 100 is 1653.5 and 594 /
				// 25.4 * 100 is 2338.6, and both are truncated.
				case PaperKind.A2:
					width = 420f ; 
					height = 594f ; 
					unit = Paper.Unit.Mm ;
					break ;
				case PaperKind.A3:
					width = 297f ; 
					height = 420f ; 
					unit = Paper.Unit.Mm ;
					break ;
				case PaperKind.A3Extra:
					width = 322f ; 
					height = 445f ; 
					unit = Paper.Unit.Mm ;
					break ;
				// Transverse entries keep width below height. For A3Extra, A3, A4 and A5 they use
				// the same numbers as the base size.
				case PaperKind.A3ExtraTransverse:
					width = 322f ; 
					height = 445f ; 
					unit = Paper.Unit.Mm ;
					break ;
				// Rotated entries such as this one swap the base size's width and height, so 420
				// by 297 mm comes back as 1653 by 1169.
				case PaperKind.A3Rotated:
					width = 420f ; 
					height = 297f ; 
					unit = Paper.Unit.Mm ;
					break ;
				case PaperKind.A3Transverse:
					width = 297f ; 
					height = 420f ; 
					unit = Paper.Unit.Mm ;
					break ;
				// A4, 210 by 297 mm, yields 826 by 1169. 210 / 25.4 * 100 is 826.77, and the cast
				// drops the fraction.
				case PaperKind.A4:
					width = 210f ; 
					height = 297f ; 
					unit = Paper.Unit.Mm ;
					break ;
				case PaperKind.A4Extra:
					width = 236f ; 
					height = 322f ; 
					unit = Paper.Unit.Mm ;
					break ;
				case PaperKind.A4Plus:
					width = 210f ; 
					height = 330f ; 
					unit = Paper.Unit.Mm ;
					break ;
				case PaperKind.A4Rotated:
					width = 297f ; 
					height = 210f ; 
					unit = Paper.Unit.Mm ;
					break ;
				// A4Small has the same dimensions as A4, so both return equal sizes under
				// different names.
				case PaperKind.A4Small:
					width = 210f ; 
					height = 297f ; 
					unit = Paper.Unit.Mm ;
					break ;
				case PaperKind.A4Transverse:
					width = 210f ; 
					height = 297f ; 
					unit = Paper.Unit.Mm ;
					break ;
				case PaperKind.A5:
					width = 148f ; 
					height = 210f ; 
					unit = Paper.Unit.Mm ;
					break ;
				case PaperKind.A5Extra:
					width = 174f ; 
					height = 235f ; 
					unit = Paper.Unit.Mm ;
					break ;
				case PaperKind.A5Rotated:
					width = 210f ; 
					height = 148f ; 
					unit = Paper.Unit.Mm ;
					break ;
				case PaperKind.A5Transverse:
					width = 148f ; 
					height = 210f ; 
					unit = Paper.Unit.Mm ;
					break ;
				case PaperKind.A6:
					width = 105f ; 
					height = 148f ; 
					unit = Paper.Unit.Mm ;
					break ;
				case PaperKind.A6Rotated:
					width = 148f ; 
					height = 105f ; 
					unit = Paper.Unit.Mm ;
					break ;
				case PaperKind.APlus:
					width = 227f ; 
					height = 356f ; 
					unit = Paper.Unit.Mm ;
					break ;
				// B4, B4Envelope and IsoB4 share 250 by 353 mm, which gives 984 by 1389.
				case PaperKind.B4:
					width = 250f ; 
					height = 353f ; 
					unit = Paper.Unit.Mm ;
					break ;
				case PaperKind.B4Envelope:
					width = 250f ; 
					height = 353f ; 
					unit = Paper.Unit.Mm ;
					break ;
				case PaperKind.B4JisRotated:
					width = 364f ; 
					height = 257f ; 
					unit = Paper.Unit.Mm ;
					break ;
				// B5 at 176 by 250 mm becomes 692 by 984.
				case PaperKind.B5:
					width = 176f ; 
					height = 250f ; 
					unit = Paper.Unit.Mm ;
					break ;
				case PaperKind.B5Envelope:
					width = 176f ; 
					height = 250f ; 
					unit = Paper.Unit.Mm ;
					break ;
				case PaperKind.B5Extra:
					width = 201f ; 
					height = 276f ; 
					unit = Paper.Unit.Mm ;
					break ;
				case PaperKind.B5JisRotated:
					width = 257f ; 
					height = 182f ; 
					unit = Paper.Unit.Mm ;
					break ;
				case PaperKind.B5Transverse:
					width = 182f ; 
					height = 257f ; 
					unit = Paper.Unit.Mm ;
					break ;
				// B6Envelope is stored wider than tall, at 176 by 125 mm.
				case PaperKind.B6Envelope:
					width = 176f ; 
					height = 125f ; 
					unit = Paper.Unit.Mm ;
					break ;
				case PaperKind.B6Jis:
					width = 128f ; 
					height = 182f ; 
					unit = Paper.Unit.Mm ;
					break ;
				case PaperKind.B6JisRotated:
					width = 182f ; 
					height = 128f ; 
					unit = Paper.Unit.Mm ;
					break ;
				case PaperKind.BPlus:
					width = 305f ; 
					height = 487f ; 
					unit = Paper.Unit.Mm ;
					break ;
				case PaperKind.C3Envelope:
					width = 324f ; 
					height = 458f ; 
					unit = Paper.Unit.Mm ;
					break ;
				case PaperKind.C4Envelope:
					width = 229f ; 
					height = 324f ; 
					unit = Paper.Unit.Mm ;
					break ;
				case PaperKind.C5Envelope:
					width = 162f ; 
					height = 229f ; 
					unit = Paper.Unit.Mm ;
					break ;
				case PaperKind.C65Envelope:
					width = 114f ; 
					height = 229f ; 
					unit = Paper.Unit.Mm ;
					break ;
				case PaperKind.C6Envelope:
					width = 114f ; 
					height = 162f ; 
					unit = Paper.Unit.Mm ;
					break ;
				// Inch entries are only multiplied by 100, so CSheet's 17 by 22 inches becomes
				// 1700 by 2200.
				case PaperKind.CSheet:
					width = 17f ; 
					height = 22f ; 
					unit = Paper.Unit.Inch ;
					break ;
				// DLEnvelope and PrcEnvelopeNumber5 hold the same 110 by 220 mm, converted to 433
				// by 866.
				case PaperKind.DLEnvelope:
					width = 110f ; 
					height = 220f ; 
					unit = Paper.Unit.Mm ;
					break ;
				case PaperKind.DSheet:
					width = 22f ; 
					height = 34f ; 
					unit = Paper.Unit.Inch ;
					break ;
				case PaperKind.ESheet:
					width = 34f ; 
					height = 44f ; 
					unit = Paper.Unit.Inch ;
					break ;
				// Executive, 7.25 by 10.5 inches, converts exactly to 725 by 1050.
				case PaperKind.Executive:
					width = 7.25f; 
					height = 10.5f ; 
					unit = Paper.Unit.Inch ;
					break ;
				case PaperKind.Folio:
					width = 8.5f ; 
					height = 13f ; 
					unit = Paper.Unit.Inch ;
					break ;
				case PaperKind.GermanLegalFanfold:
					width = 8.5f ; 
					height = 13f ; 
					unit = Paper.Unit.Inch ;
					break ;
				case PaperKind.GermanStandardFanfold:
					width = 8.5f ; 
					height = 12f ; 
					unit = Paper.Unit.Inch ;
					break ;
				case PaperKind.InviteEnvelope:
					width = 220f ; 
					height = 220f ; 
					unit = Paper.Unit.Mm ;
					break ;
				case PaperKind.IsoB4:
					width = 250f ; 
					height = 353f ; 
					unit = Paper.Unit.Mm ;
					break ;
				case PaperKind.ItalyEnvelope:
					width = 110f ; 
					height = 230f ; 
					unit = Paper.Unit.Mm ;
					break ;
				// 200 by 148 mm is stored wider than tall, and the Rotated entry below swaps it
				// back to portrait.
				case PaperKind.JapaneseDoublePostcard:
					width = 200f ; 
					height = 148f ; 
					unit = Paper.Unit.Mm ;
					break ;
				case PaperKind.JapaneseDoublePostcardRotated:
					width = 148f ; 
					height = 200f ; 
					unit = Paper.Unit.Mm ;
					break ;
				case PaperKind.JapanesePostcard:
					width = 100f ; 
					height = 148f ; 
					unit = Paper.Unit.Mm ;
					break ;
				case PaperKind.JapanesePostcardRotated:
					width = 148f ; 
					height = 100f ; 
					unit = Paper.Unit.Mm ;
					break ;
				// Ledger and Tabloid hold the same two lengths, 17 by 11 and 11 by 17 inches, and
				// differ only in which side is the width.
				case PaperKind.Ledger:
					width = 17f ; 
					height = 11f ; 
					unit = Paper.Unit.Inch ;
					break ;
				case PaperKind.Legal:
					width = 8.5f ; 
					height = 14f ; 
					unit = Paper.Unit.Inch ;
					break ;
				// LegalExtra's 9.275 inches gives 927, because the fraction beyond whole
				// hundredths is dropped.
				case PaperKind.LegalExtra:
					width = 9.275f ; 
					height = 15f ; 
					unit = Paper.Unit.Inch ;
					break ;
				case PaperKind.Letter:
					width = 8.5f ; 
					height = 11f ; 
					unit = Paper.Unit.Inch ;
					break ;
				case PaperKind.LetterExtra:
					width = 9.275f ; 
					height = 12f ; 
					unit = Paper.Unit.Inch ;
					break ;
				case PaperKind.LetterExtraTransverse:
					width = 9.275f ; 
					height = 12f ; 
					unit = Paper.Unit.Inch ;
					break ;
				case PaperKind.LetterPlus:
					width = 8.5f ; 
					height = 12.69f ; 
					unit = Paper.Unit.Inch ;
					break ;
				case PaperKind.LetterRotated:
					width = 11f ; 
					height = 8.5f ; 
					unit = Paper.Unit.Inch ;
					break ;
				case PaperKind.LetterSmall:
					width = 8.5f ; 
					height = 11f ; 
					unit = Paper.Unit.Inch ;
					break ;
				case PaperKind.LetterTransverse:
					width = 8.275f ; 
					height = 11f ; 
					unit = Paper.Unit.Inch ;
					break ;
				// Monarch's 3.875 inches gives 387.5, stored as 387.
				case PaperKind.MonarchEnvelope:
					width = 3.875f ; 
					height = 7.5f ; 
					unit = Paper.Unit.Inch ;
					break ;
				case PaperKind.Note:
					width = 8.5f ; 
					height = 11f ; 
					unit = Paper.Unit.Inch ;
					break ;
				// Number10Envelope shows the truncation: 4.125 inches times 100 is 412.5, which
				// becomes 412, not 413.
				case PaperKind.Number10Envelope:
					width = 4.125f ; 
					height = 9.5f ; 
					unit = Paper.Unit.Inch ;
					break ;
				case PaperKind.Number11Envelope:
					width = 4.5f ; 
					height = 10.375f ; 
					unit = Paper.Unit.Inch ;
					break ;
				case PaperKind.Number12Envelope:
					width = 4.75f ; 
					height = 11f ; 
					unit = Paper.Unit.Inch ;
					break ;
				case PaperKind.Number14Envelope:
					width = 5f ; 
					height = 11.5f ; 
					unit = Paper.Unit.Inch ;
					break ;
				case PaperKind.Number9Envelope:
					width = 3.875f ; 
					height = 8.875f ; 
					unit = Paper.Unit.Inch ;
					break ;
				case PaperKind.PersonalEnvelope:
					width = 3.625f ; 
					height = 6.5f ; 
					unit = Paper.Unit.Inch ;
					break ;
				case PaperKind.Prc16K:
					width = 146f ; 
					height = 215f ; 
					unit = Paper.Unit.Mm ;
					break ;
				case PaperKind.Prc16KRotated:
					width = 146f ; 
					height = 215f ; 
					unit = Paper.Unit.Mm ;
					break ;
				case PaperKind.Prc32K:
					width = 97f ; 
					height = 151f ; 
					unit = Paper.Unit.Mm ;
					break ;
				case PaperKind.Prc32KBig:
					width = 97f ; 
					height = 151f ; 
					unit = Paper.Unit.Mm ;
					break ;
				case PaperKind.Prc32KBigRotated:
					width = 97f ; 
					height = 151f ; 
					unit = Paper.Unit.Mm ;
					break ;
				case PaperKind.Prc32KRotated:
					width = 97f ; 
					height = 151f ; 
					unit = Paper.Unit.Mm ;
					break ;
				case PaperKind.PrcEnvelopeNumber1:
					width = 102f ; 
					height = 165f ; 
					unit = Paper.Unit.Mm ;
					break ;
				// PrcEnvelopeNumber10 has the same 324 by 458 mm as C3Envelope, and
				// PrcEnvelopeNumber9 the same 229 by 324 mm as C4Envelope.
				case PaperKind.PrcEnvelopeNumber10:
					width = 324f ; 
					height = 458f ; 
					unit = Paper.Unit.Mm ;
					break ;
				case PaperKind.PrcEnvelopeNumber10Rotated:
					width = 458f ; 
					height = 324f ; 
					unit = Paper.Unit.Mm ;
					break ;
				case PaperKind.PrcEnvelopeNumber1Rotated:
					width = 165f ; 
					height = 102f ; 
					unit = Paper.Unit.Mm ;
					break ;
				case PaperKind.PrcEnvelopeNumber2:
					width = 102f ; 
					height = 176f ; 
					unit = Paper.Unit.Mm ;
					break ;
				case PaperKind.PrcEnvelopeNumber2Rotated:
					width = 176f ; 
					height = 102f ; 
					unit = Paper.Unit.Mm ;
					break ;
				case PaperKind.PrcEnvelopeNumber3:
					width = 125f ; 
					height = 176f ; 
					unit = Paper.Unit.Mm ;
					break ;
				case PaperKind.PrcEnvelopeNumber3Rotated:
					width = 176f ; 
					height = 125f ; 
					unit = Paper.Unit.Mm ;
					break ;
				case PaperKind.PrcEnvelopeNumber4:
					width = 110f ; 
					height = 208f ; 
					unit = Paper.Unit.Mm ;
					break ;
				case PaperKind.PrcEnvelopeNumber4Rotated:
					width = 208f ; 
					height = 110f ; 
					unit = Paper.Unit.Mm ;
					break ;
				case PaperKind.PrcEnvelopeNumber5:
					width = 110f ; 
					height = 220f ; 
					unit = Paper.Unit.Mm ;
					break ;
				case PaperKind.PrcEnvelopeNumber5Rotated:
					width = 220f ; 
					height = 110f ; 
					unit = Paper.Unit.Mm ;
					break ;
				case PaperKind.PrcEnvelopeNumber6:
					width = 120f ; 
					height = 230f ; 
					unit = Paper.Unit.Mm ;
					break ;
				case PaperKind.PrcEnvelopeNumber6Rotated:
					width = 230f ; 
					height = 120f ; 
					unit = Paper.Unit.Mm ;
					break ;
				case PaperKind.PrcEnvelopeNumber7:
					width = 160f ; 
					height = 230f ; 
					unit = Paper.Unit.Mm ;
					break ;
				case PaperKind.PrcEnvelopeNumber7Rotated:
					width = 230f ; 
					height = 160f ; 
					unit = Paper.Unit.Mm ;
					break ;
				case PaperKind.PrcEnvelopeNumber8:
					width = 120f ; 
					height = 309f ; 
					unit = Paper.Unit.Mm ;
					break ;
				case PaperKind.PrcEnvelopeNumber8Rotated:
					width = 309f ; 
					height = 120f ; 
					unit = Paper.Unit.Mm ;
					break ;
				case PaperKind.PrcEnvelopeNumber9:
					width = 229f ; 
					height = 324f ; 
					unit = Paper.Unit.Mm ;
					break ;
				case PaperKind.PrcEnvelopeNumber9Rotated:
					width = 324f ; 
					height = 229f ; 
					unit = Paper.Unit.Mm ;
					break ;
				// Quarto, 215 by 275 mm, becomes 846 by 1082.
				case PaperKind.Quarto:
					width = 215f ; 
					height = 275f ; 
					unit = Paper.Unit.Mm ;
					break ;
				case PaperKind.Standard10x11:
					width = 10f ; 
					height = 11f ; 
					unit = Paper.Unit.Inch ;
					break ;
				case PaperKind.Standard10x14:
					width = 10f ; 
					height = 14f ; 
					unit = Paper.Unit.Inch ;
					break ;
				case PaperKind.Standard11x17:
					width = 11f ; 
					height = 17f ; 
					unit = Paper.Unit.Inch ;
					break ;
				case PaperKind.Standard12x11:
					width = 12f ; 
					height = 11f ; 
					unit = Paper.Unit.Inch ;
					break ;
				case PaperKind.Standard15x11:
					width = 15f ; 
					height = 11f ; 
					unit = Paper.Unit.Inch ;
					break ;
				case PaperKind.Standard9x11:
					width = 9f ; 
					height = 11f ; 
					unit = Paper.Unit.Inch ;
					break ;
				case PaperKind.Statement:
					width = 5.5f ; 
					height = 8.5f ; 
					unit = Paper.Unit.Inch ;
					break ;
				case PaperKind.Tabloid:
					width = 11f ; 
					height = 17f ; 
					unit = Paper.Unit.Inch ;
					break ;
				case PaperKind.TabloidExtra:
					width = 11.69f ; 
					height = 18f ; 
					unit = Paper.Unit.Inch ;
					break ;
				// 14.875 by 11 inches gives 1487 by 1100.
				case PaperKind.USStandardFanfold:
					width = 14.875f ; 
					height = 11f ; 
					unit = Paper.Unit.Inch ;
					break ;
			}

			// Enum.GetName supplies the paper name, for example "A4". The two converted ints are
			// the width, then the height, in hundredths of an inch.
			return new PaperSize( Enum.GetName( typeof( PaperKind ), pk ), ConvertToHundredthsOfInch(width, unit), ConvertToHundredthsOfInch(height, unit));
		}
		
		/// <summary>
		/// Truncates toward zero instead of rounding, so a result can fall short by less than one
		/// hundredth of an inch. A Unit value other than Inch or Mm returns -1.
		/// </summary>
		private static int ConvertToHundredthsOfInch(float f, Paper.Unit u)
		{
			int returnValue = -1;
			switch(u)
			{
				case Paper.Unit.Inch:
					returnValue = (int)(f * 100);
					break;
				case Paper.Unit.Mm:
					// Millimetres are divided by 25.4 to get inches before scaling. For example
					// 148 mm (A5) gives 5.827 inches, then 582.68, stored as 582.
					returnValue = (int)(f / 25.4f * 100);
					break;
			}
			return returnValue;
		}
		
		#endregion Methods
	}
}
