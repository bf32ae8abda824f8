/*
 * Settings for shortcuts, read and replaced as a whole array of StringCollection objects.
 */
using System.Collections.Specialized;

namespace Calbelia.Pen.SoftwareConfiguration.Applicative
{
	public interface IShortcutSoftwareConfiguration : IModuleSoftwareConfiguration
	{
		#region properties

		StringCollection[] Shortcuts
		{
			get;
			set;
		}
		#endregion
	}
}
