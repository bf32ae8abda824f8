using System;
using Calbelia.Runtime.Remoting;

namespace Calbelia.FileSystem.AccessManager
{
	/// <summary>
	/// Description of IFile
	/// </summary>
	public interface IFile : IItem, IRemoteObject
	{
		/// <summary>
		/// True, if the file is locked
		/// </summary>
		bool IsLocked{ get; }

		/// <summary>
		/// Applies all changes to the real file
		/// </summary>
		void Save();
		/// <summary>
		/// Applies all changes to the real file
		/// </summary>
		/// <param name="senderId">The id of saving transmitted with the save event</param>
		/// <remarks>No changes, no save event!</remarks>
		void Save( Guid senderId );

		/// <summary>
		/// Gets unique and exclusive ownership of this file for the calling process
		/// </summary>
		void Lock();
		/// <summary>
		/// Releases the lock obtained by Lock
		/// </summary>
		void Unlock();
	}
}
