using System;

using Calbelia.Collections;
using Calbelia.Diagnostics;
using Calbelia.Diagnostics.Traces;
using Calbelia.Diagnostics.DesignByContract;

namespace Calbelia.Pen.HandwrittenData.Business
{
	/// <summary>
	/// History encapsulates this image component
	/// </summary>
	[Serializable]
    public class History: System.ICloneable
	{
		#region Members
		/// <summary>
		/// The last date (and time) the document was downloaded.
		/// </summary>
		private DateTime m_lastDownloaded		= DateTime.MinValue;
		#endregion

		#region Methods
		/// <summary>
		/// Constructs a default instance.
		/// </summary>
		public History()
		{
		}

        #region ICloneable
		object ICloneable.Clone()
		{
			// Only LastDownloaded is copied because it is the only state the class holds.
			return new History()
			{
				LastDownloaded = LastDownloaded
			};
		}

		/// <summary>
		/// Clones the object.
		/// </summary>
		public History Clone()
		{
			return (History)(this as ICloneable).Clone();
		}
		#endregion
		#endregion


		#region Properties
		/// <summary>
		/// Gets or sets the last downloaded time.
		/// </summary>
		/// <value>The last downloaded time.</value>
		public DateTime LastDownloaded
		{
			get
			{
				return m_lastDownloaded;
			}
			set
			{
				m_lastDownloaded = value;
			}
		}
		#endregion
	}
}
