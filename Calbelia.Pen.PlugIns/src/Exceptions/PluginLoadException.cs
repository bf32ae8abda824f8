using System;

namespace Calbelia.Pen.PlugIns.Exceptions
{
	/// <summary>
	/// Thrown when the registered plug-ins cannot be loaded.
	/// </summary>
	public class PluginLoadException : Exception
	{
		public PluginLoadException( string message, Exception innerException ) : base( message, innerException )
		{
		}
	}
}
