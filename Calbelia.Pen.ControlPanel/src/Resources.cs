/*
 * Provides process-wide access to a resource stack built once from the executing assembly, with
 * the configured brand pushed on top. Manager exposes the whole stack, Base exposes its base
 * table, and Close disposes it.
 */
using System;
using System.Reflection;
using Calbelia.Resources;

namespace Calbelia.Pen.ControlPanel;

//-----------------------------------------------------------------
// Type Resources
//-----------------------------------------------------------------
public class Resources
{
    static Resources()
    {
        m_stack = new ResourceStack(Assembly.GetExecutingAssembly(), true);
        m_stack.Push(Configuration.Brand);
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


    private static ResourceStack m_stack;
}
