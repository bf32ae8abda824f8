/*
 * Gives a file or folder an identity that rests only on its absolute path. Repository, Parent and
 * RelativePath are recomputed from m_path on every read. Tags live in the engine's state for the
 * path, keyed by process id, so every holder of one path sees the same tags.
 */
using System;
using System.Diagnostics;

using Calbelia.Runtime.Remoting;

namespace Calbelia.FileSystem.AccessManager.Server
{
	/// <summary>
	/// A file or folder of the engine, reached by path; what is shared between holders of the same
	/// path (lock, tags) is kept by the engine.
	/// </summary>
	public abstract class Item : RemoteObject, IItem
	{
		#region Data Members
		protected Engine m_engine;
		protected string m_path;
		#endregion //Data Members

		#region Constructors & Destructor
		protected Item( Engine engine, string fullPath )
		{
			m_engine = engine;
			m_path = fullPath;
		}
		#endregion //Constructors & Destructor

		#region IItem Members
		public IEngine Engine
		{
			get { return m_engine; }
		}

		public IFolder Repository
		{
			get { return m_engine.GetRepositoryOf( m_path ); }
		}

		public IFolder Parent
		{
			// On each read the engine gives back the repository object when the parent is the
			// repository, and a new Folder otherwise.
			get { return IsRepository ? null : m_engine.AddFolder( System.IO.Path.GetDirectoryName( m_path ) ); }
		}

		public bool IsRepository
		{
			get { return RelativePath.Length == 0; }
		}

		public string Name
		{
			get { return System.IO.Path.GetFileName( m_path ); }
		}

		public string Path
		{
			get { return m_path; }
		}

		public string RelativePath
		{
			// For example, repository C:\Repo and path C:\Repo\a\b.txt give a\b.txt, while the
			// repository's own path gives an empty string, which IsRepository tests.
			get { return m_path.Substring( Repository.Path.Length ).TrimStart( System.IO.Path.DirectorySeparatorChar ); }
		}

		public abstract void Move( string dstPath );

		public abstract void Delete();

		public void SetTag( Process process, MarshalByRefObject tag )
		{
			m_engine.SetTag( m_path, process.Id, tag );
		}

		public MarshalByRefObject GetTag( Process process )
		{
			return m_engine.GetTag( m_path, process.Id );
		}
		#endregion //IItem Members
	}
}
