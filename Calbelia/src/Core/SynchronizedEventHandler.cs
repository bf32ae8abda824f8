/*
 * Thread-safe wrapper around one multicast EventHandler. Every change to the delegate happens
 * under a lock on SyncRoot. Every invoke first takes a snapshot of the invocation list under that
 * lock, then calls the handlers one by one outside it. Each handler runs in its own try block, so
 * a throwing handler neither stops the rest nor reaches the caller. The four-argument Invoke
 * chooses between a direct call, an asynchronous delegate call, and marshalling onto a control's
 * thread.
 */
using System;
using System.Windows.Forms;


namespace Calbelia.Core
{
  public class SynchronizedEventHandler
  {
    public SynchronizedEventHandler()
    {
      m_handler = null;
    }

    public SynchronizedEventHandler(EventHandler handler)
    {
      m_handler = handler;
    }

    public virtual object SyncRoot
    {
      get
      {
        return this;
      }
    }

    public bool IsEmpty
    {
      get
      {
        return m_handler == null;
      }
    }

    public Delegate[] GetInvocationList()
    {
      Delegate[] list;

      lock (SyncRoot)
      {
        list = (m_handler == null ? null : m_handler.GetInvocationList());
      }

      return list;
    }

    public void Add(EventHandler handler)
    {
      lock (SyncRoot)
      {
        m_handler += handler;
      }
    }

    /// <summary>
    /// The result tells whether any handlers remain, not whether this one was found; removing a
    /// handler that is absent leaves the list unchanged and still returns true if it was non-empty.
    /// </summary>
    public bool Remove(EventHandler handler)
    {
      bool remove = false;

      lock (SyncRoot)
      {
        m_handler -= handler;
        remove = (m_handler != null);
      }

      return remove;
    }

    public bool RemoveTarget(object target)
    {
      lock (SyncRoot)
      {
        if (m_handler == null)
        {
          return false;
        }

        try
        {
          Delegate[] delegateList = m_handler.GetInvocationList();
          // Iterates a copied invocation list, so removing from m_handler inside the loop is
          // allowed; any exception makes the method return false.
          foreach (Delegate d in delegateList)
          {
            EventHandler handler = (EventHandler)d;
            if (target.Equals(handler.Target))
            {
              m_handler -= handler;
            }
          }
          return (m_handler != null);
        }
        catch
        {
        }
      }

      return false;
    }

    public void Invoke(object sender, EventArgs args)
    {
      Delegate[] list = GetInvocationList();
      if (list != null)
      {
        Invoke(list, sender, args);
      }
    }

    public void Invoke(object sender, EventArgs args, bool asynchronous, Control control)
    {
      Delegate[] list = GetInvocationList();
      if (list == null)
      {
        return;
      }

      // Marshalling needs a live control whose window handle exists; otherwise handlers run on the
      // calling thread, or through the delegate's own BeginInvoke when asynchronous.
      bool useThread = control == null || control.IsDisposed || !control.IsHandleCreated;

      try
      {
        if (asynchronous)
        {
          if (useThread)
          {
            new InvokeHandler(Invoke).BeginInvoke(list, sender, args, null, null);
          }
          else
          {
            control.BeginInvoke(new InvokeHandler(Invoke), new object[] { list, sender, args });
          }
        }
        else
        {
          if (useThread)
          {
            Invoke(list, sender, args);
          }
          else
          {
            control.Invoke(new InvokeHandler(Invoke), new object[] { list, sender, args });
          }
        }
      }
      catch (ObjectDisposedException)
      {
      }
      catch
      {
      }
    }

    public void BeginInvoke(object sender, EventArgs args)
    {
      Delegate[] list = GetInvocationList();
      if (list != null)
      {
        BeginInvoke(list, sender, args);
      }
    }

    private delegate void InvokeHandler(Delegate[] handlers, object sender, EventArgs args);

    /// <summary>
    /// This static overload is the target wrapped in InvokeHandler on every marshalled or
    /// asynchronous path.
    /// </summary>
    public static void Invoke(Delegate[] handlers, object sender, EventArgs args)
    {
      foreach (Delegate d in handlers)
      {
        EventHandler handler = (EventHandler)d;

        try
        {
          handler(sender, args);
        }
        catch
        {
        }
      }
    }

    public static void BeginInvoke(Delegate[] handlers, object sender, EventArgs args)
    {
      new InvokeHandler(Invoke).BeginInvoke(handlers, sender, args, null, null);
    }

    private EventHandler m_handler;
  }
}
