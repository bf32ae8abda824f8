/*
 * Builds emails from pen document pages through a MAPI library chosen per mail client.
 * InitializeMailClients reads the mail clients registered under the Windows Clients\Mail registry
 * key and numbers them with action ids. The constructor decompresses a source template from
 * Mapi.bin, puts the client's library path into each <#...#> placeholder, compiles it with the C#
 * code provider, and keeps an instance and its CreateEmail method. CreateEmail, run after
 * construction, makes the chosen client the default, renders each batch of pages to JPEG files in
 * the temp folder, invokes the compiled method once per batch, and then restores the previous
 * default.
 */
using System;
using System.Collections;
using System.Text;
using Calbelia.Compression.Ansi;
using System.IO;
using Calbelia.Configuration;
using Calbelia.Configuration.Registry;
using System.Text.RegularExpressions;
using System.CodeDom.Compiler;
using System.Reflection;
using Calbelia.Pen.HandwrittenData.Business;
using System.Drawing.Imaging;
using Calbelia.Diagnostics.Traces;

namespace Calbelia.Pen.Actions.MapiActions.Mapi
{
    public class MapiHelper
    {
        #region Constants

        private const string SystemLibrary = @"system.dll";
        private const string ReadFileName = @"Mapi.bin";
        private const string WriteFileName = @"ExtendedMapi.cs";
        /// <summary>
        /// Non-greedy, so each token is replaced on its own: "a &lt;#X#&gt; b &lt;#Y#&gt;" gives
        /// two replacements rather than one span covering both. The dot does not match newlines, so
        /// a token must sit on one line.
        /// </summary>
        private const string regexPattern = @"(<#.*?#>)";

        /// <summary>
        /// Full type name and public method name looked up by reflection in the compiled assembly.
        /// If they do not match the decompressed source, m_methodInfo stays null.
        /// </summary>
        private const string MapiClassName = "Calbelia.Pen.Actions.MapiActions.ExtendedMapi";
        private const string MethodName = @"CreateEmail";

        /// <summary>
        /// Each subkey under this root is treated as one mail client. Its default value gives the
        /// caption and its DLLPath value gives the library.
        /// </summary>
        private const string MailClientRoot = @"HKEY_LOCAL_MACHINE\SOFTWARE\Clients\Mail\";
        private const string DLLPath = @"DLLPath";
        private const string AOLPath = @"HKEY_LOCAL_MACHINE\SOFTWARE\Clients\Mail\AOL\shell\open\command\";
        /// <summary>
        /// Same key as MailClientRoot. MakeDefaultMailClient reads and overwrites its value to
        /// switch the default client.
        /// </summary>
        private const string DefaultMailPath = @"HKEY_LOCAL_MACHINE\SOFTWARE\Clients\Mail\";
        private const string AOLLibrary = @"MIPMAPI.DLL";
        private const string LotusNotes = "Lotus Notes";
        private const string MSOutlook = "Microsoft Outlook";
        private const string AOL = "AOL";
    
        #endregion

        #region Variables

        /// <summary>
        /// Instance of the compiled class and its CreateEmail method. Both stay null when compiling
        /// or loading fails, and CreateEmail checks for that.
        /// </summary>
        private object m_mapiHandler = null;
        private MethodInfo m_methodInfo = null;

        /// <summary>
        /// The constructor overwrites this with the client's library before compiling.
        /// </summary>
        private string m_mapiLibrary = "Mapi32.dll";

        private MailClient m_mailClient = null;

        private PlugIns.Business.PluginsData m_data = null;
        private string m_subject = string.Empty;
        private string m_recepientTo = string.Empty;
        private string m_recepientCc = string.Empty;
        private string m_recepientBcc = string.Empty;
        private string m_body = string.Empty;
        private string[] m_attachments = null;

        /// <summary>
        /// Static and replaced by each InitializeMailClients call, so it holds the subkeys from the
        /// latest scan.
        /// </summary>
        private static string[] m_mailClients = null;

        /// <summary>
        /// Shared by all helpers. CreateEmail reports send failures through it.
        /// </summary>
        private static LogTrace m_logTrace = new LogTrace(System.Diagnostics.TraceLevel.Error);

        #endregion

        /// <summary>
        /// Compiling happens here, so the helper is ready to send when construction returns. A
        /// failed compile is absorbed and only shows as CreateEmail doing nothing. mailClient is
        /// dereferenced immediately, so it must not be null.
        /// </summary>
        public MapiHelper(MailClient mailClient, PlugIns.Business.PluginsData data)
        {
            m_data = data;

            this.m_mapiLibrary = mailClient.MapiLibrary;

            this.m_mailClient = mailClient;
            this.CompileMapiCode();
        }



        private void CompileMapiCode()
        {
        
            // Only this many bytes are read from Mapi.bin, and the same count is handed to the
            // decompressor as the compressed length.
            int bufferSize = 6271;
            byte[] buffer = null;

            // Passed by reference to the decompressor as the output size.
            int uncompressedBufferLength = 100000;
            string uncompressedBuffer = string.Empty;

            try
            {
                BinaryReader btReader = new BinaryReader(new FileStream(Configuration.ProductDir + ReadFileName, FileMode.Open, FileAccess.Read));

                buffer = btReader.ReadBytes(bufferSize);

                btReader.Close();

                ZLib.Uncompress(buffer, bufferSize, out uncompressedBuffer, ref uncompressedBufferLength);

                Regex regEx = new Regex(regexPattern);
                // Every placeholder becomes the client's library path, so the compiled source
                // carries the DLLPath found in the registry in place of each token.
                string replacedBuffer = regEx.Replace(uncompressedBuffer, this.m_mapiLibrary);

                // The compiler reads from a file, so the source is first written to a fixed name
                // in the temp folder, replacing any earlier copy.
                TextWriter strWriter = new StreamWriter(new FileStream(Path.Combine(Path.GetTempPath(), WriteFileName), FileMode.Create, FileAccess.Write));
                strWriter.Write(replacedBuffer);
                strWriter.Close();

                ICodeCompiler compiler = new Microsoft.CSharp.CSharpCodeProvider().CreateCompiler();

                CompilerParameters cpm = new CompilerParameters();
                
                // Only system.dll is referenced, and GenerateExecutable false produces a library
                // assembly, which CompiledAssembly then loads.
                cpm.ReferencedAssemblies.Add(SystemLibrary);
                cpm.GenerateExecutable = false;

                CompilerResults results = compiler.CompileAssemblyFromFile(cpm, Path.Combine(Path.GetTempPath(), WriteFileName));

                // Any compile error raises an exception that the catch below absorbs, leaving
                // m_handler and m_methodInfo null.
                if (results.Errors.HasErrors)
                {
                    StringBuilder sb = new StringBuilder();

                    sb.Append("Error Compiling Expression: ");

                    foreach (CompilerError err in results.Errors)
                    {
                        sb.AppendFormat("{0}\n", err.ErrorText);

                    }
                    throw new CompilerException();

                }

                Assembly compiledAssembly = results.CompiledAssembly;

                m_mapiHandler = compiledAssembly.CreateInstance(MapiClassName);

                m_methodInfo = m_mapiHandler.GetType().GetMethod(MethodName);

 

            }
            catch (Exception)
            {
            }


        }



        /// <summary>
        /// Create Email from the created files.
        /// </summary>
        public void CreateEmail()
        {
            // Null when the constructor's compile failed. In that case nothing is sent and the
            // default mail client is left untouched.
            if (this.m_methodInfo == null)
            {
                return;
            }

            //change default mail client to suit the mail invoked in pen.
            string defaultMailClient = MakeDefaultMailClient(m_mailClient.RegistryKey);

            // The previous default is restored even if sending throws. This runs on its own
            // thread, so a failure is logged rather than thrown.
            try
            {
                // The first call passes true and later calls pass nothing. Each non-null batch
                // becomes one email, and a null result ends the loop.
                Page[] pagesArray = m_data.GetNextPages(true);

                while (pagesArray != null)
                {
                    // Addressing fields are read again from DocInfo for every batch.
                    m_subject = m_data.DocInfo.Subject;
                    m_recepientTo = m_data.DocInfo.To;
                    m_recepientCc = m_data.DocInfo.Cc;
                    m_recepientBcc = m_data.DocInfo.Bcc;

                    // m_body is only assigned here, so without advertising it stays empty and each
                    // email carries no body text.
                    if (Configuration.Advertise)
                    {
                        this.m_body = "\n\n\n" + Calbelia.Pen.Resources.Manager.GetString("EmailAdvertisementLine1") + "\n" +
                                            Calbelia.Pen.Resources.Manager.GetString("EmailAdvertisementLine2") + "\n" +
                                            Calbelia.Pen.Resources.Manager.GetString("EmailAdvertisementLine3") + "\n" +
                                            Calbelia.Pen.Resources.Manager.GetString("EmailAdvertisementLine4");
                    }

                    // One JPEG per page in the batch, numbered from 1 within that batch.
                    this.m_attachments = this.AddAttachments(pagesArray, m_data.DocumentName);

                    // The arguments must match the compiled CreateEmail signature in this order:
                    // subject, to, cc, bcc, body, attachment paths.
                    m_methodInfo.Invoke(
                                        m_mapiHandler,
                                        new object[] 
                                                { m_subject , m_recepientTo, m_recepientCc, m_recepientBcc, m_body, m_attachments});

                    pagesArray = m_data.GetNextPages();

                }
            }
            catch (Exception ex)
            {
                m_logTrace.Error("MapiHelper.CreateEmail() : " + ex.Message + ex.StackTrace);
            }

            //Put back Default Mail client
            MakeDefaultMailClient(defaultMailClient);

        }

        #region Attachment Handling

        /// <summary>
        /// Generate Image from the ink present.
        /// </summary>
        /// <param name="documentName"></param>
        /// <param name="pages"></param>
        /// <returns></returns>
        private string[] AddAttachments(Page[] pages, string documentName)
        {
            // Sized to the page count, with index advancing in step with pageIndex.
            string[] attachments = new string[pages.Length];
            int index = 0;

            try
            {
                for (int pageIndex = 0; pageIndex < pages.Length; pageIndex++)
                {
                    // The 1-based number ends up in the file name, so the first page is 001.
                    attachments[index] =  GenerateImage(documentName, pages[pageIndex], pageIndex + 1);
                    index++;
                }
            }
            catch (Exception)
            {
            }

            return attachments;
        }



        /// <summary>
        /// Generate Image from the page.
        /// </summary>
        /// <param name="page"></param>
        private string GenerateImage(string documentName, Page page, int pageIndex)
        {
            //Since the file should be less that 260 character in length.
            string attachmentPath = documentName.Replace(".pen", "") + " " + pageIndex.ToString("000") + ".jpg";

            // For example, documentName "Report.pen" with pageIndex 3 gives "Report 003.jpg".
            // GetFileName drops any folder, so the file lands directly in the temp folder. Numbers
            // above 999 simply take more digits.
            attachmentPath = Path.Combine(Path.GetTempPath(), Path.GetFileName(attachmentPath));

            try
            {
                Calbelia.Pen.PageEditor.DrawingManager drawingManager = new Calbelia.Pen.PageEditor.DrawingManager(page);

                // Pages with drawing layers are cropped to their drawing areas. Pages without
                // layers are rendered at full page bounds with no background image.
                if (page.DrawingArea.Layers.Count > 0)
                {
                    drawingManager.GraphicsPage.Settings = new Calbelia.Pen.PageEditor.GraphicsPageSettings((int)Area.AreaType.Drawing);
                    drawingManager.DrawingContext.Bounds = Calbelia.Pen.PageEditor.DrawingContext.BoundsType.AreasBounds;
                    drawingManager.CalculateBounds();
                }
                else
                {
                    drawingManager.BackgroundImage = null;
                    drawingManager.DrawingContext.Bounds = Calbelia.Pen.PageEditor.DrawingContext.BoundsType.PageBounds;
                }

                Calbelia.Pen.PageEditor.ImageGenerator imageGenerator = new Calbelia.Pen.PageEditor.ImageGenerator(drawingManager);
                System.Drawing.Bitmap bitmap = imageGenerator.GetBitmap();

                // The path returned by SaveAs replaces the computed one. If rendering throws, the
                // computed path is still returned.
                attachmentPath = Calbelia.Pen.ImageSerializer.ImageSerializer.SaveAs(bitmap, attachmentPath, ImageFormat.Jpeg);

            }
            catch (Exception ex)
            {
            }

            return attachmentPath;
        }

        #endregion
        #region MailClients

        /// <summary>
        /// Returns the mail clients available.
        /// </summary>
        /// <returns>Hashtable containing product name and Mapi library DLLs</returns>
        public static Hashtable InitializeMailClients(int actionIds)
        {
            // Keys are action ids as strings and values are MailClient objects.
            Hashtable ret = new Hashtable();

            //Get previous RegisteredClient
            IConfiguration configuration = new RegistryManager();

            // Every subkey of the mail root is a candidate client.
            m_mailClients = configuration.GetSubKeyNames(MailClientRoot);
          
            foreach (string key in m_mailClients)
            {
                MailClient mailClient;

                // Do not handle MS office outlook and "Lotus Notes" product as these product supports smtp email
                if (false == key.Equals(MSOutlook) && false == key.Equals(LotusNotes))
                {
                    mailClient = new MailClient();

                    mailClient.RegistryKey = key;
                    // The caption is read from the subkey's path, with the key name passed as the
                    // fallback.
                    mailClient.ProductCaption = configuration.GetString(MailClientRoot + key + @"\", key);

                    // The library comes from the subkey's DLLPath value, with an empty string as
                    // the fallback.
                    mailClient.MapiLibrary = configuration.GetString(MailClientRoot + key + @"\" + DLLPath, "");

                    //if AOL is the email client, special case:
                    if (key.Equals(AOL))
                    {
                        try
                        {
                            // The directory of the client's shell open command value plus
                            // MIPMAPI.DLL replaces DLLPath, but only if that file exists. A value
                            // GetDirectoryName cannot parse throws, the exception is ignored, and
                            // DLLPath is kept.
                            string pathForAOLMapi = Path.GetDirectoryName(configuration.GetString(AOLPath, "")) + @"\MIPMAPI.DLL";
                            if (new FileInfo(pathForAOLMapi).Exists)
                            {
                                mailClient.MapiLibrary = pathForAOLMapi;
                            }
                        }
                        catch
                        {
                        }
                    }
                
                    // Ids count only the kept clients: starting at 48 with three kept keys gives
                    // "48", "49", "50". MapiAction.ActionID advances its own counter from the same
                    // start.
                    ret.Add(actionIds.ToString(), mailClient);
                    actionIds = actionIds + 1;
                }

            }

            return ret;
        }


        /// <summary>
        /// Changes the default mail client.
        /// </summary>
        /// <param name="newMailClient">New Mail client to be made default.</param>
        /// <returns>Old Mail Client</returns>
        private string MakeDefaultMailClient(string newMailClient)
        {
            string oldDefaultMailClient = string.Empty;

            IConfiguration configuration = new RegistryManager();

            // Read before any change so the caller can restore it. CreateEmail passes this value
            // back in once sending ends.
            oldDefaultMailClient = configuration.GetString(DefaultMailPath, "");

            try
            {

                // An empty name is never written, so restoring an empty previous default leaves
                // the current value in place.
                if (newMailClient.Length != 0)
                {

                    configuration.SetString(DefaultMailPath, newMailClient);
                }
            }
            catch (Exception)
            {
                
            }

            return oldDefaultMailClient;

        }
        #endregion
    }

}
