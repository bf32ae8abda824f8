/*
 * Synchronize command: it is enabled when the controller has a device engine whose pen manager
 * says it can synchronize, and it runs on a separate thread.
 */
using System;
using Calbelia.Pen;
using Calbelia.Pen.Device;
using Calbelia.CommandManagement;

namespace Calbelia.Pen.TrayIcon
{
	public class CommandSynchronize : RefreshUIAsynchronouslyCommand
	{
		public CommandSynchronize( string name, Controller controller ) : base( name )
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

					IPenManager penManager = deviceEngine.Manager;
					if ( penManager == null ) return false;

					return penManager.Synchronizeable;
				}
				catch
				{
					// Any failure while probing the engine disables the command.
					return false;
				}
			}
		}
		public override void Execute(object sender, EventArgs e)
		{
			new ExecuteHandler( DoExecute ).BeginInvoke( null, null );
		}

		private void DoExecute()
		{
			// Read again here because the controller clears its engine on Stop or when the engine
			// is disposing.
			IEngine deviceEngine = m_controller.DeviceEngine;
			if ( deviceEngine != null )
			{
				deviceEngine.Manager.Synchronize();
			}
		}

		private Controller m_controller;
		private delegate void ExecuteHandler();
	}
}
