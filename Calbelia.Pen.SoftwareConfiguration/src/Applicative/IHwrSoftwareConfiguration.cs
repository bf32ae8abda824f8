/*
 * Settings for handwriting recognition. Every property here is get-only, so callers read these
 * values but cannot set them through this interface.
 */
using System.Windows.Forms;
using Calbelia.Pen.HandwritingRecognition;

namespace Calbelia.Pen.SoftwareConfiguration.Applicative
{
	public interface IHwrSoftwareConfiguration : IModuleSoftwareConfiguration
	{
		#region properties

		bool EnableCursiveHandwritingRecognition
		{
			get;
		}

		bool UsePersonalDictionary
		{
			get;
		}

		LanguageType Language
		{
			get;
		}

		int[] DisableTrainingLanguages
		{
			get;        
		}

		#endregion
	}
}
