using System;
using System.Windows.Forms;

namespace Calbelia.Pen.PlugIns
{
	#region PropertyChangedHandler Delegate
	/// <summary>
	/// This delegate is for the property change event
	/// in the main control to invoke the notification when
	/// there is a change in the event
	/// </summary>
	public delegate void PropertyChangedHandler( Object sender, EventArgs eventArgs );
	#endregion
}
