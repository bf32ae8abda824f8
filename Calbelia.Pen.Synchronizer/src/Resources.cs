using System.Reflection;
using Calbelia.Resources;

namespace Calbelia.Pen.Synchronizer
{
	/// <summary>
	/// Provides access to the resources of the synchronizer through a resource stack.
	/// </summary>
	public class Resources
	{
		private static ResourceStack m_stack;

		static Resources()
		{
			m_stack = new ResourceStack(Assembly.GetExecutingAssembly(), true);
			m_stack.Push(Configuration.Brand);
		}

		/// <summary>
		/// Gets a table interface to the resources.
		/// </summary>
		public static IResourceTable Manager { get { return m_stack; } }

		/// <summary>
		/// Gets a table interface to the basic neutral resources only.
		/// </summary>
		public static IResourceTable Base { get { return m_stack.BaseTable; } }
	}
}
