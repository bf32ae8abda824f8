namespace Calbelia.Pen.PlugIns
{
	#region IPenActions Interface
	/// <summary>
	/// The interface an action plug-in implements: its model, view and controller parts in one,
	/// as the PluginFactory loads and drives it.
	/// </summary>
	public interface IPenActions : IPenActionsModel, IPenActionsView, IPenActionsController
	{
	}
	#endregion
}
