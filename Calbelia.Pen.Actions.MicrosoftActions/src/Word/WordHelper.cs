/*
 * Drives Microsoft Word by late-bound COM automation to turn the pages of a pen document into a
 * Word document. The constructor starts Word through its ProgID and adds a blank document,
 * choosing the Add signature from the static m_wordVersion; only IsWordInstalled sets that value,
 * so that check should run before a helper is built. CreateWordDocument then renders each page to
 * an EMF file in the temp folder and inserts it as an inline picture, batch by batch. It then
 * either leaves Word visible or saves a .doc file to a given folder and quits Word.
 */
using System;
using System.Text;
using System.IO;
using System.Reflection;
using System.Drawing;
using System.Drawing.Imaging;

using Calbelia.Diagnostics.Traces;
using Calbelia.Configuration;
using Calbelia.Pen.PageEditor;
using Calbelia.Pen.ImageSerializer;
using Calbelia.Pen.PlugIns.Business;
using Calbelia.Pen.HandwrittenData.Business;

namespace Calbelia.Pen.Actions.MicrosoftActions.Word
{
    public class WordHelper
    {
        

        /// <summary>
        /// Shared by all instances; errors from CreateWordDocument are logged through it rather
        /// than thrown to the caller.
        /// </summary>
        protected static LogTrace trace = new LogTrace(System.Diagnostics.TraceLevel.Error);

        /// <summary>
        /// Word member names are passed as strings to InvokeMember, so a misspelled constant only
        /// fails at run time with an exception from the COM call.
        /// </summary>
        private const string WordApplication = "Word.Application";

        private const string Documents = "Documents";
        private const string Add = "Add";
        private const string Selection = "Selection";
        private const string Visible = "Visible";
        private const string InsertBreak = "InsertBreak";
        private const string SaveAs = "SaveAs";
        private const string Quit = "Quit";

        private const string InlineShapes = "InlineShapes";
        private const string AddPicture = "AddPicture";

        // Contains a Page Break
        private const int wdPageBreak = 7;

        private const string FileExtension = ".doc";

        private const string WordRegistry = "HKEY_CLASSES_ROOT\\Word.Application\\CurVer\\";
        /// <summary>
        /// Major version parsed by IsWordInstalled; it stays 0 until that method has found Word,
        /// which makes the constructor use the two-argument Add.
        /// </summary>
        private static int m_wordVersion = 0;

        /// <summary>
        /// COM references held for one export; they stay null if the constructor fails, so the
        /// first call on them in CreateWordDocument throws and is logged there.
        /// </summary>
        private object m_msWordApplication = null;
        private object m_msWordDocuments = null;
        private object m_msWordDocument = null;
        private object m_msWordSelection = null;
        private object m_msWordInlineShapes = null;

        /// <summary>
        /// Exceptions are swallowed here, so a helper is returned even when Word could not be
        /// started or the document could not be added.
        /// </summary>
        public WordHelper()
        {
            try
            {
                m_msWordApplication = Activator.CreateInstance(Type.GetTypeFromProgID(WordApplication));
                m_msWordDocuments = m_msWordApplication.GetType().InvokeMember(Documents,
                                                                             BindingFlags.GetProperty,
                                                                             null,
                                                                             m_msWordApplication,
                                                                             null);

                // Versions above 8 get four Missing arguments to Documents.Add and older ones two;
                // Missing.Value lets Word apply its own default for each omitted parameter.
                if (m_wordVersion > 8)
                {
                    m_msWordDocument = m_msWordDocuments.GetType().InvokeMember(Add,
                                                                               BindingFlags.InvokeMethod,
                                                                               null,
                                                                               m_msWordDocuments,
                                                                               new object[] { Missing.Value, Missing.Value, Missing.Value, Missing.Value });
                }
                else
                {
                    m_msWordDocument = m_msWordDocuments.GetType().InvokeMember(Add,
                                                                               BindingFlags.InvokeMethod,
                                                                               null,
                                                                               m_msWordDocuments,
                                                                               new object[] { Missing.Value, Missing.Value });
                }
            }
            catch (Exception)
            {

            }
        }

        /// <summary>
        /// Pages come from data in batches: GetNextPages(true) yields the first batch and
        /// GetNextPages() each later one, until null ends the loop. A null saveAsLocation keeps
        /// Word open and visible for the user. Any other value keeps Word hidden, writes every
        /// batch into the same document, and saves and quits after the last one. Errors are traced,
        /// not thrown.
        /// </summary>
        public void CreateWordDocument( PluginsData data, string saveAsLocation )
        {
            try
            {
                // This flag decides both whether Word is visible and whether the document is saved
                // and Word closed once the last batch is done.
                bool displayWord = (saveAsLocation == null);

                m_msWordApplication.GetType().InvokeMember(Visible,
                                                           BindingFlags.SetProperty,
                                                           null,
                                                           m_msWordApplication,
                                                           new object[] { displayWord });

                

                Page[] pages = data.GetNextPages( true );
                while (pages != null )
                {
                    // pageCount restarts at zero for each batch, so later batches reuse the same
                    // temp file names and overwrite EMF files written for an earlier batch after
                    // those have been inserted.
                    uint pageCount = 0;
                    string filename = string.Empty;

                    // Counts the page breaks still owed in this batch: with three pages it starts
                    // at 2, so breaks follow the first and second pages but not the third.
                    int pagesLeft = pages.Length - 1;
                    foreach (Page page in pages)
                    {
                        // Example: DocumentName C:\notes\Meeting.pen and pageCount 2 give
                        // C:\notes\Meeting 002.emf; the next line keeps only Meeting 002.emf and
                        // places it in the user's temp folder.
                        filename = data.DocumentName.Replace(".pen", string.Empty) + " " + pageCount.ToString("000") + ".emf";
                        filename = Path.Combine(Path.GetTempPath(), Path.GetFileName(filename));

                        DrawingManager dmgr = new DrawingManager(page);
                        // A page with layers is rendered with drawing-area settings and bounds
                        // computed from its areas; a page without layers is bounded by the whole
                        // page instead.
                        if (page.DrawingArea.Layers.Count > 0)
                        {
                            dmgr.GraphicsPage.Settings = new GraphicsPageSettings((int)Area.AreaType.Drawing);
                            dmgr.DrawingContext.Bounds = DrawingContext.BoundsType.AreasBounds;
                            dmgr.CalculateBounds();
                        }
                        else
                        {
                            // Make sure we have a background, even if the page is empty
                            dmgr.BackgroundImage = null;
                            dmgr.DrawingContext.Bounds = DrawingContext.BoundsType.PageBounds;
                        }

                        ImageGenerator imgGen = new ImageGenerator(dmgr);
                        Metafile temp = imgGen.GetMetafile();

                        // Save the emf to disk
                        ImageSerializer.ImageSerializer.SaveAs(temp, filename, ImageFormat.Emf);

                        //
                        // Insert the metafile at the end of the file
                        //
                        m_msWordSelection = m_msWordApplication.GetType().InvokeMember(Selection,
                                                                         BindingFlags.GetProperty,
                                                                         null,
                                                                         m_msWordApplication,
                                                                         null);

                        // Selection and InlineShapes are read again for every page, so each
                        // picture is added at Word's insertion point as it stands after the
                        // previous picture and break.
                        m_msWordInlineShapes = m_msWordSelection.GetType().InvokeMember(InlineShapes,
                                                                           BindingFlags.GetProperty,
                                                                           null,
                                                                           m_msWordSelection,
                                                                           null);

                        m_msWordInlineShapes.GetType().InvokeMember(AddPicture,
                                                                   BindingFlags.InvokeMethod,
                                                                   null,
                                                                   m_msWordInlineShapes,
                                                                   new object[] { filename, Missing.Value, Missing.Value, Missing.Value });

                        ////
                        //// Insert a break
                        ////
                        if (pagesLeft > 0)
                        {
                            m_msWordSelection.GetType().InvokeMember(InsertBreak,
                                                                     BindingFlags.InvokeMethod,
                                                                     null,
                                                                     m_msWordSelection,
                                                                     new object[] { wdPageBreak });

                            pagesLeft--;
                        }

                        pageCount++;
                    }

                    //
                    // explicitly save as a Word 97 file
                    //
                    // The next call clears DocumentName after the last batch, so the name for the
                    // saved file is taken first.
                    string documentName = data.DocumentName;
                    // This second call also decides whether the current batch is the last: a null
                    // result triggers the save and then becomes the loop's next batch, ending it.
                    Page[] nextPages = data.GetNextPages();
                    // Saving happens only in hidden mode and only after the last batch, so all
                    // batches end up in one file.
                    if (displayWord == false && nextPages == null)
                    {
                        string ofn = string.Empty;
                        try
                        {
                            // Example: documentName Meeting.pen and saveAsLocation D:\out give
                            // D:\out\Meeting.doc; the folder is created first if it does not
                            // exist.
                            ofn = Path.GetFileName(documentName);
                            ofn = Path.GetFileNameWithoutExtension(ofn) + FileExtension;
                            ofn = Path.Combine(saveAsLocation, ofn);

                            DirectoryInfo dir = new DirectoryInfo(saveAsLocation);
                            if ( dir.Exists == false )
                                dir.Create();

                            // SaveAs takes the target path followed by ten omitted optional
                            // parameters, which Word fills with its defaults.
                            m_msWordDocument.GetType().InvokeMember(SaveAs,
                                                                    BindingFlags.InvokeMethod,
                                                                    null,
                                                                    m_msWordDocument,
                                                                    new object[]{ofn, Missing.Value, Missing.Value,
                                                                                  Missing.Value, Missing.Value, Missing.Value,
                                                                                  Missing.Value, Missing.Value, Missing.Value,
                                                                                  Missing.Value, Missing.Value });
                        }
                        catch (Exception exe)
                        {
                            trace.Error("Save as word document impossible. Cause: {0}", exe.Message);
                        }
                        finally
                        {
                            // Quit runs in finally, so Word is closed after the last batch even
                            // when the save failed; in visible mode Word is never told to quit.
                            m_msWordApplication.GetType().InvokeMember(Quit,
                                                                       BindingFlags.InvokeMethod,
                                                                       null,
                                                                       m_msWordApplication,
                                                                       new object[] {Missing.Value, Missing.Value, Missing.Value});
                        }
                    }

                    //
                    // Get next set of pages and add page break
                    // but only if not the last
                    //
                    pages = nextPages;
                    // Between batches a page break is added only when Word is visible; in save
                    // mode consecutive batches follow each other without a break.
                    if (pages != null)
                    {
                        if (displayWord)
                        {
                            m_msWordSelection.GetType().InvokeMember(InsertBreak,
                                                                     BindingFlags.InvokeMethod,
                                                                     null,
                                                                     m_msWordSelection,
                                                                     new object[] { wdPageBreak });
                        }
                    }
                }

            }
            catch (Exception e)
            {
                // Any failure ends the whole export here with only a trace entry; the remaining
                // batches are not processed.
                trace.Error(e.Message);
            }

            finally
            {
                // The application reference is released on every path; if the constructor failed,
                // it is null and there is nothing to release.
                if (m_msWordApplication != null)
                    System.Runtime.InteropServices.Marshal.ReleaseComObject(m_msWordApplication);
            }
        }

        /// <summary>
        /// Word counts as installed when the CurVer value under the Word.Application class key can
        /// be read; the "-1" default marks it as missing. Finding it also sets m_wordVersion, which
        /// the constructor depends on.
        /// </summary>
        public static bool IsWordInstalled()
        {
            bool bWordInstalled = false;
            string w97Name = String.Empty;

            IConfiguration cfg = new Calbelia.Configuration.Registry.RegistryManager();
            
            w97Name = cfg.GetString(WordRegistry , "-1");

            if (w97Name.Equals("-1") == false)
            {
                //we have word installed
                bWordInstalled = true;
                // Takes the text after the last dot: Word.Application.11 gives 11. A non-numeric
                // tail makes Convert.ToInt32 throw FormatException, which passes out of this
                // method to the caller.
                m_wordVersion = Convert.ToInt32(w97Name.Substring(w97Name.LastIndexOf(".") + 1));
            }

            return bWordInstalled;
        }

    }
}
