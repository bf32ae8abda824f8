/*
 * Settings for the edit module, all readable and writable: page count, comment font and color,
 * line width and color, and three on/off options for prompting, the filmstrip and warning
 * messages.
 */
using System.Drawing;
using System.Windows.Forms;

namespace Calbelia.Pen.SoftwareConfiguration.Applicative
{
	public interface IEditSoftwareConfiguration : IModuleSoftwareConfiguration
	{
		#region properties		
		int NumberOfPage
		{
			get;
			set;
		}

		Font CommentFont
		{
			get;
			set;
		}

		Color CommentColor
		{
			get;
			set;
		}

		int LineWidth
		{
			get;
			set;
		}

		/// <summary>
		/// Typed int rather than Color, unlike CommentColor above, so any conversion to a color is
		/// left to the implementer.
		/// </summary>
		int LineColor
		{
			get;
			set;
		}

        bool AskEachTimeGroupRecipientFilename
        {
            get;
            set;
        }

        bool ShowFilmstripInEditMode
        {
            get;
            set;
        }

		bool ShowWarningMessage
		{
			get;
			set;
		}

		#endregion
	}
}
