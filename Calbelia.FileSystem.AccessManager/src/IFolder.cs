using Calbelia.Runtime.Remoting;

namespace Calbelia.FileSystem.AccessManager
{
	/// <summary>
	/// Description of IFolder
	/// </summary>
	public interface IFolder : IItem, IRemoteObject
	{
		/// <summary>
		/// Retrieves all the files and folders from the real file/folder structure and adds them to the model
		/// </summary>
		void Fill();
		/// <summary>
		/// Retrieves all the files and folders from the real file/folder structure and adds them to the model
		/// </summary>
		/// <param name="recursive">Adds all the child folders and files recursively</param>
		void Fill( bool recursive );
		/// <summary>
		/// Retrieves all the files and folders matching the pattern from the real file/folder structure and adds them to the model
		/// </summary>
		/// <param name="filePattern">A search pattern (dos wildcards)</param>
		/// <param name="recursive">Adds all the child folders and files recursively</param>
		void Fill( string filePattern, bool recursive );
		
		/// <summary>
		/// Adds a folder to the model
		/// </summary>
		/// <param name="relativePath">Relative path to the working directory of this folder</param>
		/// <returns>Returns correct folder model</returns>
		IFolder AddFolder( string relativePath );
		/// <summary>
		/// Gets a folder model
		/// </summary>
		/// <param name="relativePath">Relative path to the working directory of this folder</param>
		/// <returns>Returns correct folder model</returns>
		IFolder GetFolder( string relativePath );
		/// <summary>
		/// Returns all folders
		/// </summary>
		IFolder[] Folders{ get; }
		
		/// <summary>
		/// Adds a file to the model
		/// </summary>
		/// <param name="relativePath">Relative path to the working directory of this folder</param>
		/// <returns>Returns correct file model</returns>
		IFile AddFile( string relativePath );
		/// <summary>
		/// Gets a file model
		/// </summary>
		/// <param name="relativePath">Relative path to the working directory of this folder</param>
		/// <returns>Returns correct file model</returns>
		IFile GetFile( string relativePath );
		/// <summary>
		/// Returns all files
		/// </summary>
		IFile[] Files{ get; }
	}
}
