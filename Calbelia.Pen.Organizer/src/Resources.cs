namespace Calbelia.Pen.Organizer
{
    using Calbelia.Resources;

    #region Based

    /// <summary>
    /// Resources.
    /// </summary>
    public class Resources
    {
        /// <summary>
        /// Single stack shared by the whole process; after Close it is disposed and the accessors
        /// below must not be used.
        /// </summary>
        private static ResourceStack m_stack;

        /// <summary>
        /// Static constructor
        /// </summary>
        static Resources()
        {
            // The brand table pushed on top lets brand-specific strings take precedence over the
            // assembly's own resources.
            m_stack = new ResourceStack(System.Reflection.Assembly.GetExecutingAssembly(), true);
            m_stack.Push(Pen.Configuration.Brand);
        }

        /// <summary>
        /// Called on closing
        /// </summary>
        public static void Close()
        {
            // Disposes the shared stack; the static constructor does not run again, so Resources
            // is unusable afterwards.
            m_stack.Dispose();
        }

        /// <summary>
        /// Getter on the manager
        /// </summary>
        public static IResourceTable Manager
        {
            get { return m_stack; }
        }

        /// <summary>
        /// Getter on the base table.
        /// </summary>
        public static IResourceTable Base
        {
            get { return m_stack.BaseTable; }
        }

        /// <summary>
        /// Looked up in the base table only, bypassing the brand table on top of the stack.
        /// </summary>
        public static string DownloadStatusNew
        {
            get { return Base.GetString("DownloadStatusNew"); }
        }

        public static string DownloadStatusUpdated
        {
            get { return Base.GetString("DownloadStatusUpdated"); }
        }
    } // class Resources

    #endregion Based
} // namespace Calbelia.Pen.Organizer
