using System;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using Calbelia.Pen.DocumentProperties;
using static Calbelia.Pen.ShellExtension.Resources;
using Microsoft.Win32;
using Calbelia.Pen.DocumentProperties.Utilities;
using Calbelia.Pen.DocumentProperties.Applicative;

namespace Calbelia.Pen.ShellExtension
{
    /// <remarks>
    /// This class implements the InfoTip handler, which is the COM interface 
    /// that displays tooltips for library items.
    /// It's run with 3 interface :
    /// gcIPersistFile lets the engine initialize object instance.
    /// gcIQueryInfo is in charge of displaying the tooltip.
    /// gcIObjectSafety reports the object as safe.
    /// </remarks>
    [Guid("BCE7ED9F-8585-48d1-88FA-0502943CE563")]
    [ComVisible(true)]
    public class InfoTip : PersistFile, gcIQueryInfo, gcIObjectSafety
    {
        private static Guid m_classId = typeof(InfoTip).GUID;

        public InfoTip() : base(ref m_classId)
        {
        }

        #region Behaviour

        /// <summary>
        /// Get the tooltip header message
        /// </summary>
        private static string To
        {
            get { return Manager.GetString("InfoTipTo"); }
        }

        /// <summary>
        /// Get the tooltip header message
        /// </summary>
        private static string Subject
        {
            get { return Manager.GetString("InfoTipSubject"); }
        }

        /// <summary>
        /// Get the tooltip header message
        /// </summary>
        private static string NumberOfPage
        {
            get { return Manager.GetString("InfoTipNumberOfPage"); }
        }

        /// <summary>
        /// Get the tooltip header message
        /// </summary>
        private static string LastDownloaded
        {
            // The resource key is "InfoTipLastSynchro", not the property name, so renaming the
            // property leaves the lookup unchanged.
            get { return Manager.GetString("InfoTipLastSynchro"); }
        }

        /// <summary>
        /// Get the tooltip header message
        /// </summary>
        private static string Comment
        {
            get { return Manager.GetString("InfoTipComment"); }
        }

        /// <summary>
        /// Get the tooltip header message
        /// </summary>
        private static string Keywords
        {
            get { return Manager.GetString("InfoTipKeywords"); }
        }

        /// <summary>
        /// Build the tooltip string
        /// </summary>
        /// <returns>the tooltip string</returns>
        private string Construct()
        {
            // Launching extraction
            PropertyPageController controller = new PropertyPageController();
            // FileName is inherited from PersistFile and holds a path only once the shell has
            // initialized this instance through gcIPersistFile, so Construct must not run before
            // that.
            DocumentPropertyBag documentPropertyList = controller.Load(FileName);

            // Adding infotip data
            return Calbelia.Pen.DocumentProperties.Utilities.Resources.GetToolTip(documentPropertyList);
        }
        #endregion

        #region Shell extension COM interface

        /// <summary>
        /// Gives the tooltip text of the file, allocated with the COM task allocator as the shell
        /// frees it.
        /// </summary>
        /// <param name="dwFlags">The QITIPF_* flags</param>
        /// <param name="ppwszTip">The returned tooltip text</param>
        /// <returns>S_OK, or E_FAIL if the file cannot be read.</returns>
        public virtual unsafe int GetInfoTip(uint dwFlags, ushort** ppwszTip)
        {
            try
            {
                *ppwszTip = (ushort*)Marshal.StringToCoTaskMemUni(Construct());
                return 0;
            }
            catch (Exception)
            {
                *ppwszTip = null;
                return unchecked((int)ComCodes.E_FAIL);
            }
        }

        /// <summary>
        /// Provides flags to indicate how to retrieve the information tip.
        /// According to MSDN, it's not implemented in XP.
        /// </summary>
        /// <param name="pdwFlags">The QITIPF_* flags that are used to retrieve the information tip</param>
        /// <returns>If this method succeeds, the return value is S_OK. Otherwise, it is an error code.</returns>
        public virtual unsafe int GetInfoFlags(uint* pdwFlags)
        {
            *pdwFlags = 0;
            // Zero sets no QITIPF flags, which asks for default retrieval; the returned 0 is S_OK.
            return 0;
        }

        /// <summary>
        /// Gets the safety options supported by the object.
        /// </summary>
        /// <param name="riid">The interface identifier</param>
        /// <param name="pdwSupportedOptions">The supported options</param>
        /// <param name="pdwEnabledOptions">The enabled options</param>
        /// <returns>Always S_OK.</returns>
        public virtual unsafe int GetInterfaceSafetyOptions(_GUID* riid, uint* pdwSupportedOptions, uint* pdwEnabledOptions)
        {
            // S_OK is returned for any riid, without looking at it.
            return 0;
        }

        /// <summary>
        /// Sets the safety options of the object.
        /// </summary>
        /// <param name="riid">The interface identifier</param>
        /// <param name="dwOptionSetMask">The options to change</param>
        /// <param name="dwEnabledOptions">The options to enable</param>
        /// <returns>Always S_OK.</returns>
        public virtual unsafe int SetInterfaceSafetyOptions(_GUID* riid, uint dwOptionSetMask, uint dwEnabledOptions)
        {
            // Both option arguments are ignored; the call reports S_OK whatever is requested.
            return 0;
        }

        /// <summary>
        /// Removes the registration of this handler.
        /// </summary>
        public static void UnregisterServer()
        {
            // GUID is read from the Guid attribute on the class, so the identifier passed on
            // always matches that attribute.
            Guid classId = typeof(InfoTip).GUID;
            // The doubled braces emit literal braces around the default "D" form, giving
            // "{bce7ed9f-8585-48d1-88fa-0502943ce563}": lowercase, because Guid.ToString() does
            // not keep the attribute's casing.
            Module.UnregisterComServer(string.Format("{{{0}}}", classId.ToString()));
        }
        #endregion
    }
}
