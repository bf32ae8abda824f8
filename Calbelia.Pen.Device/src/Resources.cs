using System.Reflection;
using System.Resources;
using Calbelia.Resources;

namespace Calbelia.Pen.Device
{
  /// <summary>
  /// Provides access to the resource file(s) via a ResourceManager.
  /// </summary>
  public class Resources
  {
    private static ResourceStack m_stack;

    static Resources()
    {
      // Built once per process on first use of Resources; Manager and Base share this stack.
      m_stack = new ResourceStack(Assembly.GetExecutingAssembly(), true);
      // The brand table is pushed on top of the base tables for the executing assembly.
      m_stack.Push(Configuration.Brand);
    }

    /// <summary>
    /// Releases the resource stack.
    /// </summary>
    public static void Close()
    {
      // After Close the same disposed stack is still returned by Manager and Base; the static
      // constructor does not run again.
      m_stack.Dispose();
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
