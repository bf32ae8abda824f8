/*
 * Exit command for the tray menu: it is enabled unless a synchronization is running, and it stops
 * the controller on a separate thread.
 */
using System;
using Calbelia.Pen;
using Calbelia.Pen.Device;
using Calbelia.CommandManagement;

namespace Calbelia.Pen.TrayIcon
{
	public class CommandExit : RefreshUIAsynchronouslyCommand
	{
		public CommandExit( string name, Controller controller ) : base( name )
		{
			m_controller = controller;
		}

		public override bool Runnable
		{
			get
			{
				try
				{
					IEngine deviceEngine = m_controller.DeviceEngine;
					if ( deviceEngine == null ) return false;

					ISynchronizer synchronizer = deviceEngine.Synchronizer;
					if ( synchronizer == null ) return false;

					ISynchronization synchronization = synchronizer.Current;
					return synchronization == null || !( synchronization.InProgress );
				}
				catch
				{
					// If reading the engine state fails, exit stays available.
					return true;
				}
			}
		}
		public override void Execute(object sender, EventArgs e)
		{
			// BeginInvoke runs DoExecute on a thread-pool thread, so the caller returns before
			// Stop's remote Exit call.
			new ExecuteHandler( DoExecute ).BeginInvoke( null, null );
		}

		private void DoExecute()
		{
			TrayIcon.AutoLaunch = true;
			m_controller.Stop();
		}

		private Controller m_controller;
		private delegate void ExecuteHandler();
	}
}
