/*
 * Defines two event kinds as flyweights. The static constructor makes one instance per key and
 * stores it in the base class's shared m_flyWeights table. The static properties return those
 * stored instances, so callers always get the same object for each kind.
 */
using Calbelia.CommandManagement.Events;

namespace Calbelia.FileSystem.AccessManager
{
	public class AccessEngineEvents : AbstractEvents
	{
		#region Event Types
		/// <summary>
		/// Protected so that instances come only from this class's static constructor or from
		/// subclasses.
		/// </summary>
		protected AccessEngineEvents( string eventName ) : base( eventName ) { }

		private static string FILE_CHANGED;
		private static string FILE_DELETED;

		static AccessEngineEvents()
		{
			// Keys use the full type name, e.g.
			// "Calbelia.FileSystem.AccessManager.AccessEngineEvents.FileChanged", to avoid clashes
			// with other event classes.
			FILE_CHANGED = typeof(AccessEngineEvents).FullName + ".FileChanged";
			FILE_DELETED = typeof(AccessEngineEvents).FullName + ".FileDeleted";

			AbstractEvents.m_flyWeights.Add( FILE_CHANGED, new AccessEngineEvents( FILE_CHANGED ) );
			AbstractEvents.m_flyWeights.Add( FILE_DELETED, new AccessEngineEvents( FILE_DELETED ) );
		}

		public static AccessEngineEvents FileChanged
		{
			get
			{
				// Any access to this property runs the static constructor first, so the key is
				// already present.
				return ( AccessEngineEvents )AbstractEvents.m_flyWeights[ FILE_CHANGED ];
			}
		}
		public static AccessEngineEvents FileDeleted
		{
			get
			{
				return ( AccessEngineEvents )AbstractEvents.m_flyWeights[ FILE_DELETED ];
			}
		}
		#endregion //Event Types
	}
}
