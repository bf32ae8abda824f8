using System;
using Calbelia.Pen;
using Calbelia.Pen.Device;
using Calbelia.CommandManagement;

namespace Calbelia.Pen.TrayIcon
{
	public class CommandTransactionLog : RefreshUIAsynchronouslyCommand
	{
		public CommandTransactionLog( string name, IPen pen ) : base( name )
		{
			m_pen = pen;
		}

		public override bool Runnable
		{
			get
			{
				try
				{
					return m_pen.IsAccessGranted && m_pen.OpenServiceEnabled;
				}
				catch
				{
					return false;
				}
			}
		}
		public override void Execute(object sender, EventArgs e)
		{
			try
			{
				// remote access to outbox
				IOutbox outbox = m_pen.Outbox;

				// Create TransactionLog when necessary
				if ( m_transactionLog == null ) m_transactionLog = new Device.TransactionLog( outbox );

				// Create TransactionLog when disposed
				if ( m_transactionLog.IsDisposed ) m_transactionLog = new Device.TransactionLog( outbox );

				// Refresh the transactionLog, and bring it to the front
				m_transactionLog.Show();
				m_transactionLog.BringToFront();
			}
			catch ( PasswordCanceledException )
			{
			}
			catch ( PenNotAvailableException )
			{
				// OK, pen is gone...
			}
		}

		private IPen m_pen;
		private Device.TransactionLog m_transactionLog = null;
	}
}
