using System;
using System.Runtime.Serialization;
using Calbelia.TerminalService;

namespace Calbelia.Printing {
/// <summary>
/// Represents a der Win32 API printing exception.
/// </summary>
[Serializable()] 
public class PrinterException: ApplicationException {
	/// <summary>
	/// Initializes a new instance of the Calbelia.Printing.PrinterException exception.
	/// </summary>
	/// <param name="info">The SerializationInfo that holds the serialized object data about the exception being thrown.</param>
	/// <param name="context">StreamingContext that contains contextual information about the source or destination.</param>
	public PrinterException(SerializationInfo info, StreamingContext context): base(info, context) {

	}

	/// <summary>
	/// Initializes a new instance of the Calbelia.Printing.PrinterException exception. 
	/// </summary>
	/// <param name="message">The message that describes the error.</param>
	/// <param name="innerException">The exception that is the cause of the current exception.</param>
	public PrinterException(string message, Exception innerException): base(message, innerException) {
	}

	/// <summary>
	/// Initializes a new instance of the Calbelia.Printing.PrinterException class.
	/// </summary>
	/// <param name="message">The message that describes the error.</param>
	public PrinterException(string message): base(message) { }

	/// <summary>
	/// Initializes a new instance of the Calbelia.Printing.PrinterException class.
	/// </summary>
	public PrinterException() {	}  
}

}
