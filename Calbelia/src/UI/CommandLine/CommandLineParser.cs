using System;
using System.Collections;
using System.Collections.Specialized;

namespace Calbelia.UI.CommandLine {
	/// <summary>
	/// The CommandLineParser splits a command line into the allowed options
	/// ("/name", "-name" or "/name:value") and the other arguments.
	/// </summary>
	public class CommandLineParser {
		private StringCollection m_allowedOptions = new StringCollection();
		private Hashtable m_options = CollectionsUtil.CreateCaseInsensitiveHashtable();
		private string[] m_arguments = new string[0];

		/// <summary>
		/// Allows an option, compared without case.
		/// </summary>
		/// <param name="name">The option name, without its '/' or '-'.</param>
		public void AddAllowedOption( string name ) {
			m_allowedOptions.Add( name.ToLower() );
		}

		/// <summary>
		/// Parses the command line. A word that is not an allowed option, such as a path, is an argument.
		/// </summary>
		/// <param name="args">The command line arguments.</param>
		public void Parse( string[] args ) {
			m_options.Clear();
			ArrayList arguments = new ArrayList();
			foreach( string arg in args ) {
				if( arg.Length > 1 && ( arg[0] == '/' || arg[0] == '-' ) ) {
					string name = arg.Substring( 1 );
					string value = String.Empty;
					int separator = name.IndexOf( ':' );
					if( separator >= 0 ) {
						value = name.Substring( separator + 1 );
						name = name.Substring( 0, separator );
					}
					if( m_allowedOptions.Contains( name.ToLower() ) ) {
						m_options[name] = value;
						continue;
					}
				}
				arguments.Add( arg );
			}
			m_arguments = (string[]) arguments.ToArray( typeof(string) );
		}

		/// <summary>
		/// Gets the options found, by name: the value given after ':' (or an empty string); null for an absent option.
		/// </summary>
		public Hashtable Options {
			get { return m_options; }
		}

		/// <summary>
		/// Gets the arguments that are no options, in their order.
		/// </summary>
		public string[] Arguments {
			get { return m_arguments; }
		}
	}
}
