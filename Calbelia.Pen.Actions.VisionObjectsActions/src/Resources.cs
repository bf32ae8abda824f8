/*
 * Holds one resource stack, built from the executing assembly when the class is first used, and
 * hands it out through two static accessors; Close disposes that shared stack.
 */
namespace Calbelia.Pen.Actions.VisionObjectsActions {
    using System.Reflection;
    using Calbelia.Resources;

    public class Resources {
        static Resources() {
            m_stack = new ResourceStack(Assembly.GetExecutingAssembly(), false);
        }

        public static void Close() {
            m_stack.Dispose();
        }

        #region resource table accessors
        public static IResourceTable Manager {
            get {
                return m_stack;
            }
        }

        public static IResourceTable Base {
            get {
                return m_stack.BaseTable;
            }
        }
        #endregion   

        private static ResourceStack m_stack;
    }
}
