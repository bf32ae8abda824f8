#region Using directives


using System.Resources;
using System.Reflection;

using Calbelia.Resources;
using Calbelia.Pen.HandwrittenData;
#endregion


namespace Calbelia.Pen.Actions.MapiActions
{
	/// <summary>
	/// Library resources shortcut class - takes advantage of resource inheritance mechanism
	/// when calling GetString()
	/// </summary>
	public class Resources
	{
		/// <summary>
		/// Shared by all instances; Close disposes it for the whole process.
		/// </summary>
		private static ResourceStack m_stack;

		static Resources() 
		{
			m_stack = new ResourceStack(Assembly.GetExecutingAssembly(), false);		
		}

		/// <summary>
        /// Disposes the resource set.
		/// </summary>
		public static void Close() 
		{
			m_stack.Dispose();
        }

        public static IResourceTable Manager
        {
            get { return m_stack; }
        }

        public static IResourceTable Base
        {
            get { return m_stack.BaseTable; }
        }
	}
}
