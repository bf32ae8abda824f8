/*
 * Defines the shared enumerations used by the pen program for content actions, paper lookup,
 * editor page sizes, image export, synchronizer settings and organizer file naming. Each member
 * has an explicit integer value, so these numbers are what gets stored or cast, not the member
 * order.
 */
using System.Resources ;

namespace Calbelia.Pen
{
    #region Enumerations
    public enum ActionType
    {
        OpenAsANewEmail                             = 0,
        OpenAsANewCalendarEntry                     = 1,
        OpenAsANewToDoEntry                         = 2,
        OpenAsANewWordDocument                      = 3,
        OpenAsANewPostItNote                        = 4,
        OpenAsANewOneNoteDocument                   = 5,
        OpenAsANewJournalDocument                   = 6,
        SaveContentAsAIoDocument                    = 7,
        SaveContentAsAImage                         = 8,
        SaveContentAsWordDocument                   = 9,
        ConvertToText                               = 10,
        NoAction                                    = 11

    }

    /// <summary>
    /// Both is a separate value, not a combination of the other two: LocalService is 0, so
    /// OpenService | LocalService gives 1, not 2.
    /// </summary>
    public enum PaperLookupServiceProfile
    {
        LocalService                                = 0,
        OpenService                                 = 1,
        Both                                        = 2

    }

    #endregion Enumerations
}

namespace Calbelia.Pen.Editor
{
    public enum PageSize
    {
        /// <summary>
        /// The values are neither sequential nor ordered by paper size. For example, A6 is 70 and
        /// Letter is 1, so sorting by numeric value does not sort by size.
        /// </summary>
        A4                                          = 9,
        A5                                          = 11,
        A6                                          = 70,
        Letter                                      = 1,
        Legal                                       = 5,
        Executive                                   = 7
    }
}

namespace Calbelia.Pen.Export
{
    public enum ImageExportFormats
    {
        /// <summary>
        /// Numbering starts at 1, so default(ImageExportFormats) is 0, which matches no named
        /// member.
        /// </summary>
        Jpeg                    = 1,
        Gif                     = 2,
        Emf                     = 3,
        Bmp                     = 4,
        Tiff                    = 5,
        Png                     = 6
    }

    public enum ImageResolutionEnum
    {
        /// <summary>
        /// Each value is the resolution number itself, so (int)Medium gives 150.
        /// </summary>
        ExtraLow            = 72,
        Low                 = 100,
        Medium              = 150,
        High                = 300
    }

}

namespace Calbelia.Pen.Synchronizer
{
    public enum AutoPowerOffEnum
    {
        Disabled            = 0,
        /// <summary>
        /// Each value is the name's number times 60: Thirty is 30 × 60 = 1800.
        /// </summary>
        Thirty              = 1800,
        Sixty               = 3600
    }

    /// <summary>
    /// This enum shares its name with Calbelia.Pen.Organizer.FileNamingMode, so code that uses both
    /// namespaces must qualify it.
    /// </summary>
    public enum FileNamingMode
    {
        PageAndDate = 0,
        Subject = 1,
        SubjectAndPage = 2,
        SubjectAndDate = 3,
        UntitledAndDate = 4,
    }

    public enum HideMsgStatus
    {
        None = 0,
        Some = 1,
        All = 2
    }
}

namespace Calbelia.Pen.Organizer
{
    /// <summary>
    /// This enum uses the same values 0 to 4 as Synchronizer.FileNamingMode. A numeric cast between
    /// them compiles without error but changes meaning: Subject (1) becomes
    /// DocNameAndPageAndUngroupDate.
    /// </summary>
    public enum FileNamingMode
    {
        DocNameAndPage = 0,
        DocNameAndPageAndUngroupDate = 1,
        DocNameAndUngroupDateAndPage = 2,
        PageAndDocName = 3,
        PageAndDocNameAndUngroupDate = 4
    }



}
