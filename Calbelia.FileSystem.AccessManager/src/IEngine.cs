using Calbelia.Runtime.Remoting;

namespace Calbelia.FileSystem.AccessManager
{
	/// <summary>
	/// Description of IEngine
	/// </summary>
	public interface IEngine : IEventSender, IRemoteObject
	{
		/// <summary>
		/// Adds a repository folder to the engine- and all managed folder models
		/// </summary>
		/// <param name="path">Absolute path, or RelativePath to RootPath</param>
		/// <returns>Returns correct folder model</returns>
		IFolder AddRepository( string path );
		/// <summary>
		/// Gets a repository folder
		/// </summary>
		/// <param name="path">Absolute path, or RelativePath to RootPath</param>
		/// <returns>Returns correct folder model</returns>
		IFolder GetRepository( string path );
		/// <summary>
		/// Returns all repositories
		/// </summary>
		IFolder[] Repositories{ get; }

		/// <summary>
		/// Adds a folder to the engine- and all managed folder models
		/// </summary>
		/// <param name="path">Absolute path, or RelativePath to RootPath</param>
		/// <returns>Returns correct folder model</returns>
		IFolder AddFolder( string path );
		/// <summary>
		/// Gets a folder
		/// </summary>
		/// <param name="path">Absolute path, or RelativePath to RootPath</param>
		/// <returns>Returns correct folder model</returns>
		IFolder GetFolder( string path );

		/// <summary>
		/// Adds a file to the engine- and all managed folder models
		/// </summary>
		/// <param name="path">Absolute path, or RelativePath to RootPath</param>
		/// <returns>Returns correct file model</returns>
		IFile AddFile( string path );
		/// <summary>
		/// Gets a file
		/// </summary>
		/// <param name="path">Absolute path, or RelativePath to RootPath</param>
		/// <returns>Returns correct file model</returns>
		IFile GetFile( string path );

		/// <summary>
		/// Shuts the FileModelEngine down by ending the FileEngine process
		/// </summary>
		void Exit();
	}
}
