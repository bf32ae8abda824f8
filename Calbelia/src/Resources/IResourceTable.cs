using System;
using System.Drawing;
using System.Resources;
using System.Windows.Forms;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;

using Calbelia.Persistence;

namespace Calbelia.Resources {
	/// <summary>
    /// The <see cref="IResourceTable"/> interface defines a logical resources table.
    /// </summary>
	public interface IResourceTable : IDisposable {
		/// <summary>
		/// Gets a value indicating whether to manage typed resources.
		/// </summary>
		/// <value>If false, 'table' will only return the resource as "string", "bitmap", etc. Since .NET cannot
		/// gain full information about classes coming from other assemblies, 'table' would not be able to return 
		/// the resource as its appropriate, expected class, so it must return it as a 'string'.
		/// If 'true', 'table' will try to deserialize the resource as the appropriate type (i.e. 'MyClass'). </value>
		bool ManageTypedResources{ get; set; }

		/// <summary>
		/// Gets an array of all of the keys used in the resource file.
		/// </summary>
		/// <returns>A <see cref="Array"/> containing all the key names.</returns>
		ICollection GetKeys();
		/// <summary>
		/// Gets an array of all of the keys used in the resource file.
		/// </summary>
		/// <param name="fullName"><b>True</b> to get the full name of the keys (including the namespace).</param>
		/// <returns>A <see cref="Array"/> containing all the key names.</returns>
		ICollection GetKeys( bool fullName );
		/// <summary>
		/// Gets an array of all of the keys used in the resource file, filtering by
		/// a given namespace.
		/// </summary>
		/// <param name="namespaceSuffix">The namespace suffix used for filter.</param>
		/// <returns>A <see cref="Array"/> containing all the key names.</returns>
		ICollection GetKeys( string namespaceSuffix );
		/// <summary>
		/// Gets an array of all of the keys used in the resource file, filtering by
		/// a given namespace.
		/// </summary>
		/// <param name="namespaceSuffix">The namespace suffix used for filter.</param>
		/// <param name="fullName"><b>True</b> to get the full name of the keys (including the namespace).</param>
		/// <returns>A <see cref="Array"/> containing all the key names.</returns>
		ICollection GetKeys( string namespaceSuffix, bool fullName );
	
		/// <summary>
		/// Gets the value of the specified string resource.
		/// </summary>
		/// <param name="name">The name of the resource object to retrieve.</param>
		/// <param name="ignoreCase">true to indicate that the case-sensitivity of the search is ignored; otherwise, false.</param>
		/// <returns>The value of the resource object localized for the current culture, or null if <paramref name="name" />
		/// can not be found.</returns>
		object GetObject( string name, bool ignoreCase );
		/// <summary>
		/// Gets the value of the specified string resource.
		/// </summary>
		/// <param name="name">The name of the resource object to retrieve.</param>
		/// <param name="culture">The informations of bellonging culture.</param>
		/// <param name="ignoreCase">true to indicate that the case-sensitivity of the search is ignored; otherwise, false.</param>
		/// <returns>The value of the resource object localized for the specific culture, or null if <paramref name="name" />
		/// can not be found.</returns>
		object GetObject( string name, CultureInfo culture, bool ignoreCase );
		/// <summary>
		/// Gets the value of the specified string resource, filtering by a given namespace.
		/// </summary>
		/// <param name="namespaceSuffix">The namespace suffix used for filter.</param>
		/// <param name="name">The name of the resource object to retrieve.</param>
		/// <param name="ignoreCase">true to indicate that the case-sensitivity of the search is ignored; otherwise, false.</param>
		/// <returns>The value of the resource object localized for the current culture, or null if <paramref name="name" />
		/// can not be found.</returns>
		object GetObject( string namespaceSuffix, string name, bool ignoreCase );
		/// <summary>
		/// Gets the value of the specified string resource, filtering by a given namespace.
		/// </summary>
		/// <param name="namespaceSuffix">The namespace suffix used for filter.</param>
		/// <param name="name">The name of the resource object to retrieve.</param>
		/// <param name="culture">The informations of bellonging culture.</param>
		/// <param name="ignoreCase">true to indicate that the case-sensitivity of the search is ignored; otherwise, false.</param>
		/// <returns>The value of the resource object localized for the specific culture, or null if <paramref name="name" />
		/// can not be found.</returns>
		object GetObject( string namespaceSuffix, string name, CultureInfo culture, bool ignoreCase );
		/// <summary>
		/// These four overloads take no ignoreCase flag, unlike the overloads above them; each
		/// matches one of those by name, culture and namespace suffix, so which case rule they
		/// apply is left to the implementation and may differ between tables. Without a culture
		/// argument the lookup uses the current culture, as the documented overloads describe, and
		/// a name that cannot be found gives null rather than an exception. Since the return type
		/// is object, a caller has to cast the result; when ManageTypedResources is false, the
		/// value may be a string or a bitmap instead of its own class.
		/// </summary>
		object GetObject( string name );
		/// <summary>
		/// Passing the culture explicitly lets the caller ask for one specific localization instead
		/// of the thread's current culture.
		/// </summary>
		object GetObject( string name, CultureInfo culture );
		/// <summary>
		/// The namespace suffix narrows the search to the keys under that namespace, the same
		/// filter GetKeys applies with a suffix.
		/// </summary>
		object GetObject( string namespaceSuffix, string name );
		/// <summary>
		/// This overload combines the namespace filter and an explicit culture, and so is the most
		/// specific form of the lookup.
		/// </summary>
		object GetObject( string namespaceSuffix, string name, CultureInfo culture );
	
		/// <summary>
		/// Gets the value of the specified string resource.
		/// </summary>
		/// <param name="name">The name of the resource object to retrieve.</param>
		/// <returns>The value of the resource object localized for the current culture, or null if <paramref name="name" />
		/// can not be found.</returns>
		string GetString( string name );
		/// <summary>
		/// Gets the value of the specified string resource.
		/// </summary>
		/// <param name="name">The name of the resource object to retrieve.</param>
		/// <param name="culture">The culture for which the resource is localized.</param>
		/// <returns>The value of the resource object localized for the specific culture, or null if <paramref name="name" />
		/// can not be found.</returns>
		string GetString( string name, CultureInfo culture );
		/// <summary>
		/// Gets the value of the specified string resource, filtering by a given namespace.
		/// </summary>
		/// <param name="namespaceSuffix">The namespace suffix used for filter.</param>
		/// <param name="name">The name of the resource object to retrieve.</param>
		/// <returns>The value of the resource object localized for the current culture, or null if <paramref name="name" />
		/// can not be found.</returns>
		string GetString( string namespaceSuffix, string name );
		/// <summary>
		/// Gets the value of the specified string resource, filtering by a given namespace.
		/// </summary>
		/// <param name="namespaceSuffix">The namespace suffix used for filter.</param>
		/// <param name="name">The name of the resource object to retrieve.</param>
		/// <param name="culture">The culture for which the resource is localized.</param>
		/// <returns>The value of the resource object localized for the specific culture, or null if <paramref name="name" />
		/// can not be found.</returns>
		string GetString( string namespaceSuffix, string name, CultureInfo culture );
	
		/// <summary>
		/// Gets the value of the specified <see cref="Bitmap"/> resource.
		/// </summary>
		/// <param name="name">The name of the resource object to retrieve.</param>
		/// <returns>The value of the resource object localized for the current culture, or null if <paramref name="name" />
		/// can not be found.</returns>
		Bitmap GetBitmap( string name );
		/// <summary>
		/// Gets the value of the specified <see cref="Bitmap"/> resource.
		/// </summary>
		/// <param name="name">The name of the resource object to retrieve.</param>
		/// <param name="culture">The culture for which the resource is localized.</param>
		/// <returns>The value of the resource object localized for the specific culture, or null if <paramref name="name" />
		/// can not be found.</returns>
		Bitmap GetBitmap( string name, CultureInfo culture );
		/// <summary>
		/// Gets the value of the specified <see cref="Bitmap"/> resource, filtering by a given namespace.
		/// </summary>
		/// <param name="namespaceSuffix">The namespace suffix used for filter.</param>
		/// <param name="name">The name of the resource object to retrieve.</param>
		/// <returns>The value of the resource object localized for the current culture, or null if <paramref name="name" />
		/// can not be found.</returns>
		Bitmap GetBitmap( string namespaceSuffix, string name );
		/// <summary>
		/// Gets the value of the specified <see cref="Bitmap"/> resource, filtering by a given namespace.
		/// </summary>
		/// <param name="namespaceSuffix">The namespace suffix used for filter.</param>
		/// <param name="name">The name of the resource object to retrieve.</param>
		/// <param name="culture">The culture for which the resource is localized.</param>
		/// <returns>The value of the resource object localized for the specific culture, or null if <paramref name="name" />
		/// can not be found.</returns>
		Bitmap GetBitmap( string namespaceSuffix, string name, CultureInfo culture );
	
		/// <summary>
		/// Gets the value of the specified <see cref="Image"/> resource.
		/// </summary>
		/// <param name="name">The name of the resource object to retrieve.</param>
		/// <returns>The value of the resource object localized for the current culture, or null if <paramref name="name" />
		/// can not be found.</returns>
		Image GetImage( string name );
		/// <summary>
		/// Gets the value of the specified <see cref="Image"/> resource.
		/// </summary>
		/// <param name="name">The name of the resource object to retrieve.</param>
		/// <param name="culture">The culture for which the resource is localized.</param>
		/// <returns>The value of the resource object localized for the specific culture, or null if <paramref name="name" />
		/// can not be found.</returns>
		Image GetImage( string name, CultureInfo culture );
		/// <summary>
		/// Gets the value of the specified <see cref="Image"/> resource, filtering by a given namespace.
		/// </summary>
		/// <param name="namespaceSuffix">The namespace suffix used for filter.</param>
		/// <param name="name">The name of the resource object to retrieve.</param>
		/// <returns>The value of the resource object localized for the current culture, or null if <paramref name="name" />
		/// can not be found.</returns>
		Image GetImage( string namespaceSuffix, string name );
		/// <summary>
		/// Gets the value of the specified <see cref="Image"/> resource, filtering by a given namespace.
		/// </summary>
		/// <param name="namespaceSuffix">The namespace suffix used for filter.</param>
		/// <param name="name">The name of the resource object to retrieve.</param>
		/// <param name="culture">The culture for which the resource is localized.</param>
		/// <returns>The value of the resource object localized for the specific culture, or null if <paramref name="name" />
		/// can not be found.</returns>
		Image GetImage( string namespaceSuffix, string name, CultureInfo culture );

		/// <summary>
		/// Gets the value of the specified <see cref="Icon"/> resource.
		/// </summary>
		/// <param name="name">The name of the resource object to retrieve.</param>
		/// <returns>The value of the resource object localized for the current culture, or null if <paramref name="name" />
		/// can not be found.</returns>
		Icon GetIcon( string name );
		/// <summary>
		/// Gets the value of the specified <see cref="Icon"/> resource.
		/// </summary>
		/// <param name="name">The name of the resource object to retrieve.</param>
		/// <param name="culture">The culture for which the resource is localized.</param>
		/// <returns>The value of the resource object localized for the specific culture, or null if <paramref name="name" />
		/// can not be found.</returns>
		Icon GetIcon( string name, CultureInfo culture );
		/// <summary>
		/// Gets the value of the specified <see cref="Icon"/> resource, filtering by a given namespace.
		/// </summary>
		/// <param name="namespaceSuffix">The namespace suffix used for filter.</param>
		/// <param name="name">The name of the resource object to retrieve.</param>
		/// <returns>The value of the resource object localized for the current culture, or null if <paramref name="name" />
		/// can not be found.</returns>
		Icon GetIcon( string namespaceSuffix, string name );
		/// <summary>
		/// Gets the value of the specified <see cref="Icon"/> resource, filtering by a given namespace.
		/// </summary>
		/// <param name="namespaceSuffix">The namespace suffix used for filter.</param>
		/// <param name="name">The name of the resource object to retrieve.</param>
		/// <param name="culture">The culture for which the resource is localized.</param>
		/// <returns>The value of the resource object localized for the specific culture, or null if <paramref name="name" />
		/// can not be found.</returns>
		Icon GetIcon( string namespaceSuffix, string name, CultureInfo culture );

		/// <summary>
		/// Gets the value of the specified <see cref="Cursor"/> resource.
		/// </summary>
		/// <param name="name">The name of the resource object to retrieve.</param>
		/// <returns>The value of the resource object localized for the current culture, or null if <paramref name="name" />
		/// can not be found.</returns>
		Cursor GetCursor( string name );
		/// <summary>
		/// Gets the value of the specified <see cref="Cursor"/> resource.
		/// </summary>
		/// <param name="name">The name of the resource object to retrieve.</param>
		/// <param name="culture">The culture for which the resource is localized.</param>
		/// <returns>The value of the resource object localized for the specific culture, or null if <paramref name="name" />
		/// can not be found.</returns>
		Cursor GetCursor( string name, CultureInfo culture );
		/// <summary>
		/// Gets the value of the specified <see cref="Cursor"/> resource, filtering by a given namespace.
		/// </summary>
		/// <param name="namespaceSuffix">The namespace suffix used for filter.</param>
		/// <param name="name">The name of the resource object to retrieve.</param>
		/// <returns>The value of the resource object localized for the current culture, or null if <paramref name="name" />
		/// can not be found.</returns>
		Cursor GetCursor( string namespaceSuffix, string name );
		/// <summary>
		/// Gets the value of the specified <see cref="Cursor"/> resource, filtering by a given namespace.
		/// </summary>
		/// <param name="namespaceSuffix">The namespace suffix used for filter.</param>
		/// <param name="name">The name of the resource object to retrieve.</param>
		/// <param name="culture">The culture for which the resource is localized.</param>
		/// <returns>The value of the resource object localized for the specific culture, or null if <paramref name="name" />
		/// can not be found.</returns>
		Cursor GetCursor( string namespaceSuffix, string name, CultureInfo culture );
	}
}
