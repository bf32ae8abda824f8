/*
 * Builds one static ResourceStack from this assembly the first time the class is used and shares
 * it across the process. Manager exposes the stack itself, Base its base table, and Close disposes
 * it.
 */
using System.Reflection;
using Calbelia.Resources;

namespace Calbelia.Pen.Actions._3MActions
{
    public class Resources
    {
        #region Fields

        private static ResourceStack m_stack;

        #endregion

        static Resources()
        {
            m_stack = new ResourceStack(Assembly.GetExecutingAssembly(), false);
        }

        #region Public methods

        public static void Close()
        {
            m_stack.Dispose();
        }

        #endregion

        #region Properties

        public static IResourceTable Manager
        {
            get
            {
                return m_stack;
            }
        }

        public static IResourceTable Base
        {
            get
            {
                // The base table is cast to IResourceTable, so a base of any other type throws on
                // access.
                return (IResourceTable)m_stack.BaseTable;
            }
        }

        #endregion
    }
}
