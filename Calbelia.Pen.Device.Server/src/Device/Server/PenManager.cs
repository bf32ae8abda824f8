/*
 * Tracks the Pen objects known to the server, one per numeric id. The list starts with pens
 * persisted in the registry, after old ones are purged, and grows as the Pal manager reports pens
 * or Lpls reports docking. Both sources go through AddPen(id, ...), which finds or creates the pen
 * under lock(this), attaches whichever backing object the caller supplied and docks it. A newly
 * created pen raises NewPen, and a handler that subscribes later gets NewPen replayed for each pen
 * already listed. Queries such as LastSynchronizedPen scan the list for the latest timestamp.
 */
using System;
using System.Collections;
using Calbelia.Runtime;
using Calbelia.Runtime.Remoting;
using Microsoft.Win32;
using Calbelia.Pen;

namespace Calbelia.Pen.Device.Server
{
	// PenManager
	public partial class PenManager : EventSender, Calbelia.Pen.Device.IPenManager
	{
		// Private fields
		private ArrayList m_pens;
		/// <summary>
		/// Created after the persisted pens are loaded so pens it reports are matched against the
		/// existing list by id.
		/// </summary>
		private Pal.Manager m_palManager;

		// Constructor
		internal PenManager()
		{
			// The synchronized wrapper guards single calls only; enumerating it is not
			// thread-safe, which is why the NewPen replay holds SyncRoot while it iterates.
			m_pens = ArrayList.Synchronized(new ArrayList());
			// Load non-expired persistent pens
			Pen[] pens = GetAndPurgePersistedPens();
			for (int i = 0; i < pens.Length; i++)
				AddPen(pens[i]);

			m_palManager = new Pal.Manager();
			// The handler is attached before Register and Populate so NewPen raised during either
			// one reaches PalOnNewPen.
			m_palManager.NewPen += PalOnNewPen;
			m_palManager.Register();
			m_palManager.Populate();
		}

		// Properties
		public Device.IEngine Engine
		{
			get { return Server.Engine.Instance; }
		}

		// IPenManager
		public Device.IPen GetPen(ulong penId)
		{
			return FindPen(m_pens, penId);
		}

		public Device.IPen LastDownloadedDocumentPen
		{
			get { return FindLastDownloadedDocumentPen(m_pens); }
		}

		public Device.IPen LastSynchronizedPen
		{
			get { return FindLastSynchronizedPen(m_pens); }
		}

		public int ConnectedPens
		{
			get
			{
				int result = 0;
				// Counts only pens currently in pen mode, not every known pen.
				foreach (Device.IPen pen in m_pens)
					if (pen.IsInPenMode)
						result++;

				return result;
			}
		}

		public bool Synchronizeable
		{
			get
			{
				// True as soon as one pen can synchronize; an empty list gives false.
				foreach (Device.IPen pen in m_pens)
					if (pen.Synchronizeable)
						return true;
				return false;
			}
		}

		public void Synchronize()
		{
			// Each pen is asked to synchronize; Synchronizeable is not checked first.
			foreach (Device.IPen pen in m_pens)
				pen.Synchronize();
		}

		protected override string DoFormatEvent(int eventId)
		{
			return ((PenManagerEvent)eventId).ToString();
		} 

		public override void SubscribeEvent(int id, RemoteEventHandler handler)
		{
			base.SubscribeEvent(id, handler);
			// After the normal registration, a NewPen subscriber is sent one event per pen already
			// in the list, so it also learns about pens added before it subscribed.
			switch ((PenManagerEvent)id)
			{
				case PenManagerEvent.NewPen: // Fire current pens as well
					lock (m_pens.SyncRoot)
						foreach (Device.IPen pen in m_pens)
							base.Invoke(handler, id, this, new NewPenArgs(pen), SubscriptionQueue);
					break;
			}
		}

		protected override void Dispose(bool disposing) 
		{
			try
			{
				if (disposing)
				{
					// Pens are disposed before the Pal manager; any exception is swallowed so
					// base.Dispose always runs.
					foreach (Pen pen in m_pens)
						pen.Dispose();
					m_palManager.Dispose();
				}
			}
			catch (Exception)
			{
			}

			base.Dispose (disposing);
		}

		public static void Close()
		{
			Pal.Manager.Close();
		}

		public IEnumerator GetEnumerator()
		{
			return m_pens.GetEnumerator();
		}

		// Pal

		public void PalOnNewPen(object sender, EventArgs args)
		{
			// Lpls is started before the pen is added, then the Pal pen is attached through the
			// shared find-or-create path.
			StartDockingEngine();
			Pal.Pen palPen = ((Pal.NewPenArgs)args).Pen;
			AddPen(palPen.Id, palPen, null);
		}


		// Lpls
		private delegate int AddHandler(object obj);

		internal LplsLib.PenManager LplsPenManager
		{
			get { return LplsServices.PenManager; }
		}

		public void LplsOnPenDocked(string penId)
		{
			try
			{
				// Any exception from converting the id or fetching the Lpls pen is swallowed, so
				// the Lpls caller never sees it.
				AddPen(LplsServices.IdStringToNum(penId), null, LplsPenManager.GetPen(penId));
			}
			catch (Exception)
			{
			}
		}

		public void LplsOnPenUndocked(string penId)
		{
			Pen pen;
			// Takes the same lock(this) as AddPen so the lookup never races pen creation; Undock
			// runs after the lock is released.
			lock (this)
				pen = FindPen(m_pens, LplsServices.IdStringToNum(penId));
			if (pen != null)
				pen.Undock();
		}

		public void LplsOnError(string penId, LplsLib.ErrorCodes errorCode)
		{
			Pen pen;
			lock (this)
				pen = FindPen(m_pens, LplsServices.IdStringToNum(penId));
			if (pen != null)
				pen.LplsOnError(errorCode);
		}

		private void OnPenDocking(object sender, EventArgs args)
		{
			StartDockingEngine();
		}

		private void StartDockingEngine()
		{
			// Simply accessing PenManager will start Lpls
			// which will lead to the creation of a pen object
			LplsLib.PenManager unused = LplsPenManager;
		}

		private Pen AddPen(ulong penId, Pal.Pen palPen, LplsLib.Pen lplsPen)
		{
			Pen result;
			lock (this)
			{
				// Find-or-create runs under one lock, so two concurrent docks for the same id end
				// up sharing a single Pen.
				result = FindPen(m_pens, penId);
				if (result == null)
				{
					result = CreatePen(penId);
					AddPen(result);
				}
				// A null argument leaves the existing backing object as it is, so a pen reported
				// by both Pal and Lpls keeps both.
				if (palPen != null)
					result.PalPen = palPen;
				if (lplsPen != null)
					result.LplsPen = lplsPen;
				// Dock runs on every call, including for a pen that was already known.
				result.Dock();
			}

			return result;
		}

		// Adds a known pen without docking it and tells the NewPen subscribers
		private void AddPen(Pen pen)
		{
			m_pens.Add(pen);
			// When called from AddPen(ulong, ...), NewPen is raised while lock(this) is still
			// held.
			base.RaiseEvent((int)PenManagerEvent.NewPen, this, new NewPenArgs(pen));
		}

		private Pen CreatePen(ulong id)
		{
			Pen result = Pen.Create(id);
			// Every pen, persisted or new, gets this handler, so any pen that starts docking
			// starts the Lpls engine.
			result.Docking += new EventHandler(OnPenDocking);
			return result;
		}

		private static Pen FindPen(ArrayList pens, ulong penId)
		{
			foreach (Pen pen in pens)
				if (pen.Id == penId)
					return pen;

			return null;
		}

		private static Pen FindLastDownloadedDocumentPen(ArrayList pens)
		{
			// Pens whose time is still DateTime.MinValue are never chosen, and ties keep the
			// earlier pen; with times 10:00, 12:00 and 11:00 the second pen wins. An empty list
			// gives null.
			DateTime max = DateTime.MinValue;
			Pen result = null;
			foreach (Pen pen in pens)
			{
				DateTime time = pen.LastDownloadedDocumentTime;
				if (time > max)
				{
					max = time;
					result = pen;
				}
			}

			return result;
		}

		private static Pen FindLastSynchronizedPen(ArrayList pens)
		{
			// Same scan as above, using LastSynchronizationTime.
			DateTime max = DateTime.MinValue;
			Pen result = null;
			foreach (Pen pen in pens)
			{
				DateTime time = pen.LastSynchronizationTime;
				if (pen.LastSynchronizationTime > max)
				{
					max = time;
					result = pen;
				}
			}

			return result;
		}

		private Pen[] GetAndPurgePersistedPens()
		{
			// Get pen ids and pen LastUndockedTime's
			ulong[] ids = Configuration.GetPenIds();
			DateTime[] dates = new DateTime[ids.Length];
			Pen[] pens = new Pen[ids.Length];
			for (int i = 0; i < ids.Length; i++)
			{
				pens[i] = CreatePen(ids[i]);
				dates[i] = pens[i].LastUndockedTime;
			}

			// Sort in descending order (most recent first)
			Array.Sort(dates, pens);
			Array.Reverse(dates);
			Array.Reverse(pens);

			int minCheck = Configuration.PurgePensCheckCount;
			// With no more pens than the check count, nothing is purged.
			if (pens.Length <= minCheck)
				return pens;

			// Find the number of pens that are recent enough to be kept
			int nValid = pens.Length;
			DateTime lastValidDate = DateTime.Now - TimeSpan.FromDays(Configuration.PurgePensDays);
			// The scan starts past the protected newest pens; because dates are descending, the
			// first date older than the cutoff marks where every older pen begins. With a check
			// count of 10 and 15 pens where index 12 is the first too old, 12 are kept and 3 are
			// deleted.
			for (int i = minCheck; i < dates.Length; i++)
			{
				if (dates[i] < lastValidDate)
				{
					nValid = i;
					break;
				}
			}
			if (nValid == pens.Length)
				return pens;

			// Purge the old pens
			Pen[] result = new Pen[nValid];
			for (int i = 0; i < nValid; i++)
				result[i] = pens[i];
			// Only the registry data of purged pens is removed; the returned array holds the kept
			// pens, newest first.
			for (int i = nValid; i < pens.Length; i++)
				Configuration.DeletePenInfo(pens[i].IdString);

			return result;
		}
	}
} // namespace Calbelia.Pen.Device.Server
