/*
 * Turns two abstract operations into the full set of IResourceTable overloads: a look-up by
 * namespace suffix, name, culture and case rule, and a key listing by suffix. Each shorter
 * overload fills in the missing arguments and calls the four-argument GetObject or the
 * two-argument GetKeys, and each typed getter casts the object that comes back. Derived tables
 * build keys with MakeKey and merge listings with AddKeys, so a key such as "Dialogs.Title" is
 * formed and filtered the same way in every table and stack.
 */
namespace Calbelia.Resources
{
	using System;
	using System.Collections;
	using System.Drawing;
	using System.Globalization;
	using System.Windows.Forms;

	///<summary>
	/// Base of the resource tables: every <see cref="IResourceTable"/> overload is answered by one
	/// object look-up and one key listing. A namespace suffix and a name make the key "suffix.name".
	///</summary>
	public abstract class ResourceTable : IResourceTable
	{
		private bool m_manageTypedResources = false;

		///<summary>
		/// Gets the object stored under the key "namespaceSuffix.name" (or "name" when the suffix
		/// is null), or null.
		///</summary>
		public abstract object GetObject( string namespaceSuffix, string name, CultureInfo culture, bool ignoreCase );

		///<summary>
		/// Gets the keys starting with the namespace suffix (all keys when it is null).
		///</summary>
		public abstract ICollection GetKeys( string namespaceSuffix, bool fullName );

		///<summary>
		/// Releases the resources read so far.
		///</summary>
		public abstract void Dispose();

		///<summary>
		/// Gets the key of a name in a namespace.
		///</summary>
		protected static string MakeKey( string namespaceSuffix, string name )
		{
			// An empty suffix counts as none: ("", "Title") gives "Title", while ("Dialogs",
			// "Title") gives "Dialogs.Title".
			return ( namespaceSuffix == null || namespaceSuffix.Length == 0 ) ? name : namespaceSuffix + "." + name;
		}

		///<summary>
		/// Keeps the keys of a listing that belong to the namespace suffix.
		///</summary>
		protected static void AddKeys( ArrayList keys, IEnumerable names, string namespaceSuffix, bool fullName )
		{
			// The foreach casts each name to string, so the listing may hold only strings. When
			// several listings are merged in turn, the first one to hold a shared key fixes where
			// that key appears.
			foreach( string key in names )
			{
				string result = key;
				if( namespaceSuffix != null && namespaceSuffix.Length > 0 )
				{
					// The test is a plain prefix with no dot: with suffix "Menu", both "Menu.Open"
					// and "MenuBar" pass.
					if( !key.StartsWith( namespaceSuffix ) )
					{
						continue;
					}
					// Only a key where the dot follows the suffix is shortened: "Menu.Open"
					// becomes "Open" when fullName is false, while "MenuBar" stays whole.
					if( !fullName && key.StartsWith( namespaceSuffix + "." ) )
					{
						result = key.Substring( namespaceSuffix.Length + 1 );
					}
				}
				// Contains scans the list, so dropping duplicates costs more as the merged list
				// grows.
				if( !keys.Contains( result ) )
				{
					keys.Add( result );
				}
			}
		}

		public bool ManageTypedResources
		{
			get { return m_manageTypedResources; }
			set { m_manageTypedResources = value; }
		}

		/// <summary>
		/// The overloads without a suffix pass null, so every key of the table is listed.
		/// </summary>
		public ICollection GetKeys() { return GetKeys( null, true ); }
		public ICollection GetKeys( bool fullName ) { return GetKeys( null, fullName ); }
		public ICollection GetKeys( string namespaceSuffix ) { return GetKeys( namespaceSuffix, true ); }

		/// <summary>
		/// Overloads without a culture read CurrentUICulture at each call, and those without
		/// ignoreCase match case exactly.
		/// </summary>
		public object GetObject( string name, bool ignoreCase ) { return GetObject( null, name, CultureInfo.CurrentUICulture, ignoreCase ); }
		public object GetObject( string name, CultureInfo culture, bool ignoreCase ) { return GetObject( null, name, culture, ignoreCase ); }
		public object GetObject( string namespaceSuffix, string name, bool ignoreCase ) { return GetObject( namespaceSuffix, name, CultureInfo.CurrentUICulture, ignoreCase ); }
		public object GetObject( string name ) { return GetObject( null, name, CultureInfo.CurrentUICulture, false ); }
		public object GetObject( string name, CultureInfo culture ) { return GetObject( null, name, culture, false ); }
		public object GetObject( string namespaceSuffix, string name ) { return GetObject( namespaceSuffix, name, CultureInfo.CurrentUICulture, false ); }
		public object GetObject( string namespaceSuffix, string name, CultureInfo culture ) { return GetObject( namespaceSuffix, name, culture, false ); }

		/// <summary>
		/// The as cast gives null both for a missing key and for an object of another type, so a
		/// caller cannot tell the two apart.
		/// </summary>
		public string GetString( string name ) { return GetObject( name ) as string; }
		public string GetString( string name, CultureInfo culture ) { return GetObject( name, culture ) as string; }
		public string GetString( string namespaceSuffix, string name ) { return GetObject( namespaceSuffix, name ) as string; }
		public string GetString( string namespaceSuffix, string name, CultureInfo culture ) { return GetObject( namespaceSuffix, name, culture ) as string; }

		public Bitmap GetBitmap( string name ) { return GetObject( name ) as Bitmap; }
		public Bitmap GetBitmap( string name, CultureInfo culture ) { return GetObject( name, culture ) as Bitmap; }
		public Bitmap GetBitmap( string namespaceSuffix, string name ) { return GetObject( namespaceSuffix, name ) as Bitmap; }
		public Bitmap GetBitmap( string namespaceSuffix, string name, CultureInfo culture ) { return GetObject( namespaceSuffix, name, culture ) as Bitmap; }

		/// <summary>
		/// A Bitmap is an Image, so GetImage also returns what GetBitmap would. Icons and cursors
		/// are not Images and come back null here.
		/// </summary>
		public Image GetImage( string name ) { return GetObject( name ) as Image; }
		public Image GetImage( string name, CultureInfo culture ) { return GetObject( name, culture ) as Image; }
		public Image GetImage( string namespaceSuffix, string name ) { return GetObject( namespaceSuffix, name ) as Image; }
		public Image GetImage( string namespaceSuffix, string name, CultureInfo culture ) { return GetObject( namespaceSuffix, name, culture ) as Image; }

		public Icon GetIcon( string name ) { return GetObject( name ) as Icon; }
		public Icon GetIcon( string name, CultureInfo culture ) { return GetObject( name, culture ) as Icon; }
		public Icon GetIcon( string namespaceSuffix, string name ) { return GetObject( namespaceSuffix, name ) as Icon; }
		public Icon GetIcon( string namespaceSuffix, string name, CultureInfo culture ) { return GetObject( namespaceSuffix, name, culture ) as Icon; }

		public Cursor GetCursor( string name ) { return GetObject( name ) as Cursor; }
		public Cursor GetCursor( string name, CultureInfo culture ) { return GetObject( name, culture ) as Cursor; }
		public Cursor GetCursor( string namespaceSuffix, string name ) { return GetObject( namespaceSuffix, name ) as Cursor; }
		public Cursor GetCursor( string namespaceSuffix, string name, CultureInfo culture ) { return GetObject( namespaceSuffix, name, culture ) as Cursor; }
	}
}
