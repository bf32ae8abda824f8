/*
 * Declares a delegate type that takes no arguments and returns nothing.
 */
namespace Calbelia.Threading {
	public delegate void WorkActivationHandler();
}
