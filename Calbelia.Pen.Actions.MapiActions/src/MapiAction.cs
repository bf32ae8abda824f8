using System;
using System.Collections;
using System.Windows.Forms;
using System.Globalization;
using System.Drawing;
using System.Threading;
using Calbelia.Pen.PlugIns;
using Calbelia.Pen.PlugIns.Business;

using Calbelia.Pen.Actions.MapiActions.Mapi;

using Calbelia.Pen.HandwrittenData;

using Calbelia.Configuration;
using Calbelia.Configuration.Registry;

namespace Calbelia.Pen.Actions.MapiActions
{
    public class MapiAction : IPenActions, IPenActionsModel, IPenActionsView, IPenActionsController
    {
        #region Private Members
        /// <summary>
        /// The type of action supported by this plugIn.
        /// </summary>
        private readonly IO_ACTIONTYPE[] m_supportedActions;
        private Hashtable m_MailClients = new Hashtable();

        private int m_activeActionId = 48; //generic starting point
        #endregion

        /// <summary>
        /// Stays false when no mail clients are found or initialization throws, so the host gets no
        /// actions from this plug-in.
        /// </summary>
        private bool isInterospected = false;

        #region Constructors
        /// <summary>
		/// Default constructor
		/// </summary>
        public MapiAction()
        {
            try
            {
                // Clients are numbered from 48, the same start ActionID counts up from.
                m_MailClients = MapiHelper.InitializeMailClients(m_activeActionId);

                // Outlook plugs into the right hand side even when the option is not shown.
                // not to add mail plugin as registered mailserver by default; to add plugin only when mailserver is there to support
                if (m_MailClients.Count > 0)
                {
                    m_supportedActions = new IO_ACTIONTYPE[m_MailClients.Count];
                    isInterospected = true;

                    for (int index = 0; index < m_MailClients.Count; index++)
                    {
                        m_supportedActions[index] = IO_ACTIONTYPE.IO_EXPORT_AS_EMAIL;
                    }
                }
            }
            catch (Exception ex)
            {

            }
        }
        #endregion

        #region IPenActions Members

        public bool Introspection(IO_ACTIONTYPE actionType)
        {
            return isInterospected;
        }

        public bool IsCurrentVersionSupported(string ver)
        {
            return true;
        }

        public void InvokeAction(int actionId, IWin32Window parentWindow, Calbelia.Pen.PlugIns.Business.PluginsData data, object[] args)
        {
            if (m_MailClients.ContainsKey(actionId.ToString()))
            {
                MapiHelper mapiHelper = new MapiHelper((MailClient)m_MailClients[actionId.ToString()], data);

                Thread workerThread = new Thread(new ThreadStart(mapiHelper.CreateEmail));
                // MAPI calls need a single-threaded apartment. The send runs in the background, so
                // InvokeAction returns before the mail is created.
                workerThread.ApartmentState = ApartmentState.STA;

                workerThread.Start();

            }

        }

        public UserControl LoadUIComponent(CultureInfo ioCulture, int actionId)
        {
            return null;
        }

        public void UnLoad()
        {
            Resources.Close();
        }
        #endregion

        #region IPenActionsModel Members

        /// <summary>
        /// Null when no client was found.
        /// </summary>
        public IO_ACTIONTYPE[] ActionCount()
        {
            return m_supportedActions;
        }

        #endregion

        #region IPenActionsView Members

        /// <summary>
        /// Each call returns the next id, so the host must call it once per action and in order for
        /// ids to match the keys built by InitializeMailClients.
        /// </summary>
        public int ActionID(IO_ACTIONTYPE actionType, int actionIndex)
        {
            return m_activeActionId++;
        }

        public Image ActionImage(int actionId, CultureInfo ioCulture)
        {
            return Resources.Manager.GetImage("Email.bmp", ioCulture);	
        }

        public string ActionText(int actionId, CultureInfo ioCulture)
        {
            if (m_MailClients.ContainsKey(actionId.ToString()))
            {
                return ((MailClient)m_MailClients[actionId.ToString()]).ProductCaption;
            }

            return string.Empty;
        }

        public string ActionToolTip(int actionId, CultureInfo ioCulture)
        {
            if (m_MailClients.ContainsKey(actionId.ToString()))
            {
                return ((MailClient)m_MailClients[actionId.ToString()]).ProductCaption;
            }

            return string.Empty;
        }

        #endregion

        #region IPenActionsController Members
        
        /// <summary>
        /// Called when the user performs any change in the property modifiable by the control.
        /// </summary>
        /// <param name="sender">Sender</param>
        /// <param name="eventArgs">args</param>
        public void OnPropertyChanged(object sender, EventArgs eventArgs)
        {
            //Not used by this action.
        }

        /// <summary>
        /// Called when the action should save the changes made to the properties to storage.
        /// </summary>
        /// <param name="sender">Sender</param>
        /// <param name="eventArgs">args</param>
        public void OnSaveSettings(object sender, EventArgs eventArgs)
        {
            //Not used by this action.
        }
        #endregion
    }
}
