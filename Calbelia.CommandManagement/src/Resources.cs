/*
 * Shares one resource stack, built from this assembly when the class is first used. Close disposes
 * that stack but keeps the reference, so Manager and Base still return the disposed stack.
 */
using System.Reflection;
using Calbelia.Resources;

namespace Calbelia.CommandManagement
{
	/// <summary>
	/// Summary description for Resources.
	/// </summary>
	public class Resources
	{
		static Resources() 
		{
			m_stack = new ResourceStack(Assembly.GetExecutingAssembly(), false);
		}

		public static void Close()
		{
			m_stack.Dispose();
		}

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
				return m_stack.BaseTable;
			}
		}

		static ResourceStack m_stack;
	}
} /* namespace Calbelia.CommandManagement */
