/*
 * Defines an abstract base for handwriting recognition engines. Subclasses supply the engine
 * primitives: start and stop, single-field ICR recognition, cursive recognition and training. The
 * base class walks a Page's areas and drives those primitives. RecognizeIcrFields reads character
 * size and text type from page and area custom attributes, converts the page's ISO language, and
 * picks one of two RecognizeIcrField overloads depending on whether a box and line grid can be
 * computed. RecognizeCursiveHandwriting handles only the first Drawing area. Train maps specially
 * named Text areas to characters, feeds each layer's strokes as a sample, then saves the training
 * and records the date in Configuration.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.Runtime.InteropServices;
using Calbelia.Diagnostics.Traces;
using Calbelia.Pen.HandwritingRecognition.Utilities;
using Calbelia.Pen.HandwrittenData.Business;
using Convert = Calbelia.Pen.HandwritingRecognition.Utilities.Convert;

namespace Calbelia.Pen.HandwritingRecognition
{
    /// <summary>
    /// Base for an engine adapter. The page-level methods are virtual, so a subclass can replace
    /// them while the protected abstract primitives stay the extension points they call.
    /// </summary>
    public abstract class RecognizerAdapter
    {

        #region Attributes

        #region Constants

        protected const Int32 ScaleFactor = 8;
        /// <summary>
        /// Strokes are passed with an area-relative origin of (0,0) rather than the area's position
        /// on the page; Train(Page) passes the same origin as literal zeros.
        /// </summary>
        protected const Int32 AreaOriginXCoordInAnotoDots = 0;
        protected const Int32 AreaOriginYCoordInAnotoDots = 0;

        #region Character Filter

        /// <summary>
        /// Bit values combined into CharFilter members; lower-case (2) is part of neither member,
        /// so no shown filter admits lower-case letters.
        /// </summary>
        private const Byte FlagsDigits = 1;
        private const Byte FlagsLowerCaseLetters = 2;
        private const Byte FlagsUpperCaseLetters = 4;
        private const Byte FlagsSymbols = 8;

        #endregion Character Filter

        #endregion Constants

        /// <summary>
        /// Upper is 1 | 4 | 8 = 13 (digits, upper-case letters and symbols) and DigitsOnly is 1;
        /// GetCharFilter chooses between them.
        /// </summary>
        protected enum CharFilter : byte
        {
            Upper = FlagsDigits | FlagsUpperCaseLetters | FlagsSymbols,
            DigitsOnly = FlagsDigits
        }

        /// <summary>
        /// Only read here, through IsRunning; the base class never changes it.
        /// </summary>
        protected bool m_isRunning = false;
        /// <summary>
        /// Set by Train(Page) after a successful pass and never reset to false by it, so it
        /// latches.
        /// </summary>
        protected bool m_isTrained = false;

        /// <summary>
        /// Filled from Configuration.Language by the constructor; the page-level methods in this
        /// class use the page's ISO language instead of this field.
        /// </summary>
        protected LanguageType m_language = LanguageType.None;

        #endregion Attributes

        #region Constructors

        protected RecognizerAdapter()
        {
            m_language = Configuration.Language;
        }

        #endregion Constructors

        #region Properties

        public bool IsRunning
        {
            get { return m_isRunning; }
        }

        public abstract string Id
        {
            get;
        }

        public abstract string Version
        {
            get;
        }

        #endregion Properties

        #region Public methods

        #region Abstract members

        public abstract bool StartEngine();

        public abstract void StopEngine();

        /// <summary>
        /// Grid variant: nbBoxes and nbLines are the character boxes across and text lines down,
        /// which RecognizeIcrFields derives from the area size divided by the character size.
        /// </summary>
        protected abstract string RecognizeIcrField(
            Stroke[] strokes,
            Int32 width,
            Int32 height,
            Int32 left,
            Int32 top,
            int nbBoxes,
            int nbLines,
            CharFilter filter,
    LanguageType language);

        /// <summary>
        /// Free-form variant, used when neither the area nor the page gives a nonzero character
        /// width and height.
        /// </summary>
        protected abstract string RecognizeIcrField(
    Stroke[] strokes,
    Int32 width,
    Int32 height,
    Int32 left,
    Int32 top,
    CharFilter filter,
LanguageType language);

        /// <summary>
        /// Gates RecognizeCursiveHandwriting(Page); when false, that method returns false without
        /// touching any area.
        /// </summary>
        public abstract bool HandlesCursiveHandwriting
        {
            get;
        }

        /// <summary>
        /// Receives a segment that the caller has already cleared or newly created, and returns the
        /// text through recognizedText; the bool becomes the result of
        /// RecognizeCursiveHandwriting(Page).
        /// </summary>
        protected abstract bool RecognizeCursiveHandwriting(
            Stroke[] strokes,
            Int32 width,
            Int32 height,
            Int32 left,
            Int32 top,
            Page.OrientationType orientation,
            LanguageType language,
            RecognitionSegment areaSegment,
            out string recognizedText);

        public abstract LanguageType Language
        {
            get;
            set;
        }

        public abstract bool IsTrainable
        {
            get;
        }

        public abstract bool IsTrained(LanguageType language);

        public abstract DateTime GetLastTrained(LanguageType language);

        public abstract void DisableTraining(LanguageType language);

        /// <summary>
        /// Called by Train(Page) only when at least one sample trained; its return value becomes
        /// the overall result.
        /// </summary>
        protected abstract bool SaveTraining(LanguageType language);

        /// <summary>
        /// Trains one character from one layer's strokes; Train(Page) passes the area size with
        /// origin 0,0.
        /// </summary>
        protected abstract bool Train(
            Stroke[] strokes,
            Char charToTrain,
            Int32 width,
            Int32 height,
            Int32 left,
            Int32 top);

        #endregion Abstract members

        #region Virtual members

        /// <summary>
        /// Recognizes every ICR area on the page and stores the text under
        /// "calbelia_recognition_result". It also marks the area as no longer needing recognition,
        /// even when the language is unknown and the result is empty.
        /// </summary>
        public virtual void RecognizeIcrFields(Page page)
        {
            LanguageType iso;
            Single charWidth;
            Single charHeight;
            Single localCharWidth;
            Single localCharHeight;
            String res;
            CharFilter charFilter;
            // Page-level sizes are the fallback for areas that set none; 0 means the size is
            // absent or could not be parsed.
            GetCharSize(page.CustomAttributes, out charWidth, out charHeight);

            foreach (Area area in page.Areas)
            {
                // Drawing and other area types are left to RecognizeCursiveHandwriting or ignored.
                if (area.GetEnumType() == Area.AreaType.Text)
                {
                    GetCharSize(area.CustomAttributes, out localCharWidth, out localCharHeight);
                    // Width and height fall back separately, so an area can take its width from
                    // its own attributes and its height from the page.
                    if (localCharWidth == 0)
                    {
                        localCharWidth = charWidth;
                    }
                    if (localCharHeight == 0)
                    {
                        localCharHeight = charHeight;
                    }

                    charFilter = GetCharFilter(area.CustomAttributes);

                    // An unrecognized ISO language yields None. The area then gets an empty
                    // result and no engine call.
                    iso = Convert.ConvertFromIsoToLanguageType(page.EditableDocumentInformation.IsoLanguage);

                    if (iso != LanguageType.None)
                    {
                        // Grid mode needs both sizes nonzero; if the page also lacks a size, the
                        // free-form overload runs.
                        if (localCharWidth != 0 && localCharHeight != 0)
                        {
                            // Example: an area 400 wide with a char width of 48 gives 400 / 48 =
                            // 8.33, which rounds to 8 boxes. Math.Round rounds halves to even, so
                            // 2.5 gives 2. A field narrower than half a character rounds to 0 and
                            // is raised to 1.
                            Int32 boxNumber = (Int32)Math.Max(1, Math.Round(area.Bounds.Width / localCharWidth, 0));
                            Int32 lineNumber = (Int32)Math.Max(1, Math.Round(area.Bounds.Height / localCharHeight, 0));
                            res = this.RecognizeIcrField(
                                page.GetAreaStrokes(area.Name),
                                area.Bounds.Width,
                                area.Bounds.Height,
                                AreaOriginXCoordInAnotoDots,
                                AreaOriginYCoordInAnotoDots,
                                boxNumber,
                                lineNumber,
                                charFilter, iso);
                        }
                        else
                        {
                            res = this.RecognizeIcrField(
                                page.GetAreaStrokes(area.Name),
                                area.Bounds.Width,
                                area.Bounds.Height,
                                AreaOriginXCoordInAnotoDots,
                                AreaOriginYCoordInAnotoDots,
                                charFilter, iso);
                        }
                    }
                    else
                    {
                        res = String.Empty;
                    }
                    // Written even when empty, so any earlier result for the area is overwritten.
                    area.CustomAttributes["calbelia_recognition_result"] = res;

                    // Stores the string "False".
                    area.CustomAttributes["calbelia_recognition_needed"] = (false).ToString();
                }
            }
        }

        /// <summary>
        /// Both char-width and char-height must be present. A missing key, or a parse failure of
        /// either value, returns 0 for both and logs the key that failed. Parsing uses "." as the
        /// decimal separator with no group separator, so "12.5" reads as 12.5 whatever the machine
        /// locale is.
        /// </summary>
        private void GetCharSize(Hashtable customAttributes, out Single width, out Single height)
        {
            // InvariantCulture is read-only, so it is cloned before its NumberFormat is changed.
            CultureInfo def = (CultureInfo)CultureInfo.InvariantCulture.Clone();
            NumberFormatInfo nfi = def.NumberFormat;
            nfi.NumberDecimalSeparator = ".";
            nfi.NumberGroupSeparator = String.Empty;
            def.NumberFormat = nfi;

            if (customAttributes.Contains("char-width") && customAttributes.Contains("char-height"))
            {
                try
                {
                    width = System.Convert.ToSingle(customAttributes["char-width"], def);
                    // Nested so the log names whichever key failed; a bad height also discards a
                    // width that parsed correctly.
                    try
                    {
                        height = System.Convert.ToSingle(customAttributes["char-height"], def);
                    }
                    catch (Exception ex)
                    {
                        SharedTrace.Error("Could not read custom attribute '{0}': {1}", "char-height", ex.Message);
                        width = height = 0;
                    }
                }
                catch (Exception ex)
                {
                    SharedTrace.Error("Could not read custom attribute '{0}': {1}", "char-width", ex.Message);
                    width = height = 0;
                }
            }
            else
            {
                width = height = 0;
            }

        }

        /// <summary>
        /// Only the exact, case-sensitive value "digit" gives DigitsOnly. A missing key, a null
        /// value, any other string or a non-string value (whose cast throws and is logged) all give
        /// Upper.
        /// </summary>
        private CharFilter GetCharFilter(Hashtable customAttributes)
        {
            CharFilter res = CharFilter.Upper;
            String type = "upper";

            if (customAttributes.Contains("text-type"))
            {
                try
                {
                    type = (String)customAttributes["text-type"];
                }
                catch (Exception ex)
                {
                    SharedTrace.Error("Could not read custom attribute '{0}': {1}", "text-type", ex.Message);
                }
            }


            switch (type)
            {
                case "digit":
                    res = CharFilter.DigitsOnly;
                    break;
                case "upper":
                default:
                    res = CharFilter.Upper;
                    break;
            }
            return res;
        }

        /// <summary>
        /// Runs only when the engine handles cursive and Configuration.RecognizePageContent is set;
        /// otherwise it returns false and changes nothing. Returns the engine's result for the
        /// first Drawing area, or false when the language is unknown or the page has no Drawing
        /// area.
        /// </summary>
        public virtual Boolean RecognizeCursiveHandwriting(Page page)
        {
            Boolean result = false;
            if (this.HandlesCursiveHandwriting && Configuration.RecognizePageContent)
            {
                String res;
                LanguageType iso;
                foreach (Area area in page.Areas)
                {
                    if (area.GetEnumType() == Area.AreaType.Drawing)
                    {
                        res = String.Empty;
                        iso = Convert.ConvertFromIsoToLanguageType(page.EditableDocumentInformation.IsoLanguage);
                        // The segment is reset before the language check, so an unknown language
                        // leaves it empty rather than holding an older recognition.
                        if (area.Segment != null)
                        {
                            area.Segment.Clear();
                        }
                        else
                        {
                            area.Segment = new RecognitionSegment();
                        }
                        if (iso != LanguageType.None)
                        {
                            result = this.RecognizeCursiveHandwriting(
                                page.GetAreaStrokes(area.Name),
                                area.Bounds.Width,
                                area.Bounds.Height,
                                AreaOriginXCoordInAnotoDots,
                                AreaOriginYCoordInAnotoDots,
                                page.EditableDocumentInformation.Orientation,
                                iso,
                                area.Segment,
                                out res);
                        }
                        else
                        {
                            res = String.Empty;
                        }

                        // As in RecognizeIcrFields, the result and the "False" needed-flag are
                        // written even when recognition was skipped.
                        area.CustomAttributes["calbelia_recognition_result"] = res;
                        area.CustomAttributes["calbelia_recognition_needed"] = (false).ToString();
                        // Stops after the first Drawing area; later Drawing areas keep their old
                        // attributes and segments.
                        break;
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Only Text areas whose names GetCharCode maps to a character are used, and each layer of
        /// such an area is one training sample. The return value is true only when some sample
        /// trained and SaveTraining then succeeded.
        /// </summary>
        public virtual Boolean Train(Page page)
        {
            Boolean res = false;
            LanguageType iso = Convert.ConvertFromIsoToLanguageType(page.EditableDocumentInformation.IsoLanguage);
            if (iso != LanguageType.None)
            {
                Char charCode;
                foreach (Area area in page.Areas)
                {
                    if (area.GetEnumType() == Area.AreaType.Text)
                    {
                        charCode = GetCharCode(area.Name);
                        if (charCode != '\0')
                        {
                            foreach (Layer layer in area.Layers)
                            {
                                // GetRange selects the layer's strokes from page.Strokes by first
                                // index and count, and ToArray(typeof(Stroke)) turns them into the
                                // Stroke[] the engine expects.
                                if (this.Train(
                                        (Stroke[])page.Strokes.GetRange(layer.FirstStrokeIndex, layer.StrokesCount).ToArray(typeof(Stroke)),
                                        charCode,
                                        area.Bounds.Width,
                                        area.Bounds.Height,
                                        0,
                                        0))
                                {
                                    res = true;
                                }
                            }
                        }
                    }
                }

                // One successful sample is enough to save; a failed save makes the whole call
                // report false.
                if (res)
                {
                    res = this.SaveTraining(iso);
                }
            }

            // Latching: a later failed pass does not clear a previous success.
            if (!m_isTrained)
            {
                m_isTrained = res;
            }
            // With an unknown language, res stays false, so ResetLastTrained is called with
            // LanguageType.None.
            if (res)
            {
                // DateTime.Now records local time.
                Configuration.SetLastTrained(iso, DateTime.Now);
            }
            else
            {
                Configuration.ResetLastTrained(iso);
            }
            return res;
        }

        /// <summary>
        /// Maps a training area name to its character. The icrt1_ and icrt2_ prefixes map to the
        /// same character, so "icrt2_seven" gives '7' just like "icrt1_seven". The covered
        /// characters are A–Z, digits written as words, ASCII punctuation, some accented upper-case
        /// letters, ß, £ and €. Matching is exact and case-sensitive, and any other name returns
        /// '\0', which Train(Page) skips.
        /// </summary>
        private Char GetCharCode(String name)
        {
            Char res = '\0';
            switch (name)
            {
                case "icrt1_a":
                case "icrt2_a":
                    res = 'A';
                    break;
                case "icrt1_b":
                case "icrt2_b":
                    res = 'B';
                    break;
                case "icrt1_c":
                case "icrt2_c":
                    res = 'C';
                    break;
                case "icrt1_d":
                case "icrt2_d":
                    res = 'D';
                    break;
                case "icrt1_e":
                case "icrt2_e":
                    res = 'E';
                    break;
                case "icrt1_f":
                case "icrt2_f":
                    res = 'F';
                    break;
                case "icrt1_g":
                case "icrt2_g":
                    res = 'G';
                    break;
                case "icrt1_h":
                case "icrt2_h":
                    res = 'H';
                    break;
                case "icrt1_i":
                case "icrt2_i":
                    res = 'I';
                    break;
                case "icrt1_j":
                case "icrt2_j":
                    res = 'J';
                    break;
                case "icrt1_k":
                case "icrt2_k":
                    res = 'K';
                    break;
                case "icrt1_l":
                case "icrt2_l":
                    res = 'L';
                    break;
                case "icrt1_m":
                case "icrt2_m":
                    res = 'M';
                    break;
                case "icrt1_n":
                case "icrt2_n":
                    res = 'N';
                    break;
                case "icrt1_o":
                case "icrt2_o":
                    res = 'O';
                    break;
                case "icrt1_p":
                case "icrt2_p":
                    res = 'P';
                    break;
                case "icrt1_q":
                case "icrt2_q":
                    res = 'Q';
                    break;
                case "icrt1_r":
                case "icrt2_r":
                    res = 'R';
                    break;
                case "icrt1_s":
                case "icrt2_s":
                    res = 'S';
                    break;
                case "icrt1_t":
                case "icrt2_t":
                    res = 'T';
                    break;
                case "icrt1_u":
                case "icrt2_u":
                    res = 'U';
                    break;
                case "icrt1_v":
                case "icrt2_v":
                    res = 'V';
                    break;
                case "icrt1_w":
                case "icrt2_w":
                    res = 'W';
                    break;
                case "icrt1_x":
                case "icrt2_x":
                    res = 'X';
                    break;
                case "icrt1_y":
                case "icrt2_y":
                    res = 'Y';
                    break;
                case "icrt1_z":
                case "icrt2_z":
                    res = 'Z';
                    break;
                case "icrt1_zero":
                case "icrt2_zero":
                    res = '0';
                    break;
                case "icrt1_one":
                case "icrt2_one":
                    res = '1';
                    break;
                case "icrt1_two":
                case "icrt2_two":
                    res = '2';
                    break;
                case "icrt1_three":
                case "icrt2_three":
                    res = '3';
                    break;
                case "icrt1_four":
                case "icrt2_four":
                    res = '4';
                    break;
                case "icrt1_five":
                case "icrt2_five":
                    res = '5';
                    break;
                case "icrt1_six":
                case "icrt2_six":
                    res = '6';
                    break;
                case "icrt1_seven":
                case "icrt2_seven":
                    res = '7';
                    break;
                case "icrt1_eight":
                case "icrt2_eight":
                    res = '8';
                    break;
                case "icrt1_nine":
                case "icrt2_nine":
                    res = '9';
                    break;
                case "icrt1_exclam":
                case "icrt2_exclam":
                    res = '!';
                    break;
                case "icrt1_quotat":
                case "icrt2_quotat":
                    res = '"';
                    break;
                case "icrt1_number":
                case "icrt2_number":
                    res = '#';
                    break;
                case "icrt1_dollar":
                case "icrt2_dollar":
                    res = '$';
                    break;
                case "icrt1_percent":
                case "icrt2_percent":
                    res = '%';
                    break;
                case "icrt1_ampersan":
                case "icrt2_ampersan":
                    res = '&';
                    break;
                case "icrt1_apostr":
                case "icrt2_apostr":
                    res = '\'';
                    break;
                case "icrt1_lparenth":
                case "icrt2_lparenth":
                    res = '(';
                    break;
                case "icrt1_rparenth":
                case "icrt2_rparenth":
                    res = ')';
                    break;
                case "icrt1_asterisk":
                case "icrt2_asterisk":
                    res = '*';
                    break;
                case "icrt1_plus":
                case "icrt2_plus":
                    res = '+';
                    break;
                case "icrt1_comma":
                case "icrt2_comma":
                    res = ',';
                    break;
                case "icrt1_minus":
                case "icrt2_minus":
                    res = '-';
                    break;
                case "icrt1_stop":
                case "icrt2_stop":
                    res = '.';
                    break;
                case "icrt1_solidus":
                case "icrt2_solidus":
                    res = '/';
                    break;
                case "icrt1_colon":
                case "icrt2_colon":
                    res = ':';
                    break;
                case "icrt1_semicol":
                case "icrt2_semicol":
                    res = ';';
                    break;
                case "icrt1_lessthan":
                case "icrt2_lessthan":
                    res = '<';
                    break;
                case "icrt1_equals":
                case "icrt2_equals":
                    res = '=';
                    break;
                case "icrt1_gterthan":
                case "icrt2_gterthan":
                    res = '>';
                    break;
                case "icrt1_question":
                case "icrt2_question":
                    res = '?';
                    break;
                case "icrt1_commerat":
                case "icrt2_commerat":
                    res = '@';
                    break;
                case "icrt1_lowline":
                case "icrt2_lowline":
                    res = '_';
                    break;
                case "icrt1_pound":
                case "icrt2_pound":
                    res = '£';
                    break;
                case "icrt1_euro":
                case "icrt2_euro":
                    res = '€';
                    break;
                case "icrt1_adiaeres":
                case "icrt2_adiaeres":
                    res = 'Ä';
                    break;
                case "icrt1_odiaeres":
                case "icrt2_odiaeres":
                    res = 'Ö';
                    break;
                case "icrt1_udiaeres":
                case "icrt2_udiaeres":
                    res = 'Ü';
                    break;
                case "icrt1_ss":
                case "icrt2_ss":
                    res = 'ß';
                    break;
                case "icrt1_agrave":
                case "icrt2_agrave":
                    res = 'À';
                    break;
                case "icrt1_acircum":
                case "icrt2_acircum":
                    res = 'Â';
                    break;
                case "icrt1_ccedilla":
                case "icrt2_ccedilla":
                    res = 'Ç';
                    break;
                case "icrt1_egrave":
                case "icrt2_egrave":
                    res = 'È';
                    break;
                case "icrt1_eacute":
                case "icrt2_eacute":
                    res = 'É';
                    break;
                case "icrt1_ecircum":
                case "icrt2_ecircum":
                    res = 'Ê';
                    break;
                case "icrt1_ediaeres":
                case "icrt2_ediaeres":
                    res = 'Ë';
                    break;
                case "icrt1_icircum":
                case "icrt2_icircum":
                    res = 'Î';
                    break;
                case "icrt1_idiaeres":
                case "icrt2_idiaeres":
                    res = 'Ï';
                    break;
                case "icrt1_ocircum":
                case "icrt2_ocircum":
                    res = 'Ô';
                    break;
                case "icrt1_oe":
                case "icrt2_oe":
                    res = 'Œ';
                    break;
                case "icrt1_ugrave":
                case "icrt2_ugrave":
                    res = 'Ù';
                    break;
            }
            return res;
        }

        #endregion Virtual members

        #endregion Public methods

        #region Internal Methods

        #region Accessors for Internal Members

        /// <summary>
        /// Lazily creates one LogTrace at Warning level, shared by all adapters. A subclass can
        /// assign the protected SharedTraceLog before first use, and that instance is then returned
        /// instead.
        /// </summary>
        protected static LogTrace SharedTrace
        {
            get
            {
                if (SharedTraceLog == null)
                    SharedTraceLog = new LogTrace(TraceLevel.Warning);
                return SharedTraceLog;
            }
        }

        protected static LogTrace SharedTraceLog = null;

        #endregion “Accessors for Internal Members”

        #endregion "Internal methods"
    }
}
