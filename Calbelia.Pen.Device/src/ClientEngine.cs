/*
 * Lazily builds one process-wide wrapper that creates the engine through the remoting client, and
 * hands out that engine rather than the wrapper. The wrapper clears its engine reference when the
 * engine raises its Disposing event, and Close disposes the wrapper and clears the singleton so
 * the next Instance access builds a fresh one.
 */
using Calbelia.Runtime;
using Calbelia.Runtime.Remoting;
using System;
using System.Runtime.CompilerServices;

namespace Calbelia.Pen.Device
{
	public class ClientEngine : System.IDisposable
	{
		public static IEngine Instance 
		{
			get 
			{
				if(null == m_theEngine)
				{
					lock(typeof(ClientEngine))
					{
						// Rechecked inside the lock so two threads that both saw null at the outer
						// check do not each create an engine.
						if(null == m_theEngine)
						{
							m_theEngine = new ClientEngine();
						}
					}
				}

				// Once the engine has raised Disposing, this returns null until Close resets the
				// singleton.
				return m_theEngine.m_engine;
			}
		}

		public static void Close()
		{
			lock(typeof(ClientEngine))
			{
				if(null != m_theEngine)
				{
					m_theEngine.Dispose();
					m_theEngine = null;
				}
			}
		}

		////////////////////////////////////////
		//
		// not public API
		//
		////////////////////////////////////////
		private IEngine m_engine = null;

		private ClientEngine()
		{
			m_engine = (IEngine)Client.CreateObject(typeof(IEngine));

			EventReceiver.Get(m_engine).AddEvent((int)EventSenderEvent.Disposing, new EventHandler(OnEngineDisposing));
		}

		private void OnEngineDisposing(System.Object sender, System.EventArgs args)
		{
			m_engine = null;
		}

		private static ClientEngine m_theEngine = null;

		~ClientEngine()
		{
			Dispose(false);
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		// This Dispose isn't multi-thread safe.
		protected virtual void Dispose(bool disposing)
		{
			EventReceiver.Close(this);
		}
	}
}
