/*
 * Gives static access to settings and per-pen data kept in a registry subtree under the current
 * user's hive. All reads and writes go through one shared registry manager rooted at
 * Constants.Root. Settings fall back to fixed defaults when no value is stored. Each pen's data
 * sits under an entry named by its id, so GetPenIds lists those entries and PenManager removes
 * them with DeletePenInfo when it purges old pens.
 */
using Microsoft.Win32;
using Calbelia.Configuration.Registry;
using Calbelia.Pen;
using Calbelia.Runtime;

namespace Calbelia.Pen.Device.Server
{
	public class Configuration
	{
		/// <summary>
		/// Built once for the type; every name passed below is resolved relative to
		/// Registry.CurrentUser plus Constants.Root.
		/// </summary>
		private static ApplicationRegistryManager m_registry = new ApplicationRegistryManager(Registry.CurrentUser, Constants.Root);

		private class Constants
		{
			public static readonly string Root = Calbelia.Pen.Configuration.ProductRootKey + @"Device\";
 
			public const string PurgePensCheckCount = "PurgePensCheckCount";
			public const string PurgePensDays = "PurgePensDays";

			public const string TransferMode = "TransferMode";
			public const string SynchronizeWhen = "SynchronizeWhen";
			public const string LocalService = "LocalService";
			public const string OpenService = "OpenService";
		}

		public static string RootKey
		{
			get { return Constants.Root; }
		}

		public static int PurgePensCheckCount
		{
			// Defaults to 10 when unset; PenManager always keeps this many of the most recently
			// undocked pens, whatever their age.
			get { return m_registry.GetInteger(Constants.PurgePensCheckCount, 10); }
			set { m_registry.SetInteger(Constants.PurgePensCheckCount, value); }
		}

		public static double PurgePensDays
		{
			// Defaults to 90 days; beyond the kept count, PenManager drops pens last undocked
			// before now minus this many days.
			get { return m_registry.GetDouble(Constants.PurgePensDays, 90.0); }
			set { m_registry.SetDouble(Constants.PurgePensDays, value); }
		}

		public static PenTransferMode TransferMode
		{
			// Stored as an integer and cast back without checking, so a stored number outside the
			// enum comes through as an unnamed value.
			get { return (PenTransferMode)m_registry.GetInteger(Constants.TransferMode, (int)PenTransferMode.Copy); }
		}

		public static PenSynchronizeWhen SynchronizeWhen
		{
			get { return (PenSynchronizeWhen)m_registry.GetInteger(Constants.SynchronizeWhen, (int)PenSynchronizeWhen.Now); }
		}

		public static bool OpenServiceEnabled
		{
			// Read-only here, off by default, while the local service below is on by default.
			get { return m_registry.GetBoolean(Constants.OpenService, false); }
		}

		public static bool LocalServiceEnabled
		{
			get { return m_registry.GetBoolean(Constants.LocalService, true); }
		}

		public static void DeletePenInfo(string id)
		{
			m_registry.Remove(id + '\\');
		}

		public static void SetPenInfo(string id, byte[] info)
		{
			// Pen data is keyed by id followed by a backslash, the same form Remove and GetObject
			// use, so these three methods address one entry per pen.
			m_registry.SetObject(id + '\\', info);
		}

		public static byte[] GetPenInfo(string id)
		{
			// Yields null when nothing is stored; a stored value of another type makes the cast
			// throw.
			return (byte[])m_registry.GetObject(id + '\\', null);
		}

		public static ulong[] GetPenIds()
		{
			// Each name returned for the root is taken as a pen id string and converted, keeping
			// the order GetSubKeyNames returns.
			string[] ids = m_registry.GetSubKeyNames(string.Empty);
			ulong[] result = new ulong[ids.Length];
			for (int i = 0; i < ids.Length; i++)
				result[i] = Server.Pen.IdStringToNum(ids[i]);
			return result;
		}
	}
}
