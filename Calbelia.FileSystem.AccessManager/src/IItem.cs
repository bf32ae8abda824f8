using System;
using System.Diagnostics;
using Calbelia.Runtime.Remoting;

namespace Calbelia.FileSystem.AccessManager
{
	/// <summary>
	/// Description of IFileModelItem
	/// </summary>
	public interface IItem : IRemoteObject
	{
		/// <summary>
		/// Owner engine
		/// </summary>
		IEngine Engine{ get; }
		/// <summary>
		/// Top level folder. Equals to this if this is a repository folder
		/// </summary>
		IFolder Repository{ get; }
		/// <summary>
		/// Parent folder
		/// </summary>
		IFolder Parent{ get; }
		/// <summary>
		/// Is this a repository folder. Equals to Parent == null, if this is a folder
		/// </summary>
		bool IsRepository{ get; }

		/// <summary>
		/// Name of the file or folder
		/// </summary>
		string Name{ get; }
		/// <summary>
		/// Absolute path to files attended
		/// </summary>
		string Path{ get; }
		/// <summary>
		/// Relative path to Repository attended
		/// </summary>
		string RelativePath{ get; }

		/// <summary>
		/// Move file or folder. Absolute or relative path.
		/// </summary>
		/// <param name="dstPath">Absolute or relative to repository destination path</param>
		void Move( string dstPath );
		/// <summary>
		/// Delete. Deletes the folder or file in the model and from the real file/folder struture
		/// </summary>
		void Delete();
				
		/// <summary>
		/// Attaches a remotable tag per process; the tag must be MarshalByRefObject so it can be
		/// referenced across the remoting boundary.
		/// </summary>
		void SetTag( Process process, MarshalByRefObject tag );

		/// <summary>
		/// Reads the tag stored for the given process, separate from tags other processes set on
		/// the same item.
		/// </summary>
		MarshalByRefObject GetTag( Process process );
	}
}
