using Calbelia.Resources;
using System.Text;
using System.Reflection;

namespace Calbelia.Pen.Actions.ImageActions
{
	/// <summary>
	/// Contains embedded string library.
	/// </summary>
	public class Resources
	{
		/// <summary>
		/// <see href="http://msdn.microsoft.com/en-us/library/aa664647(VS.71).aspx">Resource File</see>
		/// template-based resource stack manager.
		/// </summary>
		private static ResourceStack m_stack;

		/// <summary>
		/// The resource stack is created once per process and shared by every caller of this class.
		/// </summary>
		static Resources()
		{
			m_stack = new ResourceStack(Assembly.GetExecutingAssembly(), false);
		}

		/// <summary>
		/// Releases  all resources used by class.
		/// </summary>
		public static void Close()
		{
			// Close disposes the shared stack; the static constructor does not run again, so any
			// Manager or Base lookup after this goes to a disposed stack.
			m_stack.Dispose();
		}

		/// <summary>
		/// Gets the <see href="http://msdn.microsoft.com/en-us/library/aa664647(VS.71).aspx">
		/// Resources File</see> stack manager.
		/// </summary>
		public static IResourceTable Manager
		{
			get { return m_stack; }
		}

		/// <summary>
		/// Gets the <see href="http://msdn.microsoft.com/en-us/library/system.resources.resourcemanager.aspx">
		/// root resource manager</see> for all resource tables.
		/// </summary>
		public static IResourceTable Base
		{
			get { return m_stack.BaseTable; }
		}
		/// <summary>
		/// requests the the user to confirm the file overwrite operation
		/// </summary>
		public static string StringOverwriteExistingFile
		{
			// The resource key differs from the property name, while the caption below uses a key
			// identical to its property name.
			get { return Base.GetString("OverwriteExistingFile"); }
		}
		/// <summary>
		/// caption for the the file overwrite confirmation 
		/// </summary>
		public static string StringOverwriteExistingFileCaption
		{
			get { return Base.GetString("StringOverwriteExistingFileCaption"); }
		}

	}
}
