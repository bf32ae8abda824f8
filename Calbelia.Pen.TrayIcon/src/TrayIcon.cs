using System;
using System.Windows.Forms;

using Calbelia.CommandManagement;
using Calbelia.CommandManagement.Events;
using Calbelia.Pen.Device;
using Calbelia.Pen.Synchronizer;
using Calbelia.Runtime.Remoting;

namespace Calbelia.Pen.TrayIcon
{
	/// <summary>
	/// The tray program: an icon in the notification area with the pens' commands; it hosts the
	/// synchronizer that turns the pens' pages into documents and tells of them in balloons and
	/// the messenger window.
	/// </summary>
	public class TrayIcon
	{
		private static bool m_autoLaunch = false;

		private Controller m_controller = new Controller();
		private Form m_form = new Form();
		private System.Windows.Forms.NotifyIcon m_notifyIcon = new System.Windows.Forms.NotifyIcon();
		private MenuItem m_transactionLogItem;
		private BalloonManager m_balloonManager = new BalloonManager();
		private MessengerWindowManager m_messengerWindowManager = new MessengerWindowManager();

		/// <summary>
		/// Set when the program is left through its Exit command.
		/// </summary>
		public static bool AutoLaunch
		{
			get { return m_autoLaunch; }
			set { m_autoLaunch = value; }
		}

		[STAThread]
		public static void Main()
		{
			// The first launch after an installation opens the software configuration wizard.
			new Startup();
			new TrayIcon().Run();
		}

		private void Run()
		{
			// The hidden form: its thread runs the synchronizer's dialogs and events.
			m_form.ShowInTaskbar = false;
			IntPtr handle = m_form.Handle;

			ContextMenu menu = new ContextMenu();
			AddCommand(new CommandSynchronize("Synchronize", m_controller), menu.MenuItems.Add(Resources.All.GetString("MenuSynchronize", Pen.Configuration.CurrentUICulture)));
			AddCommand(new CommandOrganize("Organize"), menu.MenuItems.Add(Resources.All.GetString("MenuOrganize", Pen.Configuration.CurrentUICulture)));
			AddCommand(new CommandPenSettings("PenSettings"), menu.MenuItems.Add(Resources.All.GetString("MenuPenSettings", Pen.Configuration.CurrentUICulture)));
			AddCommand(new CommandSoftwareUpdate("SoftwareUpdate"), menu.MenuItems.Add(Resources.All.GetString("MenuSoftwareUpdate", Pen.Configuration.CurrentUICulture)));
			m_transactionLogItem = menu.MenuItems.Add(Resources.All.GetString("MenuTransactionLog", Pen.Configuration.CurrentUICulture));
			m_transactionLogItem.Enabled = false;
			menu.MenuItems.Add("-");
			AddCommand(new CommandExit("Exit", m_controller), menu.MenuItems.Add(Resources.All.GetString("MenuExit", Pen.Configuration.CurrentUICulture)));
			menu.Popup += new EventHandler(OnMenuPopup);

			m_notifyIcon.Icon = Resources.All.GetIcon("NoPen.ico");
			m_notifyIcon.Text = Pen.Configuration.Brand;
			m_notifyIcon.ContextMenu = menu;
			m_notifyIcon.Visible = true;
			m_balloonManager.NotifyIcon.TrayIcon = m_notifyIcon;

			m_controller.Start(m_form);
			EventReceiver.Get(Synchronizer.Engine.Instance).AddEvent((int)Synchronizer.SynchronizerEvent.NewDocumentSet, new EventHandler(OnNewDocumentSet), false);
			Client.CreateObject(typeof(IEngine), new EventHandler(OnDeviceEngine), m_form);

			Application.Run();

			m_notifyIcon.Visible = false;
			m_controller.Dispose();
		}

		private void AddCommand(AbstractCommand command, MenuItem item)
		{
			CommandManager.Instance.Commands.Add(command);
			command.InvocationContexts.Add(item, MenuItemEvents.Click);
		}

		private void OnMenuPopup(object sender, EventArgs args)
		{
			CommandManager.Instance.RefreshUserInterface();
		}

		// DEVICE EVENTS
		private void OnDeviceEngine(object sender, EventArgs args)
		{
			// Subscribing also tells of the pens already known, during the call: they reach the form's thread
			// asynchronously, as that thread is the one making the call.
			EventReceiver.Get(((IEngine)sender).Manager).SubscribeEvent((int)PenManagerEvent.NewPen, new EventHandler(OnNewPen), true, m_form);
			EventReceiver.Get(((IEngine)sender).Synchronizer).SubscribeEvent((int)Device.SynchronizerEvent.NewSynchronization, new EventHandler(OnNewSynchronization), false);
		}

		private void OnNewPen(object sender, EventArgs args)
		{
			IPen pen = ((NewPenArgs)args).Pen;
			EventReceiver receiver = EventReceiver.Get(pen);
			receiver.AddEvent((int)PenEvent.Docked, new EventHandler(OnPenDocked), m_form);
			receiver.AddEvent((int)PenEvent.Undocking, new EventHandler(OnPenUndocking), m_form);
			receiver.AddEvent((int)PenEvent.AccessChange, new EventHandler(OnPenAccessChange), m_form);

			// The transaction log shows the outbox of the last pen seen.
			m_transactionLogItem.Enabled = true;
			AddCommand(new CommandTransactionLog("TransactionLog." + pen.IdString, pen), m_transactionLogItem);

			if (pen.IsDocked)
			{
				OnPenDocked(pen, EventArgs.Empty);
			}
		}

		private void OnPenDocked(object sender, EventArgs args)
		{
			IPen pen = (IPen)sender;
			m_notifyIcon.Icon = Resources.All.GetIcon("BatteryFull.ico");
			m_balloonManager.OnPenDocked(pen);
			m_messengerWindowManager.OnPenDocked(pen);
			// A docked pen is synchronized unless its setting leaves that to the Synchronize command; the call is
			// remote, so it is made off the form's thread.
			if (pen.Synchronizeable && pen.SynchronizeWhen != PenSynchronizeWhen.Later)
				new MethodInvoker(pen.Synchronize).BeginInvoke(null, null);
		}

		private void OnPenUndocking(object sender, EventArgs args)
		{
			IPen pen = (IPen)sender;
			m_notifyIcon.Icon = Resources.All.GetIcon("NoPen.ico");
			m_balloonManager.OnPenUndocking(pen);
			m_messengerWindowManager.OnPenUndocking(pen);
		}

		private void OnPenAccessChange(object sender, EventArgs args)
		{
			IPen pen = (IPen)sender;
			bool accessGranted = ((AccessChangeArgs)args).Granted;
			m_balloonManager.OnPenAccessChanged(pen, accessGranted);
			m_messengerWindowManager.OnPenAccessChanged(pen, accessGranted);
		}

		// SYNCHRONIZATION EVENTS
		private void OnNewSynchronization(object sender, EventArgs args)
		{
			// Joined before the synchronization starts, as the event is raised before it is activated.
			EventReceiver receiver = EventReceiver.Get(((NewSynchronizationArgs)args).Synchronization);
			receiver.AddEvent((int)SynchronizationEvent.Started, new EventHandler(OnSynchStarted), true, m_form);
			receiver.AddEvent((int)SynchronizationEvent.OpenServiceDone, new EventHandler(OnSynchOpenServiceDone), true, m_form);
		}

		private void OnSynchStarted(object sender, EventArgs args)
		{
			m_balloonManager.OnSynchStarted(((ISynchronization)sender).Pen);
		}

		private void OnSynchOpenServiceDone(object sender, EventArgs args)
		{
			m_messengerWindowManager.OnSynchOpenServiceDone(((ISynchronization)sender).Pen);
		}

		// SYNCHRONIZER EVENTS
		private void OnNewDocumentSet(object sender, EventArgs args)
		{
			IDocumentSet documentSet = ((NewDocumentSetArgs)args).DocumentSet;
			EventReceiver.Get(documentSet).AddEvent((int)DocumentSetEvent.Updated, new EventHandler(OnDocumentSetUpdated), true);
		}

		private void OnDocumentSetUpdated(object sender, EventArgs args)
		{
			IDocumentSet documentSet = (IDocumentSet)sender;
			m_balloonManager.OnDocumentSetUpdate(documentSet);
			m_messengerWindowManager.OnDocumentSetUpdate(documentSet);
		}
	}
}
