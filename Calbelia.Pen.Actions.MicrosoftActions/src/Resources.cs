/*
 * Wraps one static ResourceStack built from this assembly and exposes it, or its base table, as
 * IResourceTable; Close disposes that shared stack.
 */
using Calbelia.Resources;
using System.Reflection;

namespace Calbelia.Pen.Actions.MicrosoftActions
{
	public class Resources
	{
		static ResourceStack m_stack;
		static Resources()
		{
			m_stack = new ResourceStack (Assembly.GetExecutingAssembly(), false);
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
	}
}
