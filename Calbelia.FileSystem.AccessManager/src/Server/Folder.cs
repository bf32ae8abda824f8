/*
 * Folder wraps a directory path and hands child lookups and listings to the engine, which resolves
 * paths, registers item states and builds the returned holders. Move and Delete act on the disk
 * directly.
 */
using System;
using System.Collections;
using System.IO;

namespace Calbelia.FileSystem.AccessManager.Server
{
	/// <summary>
	/// A folder under a repository, or a repository itself.
	/// </summary>
	public class Folder : Item, IFolder
	{
		#region Constructors & Destructor
		public Folder( Engine engine, string fullPath ) : base( engine, fullPath )
		{
		}
		#endregion //Constructors & Destructor

		#region IItem Members
		public override void Move( string dstPath )
		{
			// A relative destination is taken under the first repository; m_path changes only
			// after Directory.Move succeeds.
			string destination = m_engine.GetFullPath( dstPath );
			Directory.Move( m_path, destination );
			m_path = destination;
		}

		public override void Delete()
		{
			// Recursive, so the folder's files and subfolders go too.
			Directory.Delete( m_path, true );
		}
		#endregion //IItem Members

		#region IFolder Members
		public void Fill()
		{
			Fill( "*", false );
		}

		public void Fill( bool recursive )
		{
			Fill( "*", recursive );
		}

		public void Fill( string filePattern, bool recursive )
		{
			// Each file found is registered with the engine, so a later GetFile on it returns a
			// holder instead of null.
			foreach( string file in Directory.GetFiles( m_path, filePattern, recursive ? SearchOption.AllDirectories : SearchOption.TopDirectoryOnly ) )
			{
				m_engine.AddFile( file );
			}
		}

		public IFolder AddFolder( string relativePath )
		{
			return m_engine.AddFolder( System.IO.Path.Combine( m_path, relativePath ) );
		}

		public IFolder GetFolder( string relativePath )
		{
			// Null unless the path was registered earlier, as a repository or through AddFolder,
			// Fill or a listing.
			return m_engine.GetFolder( System.IO.Path.Combine( m_path, relativePath ) );
		}

		public IFolder[] Folders
		{
			get
			{
				ArrayList folders = new ArrayList();
				foreach( string folder in Directory.GetDirectories( m_path ) )
				{
					folders.Add( m_engine.AddFolder( folder ) );
				}
				return ( IFolder[] )folders.ToArray( typeof( IFolder ) );
			}
		}

		public IFile AddFile( string relativePath )
		{
			return m_engine.AddFile( System.IO.Path.Combine( m_path, relativePath ) );
		}

		public IFile GetFile( string relativePath )
		{
			return m_engine.GetFile( System.IO.Path.Combine( m_path, relativePath ) );
		}

		public IFile[] Files
		{
			get
			{
				ArrayList files = new ArrayList();
				foreach( string file in Directory.GetFiles( m_path ) )
				{
					// Every call gives new holders; a file seen first here has its current state
					// recorded, so only later changes are told.
					files.Add( m_engine.AddFile( file ) );
				}
				return ( IFile[] )files.ToArray( typeof( IFile ) );
			}
		}
		#endregion //IFolder Members
	}
}
