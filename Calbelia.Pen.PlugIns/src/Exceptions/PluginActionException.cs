using System;

namespace Calbelia.Pen.PlugIns.Exceptions
{
	/// <summary>
	/// Thrown when a plug-in action fails to run.
	/// </summary>
	public class PluginActionException : Exception
	{
		public PluginActionException( string message, Exception innerException ) : base( message, innerException )
		{
		}
	}
}
