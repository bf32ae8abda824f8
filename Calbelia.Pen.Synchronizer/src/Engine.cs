using System;
using System.Windows.Forms;

using Calbelia.Runtime.Remoting;

namespace Calbelia.Pen.Synchronizer
{
	/// <summary>
	/// The synchronizer of the tray program: makes a <see cref="Synchronization"/> of each
	/// synchronization the device engine starts, and publishes the document sets they produce as
	/// <see cref="ISynchronizer"/>.
	/// </summary>
	public class Engine : PublishedObject, ISynchronizer
	{
		private static Engine m_engine = null;

		private Form m_control = null;
		private FileSystem.AccessManager.IEngine m_fileEngine = null;
		private AnotoStorage.IStrokeStorage m_strokeStorage = new AnotoStorage.StrokeStorageClass();

		public Engine(string uriServer, Type uriType)
			: base(uriServer, uriType)
		{
		}

		public static Engine Instance
		{
			get { return m_engine; }
		}

		/// <summary>
		/// Publishes the synchronizer; <paramref name="control"/> is the UI thread's control the
		/// synchronization dialogs and events run on. The device engine is asked for asynchronously.
		/// </summary>
		public static void Start(Control control)
		{
			m_engine = (Engine)PublishedObject.Create(typeof(Engine), typeof(ISynchronizer));
			m_engine.m_control = (Form)control;
			Client.CreateObject(typeof(Device.IEngine), new EventHandler(m_engine.OnDeviceEngine));
		}

		public static void Stop()
		{
			if (m_engine == null) return;
			m_engine.Dispose();
			m_engine = null;
		}

		/// <summary>
		/// The tray program's hidden form: owner of the download dialog and the thread its events run on.
		/// </summary>
		public Form Control
		{
			get { return m_control; }
		}

		/// <summary>
		/// The file access engine (Calbelia.FileSystem.AccessManager), through which the downloaded documents are locked and saved.
		/// </summary>
		public FileSystem.AccessManager.IEngine FileEngine
		{
			get
			{
				if (m_fileEngine == null)
				{
					m_fileEngine = (FileSystem.AccessManager.IEngine)Client.CreateObject(typeof(FileSystem.AccessManager.IEngine));
				}
				return m_fileEngine;
			}
		}

		/// <summary>
		/// The stroke storage the pen platform copies the pens' pages into.
		/// </summary>
		public AnotoStorage.IStrokeStorage StrokeStorage
		{
			get { return m_strokeStorage; }
		}

		public void Add(DocumentSet documentSet)
		{
			BeginRaiseEvent((int)SynchronizerEvent.NewDocumentSet, this, new NewDocumentSetArgs(documentSet));
		}

		#region ISynchronizer Members

		public IDocumentSet LastDocumentSet
		{
			get { return DocumentSet.GetLast(); }
		}

		public void Exit()
		{
			m_control.BeginInvoke(new MethodInvoker(Application.Exit));
		}

		#endregion

		protected override string DoFormatEvent(int eventId)
		{
			return ((SynchronizerEvent)eventId).ToString();
		}

		private void OnDeviceEngine(object sender, EventArgs args)
		{
			Device.IEngine deviceEngine = (Device.IEngine)sender;
			// Subscribing also tells of the synchronizations already queued.
			EventReceiver.Get(deviceEngine.Synchronizer).SubscribeEvent((int)Device.SynchronizerEvent.NewSynchronization, new EventHandler(OnNewSynchronization), false);
		}

		/// <summary>
		/// Runs before the device engine asks whether the synchronization may start, so the
		/// <see cref="Synchronization"/> is subscribed in time.
		/// </summary>
		private void OnNewSynchronization(object sender, EventArgs args)
		{
			new Synchronization(((Device.NewSynchronizationArgs)args).Synchronization);
		}
	}
}
