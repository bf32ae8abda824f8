using Calbelia.Resources;
using System.Reflection;

namespace Calbelia.Pen.PageEditor
{
	/// <summary>
	/// Static access to this assembly's resource stack.
	/// </summary>
	public class Resources 
	{	
		/// <summary>
		/// Created on first use of the type and shared across the process; after Close it is
		/// disposed, and Manager still returns the disposed stack.
		/// </summary>
		static private ResourceStack m_stack = new ResourceStack(Assembly.GetExecutingAssembly(), false);

		/// <summary>
		/// Must be called when closing the assembly. It will close the resource stack and all the aggregate resources.
		/// </summary>
		public static void Close()
		{
			m_stack.Dispose();
		}

		/// <summary>
		/// The manager that holds the resources of the current assembly.
		/// </summary>
		public static IResourceTable Manager
		{
			get{return m_stack;}
		}

		/// <summary>
		/// Returns the <see cref="IResourceTable"/> stored in the stack. 
		/// </summary>
		/// <remarks>The <see cref="IResourceTable"/> can be from different assemblies, depending on the result of a
		/// call to the internationalization service.</remarks>
		public static IResourceTable Base
		{
			// May come from another assembly, as the remarks above describe.
			get{return m_stack.BaseTable;}
		}
	}
}
