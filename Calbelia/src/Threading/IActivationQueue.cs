/*
 * Declares an enumerable queue of activation items that can be started, looked up by key,
 * cancelled one at a time or all together, and locked.
 */
using System.Collections;

namespace Calbelia.Threading {
	public interface IActivationQueue : IEnumerable {
		object SyncRoot{get;}
		void Lock();
		void Unlock( bool asynchronous );
		void Start( IActivationItem item );
		void StartNext();
		void StartNext( object context );
		void CancelAll();
		void CancelAll( object context );
		void Cancel( object key, object context );
		IActivationItem GetItem( object key );
		IActivationItem Current{get;}
	}
}
