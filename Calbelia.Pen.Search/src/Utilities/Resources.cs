/*
 * Gives static access to one ResourceStack built for this assembly. Manager returns the stack
 * itself, Base returns its base table, and GetIcon looks up the search icon through Manager. The
 * static constructor runs before the first use of any member, so the stack always exists by the
 * time it is read. Close disposes that shared stack and nothing creates a new one, so it belongs
 * at the end of all resource use.
 */
using System.Reflection;
using System.Drawing;
using System.Drawing.Imaging;

using Calbelia.Resources;

namespace Calbelia.Pen.Search.Utilities
{
	/// <summary>
    /// Summary description for Resources.
	/// </summary>
	public class Resources
	{	
		//--------------------------------------------------------------------
        /// <summary>
        /// Resource stack
        /// </summary>
		//--------------------------------------------------------------------
        private static ResourceStack m_stack;
    
		//--------------------------------------------------------------------
        /// <summary>
        /// Static constructor
        /// </summary>
		//--------------------------------------------------------------------
		static Resources()
		{
            // Built once for the assembly holding this class, so string and icon lookups resolve
            // against this assembly's resources.
            m_stack = new ResourceStack(Assembly.GetExecutingAssembly(), false);		            
		}

		//--------------------------------------------------------------------
        /// <summary>
        /// Close resources
        /// </summary>
		//--------------------------------------------------------------------
		public static void Close()
		{
            // Disposes the single shared stack that Manager and Base keep returning afterwards.
            m_stack.Dispose();						
		}

		//--------------------------------------------------------------------
        /// <summary>
        /// Resource manager
        /// </summary>
		//--------------------------------------------------------------------
        public static IResourceTable Manager
        {
            // Returns the stack as an IResourceTable; the combo box helpers read their localized
            // labels from it with GetString.
            get { return m_stack; }
        }

        //--------------------------------------------------------------------
        /// <summary>
        /// Base resource manager
        /// </summary>
        //--------------------------------------------------------------------
        public static IResourceTable Base
        {
            get { return m_stack.BaseTable; }
        }
        
        //--------------------------------------------------------------------
        /// <summary>
        /// Get icon
        /// </summary>
        public static Icon GetIcon()
        {
            // Load and return the icon
            return Manager.GetIcon("Search.ico");;
        }
	}
}
