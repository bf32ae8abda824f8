/*
 * Serves the configuration UI's localized strings and images from one ResourceStack, built over
 * the executing assembly in the static constructor. Every named getter and each page size helper
 * looks up a fixed key in the stack's base table on every access, while Manager hands out the
 * stack itself. GetString and GetAction translate between ActionType values and their labels, so a
 * label picked from a list can be mapped back to its action. Close disposes the shared stack and
 * belongs at program exit, after the last lookup.
 */
using System;
using System.Reflection;
using System.Resources;
using System.Drawing;
using System.Windows.Forms;
using Calbelia.Configuration.Registry;
using Calbelia.Resources;
using Calbelia.Pen.Rules;
using Calbelia.Pen.HandwritingRecognition;

namespace Calbelia.Pen.SoftwareConfiguration.Utilities
{
	#region  ResourceManager also contains Resources static interface
	/// <summary>
	/// ResourceManager contains all the strings used by Configuration UIs
	/// </summary>
    public class Resources 
	{
                #region Statics

                /// <summary>
                /// Create a ResourceStack for this program
                /// </summary>
                static Resources()
                {
                    // The static constructor runs once, before the first use of any static member,
                    // so every getter below finds m_stack set; an exception here becomes a
                    // TypeInitializationException on that access and on every later one.
                    m_stack = new ResourceStack(Assembly.GetExecutingAssembly(), false);
                }
               
                /// <summary>
                /// Have to dispose resources when the program exits
                /// </summary>
                public static void Close()
                {
                    // Dispose leaves m_stack pointing at the same object, so Manager and Base keep
                    // returning it afterwards, and a second Close calls Dispose on it again.
                    m_stack.Dispose();
                }

                #endregion
                /// <summary>
                /// The resource stack
                /// </summary>
                private static ResourceStack m_stack;
               
                /// <summary>
                /// The stack of resources
                /// </summary>
                public static IResourceTable Manager
                {
                    get
                    {
                        // Returns the whole stack typed as its IResourceTable interface, whereas
                        // every named getter in this class reads only BaseTable from it.
                        return m_stack;
                    }
                }
                
                #region Strings

                /// <summary>
                /// The base table of resources
                /// </summary>
                public static IResourceTable Base
                {
                    get
                    {
                        // BaseTable is read from the stack on every call, and each getter below
                        // goes through here, so this class caches nothing.
                        return m_stack.BaseTable;
                    }
                }

        /// <summary>
        /// A string.
        /// </summary>
        public static string StringCloseDialogNotAllowText
        {
            get
            {
                // This is the text of a message whose caption is the next property; the two come
                // from separate keys, so a translation must supply both.
                return Base.GetString("CloseDialogNotAllowText");
            }
        }
        /// <summary>
        /// A string.
        /// </summary>
        public static string StringCloseDialogNotAllowCaption
        {
            get
            {
                return Base.GetString("CloseDialogNotAllowCaption");
            }
        }


        /// <summary>
        /// A string.
        /// </summary>
        public static string StringFileTab
        {
            get
            {
                // Each tab caption's key is the property name without its String prefix, so
                // StringFileTab reads FileTab; keep that pairing when adding a tab.
                return Base.GetString("FileTab");
            }
        }


        /// <summary>
        /// A string.
        /// </summary>
        public static string StringEditTab
        {
            get
            {
                return Base.GetString("EditTab");
            }
        }


        /// <summary>
        /// A string.
        /// </summary>
        public static string StringHandwrittenRecognitionTab
        {
            get
            {
                return Base.GetString("HandwrittenRecognitionTab");
            }
        }


        /// <summary>
        /// A string.
        /// </summary>
        public static string StringExportTab
        {
            get
            {
                return Base.GetString("ExportTab");
            }
        }


        /// <summary>
        /// A string.
        /// </summary>
        public static string StringRulesTab
        {
            get
            {
                return Base.GetString("RulesTab");
            }
        }


        /// <summary>
        /// A string.
        /// </summary>
        public static string StringShortcutTab
        {
            get
            {
                return Base.GetString("ShortcutTab");
            }
        }


        /// <summary>
        /// A string.
        /// </summary>
        public static string StringAboutTab
        {
            get
            {
                return Base.GetString("AboutTab");
            }
        }


        /// <summary>
        /// A image.
        /// </summary>
        public static System.Drawing.Image ImageOnePage
        {
            get
            {
                // Image keys, unlike string keys, are file names with the .png extension; the four
                // keys cover one or two pages, each with and without the filmstrip.
                return Base.GetImage("config_screen_1page.png");
            }
        }


        /// <summary>
        /// A image.
        /// </summary>
        public static System.Drawing.Image ImageTwoPages
        {
            get
            {
                return Base.GetImage("config_screen_2page.png");
            }
        }

        /// <summary>
        /// A image.
        /// </summary>
        public static System.Drawing.Image ImageOnePageFilmstrip
        {
            get
            {
                // The plus sign is part of the key itself, so the resource name must match it
                // exactly.
                return Base.GetImage("config_screen_1page+film.png");
            }
        }


        /// <summary>
        /// A image.
        /// </summary>
        public static System.Drawing.Image ImageTwoPagesFilmstrip
        {
            get
            {
                return Base.GetImage("config_screen_2page+film.png");
            }
        }


        /// <summary>
        /// A string.
        /// </summary>
        public static string StringMoreColor
        {
            get
            {
                return Base.GetString("MoreColor");
            }
        }

        /// <summary>
        /// A string.
        /// </summary>
        public static string StringStorePenDocumentFolderSelectionLabel
        {
            get
            {
                // This is a second folder caption, separate from StringFolderSelectionLabel, which
                // FolderSelectionControl sets by default; a caller that wants this one assigns it
                // through LabelText.
                return Base.GetString("StorePenDocumentFolderSelectionLabel");
            }
        }

        /// <summary>
        /// A string.
        /// </summary>
        public static string StringSample
        {
            get
            {
                // ComboBoxWithText writes this, a space and the selected item's Sample into its
                // label: if this returns L and Sample is S, the label reads "L S". With nothing
                // selected the label is emptied instead.
                return Base.GetString("Sample");
            } 

        }

        /// <summary>
        /// Gets the page size name.
        /// </summary>
        public static string GetPageSizeName(string enumName)
        {
            // The key is the prefix followed by enumName, so "A4" looks up SizeNameA4; a null
            // enumName concatenates as empty, giving the bare SizeName key.
            return Base.GetString("SizeName" + enumName);
        }

        /// <summary>
        /// Gets the page size metric.
        /// </summary>
        public static string GetPageSizeMetric(string enumName)
        {
            // This uses the same scheme with the SizeMetric prefix, so each page size needs three
            // keys, one per helper, all ending in the same enum name.
            return Base.GetString("SizeMetric" + enumName);
        }

        /// <summary>
        /// Gets the page size inch
        /// </summary>
        /// <param name="enumName">Name of the inch.</param>
        public static string GetPageSizeInch(string enumName)
        {
            // For example, "Letter" gives SizeInchLetter; the three helpers differ only in their
            // prefix.
            return Base.GetString("SizeInch" + enumName);
        }

        /// <summary>
        /// A string.
        /// </summary>
        public static string StringUnknown
        {
            get
            {
                // This is read by key like the others; GetAction never uses it, so unmatched text
                // maps to NoAction rather than to this label.
                return Base.GetString("Unknown");
            }
        }


        /// <summary>
        /// A string.
        /// </summary>
        public static string StringImageResolution72
        {
            get
            {
                // The resolution value is part of both the key and the property name, so a new
                // resolution needs its own key and property, not a parameter as the page size
                // helpers take.
                return Base.GetString("ImageResolution72");
            }
        }


        /// <summary>
        /// A string.
        /// </summary>
        public static string StringImageResolution100
        {
            get
            {
                return Base.GetString("ImageResolution100");
            }
        }


        /// <summary>
        /// A string.
        /// </summary>
        public static string StringImageResolution150
        {
            get
            {
                return Base.GetString("ImageResolution150");
            }
        }


        /// <summary>
        /// A string.
        /// </summary>
        public static string StringImageResolution300
        {
            get
            {
                return Base.GetString("ImageResolution300");
            }
        }


        /// <summary>
        /// A string.
        /// </summary>
        public static string StringImageFormatBmp
        {
            get
            {
                // Each image format label has its own key; no helper builds these keys from a
                // format name.
                return Base.GetString("ImageFormatBmp");
            }
        }


        /// <summary>
        /// A string.
        /// </summary>
        public static string StringImageFormatEmf
        {
            get
            {
                return Base.GetString("ImageFormatEmf");
            }
        }


        /// <summary>
        /// A string.
        /// </summary>
        public static string StringImageFormatGif
        {
            get
            {
                return Base.GetString("ImageFormatGif");
            }
        }


        /// <summary>
        /// A string.
        /// </summary>
        public static string StringImageFormatJpeg
        {
            get
            {
                return Base.GetString("ImageFormatJpeg");
            }
        }


        /// <summary>
        /// A string.
        /// </summary>
        public static string StringImageFormatPng
        {
            get
            {
                return Base.GetString("ImageFormatPng");
            }
        }


        /// <summary>
        /// A string.
        /// </summary>
        public static string StringImageFormatTiff
        {
            get
            {
                return Base.GetString("ImageFormatTiff");
            }
        }


        /// <summary>
        /// A string.
        /// </summary>
        public static string StringExportImageResetConfirmation
        {
            get
            {
                // This is text only: a message box also needs a caption from another key, as
                // RulesView does with StringConfirmation for its own reset question.
                return Base.GetString("ExportImageResetConfirmation");
            }
        }


        /// <summary>
        /// A string.
        /// </summary>
        public static string StringFolderSelectionLabel
        {
            get
            {
                // FolderSelectionControl sets this as its caption in its constructor and copies
                // the caption into the folder dialog's Description at each click, so a LabelText
                // set later replaces both.
                return Base.GetString("FolderSelectionLabel");
            }
        }


        /// <summary>
        /// A string.
        /// </summary>
        public static string StringOpenAsANewEmail
        {
            get
            {
                // The action labels from here through StringNoAction feed GetString and GetAction;
                // changing one label's text in the resources changes what GetAction accepts for
                // that action.
                return Base.GetString("OpenAsANewEmail");
            }
        }


        /// <summary>
        /// A string.
        /// </summary>
        public static string StringOpenAsANewCalendarEntry
        {
            get
            {
                return Base.GetString("OpenAsANewCalendarEntry");
            }
        }


        /// <summary>
        /// A string.
        /// </summary>
        public static string StringOpenAsANewToDoEntry
        {
            get
            {
                return Base.GetString("OpenAsANewToDoEntry");
            }
        }


        /// <summary>
        /// A string.
        /// </summary>
        public static string StringOpenAsANewWordDocument
        {
            get
            {
                return Base.GetString("OpenAsANewWordDocument");
            }
        }


        /// <summary>
        /// A string.
        /// </summary>
        public static string StringOpenAsANewPostItNote
        {
            get
            {
                return Base.GetString("OpenAsANewPostItNote");
            }
        }


        /// <summary>
        /// A string.
        /// </summary>
        public static string StringOpenAsANewOneNoteDocument
        {
            get
            {
                return Base.GetString("OpenAsANewOneNoteDocument");
            }
        }


        /// <summary>
        /// A string.
        /// </summary>
        public static string StringOpenAsANewJournalDocument
        {
            get
            {
                return Base.GetString("OpenAsANewJournalDocument");
            }
        }


        /// <summary>
        /// A string.
        /// </summary>
        public static string StringSaveContentAsAIoDocument
        {
            get
            {
                return Base.GetString("SaveContentAsAIoDocument");
            }
        }


        /// <summary>
        /// A string.
        /// </summary>
        public static string StringSaveContentAsAImage
        {
            get
            {
                // This is also the Description of the folder dialog that RulesView opens when a
                // kind's action becomes this one and its rule has no parameters, so the dialog and
                // the action list show the same words.
                return Base.GetString("SaveContentAsAImage");
            }
        }


        /// <summary>
        /// A string.
        /// </summary>
        public static string StringSaveContentAsWordDocument
        {
            get
            {
                return Base.GetString("SaveContentAsWordDocument");
            }
        }


        /// <summary>
        /// A string.
        /// </summary>
        public static string StringNoAction
        {
            get
            {
                // GetString returns this for ActionType.NoAction, and GetAction returns NoAction
                // both for this text and for any text that matches no label.
                return Base.GetString("NoAction");
            }
        }


        /// <summary>
        /// A string.
        /// </summary>
        public static string StringConvertToText
        {
            get
            {
                return Base.GetString("ConvertToText");
            }
        }


        /// <summary>
        /// A string.
        /// </summary>
        public static string StringEmailRulesDescription
        {
            get
            {
                return Base.GetString("EmailRulesDescription");
            }
        }


        /// <summary>
        /// A string.
        /// </summary>
        public static string StringNoteRulesDescription
        {
            get
            {
                return Base.GetString("NoteRulesDescription");
            }
        }


        /// <summary>
        /// A string.
        /// </summary>
        public static string StringToDoEntryRulesDescription
        {
            get
            {
                return Base.GetString("ToDoEntryRulesDescription");
            }
        }


        /// <summary>
        /// A string.
        /// </summary>
        public static string StringCalendarEntryRulesDescription
        {
            get
            {
                return Base.GetString("CalendarEntryRulesDescription");
            }
        }


        /// <summary>
        /// A string.
        /// </summary>
        public static string StringPostItNoteRulesDescription
        {
            get
            {
                return Base.GetString("PostItNoteRulesDescription");
            }
        }


        /// <summary>
        /// A string.
        /// </summary>
        public static string StringNoneRulesDescription
        {
            get
            {
                return Base.GetString("NoneRulesDescription");
            }
        }


        /// <summary>
        /// A string.
        /// </summary>
        public static string StringCustomRulesDescription
        {
            get
            {
                return Base.GetString("CustomRulesDescription");
            }
        }


        /// <summary>
        /// A string.
        /// </summary>
        public static string StringDrawingRulesDescription
        {
            get
            {
                return Base.GetString("DrawingRulesDescription");
            }
        }

        /// <summary>
        /// This is the description for the All kind, which RulesView's Rules getter also treats
        /// apart from the others by reading m_settings.All instead of calling GetAction.
        /// </summary>
        public static string StringAllRulesDescription
        {
            get
            {
                return Base.GetString("AllRulesDescription");
            }
        }

        /// <summary>
        /// RulesView shows this, with StringConfirmation as the caption, in a Yes/No box whose
        /// default button is No; only Yes restores the default rules.
        /// </summary>
        public static string StringRulesResetConfirmation
        {
            get
            {
                return Base.GetString("RulesResetConfirmation");
            }
        }

        /// <summary>
        /// Gets the localized action.
        /// </summary>
        /// <param name="action">The action.</param>
        public static string GetString(ActionType action)
        {
            // Each label must be unique, since GetAction maps back by comparing the same strings.
            string retVal = String.Empty;
            // Each case reads its label through the base table at call time, so the result follows
            // the table rather than any value captured earlier.
            switch (action)
            {
                case ActionType.OpenAsANewEmail:
                    retVal = StringOpenAsANewEmail;
                    break;
                case ActionType.OpenAsANewToDoEntry:
                    retVal = StringOpenAsANewToDoEntry;
                    break;
                case ActionType.OpenAsANewCalendarEntry:
                    retVal = StringOpenAsANewCalendarEntry;
                    break;
                case ActionType.OpenAsANewWordDocument:
                    retVal = StringOpenAsANewWordDocument;
                    break;
                case ActionType.OpenAsANewPostItNote:
                    retVal = StringOpenAsANewPostItNote;
                    break;
                case ActionType.OpenAsANewOneNoteDocument:
                    retVal = StringOpenAsANewOneNoteDocument;
                    break;
                case ActionType.OpenAsANewJournalDocument:
                    retVal = StringOpenAsANewJournalDocument;
                    break;
                case ActionType.SaveContentAsWordDocument:
                    retVal = StringSaveContentAsWordDocument;
                    break;
                case ActionType.SaveContentAsAImage:
                    retVal = StringSaveContentAsAImage;
                    break;
                case ActionType.SaveContentAsAIoDocument:
                    retVal = StringSaveContentAsAIoDocument;
                    break;
                case ActionType.ConvertToText:
                    retVal = StringConvertToText;
                    break;
                case ActionType.NoAction:
                    retVal = StringNoAction;
                    break;
                // Any ActionType without a case, including an integer cast to the enum, leaves
                // retVal as String.Empty.
                default:
                    break;
            }
            return retVal;
        }


        /// <summary>
        /// Gets the action by a localized string.
        /// </summary>
        /// <param name="localizedAction">The localized action.</param>
        public static ActionType GetAction(string localizedAction)
        {
            // Unmatched or null input yields NoAction.
            ActionType retVal = ActionType.NoAction;
            // The == operator compares string contents ordinally and case-sensitively, so text
            // that differs from a label only in case or spacing falls through to NoAction.
            if (localizedAction == StringOpenAsANewEmail)
            {
                // Branches run top to bottom and stop at the first equal label, so if two labels
                // held the same text, the earlier action would be returned for both.
                retVal = ActionType.OpenAsANewEmail;
            }
            else if (localizedAction == StringOpenAsANewToDoEntry)
            {
                retVal = ActionType.OpenAsANewToDoEntry;
            }
            else if (localizedAction == StringOpenAsANewCalendarEntry)
            {
                retVal = ActionType.OpenAsANewCalendarEntry;
            }
            else if (localizedAction == StringOpenAsANewWordDocument)
            {
                retVal = ActionType.OpenAsANewWordDocument;
            }
            else if (localizedAction == StringOpenAsANewPostItNote)
            {
                retVal = ActionType.OpenAsANewPostItNote;
            }
            else if (localizedAction == StringOpenAsANewOneNoteDocument)
            {
                retVal = ActionType.OpenAsANewOneNoteDocument;
            }
            else if (localizedAction == StringOpenAsANewJournalDocument)
            {
                retVal = ActionType.OpenAsANewJournalDocument;
            }
            else if (localizedAction == StringSaveContentAsWordDocument)
            {
                retVal = ActionType.SaveContentAsWordDocument;
            }
            else if (localizedAction == StringSaveContentAsAImage)
            {
                retVal = ActionType.SaveContentAsAImage;
            }
            else if (localizedAction == StringSaveContentAsAIoDocument)
            {
                retVal = ActionType.SaveContentAsAIoDocument;
            }
            else if (localizedAction == StringConvertToText)
            {
                retVal = ActionType.ConvertToText;
            }
            else if (localizedAction == StringNoAction)
            {
                // This sets the same value as the default, so matching this label and matching
                // none give the same result.
                retVal = ActionType.NoAction;
            }
            // A miss reaches this point only after all twelve labels have been read from the
            // table.
            return retVal;
        }

        /// <summary>
        /// A string.
        /// </summary>
        public static string StringConfirmTrainingDisabling
        {
            get
            {
                return Base.GetString("ConfirmTrainingDisabling");
            }
        }
        /// <summary>
        /// A string.
        /// </summary>
        public static string StringConfirmation
        {
            get
            {
                // RulesView uses this as the caption of its reset question, whose text is
                // StringRulesResetConfirmation.
                return Base.GetString("Confirmation");
            }
        }
        /// <summary>
        /// A string.
        /// </summary>
        public static string StringYes
        {
            get
            {
                // Yes and No are plain labels looked up by key; nothing in this class ties them to
                // DialogResult values.
                return Base.GetString("Yes");
            }
        }
        /// <summary>
        /// A string.
        /// </summary>
        public static string StringNo
        {
            get
            {
                return Base.GetString("No");
            }
        }


        /// <summary>
        /// A string.
        /// </summary>
        public static string StringRemoveShortcutConfirmation
        {
            get
            {
                // This is the text of a question; unlike the Unauthorized and Duplicate messages
                // below, it has no caption property of its own.
                return Base.GetString("RemoveShortcutConfirmation");
            }
        }


        /// <summary>
        /// A string.
        /// </summary>
        public static string StringUnauthorizedShortcut
        {
            get
            {
                // The text and caption of this message, and of the duplicate one below, sit under
                // separate keys, the caption's ending in Caption.
                return Base.GetString("UnauthorizedShortcut");
            }
        }


        /// <summary>
        /// A string.
        /// </summary>
        public static string StringUnauthorizedShortcutCaption
        {
            get
            {
                return Base.GetString("UnauthorizedShortcutCaption");
            }
        }


        /// <summary>
        /// A string.
        /// </summary>
        public static string StringDuplicateShortcut
        {
            get
            {
                return Base.GetString("DuplicateShortcut");
            }
        }


        /// <summary>
        /// A string.
        /// </summary>
        public static string StringDuplicateShortcutCaption
        {
            get
            {
                return Base.GetString("DuplicateShortcutCaption");
            }
        }


        /// <summary>
        /// A string.
        /// </summary>
        public static string StringStepNumber
        {
            get
            {
                // This is read as plain text; any step number to be inserted is for the caller to
                // add, since this getter takes no parameter.
                return Base.GetString("StepNumber");
            }
        }

        /// <summary>
        /// Next step 
        /// </summary>
        public static string StringButtonNextNext
        {
            get
            {
                // This key and the next keep the String prefix, unlike the other string keys here,
                // so each key equals its property name and the resources must hold
                // StringButtonNextNext and StringButtonNextClose.
                return Base.GetString("StringButtonNextNext");
            }
        }

        /// <summary>
        /// Last step 
        /// </summary>
        public static string StringButtonNextClose
        {
            get
            {
                return Base.GetString("StringButtonNextClose");
            }
        }

        /// <summary>
        /// A string for the product registration link
        /// </summary>
        public static string StringProductRegistrationLink
        {
            get
            {
                return Base.GetString("ProductRegistrationLink");
            }
        }

        #endregion
		/// <summary>
		/// Every member is static, so an instance carries no state; the static constructor has
		/// already run by the time this constructor finishes.
		/// </summary>
		public Resources()
		{
		}
	}
	#endregion
}
