using System.Reflection;

using Calbelia.Resources;

namespace Calbelia.Pen.DocumentPreview.Resources
{
	/// <summary>
	/// Strings of the document preview, read from this assembly's resource table.
	/// </summary>
	public class Manager
	{
		static Manager()
		{
			m_stack = new ResourceStack(Assembly.GetExecutingAssembly(), false);
		}

		public static string GetString(string name)
		{
			return m_stack.GetString(name);
		}

		static ResourceStack m_stack;
	}
}
