using Calbelia.Resources;
using System.Reflection;

namespace Calbelia.Pen.Actions.IBMActions
{
	/// <summary>
	/// Gives access to the resources of this plug-in.
	/// </summary>
	public class Resources
	{
		private static ResourceStack	m_stack;

		static Resources()
		{
			// The resource stack is created once per AppDomain, the first time any member of this
			// class is used.
			m_stack = new ResourceStack(Assembly.GetExecutingAssembly(), false);
		}

		/// <summary>
		/// Releases the resource stack.
		/// </summary>
		public static void Close()
		{
			// After Close, Manager and Base return the disposed stack, so Close belongs at the
			// very end of the plug-in's lifetime.
			m_stack.Dispose();
		}

		/// <summary>
		/// Resource table of this assembly.
		/// </summary>
		public static IResourceTable Manager
		{
			get { return m_stack; }
		}

		/// <summary>
		/// Base resource table.
		/// </summary>
		public static IResourceTable Base
		{
			get { return m_stack.BaseTable; }
		}		
	}
}
