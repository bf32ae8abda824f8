/*
 * Settings for the file module: creation and ungrouping naming modes, blank page size, default
 * document folder and a warning flag. Choices are filled with the Add methods as a value, display
 * pattern and sample, but the selected naming modes and page size come back only as int. How those
 * ints relate to the added values is up to the implementer.
 */
using System.Windows.Forms;
using Calbelia.Pen.Editor;
using Calbelia.Pen.Organizer;
using Calbelia.Pen.Synchronizer;

namespace Calbelia.Pen.SoftwareConfiguration.Applicative
{
	public interface IFileSoftwareConfiguration : IModuleSoftwareConfiguration
	{
		#region properties

		int CreationFileNaming
		{
			get;
			set;
		}

		int UngroupFileNaming
		{
			get;
			set;
		}

		int PageSize
		{
			get;
			set;
		}

		string DefaultPenDocumentFolder
		{
			get;
			set;
		}

		bool ShowRecentDownloadWarningMessage
		{
			get;
			set;
		}

		#endregion
	
		#region methods

		/// <summary>
		/// Fully qualified because both Synchronizer and Organizer are imported and each declares a
		/// FileNamingMode, so the bare name would be ambiguous.
		/// </summary>
		void AddCreationFileNamingPattern(Calbelia.Pen.Synchronizer.FileNamingMode patternValue, string pattern, string sample);

		void AddUngroupingFileNamingPattern(Calbelia.Pen.Organizer.FileNamingMode patternValue,string pattern, string sample);

		/// <summary>
		/// The Editor namespace is spelled out here as well, since this interface also has a
		/// property named PageSize.
		/// </summary>
		void AddBlankPageSizes(Calbelia.Pen.Editor.PageSize pageSize, string sizeName, string size);
		#endregion
	}
}
