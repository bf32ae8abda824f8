/*
 * Stores configuration values as nested XML elements under one root element and reads them back by
 * slash-separated key paths such as "/Db/Host". SetName must come first: it sets the file path on
 * the XmlFile base and loads the file, or creates and saves an empty document, so
 * UnderlyingXmlDocument exists for every later call. Getters prefix "/" and the root name to the
 * key path, run it as an XPath query, and return the element's text or the caller's default.
 * Setters walk the path, create missing elements and overwrite the text of the last one. Changes
 * stay in memory until Store writes the whole document back.
 */
using System;
using System.Configuration ; 
using System.Globalization ;
using System.Text ;
using System.Xml ;

using Calbelia.Diagnostics;
using Calbelia.Diagnostics.DesignByContract;
using Calbelia.Xml ;


namespace Calbelia.Configuration
{
	/// <summary>
	/// Provides convenience routines to retrieve values from an XML file. This
	/// class can also be used to create XML configuration files.
	/// </summary>
	public class ConfigurationManager : XmlFile, IConfiguration
	{
		#region Constants

		/// <summary>
		/// Root element used when nothing is specified.
		/// </summary>
		private const string ROOT_ELEMENT = "Configuration" ;

		private const char COMPONENT_SEPARATOR = '/' ;

		#endregion Constants


		#region Constructors / Destructor

		/// <summary>
		/// Parameterless constructor.
		/// </summary>
		public ConfigurationManager()
		{
			// Must be set before SetName, because Create names the new root after RootElement and
			// every query path starts with it. Without this the base default "Root" would be used.
			RootElement = ROOT_ELEMENT ;
		}

		#endregion Constructors / Destructor
		
		#region Public methods
		public void SetName( string filePath )
		{
			FullName = filePath ;
			LoadOrCreate() ;
		}

		public void Store()
		{
		    Save() ;
		}

		#endregion Public methods

		#region Protected methods

		protected string GetValue( string keyPath )
		{
			// keyPath must start with '/'. For example "/Db/Host" becomes the XPath
			// "/Configuration/Db/Host". If several elements match, the first in document order is
			// used.
			XmlNode element = UnderlyingXmlDocument.SelectSingleNode( '/' + RootElement + keyPath ) ;

			if ( element == null )
			{
				return null ;
			}
			else
			{
				// InnerText joins the text of all descendants, so a key with sub-keys yields their
				// texts run together. An empty element yields "" rather than null.
				return element.InnerText ;
			}
		}
		
		string[] IConfiguration.GetValueNames( string keyPath )
		{
			// A missing path returns no names. Text child
			// nodes are listed too, under the name "#text".
			XmlNode element = UnderlyingXmlDocument.SelectSingleNode( '/' + RootElement + keyPath ) ;
			string[] returnValue ;

			if ( element == null )
			{
				return new string[0] ;
			}

			returnValue = new string[ element.ChildNodes.Count ] ;

			int i = 0 ;
			foreach (XmlNode node in element.ChildNodes)
			{
				returnValue[i] = node.Name ;
				i ++ ;
			}

			return returnValue ;
		}
		
		bool IConfiguration.Contains( string keyPath )
		{
			// An existing element's InnerText is never null, so this is true exactly when the
			// element exists, as in ContainsKey.
			return GetValue( keyPath ) != null ;
		}
		
		bool IConfiguration.ContainsKey( string keyPath )
		{
			XmlNode element = UnderlyingXmlDocument.SelectSingleNode( '/' + RootElement + keyPath ) ;

			if (element == null)
			{
				return false ;
			}

			return true ;
		}


		object IConfiguration.GetObject( string keyPath, object defaultValue )
		{
			string val = GetValue( keyPath ) ;
			if ( val == null )
			{
				return defaultValue ; 
			}
			return val ;
		}

		string IConfiguration.GetString( string keyPath, string defaultValue )
		{
			string val = GetValue( keyPath ) ;
			if ( val == null )
			{
				return defaultValue ; 
			}
			return val ;
		}

		bool IConfiguration.GetBoolean( string keyPath, bool defaultValue )
		{
			string val = GetValue( keyPath ) ;
			if ( val == null )
			{
				return defaultValue ; 
			}
			// Convert.ToBoolean accepts "True" or "False" in any letter case. A text it cannot
			// parse throws out of this method, because no default is substituted here as in
			// GetInteger and GetDouble.
			return Convert.ToBoolean( val, CultureInfo.InvariantCulture ) == Convert.ToBoolean( true, CultureInfo.InvariantCulture ) ;
		}

		int IConfiguration.GetInteger( string keyPath, int defaultValue )
		{
			string val = GetValue( keyPath ) ;
			int buf = defaultValue ;
			if ( val != null )
			{
				try
				{
					// Any failure, such as "12.5", "abc" or a number beyond the Int32 range, falls
					// back to defaultValue.
					buf = Convert.ToInt32( val, CultureInfo.InvariantCulture ) ;
				}
				catch ( Exception )
				{
					buf = defaultValue ; 
				}
			}
			return buf ;
		}

		double IConfiguration.GetDouble( string keyPath, double defaultValue )
		{
			string val = GetValue( keyPath ) ;
			double buf = defaultValue ;
			if ( val != null )
			{
				try
				{
					buf = Convert.ToDouble( val, CultureInfo.InvariantCulture ) ;
				}
				catch ( Exception )
				{
					buf = defaultValue ; 
				}
			}
			return buf ;
		}

		string[] IConfiguration.GetSubKeyNames( string keyPath )
		{
			// Sub-keys and value names are the same list here: every child node of the element.
			return ((IConfiguration)this).GetValueNames( keyPath ) ;
		}

		#region Setters
		void IConfiguration.SetObject(string keyPath, object val)
		{
			// Uses the value's own ToString, which for numbers follows the current culture rather
			// than the invariant culture used by SetDouble and SetInteger.
			SetValue( keyPath, val.ToString() ) ;
		}

		void IConfiguration.SetString(string keyPath, string val)
		{
			SetValue( keyPath, val );
		}

		void IConfiguration.SetBoolean(string keyPath, bool val)
		{
			SetValue( keyPath, Convert.ToString( val, CultureInfo.InvariantCulture ) ) ;
		}

		void IConfiguration.SetInteger(string keyPath, int val)
		{
			SetValue( keyPath, Convert.ToString( val, CultureInfo.InvariantCulture ) ) ;
		}

		void IConfiguration.SetDouble(string keyPath, double val)
		{
			SetValue( keyPath, Convert.ToString( val, CultureInfo.InvariantCulture ) ) ;
		}
		#endregion //Setters
		
		/// <summary>
		/// Example with keyPath "/Db/Host": entries are "", "Db" and "Host". If "/Configuration/Db"
		/// exists, buffer moves to it. When "/Configuration/Db/Host" is missing, startNodesToCreate
		/// becomes 2 and only Host is created under Db. keyPath must start with '/' and name at
		/// least one element.
		/// </summary>
		protected void SetValue( string keyPath, string val )
		{
			char[] seps = {'/'} ;
			string[] entries = keyPath.Split(seps);
			bool exists = true;
			string uri = '/' + RootElement;
			int startNodesToCreate = 0;
			
			// Start XPath query validation
			XmlNode current = null;
			XmlNode buffer = UnderlyingXmlDocument.SelectSingleNode(RootElement);
			for (int i=1; i<entries.Length && exists != false; i++)
			{
				uri += '/'+entries[i];
				current = UnderlyingXmlDocument.SelectSingleNode(uri);
				if (current == null)
				{
					exists = false;
					startNodesToCreate = i;
				}
				else
				{
					buffer = current;
				}
				
			}
			
			// When every level was found, nothing is created and current is the existing leaf.
			startNodesToCreate = exists ? entries.Length : startNodesToCreate;
			
			for ( int i=startNodesToCreate; i < entries.Length ; i++ )
			{
				current = UnderlyingXmlDocument.CreateElement(entries[i]);
				buffer.AppendChild(current);
				buffer = current;
			}
			// Setting InnerText replaces all children of the leaf, so writing a value on a key
			// that had sub-keys drops them.
			current.InnerText = val ;
		}
		
		void IConfiguration.Remove( string keyPath )
		{
			char[] seps = {'/'} ;
			string[] entries = keyPath.Split(seps);
			bool exists = true;
			string uri = '/' + RootElement;
			
			// Start XPath query validation
			XmlNode current = null;
			for (int i=1; i<entries.Length && exists != false; i++)
			{
				uri += '/'+entries[i];
				current = UnderlyingXmlDocument.SelectSingleNode(uri);
				if (current == null)
				{
					exists = false;
				}
			}
			
			// A path missing at any level leaves the document unchanged.
			if ( exists )
			{
				current.ParentNode.RemoveChild( current ) ;
			}
		}

		void IConfiguration.RemoveValue( string keyPath )
		{
			((IConfiguration)this).Remove( keyPath ) ;
		}

		void IConfiguration.Rename( string originalKeyPath, string targetKeyPath )
		{
			Check.Require.IsTrue( ((IConfiguration)this).Contains( originalKeyPath ), "Key not found", typeof( ArgumentException ) ) ;
			XmlNode source = UnderlyingXmlDocument.SelectSingleNode( '/' + RootElement + originalKeyPath ) ;
			// This creates the target, or empties it if it already exists, before the source's
			// children are moved in.
			SetValue( targetKeyPath, string.Empty ) ;
			XmlNode target = UnderlyingXmlDocument.SelectSingleNode( '/' + RootElement + targetKeyPath ) ;
			// AppendChild detaches each node from source before attaching it to target, so the
			// loop ends once source is empty. Attributes of source are not moved.
			while ( source.HasChildNodes )
			{
				target.AppendChild( source.FirstChild ) ;
			}
			((IConfiguration)this).Remove( originalKeyPath ) ;
		}

		void IConfiguration.Copy( string originalKeyPath, string targetKeyPath )
		{
			Check.Require.IsTrue( ((IConfiguration)this).Contains( originalKeyPath ), "Key not found", typeof( ArgumentException ) ) ;
			// Only text is copied. Child elements of the source arrive in the target as one
			// flattened text.
			SetValue( targetKeyPath, GetValue( originalKeyPath ) ) ;
		}

		#endregion
	}
}
