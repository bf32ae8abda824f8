/*
 * Keyed item whose Run receives the queue; completion and cancellation receive a context.
 */
namespace Calbelia.Threading {
	public interface IActivationItem {
		void Run( IActivationQueue queue );
		void Completed( object context );
		void Canceled( object context, bool isCurrent );
		object Key{get;}
	}
}
