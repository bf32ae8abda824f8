using System;

namespace Calbelia.Threading
{
	/// <summary>
	/// Base class that represents an activation item.
	/// </summary>
	public class ActivationItem : IActivationItem
	{
		// methods
		public virtual void Run(IActivationQueue queue)
		{
		}

		/// <summary>
		/// All hooks do nothing by default. Key defaults to the item itself, which gives reference
		/// identity.
		/// </summary>
		public virtual void Completed(Object context)
		{
		}

		public virtual void Canceled(Object context, bool isCurrent)
		{
		}

		// properties
		public virtual Object Key
		{get{return this;}}
	}
}
