/*
 * Owns the connection to the remote device engine. Start launches the synchronizer engine and
 * requests the engine object. Once the engine arrives, its disposing event clears the reference
 * and its post-disposed event exits the application.
 */
using System;
using System.Windows.Forms;

using Calbelia.Pen;
using Calbelia.Pen.Device;
using Calbelia.Pen.Synchronizer;
using Calbelia.Runtime.Remoting;

namespace Calbelia.Pen.TrayIcon
{
	public class Controller : IDisposable
	{
		// DEVICE ENGINE
		private IEngine m_deviceEngine = null;
		public IEngine DeviceEngine
		{
			get
			{
				return m_deviceEngine;
			}
		}

		// IDISPOSABLE
		public void Dispose()
		{
			// Cancel synchronization
			if ( m_deviceEngine != null )
			{
				m_deviceEngine.Synchronizer.Cancel();
			}

			// Stop synchronizer engine
			Calbelia.Pen.Synchronizer.Engine.Stop();

			// Close event receiver
			EventReceiver.Close( this );

			GC.SuppressFinalize( this );
		}

		// CONTROL
		public void Start( Control control )
		{
			Calbelia.Pen.Synchronizer.Engine.Start( control );
			Client.CreateObject( typeof( IEngine ), new EventHandler( OnDeviceEngine ) );
		}
		public void Stop()
		{
			if ( m_deviceEngine != null )
			{
				IEngine deviceEngine = m_deviceEngine;
				// Cleared before the remote Exit call, which may pump messages, so code that runs
				// meanwhile sees no engine and cannot call Exit twice.
				m_deviceEngine = null;
				deviceEngine.Exit();			// remote call, might pump
			}
		}

		// --- Private ---

		// EVENT HANDLERS
		private void OnDeviceEngine( object sender, EventArgs args )
		{
			IEngine deviceEngine = (IEngine)sender;
			m_deviceEngine = deviceEngine;

			EventReceiver receiver = EventReceiver.Get( deviceEngine );
			receiver.AddEvent( (int)EventSenderEvent.Disposing, new EventHandler( OnEngineDisposing ) );
			receiver.AddEvent( (int)EventSenderEvent.PostDisposed, new EventHandler( OnEnginePostDisposed ) );
		}
		private void OnEngineDisposing( object sender, EventArgs args )
		{
			// From here on DeviceEngine returns null, so the commands that query it see no engine.
			m_deviceEngine = null;
		}
		private void OnEnginePostDisposed( object sender, EventArgs args )
		{
			// Ends the message loop once the engine is fully gone.
			Application.Exit();
		}
	}
}
