namespace Calbelia.Pen.Organizer
{
    using System.IO;
    using Calbelia.Pen.HandwrittenData.Business;
    using Calbelia.Pen.HandwrittenData.Persistence;
    using Calbelia.Configuration;
    using Calbelia.Diagnostics.Traces;

    /// <summary>
    /// Handles the difference between a regular start-up and the first start-up after an install or a reinstall.
    /// </summary>
    public class Startup : StartupProtocol
    {
        /// <summary>
        /// Uses the LTrace Service to trace events
        /// </summary>
        static private LogTrace TRACE = new LogTrace(System.Diagnostics.TraceLevel.Warning);

        /// <summary>
        /// Convenient constructor that uses Configuration.ApplicationRootKey as the registrKeyPath
        /// </summary>
        public Startup() : this(Configuration.ApplicationRootKey)
        {
            // Nothing
        }

        /// <summary>
        /// Initializes the instance with the path from the root of the registry
        /// </summary>
        /// <param name="registryKeyPath">the path from the root of the registry</param>
        protected Startup(string registryKeyPath) : base(registryKeyPath)
        {
            // Nothing
        }

        /// <summary>
        /// Applies the regular actions for usual boots
        /// </summary>
        protected override void OnRegularLaunch()
        {
            // Regular launches only trace entry; no post-install work runs.
            TRACE.MethodEntry();
        }

        /// <summary>
        /// Applies the regular actions for usual boots that are done after a reinstall
        /// </summary>
        protected override void OnFirstLaunchAfterReinstall()
        {
            // A reinstall does not copy the sample again, unlike a first install.
            TRACE.MethodEntry();
        }

        /// <summary>
        /// Applies the regular actions for usual boots that are done after a (first) install
        /// </summary>
        protected override void OnFirstLaunchAfterInstall()
        {
            TRACE.MethodEntry();

            #region Post install sample file copy
			
            // Runs only on the first launch after install, so a deleted sample is not restored on
            // later starts.
            CopySampleFileAndSelectForDisplay();
			
            #endregion
        }
		
        /// <summary>
        /// Copies the sample file from the installation folder to the documents folder of the connected user
        /// and selects this file to be displayed by the preview
        /// </summary>
        private void CopySampleFileAndSelectForDisplay()
        {
            // Create a repository if needed (for correct first start)
            Repository repository = new Repository();
            // The repository is saved before the copy so the documents directory and its structure
            // exist for a correct first start.
            RepositorySerializer serializer = new RepositorySerializer();
            // This save runs outside the try below, so a failure here propagates out of the
            // startup handler.
            serializer.Save(repository, Pen.Configuration.DocumentsDir);
			
            // Format the filename
            string filename = Pen.Resources.StringSampleFilename + ".pen";

            // Overwrite is true, so an existing sample with the same name is replaced; copy
            // failures are only traced.
            try
            {
                // Copy the file
                File.Copy(Path.Combine(Pen.Configuration.SampleFileDir,
                    filename),
                    Path.Combine(Path.Combine(Pen.Configuration.DocumentsDir,
                                              Folder.SamplesFolderName),
                                 filename),
                    true);
            }
            catch
            {
                TRACE.Error("Not enable to copy sample file from {0} to {1}",
                    Path.Combine(Pen.Configuration.SampleFileDir, filename),
                    Path.Combine(Path.Combine(Pen.Configuration.DocumentsDir, Folder.SamplesFolderName), filename));
            }
        }

    } //class Startup
} //namespace Calbelia.Pen.Organizer
