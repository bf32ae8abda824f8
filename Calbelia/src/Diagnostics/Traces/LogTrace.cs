using System;
using System.Diagnostics;

namespace Calbelia.Diagnostics.Traces
{
	/// <summary>
	/// Writes the messages of one class to the trace listeners, keeping those at or above its level.
	/// </summary>
	public class LogTrace
	{
		private TraceLevel m_level;

		/// <summary>
		/// Creates a trace that keeps messages up to the given level.
		/// </summary>
		/// <param name="level">The most detailed level written.</param>
		public LogTrace( TraceLevel level )
		{
			m_level = level;
		}

		/// <summary>
		/// Writes an error message.
		/// </summary>
		public void Error( string format, params object[] args )
		{
			Write( TraceLevel.Error, StateEnum.Trace, format, args );
		}

		/// <summary>
		/// Writes a warning message.
		/// </summary>
		public void Warning( string format, params object[] args )
		{
			Write( TraceLevel.Warning, StateEnum.Trace, format, args );
		}

		/// <summary>
		/// Writes an information message.
		/// </summary>
		public void Info( string format, params object[] args )
		{
			Write( TraceLevel.Info, StateEnum.Trace, format, args );
		}

		/// <summary>
		/// Writes the name of the calling method, at the verbose level.
		/// </summary>
		public void MethodEntry()
		{
			if( m_level >= TraceLevel.Verbose )
			{
				System.Reflection.MethodBase method = new StackFrame( 1 ).GetMethod();
				Write( TraceLevel.Verbose, StateEnum.Entry, "{0}.{1}", new object[] { method.DeclaringType, method.Name } );
			}
		}

		private void Write( TraceLevel level, StateEnum state, string format, object[] args )
		{
			if( level > m_level )
			{
				return;
			}
			string message = ( args == null || args.Length == 0 ) ? format : String.Format( format, args );
			Trace.WriteLine( String.Format( "{0:u} [{1}] {2} {3}", DateTime.Now, level, state, message ) );
		}
	}
}
