/*
 * Hooks the product's startup protocol so that the documents repository in the configured
 * directory is written through RepositorySerializer on a regular launch and on the first launch
 * after an install or reinstall. Every path goes through BuildRepositoryIfNeeded, which logs and
 * swallows any exception, so startup goes on even when the directory cannot be prepared. The
 * DocumentsDir getter repeats that step on every read, while the setter only stores the new path
 * in the configuration.
 */
using System;
using System.IO;
using Calbelia.Pen.HandwrittenData.Business;
using Calbelia.Pen.HandwrittenData.Persistence;
using Calbelia.Diagnostics.Traces;
using Configuration=Calbelia.Pen.Configuration;

namespace Calbelia.Pen.HandwrittenData.Utilities
{

	public class Startup : Calbelia.Configuration.StartupProtocol
	{
		#region constructors to make dll as customAction compatible
		//required by winInstaller extensibility
		public Startup()
			:base(Configuration.ProductRootKey+"HandWrittenData\\")
		{

		}
	
		//required by winInstaller extensibility
		protected Startup(string registryKeyPath)
			:base(registryKeyPath)
		{
		}
		#endregion
	
		#region Override of Startup protocol
		protected override void OnRegularLaunch()
		{			
			TRACE.MethodEntry();
			BuildRepositoryIfNeeded(Configuration.DocumentsDir);
		}

		protected override void OnFirstLaunchAfterReinstall()
		{
			TRACE.MethodEntry();
			BuildRepositoryIfNeeded(Configuration.DocumentsDir);
		}

		protected override void OnFirstLaunchAfterInstall()
		{
			TRACE.MethodEntry();
			BuildRepositoryIfNeeded(Configuration.DocumentsDir);
		}
		#endregion
		
		public static string DocumentsDir
		{
			get
			{
				TRACE.MethodEntry();
				string path = Configuration.DocumentsDir;
				BuildRepositoryIfNeeded(path);
				return path;
			}
			set
			{
				Configuration.DocumentsDir = value;
			}
		}		
		#region private methods

		/// <summary>
		/// Any failure is traced at Error level and dropped, so callers cannot tell whether the
		/// save succeeded.
		/// </summary>
		static protected void BuildRepositoryIfNeeded(string repositoryPath)
		{
			TRACE.MethodEntry();
			
			try
			{
				CreateRepositoryIfNeeded(repositoryPath);
			}
			catch (Exception e)
			{
				TRACE.Error("Repository: {0} cannot be created: {1}", repositoryPath, e.Message);
				return;
			}			
		}

		

		static protected void CreateRepositoryIfNeeded(string repositoryPath)
		{
			TRACE.MethodEntry();
			
			
			bool isNewRepo = true;			//suppose that docDir is new

			DirectoryInfo repository = new DirectoryInfo (repositoryPath);
			// The directory counts as an existing repository only when it has at least one
			// subdirectory. A missing folder, or one that holds only files, is treated as new.
			if (repository.Exists && (repository.GetDirectories().Length != 0))			
				isNewRepo = false;

			Repository fsrepo = new Repository(isNewRepo);
			RepositorySerializer reposser = new RepositorySerializer ();
			// Save runs in both cases, and the isNewRepo flag passed to Repository is the only
			// difference.
			reposser.Save(fsrepo, repositoryPath);

			TRACE.Info("Repository should exist: {0}", repositoryPath);
		}

		#endregion
		
		#region data members

		static Calbelia.Diagnostics.Traces.LogTrace TRACE	= new Calbelia.Diagnostics.Traces.LogTrace(System.Diagnostics.TraceLevel.Warning);
		
		#endregion
	}

}
