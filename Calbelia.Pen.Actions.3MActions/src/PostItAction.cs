/*
 * Lets a pen document be exported page by page as images that an external COM note application
 * turns into notes. Introspection offers the action only when a registry key exists. InvokeAction
 * creates the COM object from its ProgID and renders each page with DrawingManager and
 * ImageGenerator into a file in the temp directory. It then passes that path late-bound to the
 * MakeNote method. m_isEmfCompatibleVer chooses between EMF with "-i" and rescaled JPEG with "-g";
 * CheckVersionCompatibility sets it from the server executable's file version. Action text and
 * image come from the shared Resources stack, which UnLoad disposes.
 */
using System;
using System.Text;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Reflection;

using Calbelia.Pen.PlugIns;
using Calbelia.Pen.PlugIns.Business;
using Calbelia.Pen.PageEditor;
using Calbelia.Pen.HandwrittenData.Business;
using Calbelia.Pen.ImageSerializer;

using System.Diagnostics;

using Calbelia.Configuration;
using System.Runtime.InteropServices;

namespace Calbelia.Pen.Actions._3MActions
{
    public class PostItAction : IPenActions, IPenActionsModel, IPenActionsView, IPenActionsController
    {
        #region Constants

        /// <summary>
        /// Read by Introspection; the action counts as available only when a value is found here.
        /// </summary>
        private const string PostitRegistry = @"HKEY_CLASSES_ROOT\PSN2Note.MakeANote\CLSID\";
        /// <summary>
        /// Registry value that CheckVersionCompatibility reads as the path of the server executable
        /// whose version it checks.
        /// </summary>
        private const string PSN2LiteApplication = @"HKEY_CLASSES_ROOT\CLSID\{11944A41-6CE5-11d1-9004-0020AF6DCD1D}\LocalServer32\";

        private const int MAX_WIDTH = 500; // according to 3M PostIt supported size
        private const int MAX_HEIGHT = 500; // according to 3M PostIt supported size

        /// <summary>
        /// ProgID passed to Type.GetTypeFromProgID; MakeNote is then called on the object by name
        /// through reflection, not through a typed interface.
        /// </summary>
        private const string PSNApplication = "PSN2Note.MakeANote";
        private const string MakeNote = "MakeNote";

        #endregion

        #region Fields

        /// <summary>
        /// Only the note action is offered. ActionID returns 64 for every type and index.
        /// </summary>
        private readonly IO_ACTIONTYPE[] m_supportedActions = { IO_ACTIONTYPE.IO_EXPORT_AS_NOTE };
        /// <summary>
        /// Returned by IsCurrentVersionSupported whatever version string is passed.
        /// </summary>
        private readonly bool m_versionSupported = true;
        private readonly int m_supportedActionId = 64;

        /// <summary>
        /// Created anew by each InvokeAction and released at its end, so it holds no state between
        /// invocations.
        /// </summary>
        private object m_psnApplication = null;

        /// <summary>
        /// False until CheckVersionCompatibility sets it, so the JPEG path is taken by default.
        /// </summary>
        private bool m_isEmfCompatibleVer = false;

        #endregion

        #region Constructor

        public PostItAction()
        {
        }

        #endregion

        #region IPenActions Members

        /// <summary>
        /// Any exception here is written to the console and reported as unavailable, never
        /// rethrown.
        /// </summary>
        public bool Introspection(IO_ACTIONTYPE actionType)
        {
            bool result;
            try
            {
                IConfiguration iconfig = new Calbelia.Configuration.Registry.RegistryManager();
                string offcialValue = iconfig.GetString(PostitRegistry, "-1");
                // "-1" is the default GetString returns when nothing is stored, so that sentinel
                // means the key is missing.
                if (offcialValue.Equals("-1"))
                    result = false;
                else
                {
                    result = true;
                }
            }
            catch (System.Exception e)
            {
                System.Console.WriteLine(e.Message + " " + e.Source);
                result = false;
            }

            return result;
        }

        public bool IsCurrentVersionSupported(string ver)
        {
            return m_versionSupported;

        }

        /// <summary>
        /// actionId, parentWindow and args are not read. Pages are walked with GetNextPage(true)
        /// first and then GetNextPage() until it returns null.
        /// </summary>
        public void InvokeAction(int actionId, System.Windows.Forms.IWin32Window parentWindow, PluginsData data, object[] args)
        {
            // If PSN2LiteApplication not exist, return.
            m_psnApplication = Activator.CreateInstance(Type.GetTypeFromProgID(PSNApplication));
            if (m_psnApplication == null)
            {
                return;
            }

            int i = 0;
            string imageName = string.Empty;
            for (Page page = data.GetNextPage(true); page != null; page = data.GetNextPage())
            {
                // Example: document "Notes.pen", third page, JPEG mode gives "Notes 002.jpg".
                imageName = data.DocumentName.Replace(".pen", string.Empty) + " " + i.ToString("000") + ((m_isEmfCompatibleVer) ? ".emf" : ".jpg");
                // GetFileName strips any folder that DocumentName carried, so the file always goes
                // to the temp directory.
                imageName = Path.Combine(Path.GetTempPath(), Path.GetFileName(imageName));

                DrawingManager dm = new DrawingManager(page);

                #region Inks

                // Pages with layers are cropped to the drawn areas. Only in JPEG mode are they
                // first rescaled to fit MAX_WIDTH by MAX_HEIGHT.
                if (page.DrawingArea.Layers.Count > 0)
                {
                    // Size Calculations
                    if (m_isEmfCompatibleVer == false)
                    {
                        dm.Rescale(new System.Drawing.Size(MAX_WIDTH, MAX_HEIGHT));
                    }
                    dm.GraphicsPage.Settings = new GraphicsPageSettings(1);
                    dm.DrawingContext.Bounds = DrawingContext.BoundsType.AreasBounds;
                    dm.CalculateBounds();
                }
                else
                {
                    // if the stroke is empty 
                    dm.BackgroundImage = null;
                    // With nothing drawn, the background is dropped and the whole page area is
                    // used, so a blank page still yields an image.
                    dm.DrawingContext.Bounds = DrawingContext.BoundsType.PageBounds;
                }
                #endregion
                // Prepare results
                ImageGenerator ig = new ImageGenerator(dm);
                // To avoid an existing file, the name borrows the unique part of a temp file name.
                // Example: "tmp1A2B.tmp" turns "Notes 002.jpg" into "Notes 002-1A2B.jpg".
                if (new System.IO.FileInfo(imageName).Exists)
                {
                    try
                    {
                        string temp = System.IO.Path.GetTempFileName();
                        string uniqueSuffix = "-" + Path.GetFileNameWithoutExtension(temp).Replace("tmp", "") + System.IO.Path.GetExtension(imageName);
                        imageName = Path.Combine(System.IO.Path.GetDirectoryName(imageName), System.IO.Path.GetFileNameWithoutExtension(imageName) + uniqueSuffix);
                        // GetTempFileName creates the file on disk, so it is deleted once its name
                        // has been used. Any failure here is swallowed and the original name is
                        // kept.
                        File.Delete(temp);
                    }
                    catch
                    {
                    }
                }
                // Send to PostIt
                if (m_isEmfCompatibleVer == true)
                {
                    // Vector EMF output is sent with the "-i" switch and the quoted path.
                    Metafile mf = ig.GetMetafile();
                    ImageSerializer.ImageSerializer.SaveAs(mf, imageName, System.Drawing.Imaging.ImageFormat.Emf);
                    m_psnApplication.GetType().InvokeMember(MakeNote, BindingFlags.InvokeMethod, null, m_psnApplication, new object[] { "-i\"" + imageName + "\"" });
                }
                else
                {
                    // Raster JPEG output is sent with the "-g" switch and the quoted path.
                    Bitmap bitmap = ig.GetBitmap();
                    ImageSerializer.ImageSerializer.SaveAs(bitmap, imageName, System.Drawing.Imaging.ImageFormat.Jpeg);
                    m_psnApplication.GetType().InvokeMember(MakeNote, BindingFlags.InvokeMethod, null, m_psnApplication, new object[] { "-g\"" + imageName + "\"" });
                }
                i++;
            }
            // Release Ocx Object from memory.
            Marshal.ReleaseComObject(m_psnApplication);
            // The COM reference is released only after every page is sent, then a full collection
            // is forced.
            System.GC.Collect(System.GC.MaxGeneration);
        }

        /// <summary>
        /// The action has no settings UI.
        /// </summary>
        public System.Windows.Forms.UserControl LoadUIComponent(System.Globalization.CultureInfo ioCulture, int actionId)
        {
            return null;
        }
        public void UnLoad()
        {
            // Disposes the static stack that ActionImage, ActionText and ActionToolTip read. A
            // static constructor runs once, so the stack is not rebuilt afterwards.
            Resources.Close();
        }

        public IO_ACTIONTYPE[] ActionCount()
        {
            return m_supportedActions;
        }

        public int ActionID(IO_ACTIONTYPE actionType, int actionIndex)
        {
            // Both arguments are ignored, matching the single entry in m_supportedActions.
            return m_supportedActionId;
        }

        public Image ActionImage(int actionId, System.Globalization.CultureInfo ioCulture)
        {
            return Resources.Manager.GetImage("13_export_postit.bmp", ioCulture);
        }

        public string ActionText(int actionId, System.Globalization.CultureInfo ioCulture)
        {
            return Resources.Manager.GetString("PostItNote", ioCulture);
        }

        public string ActionToolTip(int actionId, System.Globalization.CultureInfo ioCulture)
        {
            return Resources.Manager.GetString("PostItNoteToolTip", ioCulture);
        }

        #endregion

        #region IPenActionsModel Members

        public void OnPropertyChanged(object sender, EventArgs eventArgs)
        {
            return;
        }

        #endregion

        #region IPenActionsView Members

        public void OnSaveSettings(object sender, EventArgs eventArgs)
        {
            return;
        }

        #endregion

        #region IPenActionsController Members
        #endregion

        #region Additional

        /// <summary>
        /// If the executable path is empty or the file is missing, the flag is left unchanged.
        /// Example: private part 1070 or 2100 enables EMF, while 2010 or 1000 selects JPEG.
        /// </summary>
        private void CheckVersionCompatibility()
        {
            IConfiguration iconfig = new Calbelia.Configuration.Registry.RegistryManager();
            string displayName = iconfig.GetString(PSN2LiteApplication, "");
            if (new FileInfo(displayName).Exists)
            {
                FileVersionInfo fileVersionInfo = FileVersionInfo.GetVersionInfo(displayName);
                int version = fileVersionInfo.ProductPrivatePart;

                if ((version >= 1066 && version < 2000) ||
                    (version >= 2066))
                {
                    m_isEmfCompatibleVer = true;
                    return;
                }
                m_isEmfCompatibleVer = false;
            }
        }

        #endregion
    }
}
