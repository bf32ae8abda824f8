using System;
using System.Globalization;
using System.IO;

namespace Calbelia.IO
{
	/// <summary>
	/// File services.
	/// </summary>
	public sealed class FileServices
	{
		private FileServices()
		{
		}

		/// <summary>
		/// Tells whether a file can be written, or a file can be created in a directory.
		/// </summary>
		/// <param name="path">A file or directory path.</param>
		/// <returns>False when the path does not exist or cannot be written.</returns>
		public static bool IsWritable( string path )
		{
			try
			{
				if( Directory.Exists( path ) )
				{
					using( new FileStream( Path.Combine( path, Path.GetRandomFileName() ), FileMode.CreateNew, FileAccess.Write, FileShare.None, 1, FileOptions.DeleteOnClose ) )
					{
					}
					return true;
				}
				if( File.Exists( path ) && !IsReadOnly( path ) )
				{
					using( new FileStream( path, FileMode.Open, FileAccess.Write, FileShare.ReadWrite ) )
					{
					}
					return true;
				}
			}
			catch( UnauthorizedAccessException )
			{
			}
			catch( IOException )
			{
			}
			return false;
		}

		/// <summary>
		/// Tells whether a file or directory has the read-only attribute.
		/// </summary>
		public static bool IsReadOnly( string path )
		{
			return ( File.GetAttributes( path ) & FileAttributes.ReadOnly ) != 0;
		}

		/// <summary>
		/// Lets a file, or a directory and its content, be deleted or moved: clears the read-only
		/// attributes that removable media and copies from them set.
		/// </summary>
		public static void EnableDeletion( string path )
		{
			if( Directory.Exists( path ) )
			{
				foreach( string entry in Directory.GetFileSystemEntries( path ) )
				{
					EnableDeletion( entry );
				}
			}
			if( IsReadOnly( path ) )
			{
				File.SetAttributes( path, File.GetAttributes( path ) & ~FileAttributes.ReadOnly );
			}
		}

		/// <summary>
		/// Adds attributes to a file.
		/// </summary>
		public static void AddFileAttribute( string path, FileAttributes attributes )
		{
			File.SetAttributes( path, File.GetAttributes( path ) | attributes );
		}

		/// <summary>
		/// Gets the path of a file in the culture's subdirectory of a directory ("fr-FR", then
		/// its parents, e.g. "fr"), else in the directory itself.
		/// </summary>
		/// <returns>The first path that exists, else the path in the directory itself.</returns>
		public static string GetFilePathWithFallBack( string directory, string fileName, CultureInfo culture )
		{
			for( CultureInfo current = culture; !current.Equals( CultureInfo.InvariantCulture ); current = current.Parent )
			{
				string path = Path.Combine( Path.Combine( directory, current.Name ), fileName );
				if( File.Exists( path ) )
				{
					return path;
				}
			}
			return Path.Combine( directory, fileName );
		}
	}
}
