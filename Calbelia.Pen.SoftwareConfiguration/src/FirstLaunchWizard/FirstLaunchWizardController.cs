/*
 * Runs a one-time setup wizard from the constructor. It fills a modal dialog with the current
 * recognition language, the plugin applications for email, to-do and calendar export, and the
 * launch option, then shows it. After it closes, the choices go back to configuration and plugin
 * defaults, and if chosen a launcher starts with a sample file. SaveSettings relies on the dialog
 * and plugin factory the constructor creates.
 */
using System;
using System.Diagnostics;
using System.Windows.Forms;

using Calbelia.Pen.HandwritingRecognition;
using Calbelia.Pen.HandwrittenData.Utilities;
using Calbelia.Pen.HandwrittenData.Business;
using Calbelia.Pen.PlugIns.Business;
using Calbelia.Pen.PlugIns;
using System.Drawing;
using Calbelia.Diagnostics.Traces;

namespace Calbelia.Pen.SoftwareConfiguration.FirstLaunchWizard
{
    /// <summary>
    /// Summary description for FirstLaunchWizardController.
    /// </summary>
    public class FirstLaunchWizardController : IDisposable
    {
        private static LogTrace t = new LogTrace(TraceLevel.Error);

        private FirstLaunchWizardDialog m_flwd;
        private PluginFactory m_pf;

        public FirstLaunchWizardController()
        {
            
            m_flwd = new FirstLaunchWizardDialog();
            
            m_flwd.DefaultLanguage = Calbelia.Pen.HandwritingRecognition.Configuration.Language;
                
            m_pf = new PluginFactory((IPenProps)null);
            // Plugins are loaded only when the factory reports none loaded, so the three GetApps
            // calls have applications to list.
            if (!m_pf.IsPluginsLoaded())
            {
                m_pf.LoadAllPlugins();
            }
            m_pf.GetApps(m_flwd.EmailApps, IO_ACTIONTYPE.IO_EXPORT_AS_EMAIL);
            m_pf.GetApps(m_flwd.ToDoApps, IO_ACTIONTYPE.IO_EXPORT_AS_TODO);
            m_pf.GetApps(m_flwd.CalendarApps, IO_ACTIONTYPE.IO_EXPORT_AS_CALENDAR);
            
            m_flwd.LaunchIoSoftware = Configuration.LaunchIoOrganizer;

            // ShowDialog blocks until the wizard closes; settings are saved afterwards whatever
            // closed it, since the result is not checked.
            m_flwd.ShowDialog();

            SaveSettings();


            if (m_flwd.LaunchIoSoftware)
            {
                string launchExe = string.Empty;

                try
                {

                    launchExe = System.IO.Path.Combine(Configuration.ProductDir, "Calbelia.Pen.Organizer.Launcher.exe");
                    
                    string samplesDir = System.IO.Path.Combine(Startup.DocumentsDir, Folder.SamplesFolderName);
                    string fileName = System.IO.Path.Combine(samplesDir, Resources.StringSampleFilename);
                    
                    fileName += ".pen";
                    
                    ProcessStartInfo p = new ProcessStartInfo(launchExe);
                    // The path is wrapped in quotes so spaces in it stay one argument.
                    p.Arguments = "\"" + fileName + "\"";
                    p.WindowStyle = ProcessWindowStyle.Maximized;
                    Process.Start(p);
                }
                catch 
                { 
                    // Any failure building the path or starting the process is logged and
                    // swallowed, so the wizard still closes.
                    t.Error("Not possible to launch IoOrganizer with this path: {0}", launchExe);
                }
                
            }
            m_flwd.Close();
        }

        #region Update Settings with user's modifications

        protected void SaveSettings()
        {

            Calbelia.Pen.HandwritingRecognition.Configuration.Language = m_flwd.DefaultLanguage;
                                    
            // With nothing selected the cast gives null, which is passed on unchanged.
            m_pf.SetDefaultApplication(IO_ACTIONTYPE.IO_EXPORT_AS_EMAIL, (string)m_flwd.EmailApps.SelectedItem);
            m_pf.SetDefaultApplication(IO_ACTIONTYPE.IO_EXPORT_AS_TODO, (string)m_flwd.ToDoApps.SelectedItem);
            m_pf.SetDefaultApplication(IO_ACTIONTYPE.IO_EXPORT_AS_CALENDAR, (string)m_flwd.CalendarApps.SelectedItem);

            Configuration.LaunchIoOrganizer = m_flwd.LaunchIoSoftware;
        }

        
        #endregion

        public void Dispose()
        {
            m_flwd.Dispose();
        }

        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        private static void Main()
        {
            // All wizard work runs inside the constructor, so Dispose happens only after the
            // dialog has closed and settings are saved.
            FirstLaunchWizardController flwc = new FirstLaunchWizardController();
            flwc.Dispose();

        }
    }
}
