/*
 * Removes an installed pen-software product from Windows, either from command-line switches or
 * from a small window whose Clean button runs every step. Main parses the switches and calls the
 * static cleanup steps directly, showing the form only when no switch matched. The Clean button
 * runs UnregisterProduct, KillApps, DeleteApps and DeleteData in that order. DeleteApps must run
 * before DeleteData, because DeleteData removes the registry keys that GetioDir reads to find the
 * install folder. Each step returns a log string built from the helpers' messages, and some steps
 * stop Explorer and start it again around files it may hold open.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;
using System.Runtime.InteropServices;
using System.Security.AccessControl;
using System.Security.Permissions;
using Microsoft.Win32;
using System.Diagnostics;

namespace Cleaner
{
    // Summary description for CleanerForm.
    public class CleanerForm : System.Windows.Forms.Form
    {
        private System.Windows.Forms.Button cleanButton;
        private System.Windows.Forms.Panel buttonPanel;
        /// <summary>
        /// Read-only, fill-docked log that the Clean button clears and then appends each step's
        /// returned text to.
        /// </summary>
        private System.Windows.Forms.RichTextBox LogTB;
        private System.Windows.Forms.Button closeButton;
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;

        public CleanerForm()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                if (components != null) 
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.cleanButton = new System.Windows.Forms.Button();
            this.buttonPanel = new System.Windows.Forms.Panel();
            this.LogTB = new System.Windows.Forms.RichTextBox();
            this.closeButton = new System.Windows.Forms.Button();
            this.buttonPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // cleanButton
            // 
            this.cleanButton.Location = new System.Drawing.Point(16, 16);
            this.cleanButton.Name = "cleanButton";
            this.cleanButton.TabIndex = 0;
            this.cleanButton.Text = "Clean";
            this.cleanButton.Click += new System.EventHandler(this.cleanButton_Click);
            // 
            // buttonPanel
            // 
            this.buttonPanel.Controls.Add(this.closeButton);
            this.buttonPanel.Controls.Add(this.cleanButton);
            this.buttonPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.buttonPanel.Location = new System.Drawing.Point(0, 238);
            this.buttonPanel.Name = "buttonPanel";
            this.buttonPanel.Size = new System.Drawing.Size(472, 88);
            this.buttonPanel.TabIndex = 3;
            // 
            // LogTB
            // 
            this.LogTB.Dock = System.Windows.Forms.DockStyle.Fill;
            this.LogTB.Location = new System.Drawing.Point(0, 0);
            this.LogTB.Name = "LogTB";
            this.LogTB.ReadOnly = true;
            this.LogTB.Size = new System.Drawing.Size(472, 238);
            this.LogTB.TabIndex = 4;
            this.LogTB.Text = "";
            // 
            // closeButton
            // 
            this.closeButton.Location = new System.Drawing.Point(104, 16);
            this.closeButton.Name = "closeButton";
            this.closeButton.Size = new System.Drawing.Size(64, 24);
            this.closeButton.TabIndex = 1;
            this.closeButton.Text = "Close";
            this.closeButton.Click += new System.EventHandler(this.closeButton_Click);
            // 
            // CleanerForm
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(472, 326);
            this.Controls.Add(this.LogTB);
            this.Controls.Add(this.buttonPanel);
            this.Name = "CleanerForm";
            this.Text = "Installer Cleaner";
            this.buttonPanel.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        /// <summary>
        /// Access mask passed to OpenProcess on the non-NT path in KillAllProcessByName.
        /// </summary>
        public const int PROCESS_ALL_ACCESS = 0x1F0FFF; 

       /// <summary>
       /// Win32 imports: OpenProcess and TerminateProcess are used only when the platform is not
       /// Win32NT, and DeleteFile does the actual file removal in DeleteFiles and DeleteTheFile.
       /// </summary>
       [DllImport("Kernel32",EntryPoint="TerminateProcess")]
       public static extern bool TerminateProcess(IntPtr hProcess, UInt32 uExitCode); 
       [DllImport("Kernel32",EntryPoint="OpenProcess")]
       public static extern IntPtr OpenProcess(Int32 dwDesiredAccess, bool bInheritHandle, Int32 dwProcessId); 
        [DllImport("Kernel32",EntryPoint="DeleteFile")]
        public static extern bool DeleteFile(string lpFileName); 
        /// <summary>
        /// Used by PrepareReboot, where flag 2 is the standard reboot request.
        /// </summary>
        [DllImport("User32")]
        public static extern bool ExitWindowsEx(UInt32 uFlags, Int32 dwReason);

        [STAThread]
        static void Main(string[] args) 
        {
            // Becomes false as soon as any recognized switch is seen, so switches run without a
            // window.
            bool ShowForm=true;
            bool DebugMode=false; 
            string MessgeString="";

            // First pass so that -Debug takes effect no matter where it appears. The match is a
            // case-sensitive prefix test.
            foreach(string Param in args)
            {
                if(Param.IndexOf("-Debug")==0) 
                {
                    DebugMode=true;
                }
            }

            foreach(string Param in args)
            {
                string Value="";

                string ParamNoValue=Param;
               
                // Splits "-name:value" at the first colon and strips all double quotes from the
                // value, e.g. -deleteapps:"C:\App" gives ParamNoValue "-deleteapps" and Value
                // C:\App.
                int pos=Param.IndexOf(':');

                if(pos>-1) 
                {
                    Value=Param.Substring(pos+1);
                    Value=Value.Replace("\"","");
                    ParamNoValue=Param.Substring(0,pos);
                }

                // Switches are matched by lowercase prefix, so any text may follow the name.
                // Several switches in one call run in the order given. The -resarted spelling must
                // match what PrepareReboot writes into RunOnce.
                if(ParamNoValue.ToLower().IndexOf("-resarted") == 0) 
                {
                    ShowForm=false;
                    // An absent or empty value makes DeleteApps fall back to GetioDir.
                    MessgeString+=DeleteApps(Value);

                }
                if(ParamNoValue.ToLower().IndexOf("-killapps") == 0) 
                {
                    ShowForm=false;
                    if(DebugMode)
                    {
                        MessageBox.Show(Value,"Setup cleaner KillApps");
                    }
                    MessgeString+=KillApps();
                }
                if(ParamNoValue.ToLower().IndexOf("-deletedata") == 0) 
                {
                    ShowForm=false;
                    if(DebugMode)
                    {
                        
                        MessageBox.Show(Value,"Setup cleaner DeleteData");
                    }
                    MessgeString+=DeleteData();
                }
                if(ParamNoValue.ToLower().IndexOf("-deleteapps") == 0) 
                {
                    ShowForm=false;
                    if(DebugMode)
                    {
                        
                        MessageBox.Show(Value,"Setup cleaner DeleteApps");
                    }
                    MessgeString+=DeleteApps(Value); 
                }
                if(ParamNoValue.ToLower().IndexOf("-deleteiofolder") == 0) 
                {
                    ShowForm=false;
                    MessgeString+=RecurciveDelete(GetioDir());
                }
                // Unlike the other switches, -pause matches anywhere in the argument, not only at
                // its start.
                if(ParamNoValue.ToLower().IndexOf("-pause")>= 0) 
                {
                    ShowForm=false;
 
                    MessageBox.Show("Pause.","Setup cleaner");
                }
            }

            if (ShowForm) 
            {
                Application.Run(new CleanerForm());
            }
        }

        /// <summary>
        /// Deletes program folders, menu groups, shortcuts and system-folder files, then removes
        /// parent folders that end up empty. Any exception shows a message box and returns the log
        /// gathered so far.
        /// </summary>
        private static string DeleteApps(string installDir) 
        {
            string ReturnString="";
            try
            {
                if(installDir=="") 
                {
                    installDir=GetioDir();
                }
                // The folder from GetEvmetixDir goes first, then the install folder.
                ReturnString+=RecurciveDelete(GetEvmetixDir())+Environment.NewLine;
                ReturnString+=RecurciveDelete(installDir)+Environment.NewLine;
                

                // Shell folder paths come from the machine-wide Explorer Shell Folders key. If
                // that key is missing, the cast below throws and the catch reports it.
                RegistryKey rkey=Registry.LocalMachine.OpenSubKey("SOFTWARE\\Microsoft\\Windows\\CurrentVersion\\Explorer\\Shell Folders",true);
                ReturnString+=RecurciveDelete((string)rkey.GetValue("Common AppData")+"\\Calbelia\\io Software")+Environment.NewLine;
                ReturnString+=RecurciveDelete((string)rkey.GetValue("Common Programs")+"\\Calbelia\\io Pen Software")+Environment.NewLine;
                ReturnString+=RecurciveDelete((string)rkey.GetValue("Common Programs")+"\\Calbelia\\Logiciel Calbelia io")+Environment.NewLine;
                ReturnString+=RecurciveDelete((string)rkey.GetValue("Common Programs")+"\\Calbelia\\Calbelia io-Software")+Environment.NewLine;
                // Only removes the menu parent if the three product groups above left it with no
                // files and no subfolders.
                ReturnString+=DeleteEmptyFolder((string)rkey.GetValue("Common Programs")+"\\Calbelia");
               
                string DesktopDir=(string)rkey.GetValue("Common Desktop");
                string StartupDir=Environment.GetFolderPath(Environment.SpecialFolder.System);
                // Adds a trailing backslash so the file names below can be appended directly, e.g.
                // C:\Windows\system32 becomes C:\Windows\system32\.
                if(StartupDir.LastIndexOf('\\')!=StartupDir.Length-1) { StartupDir+='\\'; }

                ReturnString+=DeleteFiles(new string[]
                {
                    StartupDir+"CalbeliaPen.cpl",
                    StartupDir+"lapal.dll",
                    StartupDir+"lpastart.cpl",
                    DesktopDir+"\\io Software.lnk",
                    DesktopDir+"\\io-Software.lnk",
                    DesktopDir+"\\Logiciel Calbelia io.lnk"
                }); 


                // HKEY_CURRENT_USER\Software\Microsoft\Windows\CurrentVersion\Explorer\Shell Folders\Local AppData;
                rkey=Registry.CurrentUser.OpenSubKey("SOFTWARE\\Microsoft\\Windows\\CurrentVersion\\Explorer\\Shell Folders",true);
                // Per-user temp folder named by one of the two product GUIDs that
                // UnregisterProduct also passes to msizap.
                string TempDir=(string)rkey.GetValue("Local AppData")+"\\temp\\{D574745C-4487-449C-8A08-5FE2F049EB2E}";
                ReturnString+=RecurciveDelete(TempDir)+Environment.NewLine;


                // GetioDir is read again here, and it still returns the same path because
                // DeleteData has not yet removed its registry source. Its parent is removed only
                // if empty.
                DirectoryInfo diC=System.IO.Directory.GetParent(GetioDir());
                ReturnString+=DeleteEmptyFolder(diC.FullName);
                ReturnString+=DeleteEmptyFolder(GetEvmetixDir());
            }
            catch (Exception ex)
            {
                MessageBox.Show( "Error: DeleteApps.\n" + ex.ToString());
            }
            return ReturnString; 
        }

        /// <summary>
        /// Deletes a fixed list through the Win32 DeleteFile. Unlike DeleteTheFile, it does not
        /// reset attributes first, and it logs missing files as failures too.
        /// </summary>
        private static string DeleteFiles(string[] files) 
        {
            string ReturnString="";
            foreach(string file in files)
            {
                // Explorer is stopped only when the control-panel file actually exists, and it is
                // restarted after the delete attempt whether or not that attempt succeeded.
                bool ExplorerKilled=File.Exists(file) && file.ToLower().IndexOf("calbeliapen.cpl")>-1;
                if(ExplorerKilled) 
                {
                    ReturnString+=KillAllProcessByName("explorer")+Environment.NewLine;
                }
                if(DeleteFile(file))
                {
                    ReturnString+=file+" Deleted."+Environment.NewLine;
                }
                else
                {
                    ReturnString+="Can't delete files: "+file+Environment.NewLine;
                }
                if(ExplorerKilled) 
                {
                    ReturnString+=StartExplorerProcess()+Environment.NewLine;
                }
            }
            return ReturnString; 
        }

        /// <summary>
        /// Removes per-user and machine data folders, the tray-icon Run entry, the control-panel
        /// registration, file-type keys and the product registry trees. Each key is checked for
        /// null, so missing keys are skipped silently.
        /// </summary>
        private static string DeleteData() 
        {
            string ReturnString="";
            try
            {
                // Subkey names deleted under SOFTWARE\calbelia, under SOFTWARE\Evmetix, and
                // directly under HKEY_CLASSES_ROOT, respectively.
                string[] Calbelia=new string[] {"iosoftware","Pen","remoting"};
                string[] Evmetix=new string[] {"StrokeStorage","Lpls","StorageAPI","StorageHandler"};
                string[] Internal=new string[] {".pen","Penfile"};

//              HKEY_CURRENT_USER\Software\Microsoft\Windows\CurrentVersion\Explorer\Shell Folders\Local AppData;
                              
                RegistryKey rkey=Registry.CurrentUser.OpenSubKey("SOFTWARE\\Microsoft\\Windows\\CurrentVersion\\Explorer\\Shell Folders",true);
                if(rkey!=null)
                {
                    // Inside the per-user folder, the ioSoftware subtree and the log file go
                    // first, so that DeleteEmptyFolder can then remove the parent folder.
                    string CalbeliaLocal=(string)rkey.GetValue("Local AppData")+"\\Calbelia";
                    ReturnString+=RecurciveDelete(CalbeliaLocal+"\\ioSoftware")+Environment.NewLine;
                    ReturnString+=DeleteTheFile(CalbeliaLocal+"\\calbelia.log");
                    ReturnString+=DeleteEmptyFolder(CalbeliaLocal);
                }

//              HKEY_LOCAL_MACHINE\Software\Microsoft\Windows\CurrentVersion\Explorer\Shell Folders\Common AppData
                rkey=Registry.LocalMachine.OpenSubKey("SOFTWARE\\Microsoft\\Windows\\CurrentVersion\\Explorer\\Shell Folders",true);
                if(rkey!=null)
                {
                    string EvmetixCommon=(string)rkey.GetValue("Common AppData")+"\\Evmetix";
                    ReturnString+=RecurciveDelete(EvmetixCommon)+Environment.NewLine;
                }


//              HKEY_LOCAL_MACHINE\SOFTWARE\Microsoft\Windows\CurrentVersion\Run
                rkey=Registry.LocalMachine.OpenSubKey("SOFTWARE\\Microsoft\\Windows\\CurrentVersion\\Run",true);
                // The value is deleted only when it is present, since DeleteValue without the flag
                // throws on a missing name.
                if(rkey!=null && rkey.GetValue("Calbelia.Pen.TrayIcon")!=null)
                {
                    rkey.DeleteValue("Calbelia.Pen.TrayIcon");
                    ReturnString+=rkey.Name+" delete value."+Environment.NewLine;
                }

//              HKEY_LOCAL_MACHINE\SOFTWARE\Microsoft\Windows\CurrentVersion\Control Panel\Cpls
                rkey=Registry.LocalMachine.OpenSubKey("SOFTWARE\\Microsoft\\Windows\\CurrentVersion\\Control Panel\\Cpls",true);
                if(rkey!=null)
                {
                    // Passing false stops the call from throwing when the value is absent. The log
                    // line is still written in that case.
                    rkey.DeleteValue("CalbeliaPen",false);
                    ReturnString+=rkey.Name+" delete value."+Environment.NewLine;
                }

//              HKEY_CLASSES_ROOT
                ReturnString+=DeleteKeysFromRoot(Registry.ClassesRoot,Internal);

                // Subtrees are deleted before DeleteEmptyKey looks at the parent, so the parent
                // can qualify as empty. The same pair repeats for each hive and vendor key.
                ReturnString+=DeleteKeysFromRoot(Registry.LocalMachine.OpenSubKey("SOFTWARE\\calbelia",true),Calbelia);
                ReturnString+=DeleteEmptyKey(Registry.LocalMachine.OpenSubKey("SOFTWARE",true),"calbelia");

                ReturnString+=DeleteKeysFromRoot(Registry.CurrentUser.OpenSubKey("SOFTWARE\\calbelia",true),Calbelia);
                ReturnString+=DeleteEmptyKey(Registry.CurrentUser.OpenSubKey("SOFTWARE",true),"calbelia");

                ReturnString+=DeleteKeysFromRoot(Registry.LocalMachine.OpenSubKey("SOFTWARE\\Evmetix",true),Evmetix);
                ReturnString+=DeleteEmptyKey(Registry.LocalMachine.OpenSubKey("SOFTWARE",true),"Evmetix");

                ReturnString+=DeleteKeysFromRoot(Registry.CurrentUser.OpenSubKey("SOFTWARE\\Evmetix",true),Evmetix);
                ReturnString+=DeleteEmptyKey(Registry.CurrentUser.OpenSubKey("SOFTWARE",true),"Evmetix");

            }
            catch (Exception ex)
            {
                MessageBox.Show( "Error: DeleteData.\n" + ex.ToString());
            }
                                                                
            return ReturnString; 
        }

        /// <summary>
        /// Deletes path only when it exists and has no files and no subfolders. Otherwise it
        /// returns an empty string and leaves the folder alone.
        /// </summary>
        public static string DeleteEmptyFolder(string path)
        {
            string ReturnString="";
            if(System.IO.Directory.Exists(path))
            {
                string[] files = System.IO.Directory.GetFiles(path); 
                    if (files.Length == 0)
                    {
                        string[] dirs = System.IO.Directory.GetDirectories(path);
                        if (dirs.Length == 0)
                        {
                            System.IO.Directory.Delete(path);
                            ReturnString+="Delete empty Folder "+path+Environment.NewLine;
                        }
                    }
            }
            return ReturnString;
        }

        /// <summary>
        /// Deletes each named subtree that exists under rkRoot. A null root, which is what
        /// OpenSubKey returns for a missing key, yields an empty log.
        /// </summary>
        public static string DeleteKeysFromRoot(RegistryKey rkRoot,string[] Keys)
        {  
            string ReturnString="";
            if(rkRoot!=null)
            {
                foreach (string Key in Keys)
                {
                    // Opened read-only just to test existence and to get the full key name for the
                    // log.
                    RegistryKey rkTmp=rkRoot.OpenSubKey(Key,false);
                    if(rkTmp!=null)
                    {
                        rkRoot.DeleteSubKeyTree(Key);
                        ReturnString+=rkTmp.Name+" DeleteSubKeyTree("+rkTmp.ToString()+")."+Environment.NewLine;
                    }
                }
            }
            return ReturnString;
        }

        /// <summary>
        /// Deletes keyName only if it has no values, no subkeys and no default value. Any other
        /// state leaves it in place and logs nothing.
        /// </summary>
        public static string DeleteEmptyKey(RegistryKey rkRoot,string keyName)
        {  
            string ReturnString="";
            if(rkRoot!=null)
            {
                RegistryKey rkTmp=rkRoot.OpenSubKey(keyName,false);
                if(rkTmp!=null)
                {
                    string value=(string)rkTmp.GetValue("");
                    if(rkTmp.ValueCount==0 && rkTmp.SubKeyCount==0 && value==null)
                    {
                        rkRoot.DeleteSubKey(keyName);
                        ReturnString+=rkTmp.Name+" DeleteEmptyKey("+rkTmp.ToString()+")."+Environment.NewLine;
                    }
                }
            }
            return ReturnString;
        }

        /// <summary>
        /// Deletes a folder tree: files first with up to nine retry rounds, then subfolders
        /// recursively, then the folder itself. It always finishes by making sure Explorer is
        /// running again.
        /// </summary>
        private static string RecurciveDelete(string path)
        {
            string ReturnString="";
   		    if(System.IO.Directory.Exists(path))
			{
                ReturnString+="Scanning for file to delete in:"+path+Environment.NewLine;
				string[] files; 
				files= System.IO.Directory.GetFiles(path);
                
                // Semicolon-joined list of files still to delete. Each file that deletes is cut
                // out of it, and the list is split again after every round.
                string Files="";
                foreach (string file in files)
                {
                    if(Files=="")
                    {
                        Files+=file;
                    }
                    else
                    {
                        Files+=";"+file;
                    }
                }
                //Shellextension is a file in use when the explorer.exe is running 

                if(Files.ToLower().IndexOf("shellextension")>-1)
                {
                    ReturnString+=KillAllProcessByName("explorer")+Environment.NewLine;
                }
                // Rounds 1 to 9, stopping early once the list is empty. Files that still fail
                // after round 9 stay behind, so the Directory.Delete below fails.
                for( int i=1; i<10;i++)
                {
                    if(Files=="") {break;}
                    ReturnString+="Round: "+i+Environment.NewLine;
                    foreach (string file in files)
                    {
                        // Explorer is killed again before each shell-extension file, in case it
                        // restarted between rounds.
                        if(file.ToLower().IndexOf("shellextension")>-1)
                        {
                            ReturnString+=KillAllProcessByName("explorer")+Environment.NewLine;
                        }
                        string Message=DeleteTheFile(file);
                        // Depends on the exact prefix returned by DeleteTheFile. A missing file
                        // does not start with that prefix, so it counts as done and leaves the
                        // list too.
                        if(Message.IndexOf("Can't delete file: ")!=0)
                        {
                            try
                            {
                                // Removes the entry plus its following semicolon, matched
                                // case-insensitively. For example, with "a;b;c" and b: i1=2, i2=3,
                                // Len=2, which leaves "a;c".
                                int i1=Files.ToLower().IndexOf(file.ToLower());
                                int i2=Files.IndexOf(';',i1);
                                int Len=file.Length;
                                if(i2>-1) { Len=Len+1; }
                                Files=Files.Remove(i1,Len);
                            }
                            catch (Exception ex)
                            {
                                MessageBox.Show( "Error: RecurciveDelete.\n" + ex.ToString());
                            }
                        }
                        ReturnString+=Message;
                    }
                    files=Files.Split(';');
                }

                string[] dirs = System.IO.Directory.GetDirectories(path);
				foreach (string dir in dirs)
				{
					// Recurses into each subfolder. Its returned log text is not added to this
					// call's log.
					RecurciveDelete(dir);
				}
				try 
				{
					// This Directory.Delete is not recursive, so it succeeds only when everything
					// inside is already gone.
					System.IO.Directory.Delete(path);
					ReturnString+=path+" Deleted."+Environment.NewLine;
				}
				catch 
				{
					ReturnString+="Can't delete path: "+path+Environment.NewLine;
				}
				finally 
				{
					// Runs on success and on failure alike. It returns at once if Explorer is
					// running, and otherwise waits before starting it.
					ReturnString+=StartExplorerProcess()+Environment.NewLine;
				}
			}

            return ReturnString; 
        }

        /// <summary>
        /// Runs every step in an order that matters: unregister while the binaries exist, kill
        /// processes before deleting their files, and delete folders before DeleteData removes the
        /// keys GetioDir reads.
        /// </summary>
        private void cleanButton_Click(object sender, System.EventArgs e)
        {
            LogTB.Clear();

            LogTB.AppendText(UnregisterProduct()); 
            LogTB.AppendText(KillApps()); 
            LogTB.AppendText(DeleteApps(GetioDir())); 
            LogTB.AppendText(DeleteData()); 

        }

        /// <summary>
        /// Returns one of three messages. The "Can't delete file: " prefix is the exact text
        /// RecurciveDelete checks, so changing it changes the retry logic.
        /// </summary>
        public static string DeleteTheFile(string file)
        {
            string ReturnString="";
			if (System.IO.File.Exists(file))
			{ 
				// Resets attributes so that read-only or hidden files can be deleted.
				System.IO.File.SetAttributes(file, System.IO.FileAttributes.Normal);
				if(DeleteFile(file))
				{
					ReturnString+=file+" Deleted."+Environment.NewLine;
                }
				else
				{
					ReturnString+="Can't delete file: "+file+Environment.NewLine;
				}
			}
			else
			{
				ReturnString+="File doesn't exist: "+file+Environment.NewLine;
			}

            return ReturnString; 
        }
 
        /// <summary>
        /// Shared folder under Common Program Files that KillApps, UnregisterProduct and DeleteApps
        /// all work on.
        /// </summary>
        public static string GetEvmetixDir()
        {
            return Environment.GetFolderPath(Environment.SpecialFolder.CommonProgramFiles)+"\\Evmetix";
        }

        /// <summary>
        /// Finds the install folder in three steps: the Pen Setting Path value, then ProductDir
        /// from the first version subkey that has one in enumeration order, and finally a Program
        /// Files default.
        /// </summary>
        public static string GetioDir()
        {
            //        HKEY_LOCAL_MACHINE\SOFTWARE\calbelia\Pen\Setting\Path
            RegistryKey rkey=Registry.LocalMachine.OpenSubKey("SOFTWARE\\calbelia\\Pen\\Setting",false);
            if(rkey!=null)
            {
                string path=(string)rkey.GetValue("Path");
                if(path!=null)
                {
                    return path;
                }
            }

//          HKEY_LOCAL_MACHINE\SOFTWARE\calbelia\ioSoftware\[x.x.x.x]\Paths;

            rkey=Registry.LocalMachine.OpenSubKey("SOFTWARE\\calbelia\\ioSoftware",false);
            if(rkey!=null)
            {
                foreach (string subkeyname in rkey.GetSubKeyNames())
                {
                    RegistryKey rkPaths=rkey.OpenSubKey(subkeyname+"\\Paths");
                    if(rkPaths!=null)
                    {
                        string path=(string)rkPaths.GetValue("ProductDir");
                        if(path!=null)
                        {
                            return path;
                        }
                    }
                }
            }

            return Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles)+"\\calbelia\\ioSoftware";
        }
 
        /// <summary>
        /// Kills processes named after each .exe in the install folder and after every file of any
        /// extension in the shared folder. Each name is logged whether or not a process was found.
        /// </summary>
        static private string KillApps()
        {
            string ReturnString="";
            string dirio=GetioDir();
            if(Directory.Exists(dirio))
            {
                string[] FilePaths=Directory.GetFiles(dirio,"*.exe");
                foreach(string FilePath in FilePaths)
                {
                    FileInfo fi=new FileInfo(FilePath);
                    string AppName=fi.Name;
                    // Drops four characters from the last dot, e.g. "PenTray.exe" becomes
                    // "PenTray", which matches the name form GetProcessesByName expects.
                    AppName=AppName.Remove(AppName.LastIndexOf('.'),4);
                    ReturnString+=KillAllProcessByName(AppName)+Environment.NewLine;
                }
            }
            string dirano=GetEvmetixDir();
            if(Directory.Exists(dirano))
            {
                string[] FilePaths=Directory.GetFiles(GetEvmetixDir());
                foreach(string FilePath in FilePaths)
                {
                    FileInfo fi=new FileInfo(FilePath);
                    string AppName=Path.GetFileNameWithoutExtension(fi.Name);
                    ReturnString+=KillAllProcessByName(AppName)+Environment.NewLine;
                }
            }
            return ReturnString;
        }

        /// <summary>
        /// Unregisters COM servers in the shared folder, exes with /unregserver and DLLs through
        /// regsvr32 silently, then runs msizap from the current working directory for each product
        /// GUID.
        /// </summary>
        private string UnregisterProduct()
        {  
            string ReturnString="";
            string[] guids=new string[] {"{D9DD40F7-6A68-49F4-97B9-EF908C484406}","{D574745C-4487-449C-8A08-5FE2F049EB2E}"};
            string dir=GetEvmetixDir();

            if(Directory.Exists(dir))
            {
                string[] FilePaths=Directory.GetFiles(GetEvmetixDir(),"*.exe");
                foreach(string FilePath in FilePaths)
                {

                    ProcessStartInfo startInfo=new ProcessStartInfo(FilePath,"/unregserver");
                    Process compProcess=new Process();
                    compProcess.StartInfo = startInfo;
                    // Success requires the process both to start and to exit within one second. A
                    // slower process is logged as a failure but keeps running.
                    if (compProcess.Start() && compProcess.WaitForExit(1000))
                    {
                        ReturnString+=FilePath+" unregistred."+Environment.NewLine;
                    }
                    else
                    {
                        ReturnString+="Can't unregister "+FilePath+Environment.NewLine;
                    }
                }

                FilePaths=Directory.GetFiles(GetEvmetixDir(),"*.dll");
                foreach(string FilePath in FilePaths)
                {
                    // /s silent
                    ProcessStartInfo startInfo=new ProcessStartInfo("regsvr32.exe","\""+FilePath+"\" /u /s");
                    Process compProcess=new Process();
                    compProcess.StartInfo = startInfo;
                    if (compProcess.Start() && compProcess.WaitForExit(1000))
                    {
                        ReturnString+=FilePath+" unregistred."+Environment.NewLine;
                    }
                    else
                    {
                        ReturnString+="Can't unregister "+FilePath+Environment.NewLine;
                    }
                }
            }
            foreach(string guid in guids)
            {
                ProcessStartInfo startInfo=new ProcessStartInfo(Environment.CurrentDirectory+"\\msizap.exe","T "+guid);
                startInfo.UseShellExecute = false;
                startInfo.RedirectStandardOutput = true;
                Process compProcess=new Process();
                compProcess.StartInfo = startInfo;
                // A tool that can't be started, e.g. one missing from the working directory, is
                // logged as a failure. Success only means the tool launched. ReadToEnd below blocks
                // until the tool closes its output.
                bool Started=false;
                try
                {
                    Started=compProcess.Start();
                }
                catch (Win32Exception)
                {
                }
                if(Started)
                {
                    ReturnString+=guid+" unregistred."+Environment.NewLine;
                    ReturnString+=compProcess.StandardOutput.ReadToEnd()+Environment.NewLine;
                }
                else
                {
                    ReturnString+="Can't unregister MSI product: "+guid+Environment.NewLine;
                }
            }
            return ReturnString;
        }

        /// <summary>
        /// Kills every process with the given name. On NT it uses Process.Kill, and on other
        /// platforms it uses OpenProcess with TerminateProcess. The result is logged once for the
        /// whole set.
        /// </summary>
        private static string KillAllProcessByName(string processName)
        {    
            string ReturnString="";
            Process LastProsess=null;
  
            foreach(Process aProsess in Process.GetProcessesByName (processName))
            {
                if(Environment.OSVersion.Platform==PlatformID.Win32NT)
                {
                    aProsess.Kill();
                }
                else
                {
                    IntPtr hHandle=OpenProcess(PROCESS_ALL_ACCESS,false,aProsess.Id);
                    TerminateProcess(hHandle, 1);
                }
              LastProsess=aProsess;
            }
            // When no process matched and the name is longer than eight characters, it retries
            // with the 8.3-style short form, e.g. "PenTrayIcon" becomes "PenTra~1". The log then
            // shows the short name.
            if(LastProsess==null && processName.Length>8)
            {
                processName=processName.Substring(0,6)+"~1";
                foreach(Process aProsess in Process.GetProcessesByName (processName))
                {
                    if(Environment.OSVersion.Platform==PlatformID.Win32NT)
                    {
                        aProsess.Kill();
                    }
                    else
                    {
                        IntPtr hHandle=OpenProcess(PROCESS_ALL_ACCESS,false,aProsess.Id);
                        TerminateProcess(hHandle, 1);
                    }
                    LastProsess=aProsess;
                }
            }
            if(LastProsess!=null)
            {
                // Waits up to ten seconds, but only for the last process killed, and treats its
                // exit as success for all of them.
                if(LastProsess.WaitForExit(10000))
                {
                    ReturnString+=processName+" process killed."+Environment.NewLine;
                }
                else
                {
                    ReturnString+=processName+" kill send but process not responding."+Environment.NewLine;
                }

            }
            else
            {
                ReturnString+=processName+" process not funded."+Environment.NewLine;
            }
            return ReturnString;
        }

        /// <summary>
        /// Returns an empty string when Explorer is already running or appears during the wait.
        /// Otherwise it starts Explorer and logs that.
        /// </summary>
        private static string StartExplorerProcess()
        {   
            // 10*500ms=5sek
            for(int i=0;i<10;i++)
            {
                if(Process.GetProcessesByName("explorer").Length>0)
                {
                    return "";
                }
                System.Threading.Thread.Sleep(500);
            }
            Process.Start("explorer");
            return "Explorer started."+Environment.NewLine;
        }

        private void ExtractGuid_Click(object sender, System.EventArgs e)
        {

        }

        /// <summary>
        /// Registers a one-time run of Cleaner.exe from the current working directory with the
        /// -Resarted switch, which Main handles through DeleteApps with no value and thus GetioDir.
        /// It then asks the user to reboot and requests a reboot. Throws if the RunOnce key cannot
        /// be opened for writing.
        /// </summary>
        private void PrepareReboot()
        {
            RegistryKey rkey=Registry.LocalMachine.OpenSubKey("SOFTWARE\\Microsoft\\Windows\\CurrentVersion\\Runonce",true);
            rkey.SetValue("__Cleaniosoftware","\""+Environment.CurrentDirectory+"\\Cleaner.exe\" -Resarted");
            MessageBox.Show("The system is now ready for file remove.\nPlease reboot your system now.","Setup cleaner");
            ExitWindowsEx(2,4);
        }

        private void closeButton_Click(object sender, System.EventArgs e)
        {
            // Closing the main form ends Application.Run in Main.
            Close();
        }
    }
}
