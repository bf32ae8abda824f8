/*
 * Settings for the export module. The three target lists are exposed as the ComboBox controls
 * themselves, so callers fill and read them directly, while image resolution and format are typed
 * values.
 */
using System.Windows.Forms;
using Calbelia.Pen.Export;

namespace Calbelia.Pen.SoftwareConfiguration.Applicative
{
	public interface IExportSoftwareConfiguration : IModuleSoftwareConfiguration
	{
		#region properties

		ComboBox EmailComboBox
		{
			get;
		}

		ComboBox ToDoComboBox
		{
			get;
		}

		ComboBox CalendarComboBox
		{
			get;
		}

		ImageResolutionEnum ImageResolution
		{
			get;
			set;
		}
		
		ImageExportFormats ImageFormat
		{
			get;
			set;
		}

		#endregion
	}
}
