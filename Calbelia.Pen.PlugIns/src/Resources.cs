using System.Reflection;
using System.Globalization;
using System.Resources;

using Calbelia.Resources;

namespace Calbelia.Pen.PlugIns
{
    /// <summary>
    /// This encapsulates the localized resources for the Calbelia Pen iO
    /// </summary>
    public class Resources
    {
        /// <summary>
        /// This method closes the resource manager.
        /// After this method is called, the resource manager cannot be used.
        /// </summary>
        public static void Close()
        {
            // After Close, Manager and Base still return the disposed stack.
            m_stack.Dispose();
        }
        /// <summary>
        /// Gets the overall loaded resource manager.
        /// This includes all the base resources and loads localizations as said
        /// by the CultureInfo.CurrentUICulture of the thread where this property is called.
        /// </summary>
        public static IResourceTable Manager
        {
            // The same static stack is shared by all callers for the life of the AppDomain.
            get{ return m_stack; }
        }
        /// <summary>
        /// This gets the resource manager that is in the base language.
        /// </summary>
        public static IResourceTable Base
        {
            get{ return m_stack.BaseTable; }
        }

        /// <summary>
        /// Initializes the resource management for the supplied assembly.
        /// </summary>
        static Resources()
        {
            // The static constructor runs once, on first use of any member, and binds resources to
            // the assembly that contains this class.
            m_stack = new ResourceStack( Assembly.GetExecutingAssembly(), false );
        }

        #region Private Members.
        private static ResourceStack m_stack;
        #endregion
    }
}
