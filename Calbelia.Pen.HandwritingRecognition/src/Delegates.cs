using System;
using System.Drawing;

namespace Calbelia.Pen.HandwritingRecognition
{
	/// <summary>
	/// Represents the method that will handle the <see cref="Recognized"/> event.
	/// </summary>
	public delegate void RecognizedEventHandler(Object sender, RecognizedEventArgs e);

	/// <summary>
	/// Delegate which allows to make asynchronous calls to the RecognizeAsyncFromFile 
	/// method of an ICR engine.
	/// </summary>
	public delegate bool RecognizingAsyncDelegate(string fileName);
}
