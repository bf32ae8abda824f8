/*
 * Represents one holder's access to a file path. Each change first asks the engine to confirm that
 * no other holder has the lock, then has the engine refresh the path with this holder. Passing the
 * holder makes the engine report the change even while the file is locked.
 */
using System;

namespace Calbelia.FileSystem.AccessManager.Server
{
	/// <summary>
	/// One holder of a file: the lock it takes excludes the other holders of the same path until
	/// it unlocks.
	/// </summary>
	public class File : Item, IFile
	{
		#region Constructors & Destructor
		public File( Engine engine, string fullPath ) : base( engine, fullPath )
		{
		}
		#endregion //Constructors & Destructor

		#region IItem Members
		public override void Move( string dstPath )
		{
			m_engine.CheckOwner( m_path, this );
			string source = m_path;
			string destination = m_engine.GetFullPath( dstPath );
			System.IO.File.Move( source, destination );
			// m_path switches only after the disk move succeeds, so a failed move leaves this
			// holder on the source path.
			m_path = destination;
			// Both paths are refreshed: the vanished source can be reported deleted and the
			// destination changed, each only when it differs from its known state.
			m_engine.Refresh( source, Guid.Empty, this );
			m_engine.Refresh( destination, Guid.Empty, this );
		}

		public override void Delete()
		{
			m_engine.CheckOwner( m_path, this );
			System.IO.File.Delete( m_path );
			m_engine.Refresh( m_path, Guid.Empty, this );
		}
		#endregion //IItem Members

		#region IFile Members
		public bool IsLocked
		{
			get { return m_engine.IsLocked( m_path ); }
		}

		public void Save()
		{
			Save( Guid.Empty );
		}

		public void Save( Guid senderId )
		{
			m_engine.CheckOwner( m_path, this );
			m_engine.Refresh( m_path, senderId, this );
		}

		public void Lock()
		{
			// Locking again by the same holder passes CheckOwner, while another holder's lock
			// throws FileLockException.
			m_engine.Lock( m_path, this );
		}

		public void Unlock()
		{
			m_engine.Unlock( m_path, this );
		}
		#endregion //IFile Members
	}
}
