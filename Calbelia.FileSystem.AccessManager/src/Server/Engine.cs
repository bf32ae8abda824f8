using System;
using System.Collections;
using System.IO;

using Calbelia.Runtime.Remoting;

namespace Calbelia.FileSystem.AccessManager.Server
{
	/// <summary>
	/// The file access engine, published under <see cref="IEngine"/> by the file access server
	/// (Calbelia.FileSystem.AccessManager.Server.exe). It watches the repositories, holds the locks
	/// and tells every subscriber when a file under a repository changes or is deleted.
	/// </summary>
	public class Engine : PublishedObject, IEngine
	{
		/// <summary>
		/// What the engine knows of one path for every holder: the lock owner, the file's last
		/// known state on disk and the tags the processes attach.
		/// </summary>
		private class ItemState
		{
			public File Owner = null;
			public DateTime LastWrite = DateTime.MinValue;
			// -2 until the file was first seen, so the first change reported is always told.
			public long Length = -2;
			public Hashtable Tags = new Hashtable();
		}

		#region Data Members
		private static Engine m_engine = null;
		private Hashtable m_repositories = new Hashtable( StringComparer.OrdinalIgnoreCase );
		private ArrayList m_repositoryList = new ArrayList();
		private Hashtable m_states = new Hashtable( StringComparer.OrdinalIgnoreCase );
		private ArrayList m_watchers = new ArrayList();
		#endregion //Data Members

		#region Constructors & Destructor
		public Engine( string uriServer, Type uriType ) : base( uriServer, uriType )
		{
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				foreach( FileSystemWatcher watcher in m_watchers )
				{
					watcher.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		#endregion //Constructors & Destructor

		#region Methods
		/// <summary>
		/// Publishes the engine on first use; null when another process already publishes it.
		/// </summary>
		public static Engine Instance
		{
			get
			{
				lock( typeof( Engine ) )
				{
					if( m_engine == null )
					{
						m_engine = ( Engine )PublishedObject.Create( typeof( Engine ), typeof( IEngine ), true );
					}
				}
				return m_engine;
			}
		}

		public static void Stop()
		{
			if( m_engine == null ) return;
			m_engine.Dispose();
			m_engine = null;
		}

		/// <summary>
		/// The absolute path of an absolute path or of a path relative to the first repository.
		/// </summary>
		internal string GetFullPath( string path )
		{
			if( !System.IO.Path.IsPathRooted( path ) )
			{
				if( m_repositoryList.Count == 0 )
				{
					throw new NoBaseRepositoryException( path + " is relative and there is no repository" );
				}
				path = System.IO.Path.Combine( ( ( Folder )m_repositoryList[ 0 ] ).Path, path );
			}
			return System.IO.Path.GetFullPath( path ).TrimEnd( System.IO.Path.DirectorySeparatorChar );
		}

		/// <summary>
		/// The repository holding an absolute path, or null.
		/// </summary>
		internal Folder GetRepositoryOf( string fullPath )
		{
			lock( m_repositoryList.SyncRoot )
			{
				foreach( Folder repository in m_repositoryList )
				{
					if( String.Compare( fullPath, repository.Path, true ) == 0
						|| fullPath.StartsWith( repository.Path + System.IO.Path.DirectorySeparatorChar, StringComparison.OrdinalIgnoreCase ) )
					{
						return repository;
					}
				}
			}
			return null;
		}

		private string GetItemPath( string path )
		{
			string fullPath = GetFullPath( path );
			if( GetRepositoryOf( fullPath ) == null )
			{
				throw new NoBaseRepositoryException( fullPath + " is in no repository" );
			}
			return fullPath;
		}

		private ItemState GetState( string fullPath )
		{
			lock( m_states.SyncRoot )
			{
				ItemState state = ( ItemState )m_states[ fullPath ];
				if( state == null )
				{
					m_states[ fullPath ] = state = new ItemState();
				}
				return state;
			}
		}

		internal bool IsLocked( string fullPath )
		{
			return GetState( fullPath ).Owner != null;
		}

		internal void Lock( string fullPath, File holder )
		{
			lock( m_states.SyncRoot )
			{
				CheckOwner( fullPath, holder );
				GetState( fullPath ).Owner = holder;
			}
		}

		internal void Unlock( string fullPath, File holder )
		{
			lock( m_states.SyncRoot )
			{
				CheckOwner( fullPath, holder );
				GetState( fullPath ).Owner = null;
			}
		}

		/// <summary>
		/// Throws <see cref="FileLockException"/> when another holder locked the file.
		/// </summary>
		internal void CheckOwner( string fullPath, File holder )
		{
			File owner = GetState( fullPath ).Owner;
			if( owner != null && owner != holder )
			{
				throw new FileLockException( fullPath + " is locked by another holder" );
			}
		}

		internal void SetTag( string fullPath, int processId, MarshalByRefObject tag )
		{
			lock( m_states.SyncRoot )
			{
				GetState( fullPath ).Tags[ processId ] = tag;
			}
		}

		internal MarshalByRefObject GetTag( string fullPath, int processId )
		{
			lock( m_states.SyncRoot )
			{
				return ( MarshalByRefObject )GetState( fullPath ).Tags[ processId ];
			}
		}

		/// <summary>
		/// Compares the file on disk with its last known state and, when it differs, raises
		/// FileChanged (or FileDeleted when it is gone) with the file as sender. Changes made while
		/// the file is locked are told by the holder's own Save or Delete, not by the watcher.
		/// </summary>
		internal void Refresh( string fullPath, Guid senderId, File holder )
		{
			bool exists;
			lock( m_states.SyncRoot )
			{
				ItemState state = GetState( fullPath );
				if( holder == null && state.Owner != null )
				{
					return;
				}
				FileInfo info = new FileInfo( fullPath );
				exists = info.Exists;
				DateTime lastWrite = exists ? info.LastWriteTimeUtc : DateTime.MinValue;
				long length = exists ? info.Length : -1;
				if( lastWrite == state.LastWrite && length == state.Length )
				{
					return;
				}
				state.LastWrite = lastWrite;
				state.Length = length;
			}
			AccessManagerEvent id = exists ? AccessManagerEvent.FileChanged : AccessManagerEvent.FileDeleted;
			RaiseEvent( ( int )id, new File( this, fullPath ), new SenderEventArgs( senderId ) );
		}

		private void OnDiskChanged( object sender, FileSystemEventArgs e )
		{
			if( !Directory.Exists( e.FullPath ) )
			{
				Refresh( e.FullPath, Guid.Empty, null );
			}
		}

		private void OnDiskRenamed( object sender, RenamedEventArgs e )
		{
			Refresh( e.OldFullPath, Guid.Empty, null );
			OnDiskChanged( sender, e );
		}

		protected override string DoFormatEvent( int eventId )
		{
			return ( ( AccessManagerEvent )eventId ).ToString();
		}
		#endregion //Methods

		#region IEngine Members
		public IFolder AddRepository( string path )
		{
			string fullPath = GetFullPath( path );
			lock( m_repositoryList.SyncRoot )
			{
				Folder repository = ( Folder )m_repositories[ fullPath ];
				if( repository != null )
				{
					return repository;
				}
				repository = new Folder( this, fullPath );
				m_repositories[ fullPath ] = repository;
				m_repositoryList.Add( repository );
				Watch( fullPath );
				return repository;
			}
		}

		/// <summary>
		/// Watches the repository's folder; while it is missing, watches the nearest existing
		/// folder above it until the path below is made, then again.
		/// </summary>
		private void Watch( string fullPath )
		{
			string folder = fullPath, below = null;
			while( !Directory.Exists( folder ) )
			{
				below = folder;
				folder = System.IO.Path.GetDirectoryName( folder );
				if( folder == null ) return;
			}
			FileSystemWatcher watcher = new FileSystemWatcher( folder );
			if( below == null )
			{
				watcher.IncludeSubdirectories = true;
				watcher.NotifyFilter = NotifyFilters.FileName | NotifyFilters.LastWrite | NotifyFilters.Size;
				watcher.Changed += new FileSystemEventHandler( OnDiskChanged );
				watcher.Created += new FileSystemEventHandler( OnDiskChanged );
				watcher.Deleted += new FileSystemEventHandler( OnDiskChanged );
				watcher.Renamed += new RenamedEventHandler( OnDiskRenamed );
			}
			FileSystemEventHandler made = delegate
			{
				lock( m_watchers.SyncRoot )
				{
					if( !m_watchers.Contains( watcher ) ) return;
					m_watchers.Remove( watcher );
				}
				watcher.Dispose();
				Watch( fullPath );
			};
			if( below != null )
			{
				watcher.Filter = System.IO.Path.GetFileName( below );
				watcher.NotifyFilter = NotifyFilters.DirectoryName;
				watcher.Created += made;
				watcher.Renamed += new RenamedEventHandler( made );
			}
			lock( m_watchers.SyncRoot )
			{
				m_watchers.Add( watcher );
			}
			watcher.EnableRaisingEvents = true;
			// The folder may have been made before the watcher started.
			if( below != null && Directory.Exists( below ) )
			{
				made( this, null );
			}
		}

		public IFolder GetRepository( string path )
		{
			return ( IFolder )m_repositories[ GetFullPath( path ) ];
		}

		public IFolder[] Repositories
		{
			get
			{
				lock( m_repositoryList.SyncRoot )
				{
					return ( IFolder[] )m_repositoryList.ToArray( typeof( IFolder ) );
				}
			}
		}

		public IFolder AddFolder( string path )
		{
			string fullPath = GetItemPath( path );
			Folder repository = GetRepositoryOf( fullPath );
			if( String.Compare( fullPath, repository.Path, true ) == 0 )
			{
				return repository;
			}
			GetState( fullPath );
			return new Folder( this, fullPath );
		}

		public IFolder GetFolder( string path )
		{
			string fullPath = GetFullPath( path );
			return m_states.ContainsKey( fullPath ) || m_repositories.ContainsKey( fullPath ) ? AddFolder( fullPath ) : null;
		}

		/// <summary>
		/// Each call gives a new holder of the file: its Lock excludes every other holder.
		/// </summary>
		public IFile AddFile( string path )
		{
			string fullPath = GetItemPath( path );
			lock( m_states.SyncRoot )
			{
				ItemState state = GetState( fullPath );
				if( state.Length == -2 )
				{
					// The file as it is now is known, so only later changes are told.
					FileInfo info = new FileInfo( fullPath );
					state.LastWrite = info.Exists ? info.LastWriteTimeUtc : DateTime.MinValue;
					state.Length = info.Exists ? info.Length : -1;
				}
			}
			return new File( this, fullPath );
		}

		public IFile GetFile( string path )
		{
			string fullPath = GetFullPath( path );
			return m_states.ContainsKey( fullPath ) ? AddFile( fullPath ) : null;
		}

		public void Exit()
		{
			Calbelia.Diagnostics.ProcessServices.PostQuitMessage( -1 );
		}
		#endregion //IEngine Members
	}
}
