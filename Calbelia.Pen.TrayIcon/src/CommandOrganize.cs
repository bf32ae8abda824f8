/*
 * Starts the configured organizer program; the command is offered only when configuration reports
 * the organizer present.
 */
using System;
using System.Diagnostics;

using Microsoft.Win32;

using Calbelia.Pen;
using Calbelia.Pen.Device;
using Calbelia.Pen.Utilities;
using Calbelia.CommandManagement;

namespace Calbelia.Pen.TrayIcon
{
	public class CommandOrganize : AbstractCommand
	{
		public CommandOrganize(string name) : base(name)
		{
		}
		
		public override bool Runnable
		{
			get
			{
				return CommandOrganize.m_organizerPresent;
			}
		}

		public override void Execute(object sender, EventArgs e)
		{
			try
			{
				// Failures to start the process are swallowed silently.
				Process.Start( Pen.Configuration.OrganizerPath );
			}
			catch
			{
			}
		}

		/// <summary>
		/// Read once at type initialization, so Runnable does not see later changes.
		/// </summary>
		static bool m_organizerPresent = Pen.Configuration.OrganizerPresent;
	}
}
