using System;
using System.Collections;
using System.Windows.Forms;

using Calbelia.Pen;
using Calbelia.Pen.PlugIns;
using Calbelia.Pen.HandwrittenData.Business;


namespace Calbelia.Pen.PlugIns.Business
{
	#region PluginIdComparer
	/// <summary>
	/// Plugin item comparer class for
	/// comparing two plugins
	/// </summary>
	internal class PluginIdComparer : IComparer 
	{
		#region Constructor and Methods
		/// <summary>
		/// This method sorts the action items by ascending action ID
		/// </summary>
		/// <param name="plugin1">Action Item 1</param>
		/// <param name="plugin2">Action Item 2</param>
		/// <returns>Comparison value of the action IDs of the two action items</returns>
		public int Compare( object plugin1, object plugin2 )
		{
			// Both arguments are cast to PluginItem, so anything else in the sorted list throws
			// InvalidCastException, and a null item throws NullReferenceException. The three-way
			// test avoids subtraction, so extreme IDs cannot overflow.
			if( ((PluginItem)plugin1).ActionID < ((PluginItem)plugin2).ActionID )
			{
				return -1;
			}
			else if( ((PluginItem)plugin1).ActionID == ((PluginItem)plugin2).ActionID  )
			{
				// Equal IDs compare as 0, so ArrayList.Sort may leave such items in any order.
				return 0;
			}
			else
			{
				return 1;
			}
		}
		#endregion
	}
	#endregion

}
