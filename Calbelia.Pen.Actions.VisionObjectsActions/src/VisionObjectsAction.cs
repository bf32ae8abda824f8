/*
 * Adds an export action to the pen host. Introspection reads an install directory from the
 * registry, and the action reports itself available only when that value is non-empty.
 * InvokeAction gathers the host's pages into a new document, saves it in the temp folder, and
 * launches the executable from that directory with the saved file as argument. Text and image come
 * from the shared resource stack, which UnLoad closes.
 */
namespace Calbelia.Pen.Actions.VisionObjectsActions {
    using System;
    using System.IO;
    using System.Diagnostics;
    using System.Drawing;
    using System.Windows.Forms;
    using System.Globalization;
    using Calbelia.Pen.HandwrittenData.Business;
    using Calbelia.Pen.HandwrittenData.Persistence;
    using Calbelia.Pen.PlugIns;
    using Calbelia.Pen.PlugIns.Business;
    using Calbelia.Configuration;
    using Calbelia.Configuration.Registry;

    public class VisionObjectsAction : IPenActions, IPenActionsModel, IPenActionsView, IPenActionsController {
        public VisionObjectsAction() {
        }

        #region Implementation of IPenActions
        public bool Introspection(PlugIns.IO_ACTIONTYPE actionType) {
            try {
                IConfiguration configMng = new RegistryManager();
                // InvokeAction builds its launch path from this field. If the read throws, the
                // catch returns false and the field keeps its previous value.
                m_myScriptPath = configMng.GetString(MyScriptRegistry, "");

                return m_myScriptPath.Length != 0;
            } catch (Exception) {
                return false;
            }
        }

        public bool IsCurrentVersionSupported(string ver) {
            return true;
        }

        public void InvokeAction(int actionId, IWin32Window parentWindow, PluginsData data, object[] args) {
            Page page = data.GetNextPage(true);
            Document document = new Document();
            string fileName = data.DocumentName;
            // The loop stops when GetNextPage returns null. With no pages, an empty document is
            // still saved and handed to the application.
            while (page != null) {
                document.AddPage(page);
                page = data.GetNextPage();
            }
            DocumentSerializer docSerializer = DocumentSerializerFactory.Create();
            // Only the file name part of DocumentName is kept, so "C:\docs\notes.pen" becomes
            // "notes.pen" directly under the temp folder.
            string fullPath = Path.Combine(Path.GetTempPath(), Path.GetFileName(fileName));
            docSerializer.Save(fullPath, document);
            string app = Path.Combine(m_myScriptPath, m_myScriptApp);
            // Both paths are wrapped in quotes so that spaces in them survive argument parsing.
            string param = "\"" + fullPath + "\" -t -s -p\"" + KeywordDictionarySerializer.LongFileName + "\" -a";
            // The process is started and not waited on, so the method returns at once.
            Process.Start(new ProcessStartInfo(app, param));
        }

        public UserControl LoadUIComponent(System.Globalization.CultureInfo ioCulture, int actionId) {
            return null;
        }

        public void UnLoad() {
            Resources.Close();
        }

        public IO_ACTIONTYPE[] ActionCount() {
            return m_supportedActions;
        }

        /// <summary>
        /// Returns the same id for every type and index, matching the single entry in
        /// m_supportedActions.
        /// </summary>
        public int ActionID(IO_ACTIONTYPE actionType, int actionIndex) {
            return m_supportedActionId;
        }

        public Image ActionImage(int actionId, CultureInfo ioCulture) {
            return Resources.Manager.GetImage("171_convert_to_text.bmp", ioCulture);
        }

        public string ActionText(int actionId, CultureInfo ioCulture) {
            return Resources.Manager.GetString("MyScriptNotes", ioCulture);
        }

        public string ActionToolTip(int actionId, CultureInfo ioCulture) {
            return Resources.Manager.GetString("MyScriptNotesToolTip", ioCulture);
        }
        #endregion

        #region IPenActionsModel  Members
        public void OnPropertyChanged(object sender, EventArgs eventArgs) {
        }
        #endregion

        #region IPenActionsView  Members
        public void OnSaveSettings(object sender, EventArgs eventArgs) {
        }
        #endregion

        #region Member variables
        private const string MyScriptRegistry = @"HKEY_LOCAL_MACHINE\SOFTWARE\Vision Objects\MyScript Notes\InstallDir";
        private const string m_myScriptApp = "MyScriptNotes.exe";
        /// <summary>
        /// ActionCount returns this array itself, not a copy, so callers share it.
        /// </summary>
        private readonly PlugIns.IO_ACTIONTYPE[] m_supportedActions = {PlugIns.IO_ACTIONTYPE.IO_EXPORT_AS_DOCUMENT};
        private readonly int m_supportedActionId = 144;
        private string m_myScriptPath = String.Empty;
        #endregion
    }
}
