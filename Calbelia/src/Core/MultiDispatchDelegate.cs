/*
 * Groups event handlers by how they must be delivered and fires all of them in one call. A Mode,
 * meaning synchronous or asynchronous and optionally bound to a WinForms control, is the Hashtable
 * key. Each key owns a SynchronizedEventHandler holding every handler added with an equal mode.
 * Add, Remove and RemoveTarget change the table under its SyncRoot lock. Dispatch copies the table
 * under that lock, then invokes each group outside it with the mode's flag and control.
 */
using System;
using System.Collections;
using System.Windows.Forms;


namespace Calbelia.Core
{
  public class MultiDispatchDelegate
  {
    public class Mode
    {
      public Mode()
        : this(false, null)
      {
      }

      public Mode(bool asynchronous)
        : this(asynchronous, null)
      {
      }

      public Mode(Control control)
        : this(false, control)
      {
      }

      public Mode(bool asynchronous, Control control)
      {
        m_asynchronous = asynchronous;
        m_control = control;        
      }

      public bool IsAsynchronous
      {
        get
        {
          return m_asynchronous;
        }
      }

      public Control Control
      {
        get
        {
          return m_control;
        }
      }

      /// <summary>
      /// Equal modes must hash alike, so separately built Mode objects with the same flag and
      /// control share one table entry; a null control adds nothing to the flag's hash.
      /// </summary>
      public override int GetHashCode()
      {
        int hashCode = m_asynchronous.GetHashCode();
        
        if (m_control != null)
        {
          hashCode += m_control.GetHashCode();
        }

        return hashCode;
      }

      public override bool Equals(object obj)
      {
        Mode other = obj as Mode;

        if (other == null)
        {
          return false;
        }

        if (m_asynchronous != other.IsAsynchronous)
        {
          return false;
        }

        // A mode without a control equals another mode only if that one also has no control.
        if (m_control != null)
        {
          return m_control.Equals(other.Control);
        }

        return (other.Control == m_control);
      }

      public override string ToString()
      {
        return base.ToString() + (m_asynchronous ? " asynchronous" : " synchronous") + (m_control == null ? "" : " " + m_control.ToString());
      }

      private bool m_asynchronous;
      private Control m_control;
    }

    private Hashtable m_dispatcher = new Hashtable();

    public bool IsEmpty
    {
      get
      {
        return m_dispatcher.Count == 0;
      }
    }

    public void Add(EventHandler handler, Mode mode)
    {
      // Lock
      lock (m_dispatcher.SyncRoot)
      {
        SynchronizedEventHandler dispatcher = (SynchronizedEventHandler) m_dispatcher[mode];

        if (dispatcher == null)
        {
          dispatcher = new SynchronizedEventHandler();

          m_dispatcher[mode] = dispatcher;
        }

        dispatcher.Add(handler);
      }
    }

    /// <summary>
    /// Returns how many groups still hold handlers afterwards, not how many handlers were removed,
    /// and drops groups left empty. Example: mode A holds only the handler, mode B holds two
    /// others; A empties and is removed, B is unchanged, so the result is 1.
    /// </summary>
    public int Remove(EventHandler handler)
    {
      int reset = 0;

      lock (m_dispatcher.SyncRoot)
      {
        ArrayList removeModeList = new ArrayList();
        IDictionaryEnumerator enu = m_dispatcher.GetEnumerator();
        while (enu.MoveNext())
        {
          SynchronizedEventHandler dispatcher = (SynchronizedEventHandler) enu.Value;

          if (dispatcher.Remove(handler))
          {
            ++reset;
          }
          else
          {
            // Keys are collected and removed after the loop because a Hashtable cannot be changed
            // while it is being enumerated.
            removeModeList.Add(enu.Key);
          }
        }

        foreach (Mode mode in removeModeList)
        {
          m_dispatcher.Remove(mode);
        }
      }

      return reset;
    }

    public int RemoveTarget(object target)
    {
      int reset = 0;

      lock (m_dispatcher.SyncRoot)
      {
        ArrayList removeModeList = new ArrayList();
        IDictionaryEnumerator enu = m_dispatcher.GetEnumerator();
        while (enu.MoveNext())
        {
          SynchronizedEventHandler dispatcher = (SynchronizedEventHandler) enu.Value;

          if (dispatcher.RemoveTarget(target))
          {
            ++reset;
          }
          else
          {
            removeModeList.Add(enu.Key);
          }
        }

        foreach (Mode mode in removeModeList)
        {
          m_dispatcher.Remove(mode);
        }
      }

      return reset;
    }

    public void Dispatch(object sender, EventArgs args)
    {
      Hashtable dispatcherList = null;

      lock (m_dispatcher.SyncRoot)
      {
        // The shallow copy lets handlers add or remove modes during dispatch without disturbing
        // this loop, and no lock is held while they run.
        dispatcherList = (Hashtable) m_dispatcher.Clone();
      }
      
      foreach (Mode mode in dispatcherList.Keys)
      {
        SynchronizedEventHandler dispatcher = (SynchronizedEventHandler) dispatcherList[mode];

        dispatcher.Invoke(sender, args, mode.IsAsynchronous, mode.Control);
      }
    }
  }
}
