using System;

namespace Calbelia.Pen.HandwrittenData.Business
{
	/// <summary>
	/// Defines the text and the confidence of the result of an handwriting recognition.
	/// The confidence is between 0.0 and 1.0 (1.0=high).
	/// </summary>
	[Serializable]
	public class RecognitionCandidate : System.ICloneable
	{
		/// <summary>
		/// The maximum number of candidate stored in an array
		/// </summary>
		public static readonly int MaxNumber = 3;
		
		/// <summary>
		/// The text result of the recognition.
		/// </summary>
		private string m_text = string.Empty;
		/// <summary>
		/// The confidence is between 0.0 and 1.0 (1.0=high).
		/// </summary>
		private float m_confidence = 0F;

		/// <summary>
		/// Constructor to build a RecognitionCandidate with the given text and confidence.
		/// </summary>
		public RecognitionCandidate(string text, float confidence)
		{
			// Neither value is checked, so a null text or a confidence outside 0.0 to 1.0 is
			// stored as given.
			m_text = text;
			m_confidence = confidence;
		}

		#region ICloneable Members

		object ICloneable.Clone()
		{
			// Both fields are a string and a float, so copying them by value gives an independent
			// copy.
			return new RecognitionCandidate(Text,Confidence);
		}

		/// <summary>
		/// Perfroms a deep copy of the RecognitionCandidate.
		/// </summary>
		/// <returns>a copy of the RecognitionCandidate.</returns>
		public RecognitionCandidate Clone()
		{
			// Routes through the explicit interface member so both Clone entry points share one
			// implementation.
			return (RecognitionCandidate)((ICloneable)this).Clone();
		}
		#endregion

		#region Properties text and confidence

		/// <summary>
		/// Sets and gets the result of the recognition
		/// </summary>
		public string Text
		{
			get { return m_text; }
			set { m_text = value; }
		}

		/// <summary>
		/// Sets and gets the confidence of the recognition between 0.0 and 1.0 (1.0=high).
		/// </summary>
		public float Confidence
		{
			get { return m_confidence; }
			set { m_confidence = value; }
		}

		#endregion

	}
}
