using Calbelia.Diagnostics.DesignByContract;

namespace Calbelia.Pen.HandwrittenData.Business
{
	/// <summary>
	/// Base class for RepositoryItem visitor.
	/// </summary>
	public abstract class RepositoryItemVisitor
    {
		/// <summary>
		/// If false top level items can only be visited by the vistor.
		/// If true  the visitgoes recursively trhough the arborescence.
		/// </summary>
		/// By default visit is recursive.
		protected bool m_isRecursive = true;
		#region Notification methods
		/// <summary>
		/// Called by Repository.Accept after all of its folders have been visited.
		/// </summary>
		public abstract void VisitRepository(Repository rep);
		public abstract void VisitFolder(Folder folder);
		public abstract void VisitDocument(Document doc);

		#endregion
		#region Core methods

		protected RepositoryItemVisitor()
        {
		}
		public bool IsRecursive
		{
			set
			{
				m_isRecursive = value;
			}
			get
			{
				return m_isRecursive;
			}
		}
		#endregion
		#region Access to visit data
		/// <summary>
		/// Tells if the visitor has been requested to stop its visit.
		/// </summary>
		private bool m_stopIsRequested = false;
		/// <summary>
		/// Returns true if the visit has been requested to stop.
		/// </summary>
		/// <returns>true if the visit has been requested to stop.</returns>
		public bool StopIsRequested
		{ 	get
			{ 
				bool result;
				// Locking on the instance lets another thread stop the visit while it is in
				// progress.
				lock (this)
				{
					result = this.m_stopIsRequested;
				}
				return result;
			}
			set
			{ 
				lock (this)
				{
					this.m_stopIsRequested = value;
				}
			}
		}
		#endregion
	}
}
