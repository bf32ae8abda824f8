namespace Calbelia.Pen.Organizer
{
    using System;
    using System.Windows.Forms;
    using System.Diagnostics;
    using System.Management;
    using System.Threading;
    using Calbelia.Core;	
    using Calbelia.Diagnostics.DesignByContract;
    using Calbelia.Diagnostics.Traces;
    using Calbelia.OS;
    using Calbelia.Pen.HandwrittenData.Persistence;
    using Calbelia.Pen.Organizer.Applicative;
    using Calbelia.Pen.Organizer.Persistence;
    using Calbelia.Pen.Organizer.Presentation;
    using Calbelia.Pen.Organizer.Remote;
    using Calbelia.Runtime.Remoting;
    using Calbelia.UI.CommandLine;

    /// <summary>
    /// Entry point of the application.
    /// </summary>
    public class Organizer
    {
        /// <summary>
        /// Uses the LTrace Service to trace events
        /// </summary>
        static private LogTrace TRACE = new LogTrace(System.Diagnostics.TraceLevel.Warning);

        /// <summary>
        /// Windows Forms and the COM calls behind it require a single-threaded apartment on the
        /// main thread.
        /// </summary>
        [STAThread]
        public static int Main(string[] args)
        {
            int exitCode = 0;

            try
            {
                // A recognized group or ungroup option runs headless and exits without the
                // single-instance check or any window.
                if (CommandLineApplication(args))
                {
                    return exitCode;
                }

                InteractiveApplication(args);
            }
            catch (Exception e)
            {
                // Exceptions are traced and turned into exit code -1 rather than surfacing to the
                // user.
                String errorMessage = "Organizer.Main" + e.Message + System.Environment.NewLine + e.StackTrace;

                TRACE.Error(errorMessage);

                exitCode = -1;
            }
            finally
            {
                // Runs on every path, including the early return after a command-line action.
                EventReceiver.Close();
            }

            return exitCode;
        }

        /// <summary>
        /// Process the command line if it was a valid command line option that triggers some operation
        /// </summary>
        /// <param name="args">Command line arguments</param>
        /// <returns>True if the command line was a valid command line option that triggers some operation</returns>
        protected static bool CommandLineApplication(string[] args)
        {
            bool result = false;

            CommandLineParser parser = new CommandLineParser();

            // Menu action behaviours
            parser.AddAllowedOption("group");
            parser.AddAllowedOption("ungroup");
            parser.Parse(args);
            // Any recognized option counts; unknown arguments alone start the interactive
            // application.
            result = (parser.Options.Count > 0);
            if (!result)
            {
                return false;
            }

            Controller controller = new Controller(args);
            IOrganizerPersistence organizerPersistence = new OrganizerPersistence();

            controller.Persistence = organizerPersistence;
            // Command-line runs have no view or broadcast, so controller code used here must
            // tolerate those being null.
            controller.View = null;
            controller.Broadcast = null;

            // Both options may be given, in which case grouping runs before ungrouping on the same
            // arguments.
            if (parser.Options["group"] != null)
            {
                controller.Group(parser.Arguments);
            }


            if (parser.Options["ungroup"] != null)
            {
                controller.Ungroup(parser.Arguments);
            }


            return true;
        }

        /// <summary>
        /// Start Organizer normally.
        /// If the application was being executed, it will give the focus to the already executing instance.
        /// </summary>
        /// <param name="args">Command line arguments</param>
        protected static void InteractiveApplication(string[] args)
        {
            bool applicationNotBeingExecuted;

            // Named mutex acquired at creation; the out flag is false when another process already
            // created it, which is how a second instance is detected.
            Mutex organizerMutex = new Mutex(true, "{EB558BEB-3379-47fd-81A4-D91A5C75C529}", out applicationNotBeingExecuted);

            try
            {
                if (applicationNotBeingExecuted)
                {
                    InteractiveApplicationCore(args);
                }
                else
                {
                    IntPtr runningInstanceMainWindowHandle = GetRunningInstanceMainWindowHandle();

                    ActivateRunningInstance(runningInstanceMainWindowHandle);
                }
            }
            finally
            {
                // Closing releases the handle only after the interactive session ends, keeping the
                // name held for the whole run.
                organizerMutex.Close();
            }
        }

        /// <summary>
        /// Start (interactively) Organizer just after confirming that the operation was legal
        /// </summary>
        /// <param name="args">Command line arguments</param>
        protected static void InteractiveApplicationCore(string[] args)
        {
            Controller controller = new Controller(args);
            
            IOrganizerView organizerView = new OrganizerView(controller);
            IOrganizerPersistence organizerPersistence = new OrganizerPersistence();
            // Creating the broadcast connects to the access engine, so this must happen before the
            // message loop starts.
            IBroadcast broadcast = new Remote.Broadcast(controller);

            controller.View = organizerView;
            controller.DocumentGroupingView = new DocumentGroupingView(controller);
            controller.Persistence = organizerPersistence;
            controller.Broadcast = broadcast;

            // Blocks until the main form closes.
            Application.Run((Form)organizerView);
        }

        /// <summary>
        ///  Returns the main window handle of the unique other instance that is being currently executed
        /// </summary>
        /// <returns>Main window handle of the unique other instance</returns>
        protected static IntPtr GetRunningInstanceMainWindowHandle()
        {
            IntPtr handle = IntPtr.Zero;

            if (Calbelia.Core.Environment.WinXP)
            {
                // On Windows XP, the running instance is searched among the processes of the same owner
                string currentProcessOwner = System.Environment.UserDomainName +
                                             '\\' +
                                             System.Environment.UserName;

                // Backslashes and quotes are escaped because the name is embedded in a WQL string
                // literal.
                string processName = Process.GetCurrentProcess().ProcessName.Replace(@"\", @"\\").Replace("'", @"\'");

                // The LIKE prefix match can also catch other executables whose names start with
                // this process name; the owner check below narrows it.
                ObjectQuery query = new ObjectQuery("select * from Win32_Process where Name like '" + processName + "%' " +
                                                    "and ProcessId != " + Process.GetCurrentProcess().Id);
                ManagementObjectSearcher searcher = new ManagementObjectSearcher(query);
                foreach (ManagementObject targetProcess in searcher.Get())
                {
                    object[] targetProcessOwner = new object[] { null, null };

                    // GetOwner fills the array with the user name at index 0 and the domain at
                    // index 1, hence the reversed join below.
                    targetProcess.InvokeMethod("GetOwner", targetProcessOwner);

                    string fullname = targetProcessOwner[1] + @"\" + targetProcessOwner[0];

                    if (fullname.Equals(currentProcessOwner))
                    {
                        // Returns the first process owned by the same user; if none matches, the
                        // handle stays zero and activation then fails its precondition.
                        handle = Process.GetProcessById(Convert.ToInt32(targetProcess["ProcessId"])).MainWindowHandle;
                        break;
                    }
                }
            }
            else
            {
                // Another instance is running : the running instance is the one from same user
                Process[] processes = Process.GetProcessesByName(Process.GetCurrentProcess().ProcessName);

                // Should be only two processes : the one that is checking from if another instance was in execution, and the one running.
                Check.Require.IsTrue(processes.Length == 2,
                                     "Organizer two many instances launched : " + processes.Length);

                // Exactly two processes are required; the one with a main window is taken, which
                // is the running instance since this one has none yet.
                handle = (processes[0].MainWindowHandle != IntPtr.Zero) ?
                          processes[0].MainWindowHandle : processes[1].MainWindowHandle;
            }

            return handle;
        }

        /// <summary>
        /// Activates the first instance since the second instance just tried to start.
        /// The presence of a second instance means it just was unminimized or it is a new instance for a new user.
        /// </summary>
        /// <param name="instance">Instance to activate</param>
        protected static void ActivateRunningInstance(IntPtr instance)
        {
            // A zero handle means no window was found, so activation is refused.
            Check.Require.IsTrue(instance != IntPtr.Zero, "instance", typeof(ArgumentException));

            int windowLong = (int)User32.GetWindowLong(instance, User32.GWL_STYLE);
            // Only a minimized window is restored, so a maximized one keeps its state.
            if ((windowLong & (int)User32.WS_MINIMIZED) == (int)User32.WS_MINIMIZED)
            {
                // Unminimized the window
                User32.ShowWindow(instance, User32.SW_RESTORE);
            }

            // Activate the window
            User32.SetForegroundWindow(instance);
        }
    } // class Organizer
} // namespace Calbelia.Pen.Organizer
