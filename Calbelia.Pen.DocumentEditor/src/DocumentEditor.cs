using System;
using System.Windows.Forms;

using Calbelia.Diagnostics.Traces;
using Calbelia.Pen.DocumentEditor.Applicative;
using Calbelia.Pen.DocumentEditor.Presentation;

namespace Calbelia.Pen.DocumentEditor
{
    /// <summary>
    /// Entry point of the document editor, called by the launcher.
    /// </summary>
    public class DocumentEditor
    {
        /// <summary>
        /// Uses the LTrace Service to trace events
        /// </summary>
        static private LogTrace TRACE = new LogTrace( System.Diagnostics.TraceLevel.Warning );

        /// <summary>
        /// Opens the editor window on the document given as first argument, at the 0-based page
        /// given by /page=N (default 0), and runs it until it closes.
        /// </summary>
        /// <param name="args">"&lt;file.pen&gt;" /page=N, both optional</param>
        /// <returns>0, or -1 when the editor crashed</returns>
        [STAThread]
        public static int Main( string[] args )
        {
            try
            {
                string filePath = null;
                int selectedPage = 0;
                foreach( string arg in args )
                {
                    if( arg.StartsWith( "/page=", StringComparison.OrdinalIgnoreCase ) )
                    {
                        selectedPage = Int32.Parse( arg.Substring( 6 ) );
                    }
                    else if( filePath == null )
                    {
                        filePath = arg;
                    }
                }

                Controller controller = new Controller( filePath, selectedPage );
                IEditorView editorView = new EditorView( controller );
                controller.View = editorView;
                // Opens the file only now that the view and its document preview exist.
                controller.Start();

                // Blocks until the main form closes.
                Application.Run( (Form)editorView );
                return 0;
            }
            catch( Exception e )
            {
                TRACE.Error( "DocumentEditor.Main" + e.Message + System.Environment.NewLine + e.StackTrace );
                return -1;
            }
        }
    }
}
