namespace Calbelia.Resources
{
	using System;
	using System.Collections;
	using System.Globalization;
	using System.Reflection;
	using System.Resources;

	///<summary>
	/// The resources of one assembly under one base name: strings and objects from the embedded
	/// "&lt;base&gt;.Resources.resources" (the resx of the part's Resources class) or
	/// "&lt;base&gt;.resources", files (.bmp .cur .ico .jpg .png .gif) embedded as "&lt;base&gt;.&lt;id&gt;"
	/// through the <see cref="Win32ResourceManager"/>.
	///</summary>
	public class AssemblyResourceTable : ResourceTable
	{
		private ResourceManager m_strings;
		private Win32ResourceManager m_files;

		///<summary>
		/// Builds the table of an assembly.
		///</summary>
		///<param name="assembly">Assembly holding the resources.</param>
		///<param name="baseName">Base name of the resources.</param>
		public AssemblyResourceTable( Assembly assembly, string baseName )
		{
			string[] names = assembly.GetManifestResourceNames();
			foreach( string stringsName in new string[] { baseName + ".Resources", baseName } )
			{
				if( m_strings == null && Array.IndexOf( names, stringsName + ".resources" ) >= 0 )
				{
					m_strings = new ResourceManager( stringsName, assembly );
				}
			}
			m_files = new Win32ResourceManager( baseName, assembly );
		}

		public override object GetObject( string namespaceSuffix, string name, CultureInfo culture, bool ignoreCase )
		{
			string key = MakeKey( namespaceSuffix, name );
			object value = Find( m_strings, key, culture, ignoreCase );
			return ( value != null ) ? value : Find( m_files, key, culture, ignoreCase );
		}

		public override ICollection GetKeys( string namespaceSuffix, bool fullName )
		{
			ArrayList keys = new ArrayList();
			foreach( ResourceManager manager in new ResourceManager[] { m_strings, m_files } )
			{
				ResourceSet set = ( manager == null ) ? null : manager.GetResourceSet( CultureInfo.InvariantCulture, true, true );
				if( set != null )
				{
					ArrayList names = new ArrayList();
					foreach( DictionaryEntry entry in set )
					{
						names.Add( (string) entry.Key );
					}
					AddKeys( keys, names, namespaceSuffix, fullName );
				}
			}
			return keys;
		}

		public override void Dispose()
		{
			if( m_strings != null )
			{
				m_strings.ReleaseAllResources();
			}
			m_files.ReleaseAllResources();
		}

		///<summary>
		/// Looks the key up in the culture, then in its parents up to the neutral resources.
		///</summary>
		private static object Find( ResourceManager manager, string key, CultureInfo culture, bool ignoreCase )
		{
			if( manager == null )
			{
				return null;
			}
			for( CultureInfo current = ( culture != null ) ? culture : CultureInfo.CurrentUICulture; ; current = current.Parent )
			{
				ResourceSet set = manager.GetResourceSet( current, true, true );
				object value = ( set == null ) ? null : set.GetObject( key, ignoreCase );
				if( value != null || current.Equals( CultureInfo.InvariantCulture ) )
				{
					return value;
				}
			}
		}
	}
}
