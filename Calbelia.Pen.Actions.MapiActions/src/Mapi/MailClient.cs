namespace Calbelia.Pen.Actions.MapiActions.Mapi
{
    /// <summary>
    /// A Simple-MAPI mail client registered under HKLM\SOFTWARE\Clients\Mail.
    /// </summary>
    public class MailClient
    {
        private string m_registryKey = string.Empty;
        private string m_productCaption = string.Empty;
        private string m_mapiLibrary = string.Empty;

        /// <summary>
        /// The client's subkey name, the value made default while a mail is sent.
        /// </summary>
        public string RegistryKey
        {
            get { return m_registryKey; }
            set { m_registryKey = value; }
        }

        /// <summary>
        /// The caption shown as the action's text and tooltip.
        /// </summary>
        public string ProductCaption
        {
            get { return m_productCaption; }
            set { m_productCaption = value; }
        }

        /// <summary>
        /// The path of the client's MAPI library.
        /// </summary>
        public string MapiLibrary
        {
            get { return m_mapiLibrary; }
            set { m_mapiLibrary = value; }
        }
    }
}
