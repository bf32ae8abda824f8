namespace Calbelia.Pen.Lpls
{
    using System;

    using Calbelia.Pen.Device;
    using Calbelia.Pen.Device.Server;

	/// <summary>
	/// LPLS COM interface implementation methods. Each method is short enough not to need comments.
	/// </summary>
	[System.Runtime.InteropServices.ProgId("Calbelia.Pen.LplsHost.Directors.1")]
	public class LocalApplication : StorageHandlerLib.ILocalApplication
	{
		private Synchronization Synchro(string penId) 
		{
			// Same lookup as the directors. If a pen has no synchronization, Notify fails with a
			// NullReferenceException.
			UInt64 id = LplsServices.IdStringToNum(penId);
			Synchronizer synchronizer = (Synchronizer)Engine.Instance.Synchronizer;
			return synchronizer.GetSynchronization(id);
		}

		#region ILocalApplication Members

		public void Notify(string penId, string service, object addresses, int syncID)
		{
			// The addresses object is passed through unchanged, and syncID identifies the sync
			// session.
			Synchro(penId).LplsOnNotify(service, addresses, syncID);
		}

		#endregion
	}
}
