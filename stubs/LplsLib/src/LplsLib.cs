// Stand-in for LplsLib, the COM interop library of the pen platform's LPLS server (the local
// pen service that docks pens, copies their strokes into AnotoStorage and dispatches them to the
// registered applications). Only the members the suite calls. The server runs in-process:
// creating a PenManagerClass "starts" it, and it docks the pen that the stand-in pen file
// describes (path in the environment variable CALBELIA_STANDIN_PEN) by calling the registered
// docking director. The pen file is input the user writes:
//   id <pen id>          the pen id, e.g. 000-0C8-A2B-001
//   password <text>      a password set on the pen (optional)
//   memory <bytes>       the pen's memory size (optional)
//   page/area/attr/stroke lines: the pages the pen holds (see the AnotoStorage stand-in); each
//                        synchronization reads them again and hands over only the strokes not handed
//                        over before (their number per page is kept in HKLM Software\Anoto\Lpls\Pens\<pen id>)
//   outbox <status> <time> <service> <page> <error> <url|-> [message]
//                        an open-service item: status 0 queued, 1 committed, 2 processing,
//                        4 opened, -1 failed; time (UTC) yyyy-MM-ddTHH:mm:ss; error an ErrorCodes
//                        name or number
// Directors are found as COM would by their ProgID: the classes of the loaded assemblies that
// carry [ProgId] with the registered value and implement the director's interface.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Threading;
using Microsoft.Win32;

namespace LplsLib
{
    public enum ErrorCodes
    {
        T_OK = 0,
        SMALL_BUFFER = 0x1001,
        L_ERROR_ANOTO_BAD_CONFIG = 0x1101,
        L_ERROR_ANOTO_DISK_FULL,
        L_ERROR_ANOTO_DOWNLOAD_ABORT,
        L_ERROR_ANOTO_EPLS_MUST_RESET,
        L_ERROR_ANOTO_EPLS_PATTERN_ALREADY_USED,
        L_ERROR_ANOTO_EPLS_PEN_NOT_ACTIVE,
        L_ERROR_ANOTO_EPLS_PROVIDER_ACCESS_DENIED,
        L_ERROR_ANOTO_GPLS_AUTHENTICATION_FAILED,
        L_ERROR_ANOTO_GPLS_BUSY,
        L_ERROR_ANOTO_GPLS_ENCRYPTION_FAILED,
        L_ERROR_ANOTO_GPLS_EPLS_ONLY,
        L_ERROR_ANOTO_GPLS_MAL_FORMED_RESPONSE,
        L_ERROR_ANOTO_GPLS_PEN_LOCKED_ADMIN,
        L_ERROR_ANOTO_GPLS_PEN_LOCKED_USER,
        L_ERROR_ANOTO_GPLS_PEN_UNKNOWN,
        L_ERROR_ANOTO_GPLS_SERVICE_INACTIVE,
        L_ERROR_ANOTO_GPLS_SERVICE_LOCKED,
        L_ERROR_ANOTO_GPLS_SERVICE_NOT_COMPATIBLE,
        L_ERROR_ANOTO_GPLS_SERVICE_NOT_FOUND,
        L_ERROR_ANOTO_INTERNAL_ERRROR,
        L_ERROR_ANOTO_INTERNET_CONNECTION_FAILED,
        L_ERROR_ANOTO_INTERNET_MAL_FORMED_RESPONSE,
        L_ERROR_ANOTO_INTERNET_NAME_NOT_RESOLVED,
        L_ERROR_ANOTO_INTERNET_TIMEOUT,
        L_ERROR_ANOTO_INTERNET_UNEXPECTED,
        L_ERROR_ANOTO_INVALID_ARG,
        L_ERROR_ANOTO_NOT_ALLOWED,
        L_ERROR_ANOTO_NO_NETWORK,
        L_ERROR_ANOTO_OUT_OF_MEMORY,
        L_ERROR_ANOTO_PEN_ACCESS_NOT_ALLOWED,
        L_ERROR_ANOTO_PEN_NOT_CONNECTED,
        L_ERROR_ANOTO_PEN_VERSION,
        L_ERROR_ANOTO_REDIRECTION_NOT_ENABLED,
        L_ERROR_ANOTO_SERVER_ERROR,
        L_ERROR_ANOTO_SERVICE_ABORT,
        L_ERROR_ANOTO_SERVICE_ABORT_CLICKED,
        L_ERROR_ANOTO_SERVICE_CONNECTION_FAILED,
        L_ERROR_ANOTO_SERVICE_ENCRYPT_FAILED,
        L_ERROR_ANOTO_SERVICE_MAL_FORMED_RESPONSE,
        L_ERROR_ANOTO_SERVICE_NAME_NOT_RESOLVED,
        L_ERROR_ANOTO_SERVICE_TIMEOUT,
        L_ERROR_ANOTO_SERVICE_UNEXPECTED,
        L_ERROR_ANOTO_SHARE_VIOLATION,
        L_ERROR_ANOTO_STROKE_STORAGE_VERSION,
        L_ERROR_ANOTO_SYNC_BUSY,
        L_ERROR_ANOTO_TEMPLATE_SP_FILE_NOT_FOUND,
        L_ERROR_ANOTO_TEMPLATE_SP_FORMAT,
        L_ERROR_ANOTO_TEMPLATE_SP_UNKNOWN,
        L_ERROR_ANOTO_TEMPLATE_SP_VERSION,
        L_ERROR_ANOTO_UNEXPECTED,
        L_ERROR_ANOTO_UNSUPPORT_INSTRUCTION,
        L_ERROR_ANOTO_UNSUPPORT_INSTRUCTION_CONFIRM,
        L_ERROR_ANOTO_UNSUPPORT_SHOW_TEXT,
    }

    /// <summary>Called back by the LPLS server as pens dock and their strokes are copied.</summary>
    public interface IDockingDirector
    {
        void Error(string penId, ErrorCodes errorCode);
        void PenDocked(string penId);
        void PenUndocked(string penId);
        void LocalCopyStarted(string penId, int dataSize);
        void LocalCopyDone(string penId, ErrorCodes status);
        void LocalCopyProgress(string penId, int bytesRead);
        bool AllowTemplateDownload(string penId);
        void TemplateUpdateStarted(string penId, bool localUpdate);
        void TemplateUpdateDone(string penId, ErrorCodes status);
    }

    public interface IPenManager
    {
        void ExitLpls();
    }

    public interface IPen
    {
        string Id { get; }
    }

    public interface IUserData
    {
        string Name { get; set; }
        string Email { get; set; }
        string HomePhone { get; set; }
        string HomeFax { get; set; }
        string BusinessPhone { get; set; }
        string BusinessFax { get; set; }
        string CellPhone { get; set; }
        string Pager { get; set; }
        bool NameLocked { get; }
        bool EmailLocked { get; }
        bool HomePhoneLocked { get; }
        bool HomeFaxLocked { get; }
        bool BusinessPhoneLocked { get; }
        bool BusinessFaxLocked { get; }
        bool CellPhoneLocked { get; }
        bool PagerLocked { get; }
        short Timezone { get; set; }
        bool TimezoneLocked { get; }
        string FeedbackLanguage { get; set; }
        bool FeedbackLanguageLocked { get; }
    }

    /// <summary>The user data kept on a pen; a copy travels to the caller.</summary>
    [Serializable]
    public class UserData : IUserData
    {
        public string Name { get; set; }
        public string Email { get; set; }
        public string HomePhone { get; set; }
        public string HomeFax { get; set; }
        public string BusinessPhone { get; set; }
        public string BusinessFax { get; set; }
        public string CellPhone { get; set; }
        public string Pager { get; set; }
        public bool NameLocked { get { return false; } }
        public bool EmailLocked { get { return false; } }
        public bool HomePhoneLocked { get { return false; } }
        public bool HomeFaxLocked { get { return false; } }
        public bool BusinessPhoneLocked { get { return false; } }
        public bool BusinessFaxLocked { get { return false; } }
        public bool CellPhoneLocked { get { return false; } }
        public bool PagerLocked { get { return false; } }
        public short Timezone { get; set; }
        public bool TimezoneLocked { get { return false; } }
        public string FeedbackLanguage { get; set; }
        public bool FeedbackLanguageLocked { get { return false; } }
    }

    public interface IOutboxItem
    {
        int Error { get; }
        string Message { get; }
        string pageAddress { get; }
        int pidgetId { get; }
        string ServiceName { get; }
        int status { get; }
        string Url { get; }
        bool Clicked { get; set; }
        bool Processed { get; }
        int TimestampSecond { get; }
        int TimestampMilliSecond { get; }
        void Process();
    }

    /// <summary>The open-service items of a pen; indexes are 1-based as in the COM collection.</summary>
    public interface IOutbox
    {
        int Count { get; }
        object Item(int index);
        void RemoveItem(int index);
        void RemoveAllItems();
    }

    /// <summary>An open-service item of the pen, from an outbox line of the pen file.</summary>
    internal class OutboxItem : IOutboxItem
    {
        private int m_status, m_error, m_seconds;
        private string m_service, m_page, m_url, m_message;
        private bool m_clicked, m_processed;

        internal OutboxItem(string line)
        {
            string[] w = line.Trim().Split(new char[] { ' ', '\t' }, 8, StringSplitOptions.RemoveEmptyEntries);
            m_status = int.Parse(w[1]);
            m_seconds = (int)(DateTime.Parse(w[2], System.Globalization.CultureInfo.InvariantCulture) - new DateTime(1970, 1, 1)).TotalSeconds;
            m_service = w[3];
            m_page = w[4];
            m_error = (int)Enum.Parse(typeof(ErrorCodes), w[5]);
            m_url = w[6] == "-" ? string.Empty : w[6];
            m_message = w.Length > 7 ? w[7] : string.Empty;
        }

        public int Error { get { return m_error; } }
        public string Message { get { return m_message; } }
        public string pageAddress { get { return m_page; } }
        public int pidgetId { get { return 0; } }
        public string ServiceName { get { return m_service; } }
        public int status { get { return m_status; } }
        public string Url { get { return m_url; } }
        public bool Clicked { get { return m_clicked; } set { m_clicked = value; } }
        public bool Processed { get { return m_processed; } }
        public int TimestampSecond { get { return m_seconds; } }
        public int TimestampMilliSecond { get { return 0; } }

        /// <summary>Sends the item to its service. The service providers are not on this machine:
        /// the item fails as when its service can't be reached.</summary>
        public void Process()
        {
            m_processed = true;
            m_status = -1;
            m_error = (int)ErrorCodes.L_ERROR_ANOTO_SERVICE_CONNECTION_FAILED;
        }
    }

    internal class Outbox : IOutbox
    {
        internal List<IOutboxItem> m_items = new List<IOutboxItem>();
        public int Count { get { return m_items.Count; } }
        public object Item(int index) { return m_items[index - 1]; }
        public void RemoveItem(int index) { m_items.RemoveAt(index - 1); }
        public void RemoveAllItems() { m_items.Clear(); }
    }

    /// <summary>The LPLS pen manager: director registration (kept in HKLM
    /// Software\Anoto\Lpls\Directors, where the suite reads it) and the docked pens.</summary>
    public class PenManager : IPenManager
    {
        private const string DirectorsKey = @"Software\Anoto\Lpls\Directors";
        private const string LplsKey = @"Software\Anoto\Lpls";
        internal static Dictionary<string, Pen> s_pens = new Dictionary<string, Pen>();
        private int m_role;

        public string DefaultApplication { get { return GetDirector("DefaultApplication"); } set { SetDirector("DefaultApplication", value); } }
        public string DispatchDirector { get { return GetDirector("DispatchDirector"); } set { SetDirector("DispatchDirector", value); } }
        public string DockingDirector { get { return GetDirector("DockingDirector"); } set { SetDirector("DockingDirector", value); } }

        /// <summary>What a synchronization does with the pen's strokes: 0 copies, 1 moves (clears the pen).</summary>
        public int Role { get { return m_role; } set { m_role = value; Pen.s_role = value; } }

        /// <summary>Whether the pens' services are sent to the enterprise service at EplsHost (kept in HKLM Software\Anoto\Lpls).</summary>
        public bool EnableRedirection
        {
            get { using (RegistryKey key = Registry.LocalMachine.OpenSubKey(LplsKey, false)) return key != null && (int)key.GetValue("EnableRedirection", 0) != 0; }
            set { using (RegistryKey key = Registry.LocalMachine.CreateSubKey(LplsKey)) key.SetValue("EnableRedirection", value ? 1 : 0); }
        }

        /// <summary>The address of the enterprise service.</summary>
        public string EplsHost
        {
            get { using (RegistryKey key = Registry.LocalMachine.OpenSubKey(LplsKey, false)) return key == null ? string.Empty : (string)key.GetValue("EplsHost", string.Empty); }
            set { using (RegistryKey key = Registry.LocalMachine.CreateSubKey(LplsKey)) key.SetValue("EplsHost", value ?? string.Empty); }
        }

        public Pen GetPen(string penId)
        {
            lock (s_pens)
            {
                Pen pen;
                if (!s_pens.TryGetValue(penId, out pen))
                    throw new COMException("Pen not docked: " + penId, unchecked((int)0x80040201));
                return pen;
            }
        }

        public void ExitLpls()
        {
            lock (s_pens)
                s_pens.Clear();
        }

        private static string GetDirector(string name)
        {
            using (RegistryKey key = Registry.LocalMachine.OpenSubKey(DirectorsKey, false))
                return key == null ? string.Empty : (string)key.GetValue(name, string.Empty);
        }

        private static void SetDirector(string name, string progId)
        {
            using (RegistryKey key = Registry.LocalMachine.CreateSubKey(DirectorsKey))
                key.SetValue(name, progId ?? string.Empty);
        }

        /// <summary>Creates the registered director of the given role as COM would from its ProgID.</summary>
        internal static T Director<T>(string name) where T : class
        {
            string progId = GetDirector(name);
            foreach (Assembly assembly in AppDomain.CurrentDomain.GetAssemblies())
            {
                Type[] types;
                try { types = assembly.GetTypes(); }
                catch (ReflectionTypeLoadException) { continue; }
                foreach (Type type in types)
                {
                    ProgIdAttribute attribute = (ProgIdAttribute)Attribute.GetCustomAttribute(type, typeof(ProgIdAttribute));
                    if (attribute != null && attribute.Value == progId && typeof(T).IsAssignableFrom(type))
                        return (T)Activator.CreateInstance(type);
                }
            }
            return null;
        }
    }

    /// <summary>Creating it starts the (in-process) LPLS server, which docks the stand-in pen.</summary>
    public class PenManagerClass : PenManager
    {
        public PenManagerClass()
        {
            string file = Environment.GetEnvironmentVariable("CALBELIA_STANDIN_PEN");
            if (string.IsNullOrEmpty(file) || !File.Exists(file))
                return;
            Pen pen = new Pen(File.ReadAllText(file));
            lock (s_pens)
            {
                if (s_pens.ContainsKey(pen.Id))
                    return;
                s_pens[pen.Id] = pen;
            }
            ThreadPool.QueueUserWorkItem(delegate
            {
                IDockingDirector director = Director<IDockingDirector>("DockingDirector");
                if (director != null)
                    director.PenDocked(pen.Id);
            });
        }
    }

    /// <summary>A docked pen of the LPLS server, made from the stand-in pen file.</summary>
    public class Pen : IPen
    {
        internal static int s_role;
        private string m_id;
        private string m_pages;
        private string m_password;
        private bool m_access;
        private string m_passwordText = string.Empty;
        private uint m_memory;
        private bool m_garbageCollection;
        private UserData m_userData = new UserData();
        private Outbox m_outbox = new Outbox();

        internal Pen(string penFile)
        {
            System.Text.StringBuilder pages = new System.Text.StringBuilder();
            foreach (string line in penFile.Split('\n'))
            {
                string[] w = line.Trim().Split(new char[] { ' ', '\t' }, 2);
                if (w[0] == "id") m_id = w[1].Trim();
                else if (w[0] == "password") m_password = w[1].Trim();
                else if (w[0] == "memory") m_memory = uint.Parse(w[1].Trim());
                else if (w[0] == "outbox") m_outbox.m_items.Add(new OutboxItem(line));
                else pages.Append(line.TrimEnd('\r')).Append('\n');
            }
            m_pages = pages.ToString();
        }

        public string Id { get { return m_id; } }

        public int[] HashPassword(string password)
        {
            byte[] hash = System.Security.Cryptography.SHA256.Create().ComputeHash(System.Text.Encoding.UTF8.GetBytes(password));
            int[] result = new int[hash.Length / 4];
            System.Buffer.BlockCopy(hash, 0, result, 0, hash.Length);
            return result;
        }

        private bool IsPassword(int[] hash)
        {
            return m_password == null || ((IStructuralEquatable)HashPassword(m_password)).Equals(hash, EqualityComparer<int>.Default);
        }

        public bool IsPasswordSet() { return m_password != null; }
        public bool IsAccessAllowed() { return m_password == null || m_access; }
        public bool AllowAccess(ref int[] hash) { return m_access = IsPassword(hash); }
        public string GetPasswordText() { return m_passwordText; }
        public void SetPasswordText(string text) { m_passwordText = text; }
        public void SetPassword(string password) { m_password = password; m_access = true; }

        public bool ChangePassword(ref int[] hash, string password)
        {
            if (!IsPassword(hash))
                return false;
            m_password = password;
            return true;
        }

        public bool RemovePassword(ref int[] hash)
        {
            if (!IsPassword(hash))
                return false;
            m_password = null;
            return true;
        }

        public bool GarbageCollection { get { return m_garbageCollection; } set { m_garbageCollection = value; } }
        public uint MemorySize { get { return m_memory; } }
        public uint UsedTemplateMemory { get { return 0; } }
        public uint FreeTemplateMemory { get { return m_memory > (uint)m_pages.Length ? m_memory - (uint)m_pages.Length : 0; } }
        public void DeleteAllStrokes() { m_pages = string.Empty; }
        public UserData GetUserData() { return m_userData; }
        public void SetUserData(UserData data) { m_userData = data; }
        public IOutbox GetOutbox() { return m_outbox; }

        /// <summary>Copies the pen's pages into AnotoStorage and notifies the applications, each
        /// step reported to the registered directors, on a thread of its own.</summary>
        public void StartSync()
        {
            if (!IsAccessAllowed())
                throw new COMException("Access denied", unchecked((int)0x80070005));
            ThreadPool.QueueUserWorkItem(delegate { Sync(); });
        }

        private void Sync()
        {
            IDockingDirector docking = PenManager.Director<IDockingDirector>("DockingDirector");
            // The pen holds whatever was written since: the pen file's pages are read again.
            string file = Environment.GetEnvironmentVariable("CALBELIA_STANDIN_PEN");
            if (File.Exists(file))
                m_pages = new Pen(File.ReadAllText(file)).m_pages;
            string pages = NewPages();
            docking.LocalCopyStarted(m_id, pages.Length);
            int syncId = AnotoStorage.Storage.Add(m_id, pages);
            docking.LocalCopyProgress(m_id, pages.Length);
            if (s_role == 1)
                m_pages = string.Empty;
            docking.LocalCopyDone(m_id, ErrorCodes.T_OK);

            StorageHandlerLib.IDispatchDirector dispatch = PenManager.Director<StorageHandlerLib.IDispatchDirector>("DispatchDirector");
            dispatch.NotifyApplicationStarted(m_id);
            Dictionary<string, List<string>> services = new Dictionary<string, List<string>>();
            foreach (AnotoStorage.StackPage page in AnotoStorage.Storage.Parse(pages))
            {
                if (!services.ContainsKey(page.service))
                    services[page.service] = new List<string>();
                services[page.service].Add(page.pageAddress + "#" + page.copyNumber);
            }
            foreach (KeyValuePair<string, List<string>> service in services)
            {
                StorageHandlerLib.ILocalApplication application = PenManager.Director<StorageHandlerLib.ILocalApplication>("DefaultApplication");
                if (application == null)
                {
                    dispatch.MissingApplication(m_id, service.Key);
                    continue;
                }
                application.Notify(m_id, service.Key, service.Value.ToArray(), syncId);
                dispatch.NotifyApplicationProgress(m_id, StorageHandlerLib.ErrorCodes.T_OK, "", service.Key);
            }
            dispatch.NotifyApplicationDone(m_id);
        }

        /// <summary>The pages with the strokes that were not handed over before, as a pen hands
        /// over each stroke once; a page handed over before with no new stroke is left out.</summary>
        private string NewPages()
        {
            System.Text.StringBuilder result = new System.Text.StringBuilder(), page = null;
            string name = null;
            int handed = 0, strokes = 0;
            using (RegistryKey key = Registry.LocalMachine.CreateSubKey(@"Software\Anoto\Lpls\Pens\" + m_id))
                foreach (string line in (m_pages + "page").Split('\n'))
                {
                    string[] w = line.Trim().Split(new char[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
                    if (w.Length > 0 && w[0] == "page")
                    {
                        if (name != null && (strokes > handed || key.GetValue(name) == null))
                        {
                            result.Append(page);
                            key.SetValue(name, strokes);
                        }
                        name = w.Length > 1 ? w[1] + "#" + (w.Length > 3 ? w[3] : "0") : null;
                        handed = name == null ? 0 : (int)key.GetValue(name, 0);
                        strokes = 0;
                        page = new System.Text.StringBuilder();
                    }
                    if (page == null || (w.Length > 0 && w[0] == "stroke" && strokes++ < handed))
                        continue;
                    page.Append(line).Append('\n');
                }
            return result.ToString();
        }
    }
}
