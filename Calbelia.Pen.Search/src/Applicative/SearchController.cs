/*
 * Public entry point for a search. It wraps one Server, and Configuration and Execution both
 * return that same object. Built from a path, it reads the disk on each Start; built from a folder
 * tree, it visits that tree as given.
 */
using System.Collections;

using Calbelia.Pen.HandwrittenData.Business;

using Calbelia.Pen.Search.Business;
using System.IO;
using Calbelia.Diagnostics.DesignByContract;

namespace Calbelia.Pen.Search.Applicative
{
    public sealed class SearchController
    {
        private Server m_server = new Server();

        public SearchController(string pathName)
        {
            Configuration.Folder = new Folder();
            // DirectoryInfo turns a relative path into the absolute FullName that exploration will
            // list.
            DirectoryInfo dir = new DirectoryInfo(pathName);
            Configuration.Folder.Name = dir.FullName;

            // This must come after the Folder assignment, because the Folder setter resets
            // ExploreFirst to false.
            m_server.ExploreFirst = true;
        }

        public SearchController(Folder folder)
        {
            Configuration.Folder = folder;

            m_server.ExploreFirst = false;
        }

        public ArrayList Results
        {
            get { return m_server.Results; }
        }


        public Document.ModelType LoadingModel
        {
            get { return m_server.LoadingModel; }
            set { m_server.LoadingModel = value; }
        }

        public IConfiguration Configuration
        {
            get { return m_server; }
        }

        public IExecution Execution
        {
            get { return m_server; }
        }
    }    
}
