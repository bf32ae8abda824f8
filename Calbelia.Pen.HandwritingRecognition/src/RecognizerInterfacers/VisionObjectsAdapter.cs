/*
 * Connects a handwriting recognition engine, reached through one VoRecognizer instance in m_vo, to
 * the RecognizerAdapter base class for boxed character fields, cursive text and per-user training.
 * The boxed-field, cursive and page-training paths each first set the recognizer's context
 * (language plus handwriting style). They call AttachResources only when the recognizer reports
 * that the resources for that context are not yet loaded. AttachResources loads resource files
 * from ResourceDirLongName, plus a per-user adaptation file under local application data that
 * SaveTraining writes and that IsTrained, GetLastTrained and DisableTraining inspect. Cursive
 * recognition rotates strokes to the page orientation, splits them into lines with the engine's
 * line extractor, and builds a tree of RecognitionSegment objects per line. StartEngine must
 * succeed before RecognizeIcrField, which checks IsRunning as a precondition.
 */
#region Using directives

using System;
using System.Collections;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Reflection;
using Calbelia.Collections;
using Calbelia.Diagnostics;
using Calbelia.Diagnostics.DesignByContract;
using Calbelia.Pen.HandwrittenData.Business;
using Calbelia.Pen.HandwrittenData.Persistence;
using Calbelia.Pen.HandwritingRecognition.VisionObjectsWrapper;

#endregion

namespace Calbelia.Pen.HandwritingRecognition.RecognizerInterfacers
{
    using Conversion = Calbelia.Pen.HandwritingRecognition.Utilities.Convert;

    /// <summary>
    /// Provides an adapter for hooking the Vision Objects ICR engine to ioSoftware.
    /// </summary>
    public sealed class VisionObjectsAdapter: RecognizerAdapter
    {
        #region Constants

        /// <summary>
        /// Text ICR engine Id.
        /// </summary>
        /// <value>"VisionObjects"</value>
        public const string EngineId = "VisionObjects";

        /// <summary>
        /// Extension where the resource files are stored.
        /// </summary>
        private const string ResourceFileExtension = ".res";

        /// <summary>
        /// A format string for composing the short filename of the file that is the adaptation resource,
        /// to be used in conjunction with <see cref="GetAdaptationResourceShortFileName"/>.
        /// </summary>
        private const string AdaptationResourceShortFileNameFormat = "{0}-hk-isolated-upper+digit+symbol.res";

        /// <summary>
        /// Version information file name.
        /// </summary>
        private const string DllFileName = "VoHRCore.dll";

        #endregion

        #region Public static methods

        /// <summary>
        /// Static pass-through to VoRecognizer.Close; it acts on the VoRecognizer type rather than
        /// on this instance's m_vo.
        /// </summary>
        public static void Close()
        {
            VoRecognizer.Close();
        }
        #endregion

        #region Public properties

        /// <summary>
        /// Always the EngineId constant, whatever the engine state.
        /// </summary>
        public override string Id
        {
            get
            {
                return EngineId;
            }
        }

        /// <summary>
        /// Reads the file version of the engine DLL on each get; no value is cached.
        /// </summary>
        public override string Version
        {
            get
            {
                FileVersionInfo versionInfo;

                string strVersion;
                // GetVersionInfo is given a bare file name, so it is resolved against the
                // process's current directory; when the file is not found there, the exception is
                // swallowed and the version is an empty string rather than an error.
                try
                {
                    // Get Version information
                    versionInfo = FileVersionInfo.GetVersionInfo(DllFileName);
                    strVersion = versionInfo.FileVersion;
                }
                catch 
                {
                    strVersion = string.Empty;
                }


                return strVersion;
            }
        }

        #endregion

        #region Public methods

        /// <summary>
        /// Records the result of Construct in m_isRunning, so IsRunning is false when construction
        /// fails. RecognizeIcrField requires IsRunning, so this must be called first.
        /// </summary>
        public override bool StartEngine()
        {
            m_isRunning = m_vo.Construct();

            return IsRunning;
        }

        #endregion

        #region Private methods

        /// <summary>
        /// Attaches the resources for the current style of m_vo in the given language, stopping at
        /// the first failure, logging it and returning false. Callers set the context with
        /// SetContext beforehand, because the style is read back from the recognizer rather than
        /// passed in. A style not handled by the switch attaches nothing and returns true.
        /// </summary>
        private bool AttachResources(LanguageType language)
        {
            string resourceFileName;
            string resourceFilePath;
            string[] resourceShortFileNames;

            // For each language, we have one subdirectory in the ResourceDirLongName folder.
            string languageSubDir = Conversion.ConvertFromLanguageTypeToIso(language) + "\\";

            // Each branch attaches the same base files from the language subdirectory, each
            // expected at ResourceDirLongName + ISO language + "\" + short file name. The branches
            // then differ in what they add: an optional adaptation file, an adaptation file that
            // is created when missing, or a user lexicon.
            switch (m_vo.GetCurrentStyle())
            {
            case VoRecognizer.HandwritingStyleType.Icr:
                resourceShortFileNames = GetResourceShortFileNames(VoRecognizer.HandwritingStyleType.Icr, language);
                foreach (string resourceShortFileName in resourceShortFileNames)
                {
                    // A missing base file is an error here, unlike the adaptation file below. If
                    // ResourceDirLongName pointed at a directory that does not exist, this check
                    // is where it shows up.
                    resourceFilePath = ResourceDirLongName + languageSubDir + resourceShortFileName;

                    if (!File.Exists(resourceFilePath))
                    {
                        SharedTrace.Error("File '{0}' does not exist.", resourceFilePath);
                        return false;
                    }

                    bool success = m_vo.AttachResource(resourceFilePath);
                    if (!success)
                    {
                        SharedTrace.Error("AttachResource('{0}') failed.", resourceFilePath);
                        return false;
                    }
                }

                // The per-user adaptation file is optional for plain recognition. It is only
                // attached when it exists, and then through AttachAdaptationResource, not
                // AttachResource. Its absence is not an error.
                resourceFileName = GetAdaptationResourceLongFileName(language);
                if (File.Exists(resourceFileName) && !m_vo.AttachAdaptationResource(resourceFileName))
                {
                    SharedTrace.Error("AttachResource('{0}') failed.", resourceFileName);
                    return false;
                }

                // The alphabet subset is selected here once. RecognizeIcrField selects it again
                // through SelectCharacterSet for every field, according to the filter.
                if (!m_vo.SelectLanguageAlphabetSubset(ConvertFromLanguageTypeToVo(language)))
                {
                    SharedTrace.Error("SelectLanguageAlphabetSubset('{0}') failed.", language);
                    return false;
                }

                break;

            // Training context used by Train(Page). It needs an adaptation resource attached to
            // record samples into.
            case VoRecognizer.HandwritingStyleType.IcrAdaptation:
                resourceShortFileNames = GetResourceShortFileNames(m_vo.GetCurrentStyle(), language);
                foreach (string resourceShortFileName in resourceShortFileNames)
                {
                    resourceFilePath = ResourceDirLongName + languageSubDir + resourceShortFileName;

                    if (!File.Exists(resourceFilePath))
                    {
                        SharedTrace.Error("File '{0}' does not exist.", resourceFilePath);
                        return false;
                    }

                    bool success = m_vo.AttachResource(resourceFilePath);
                    if (!success)
                    {
                        SharedTrace.Error("AttachResource('{0}') failed.", resourceFilePath);
                        return false;
                    }
                }

                // An existing adaptation file is attached as a normal resource so that new samples
                // add to earlier training. When there is none, CreateAndAttachHKResource supplies
                // a new one, so training can start from scratch.
                resourceFileName = GetAdaptationResourceLongFileName(language);
                if (File.Exists(resourceFileName))
                {
                    if (!m_vo.AttachResource(resourceFileName))
                    {
                        SharedTrace.Error("AttachResource('{0}') failed.", resourceFileName);
                        return false;
                    }
                }
                else if (!m_vo.CreateAndAttachHKResource())
                {
                    SharedTrace.Error("CreateAndAttachHKResource() failed.");
                    return false;
                }

                break;

            // Cursive recognition needs three base files per language, listed by
            // GetResourceShortFileNames, and then the optional user lexicon.
            case VoRecognizer.HandwritingStyleType.CursiveHwr:

                resourceShortFileNames = GetResourceShortFileNames(m_vo.GetCurrentStyle(), language);
                foreach (string resourceShortFileName in resourceShortFileNames)
                {
                    resourceFilePath = ResourceDirLongName + languageSubDir + resourceShortFileName;
                    if (!File.Exists(resourceFilePath))
                    {
                        SharedTrace.Error("File '{0}' does not exist.", resourceFilePath);
                        return false;
                    }

                    bool success = m_vo.AttachResource(resourceFilePath);
                    if (!success)
                    {
                        SharedTrace.Error("AttachResource('{0}') failed.", resourceFilePath);
                        return false;
                    }
                }

                // CreateAndAttachUserLexiconResource returns true when the dictionary is disabled
                // or empty, so this only fails when the lexicon could not be built or attached.
                if (!CreateAndAttachUserLexiconResource())
                {
                    SharedTrace.Error("CreateAndAttachUserLexiconResource() failed.");
                    return false;
                }
                break;
            }

            // Reached after a handled style succeeds, or immediately for a style the switch does
            // not list.
            return true;
        }

        /// <summary>
        /// Returns the name of each Vision Objects resource file required to run a specified handwriting
        /// recognition mode, for a given language.
        /// </summary>
        /// <param name="handwritingStyle">Handwriting recognition mode.</param>
        /// <param name="language">Language for which we want the list.</param>
        /// <returns>A string array containing the names of the required resource files.</returns>
        private string[] GetResourceShortFileNames(VoRecognizer.HandwritingStyleType handwritingStyle, LanguageType language)
        {
            // Starts empty, so an unlisted handwriting style yields no files and AttachResources'
            // loop attaches nothing.
            string[] resourceFileNames = new string[] { };
            switch (language)
            {
            case LanguageType.English:
            // The default label shares the English branch, so any language not listed below gets
            // the English files.
            default:
                switch (handwritingStyle)
                {
                case VoRecognizer.HandwritingStyleType.Icr:
                    resourceFileNames = new string[]
                    {
                        "en-ak-isolated.calbelia.res"
                    };
                    break;
                case VoRecognizer.HandwritingStyleType.CursiveHwr:
                    resourceFileNames = new string[]
                    {
                        "en-ak-cursive.res",
                        "en-lk-ool.res",
                        "en-lk-lex.res"
                    };
                    break;
                case VoRecognizer.HandwritingStyleType.IcrAdaptation:
                    resourceFileNames = new string[]
                    {
                        "en-ak-isolated.calbelia.res"
                    };
                    break;
                }
                break;
            case LanguageType.French:
                switch (handwritingStyle)
                {
                case VoRecognizer.HandwritingStyleType.Icr:
                    resourceFileNames = new string[]
                    {
                        "fr-ak-isolated.calbelia.res"
                    };
                    break;
                case VoRecognizer.HandwritingStyleType.CursiveHwr:
                    resourceFileNames = new string[]
                    {
                        "fr-ak-cursive.res",
                        "fr-lk-ool.res",
                        "fr-lk-lex.res"
                    };
                    break;
                case VoRecognizer.HandwritingStyleType.IcrAdaptation:
                    resourceFileNames = new string[]
                    {
                        "fr-ak-isolated.calbelia.res"
                    };
                    break;
                }
                break;
            case LanguageType.German:
                switch (handwritingStyle)
                {
                case VoRecognizer.HandwritingStyleType.Icr:
                    resourceFileNames = new string[]
                    {
                        "de-ak-isolated.calbelia.res"
                    };
                    break;
                case VoRecognizer.HandwritingStyleType.CursiveHwr:
                    resourceFileNames = new string[]
                    {
                        "de-ak-cursive.res",
                        "de-lk-ool.res",
                        "de-lk-lex.res"
                    };
                    break;
                case VoRecognizer.HandwritingStyleType.IcrAdaptation:
                    resourceFileNames = new string[]
                    {
                        "de-ak-isolated.calbelia.res"
                    };
                    break;
                }
                break;
            }
            return resourceFileNames;
        }

        /// <summary>
        /// Releases the engine through Destruct and clears m_isRunning. A later recognition must be
        /// preceded by StartEngine again, or RecognizeIcrField's precondition fails.
        /// </summary>
        public override void StopEngine()
        {
            m_vo.Destruct();
            m_isRunning = false;
        }

        /// <summary>
        /// Recomputed on every call: the "vores" folder beside the executing assembly, or the SDK's
        /// Res folder named by the VoSdk environment variable when that folder is missing.
        /// </summary>
        private string ResourceDirLongName
        {
            get
            {
                // CodeBase is a file URI; going through Uri.LocalPath turns it into a local path
                // before taking its directory.
                Uri codeBaseUri = new Uri(Assembly.GetExecutingAssembly().CodeBase);
                string resourceDirName = Path.GetDirectoryName(codeBaseUri.LocalPath) + "\\vores\\";

                // Falls back to the resource folder of the engine SDK when the local one is missing.
                if (!Directory.Exists(resourceDirName))
                {
                    SharedTrace.Warning(string.Format("Directory '{0}' does not exist.", resourceDirName));

                    // When the variable is unset, the missing local directory is still returned.
                    // The failure then surfaces as "does not exist" errors in AttachResources.
                    string envVarName = "VoSdk";
                    string envVarValue = System.Environment.GetEnvironmentVariable(envVarName);
                    if (null != envVarValue)
                    {
                        // $(VoSdk)/Res/
                        resourceDirName = envVarValue + @"\Res\";
                    }
                }
                // Always ends with a backslash, because callers append the language subdirectory
                // and file name by plain concatenation.
                return resourceDirName;
            }
        }

        /// <summary>
        /// Recognizes a row of nbBoxes character boxes, one recognition unit per box that holds
        /// strokes. Inner empty boxes become engine spaces, leading empty boxes become literal
        /// spaces, and trailing empty boxes are dropped. The result is the leading spaces followed
        /// by the engine's text. It is empty when there are no strokes, when resources cannot be
        /// attached, or when the filter is not supported.
        /// </summary>
        protected override string RecognizeIcrField(Stroke[] strokes, int width, int height, int left, int top, int nbBoxes, int nbLines, CharFilter filter, LanguageType language)
        {
            string result = string.Empty;

            // Contract check: calling this before a successful StartEngine is a precondition
            // violation, not an empty result.
            Check.Require.IsTrue(IsRunning);

            if (strokes.Length > 0)
            {
                // Groups strokes by box before touching the engine. Strokes whose average x falls
                // outside the field are dropped by SortStrokesByIcrBox.
                ArrayList[] boxedStrokes = SortStrokesByIcrBox(strokes, width, height, left, top, nbBoxes);

                // Every call switches the recognizer to the isolated-character context for this
                // language. Resources are only attached when they are not already loaded for that
                // context, so repeated fields do not reload files.
                m_vo.SetContext(ConvertFromLanguageTypeToVo(language), VoRecognizer.HandwritingStyleType.Icr);
                bool status = m_vo.AreResourcesLoadedForCurrentContext();
                if (!status)
                {
                    status = AttachResources(language);
                }

                // SelectCharacterSet restricts the alphabet to the filter. An unsupported filter
                // makes it return false, and the whole field then comes back empty.
                if (status && SelectCharacterSet(filter, language))
                {
                    // First pass: find the first and last boxes holding strokes. For example,
                    // boxes [empty, A, empty, B, empty] give startMarginIndex 1 and endMarginIndex
                    // 3.
                    int startMarginIndex = -1;
                    int endMarginIndex = -1;
                    int i = 0;
                    foreach (ArrayList oneIcrFieldBoxStrokes in boxedStrokes)
                    {
                        if (null != oneIcrFieldBoxStrokes)
                        {
                            if (-1 == startMarginIndex)
                            {
                                startMarginIndex = i;
                            }
                            endMarginIndex = i;
                        }
                        i++;
                    }

                    // Second pass over the same array. Continuing the example: box 0 adds " " to
                    // result, box 1 feeds strokes, box 2 calls AddSpace, box 3 feeds strokes, then
                    // i becomes 4, exceeds endMarginIndex and stops, so box 4 is ignored.
                    i = 0;
                    foreach (ArrayList oneIcrFieldBoxStrokes in boxedStrokes)
                    {
                        if (null != oneIcrFieldBoxStrokes)
                        {
                            // Tells the engine where this box sits. For example, width 300,
                            // nbBoxes 10 and i 4 give x 120, y 0 and box width 30, with height
                            // split over nbLines. Integer division truncates each value.
                            m_vo.SetHandwritingContextProperty(width * i / nbBoxes, 0, width / nbBoxes, height / nbLines);

                            // Each non-empty box opens its own recognition unit, and all of its
                            // strokes are added to that unit.
                            int id = m_vo.StartRecognitionUnit();

                            foreach (Stroke stroke in oneIcrFieldBoxStrokes)
                            {
                                float[] xArray = new float[stroke.Points.Length];
                                float[] yArray = new float[stroke.Points.Length];
                                for (int j = 0; j < stroke.Points.Length; ++j)
                                {
                                    xArray[j] = stroke.Points[j].X;
                                    yArray[j] = stroke.Points[j].Y;
                                }

                                // A failed stroke is logged and skipped; recognition of the field
                                // still goes ahead with the remaining strokes.
                                bool success = m_vo.AddStroke(xArray, yArray);
                                if (!success)
                                {
                                    SharedTrace.Error("AddStroke() failed.");
                                }
                            }
                        }
                        else if (i > startMarginIndex)
                        {
                            // An empty box between written boxes is sent to the engine as a space,
                            // so it appears inside the recognized text.
                            int nbChars = m_vo.AddSpace();
                        }
                        else
                        {
                            // Empty boxes before the first written one never reach the engine.
                            // They are kept as literal leading spaces in result, which preserves
                            // the field's left alignment.
                            result += " ";
                        }

                        i++;
                        // Stops after the last written box. When every stroke fell outside the
                        // field, both margins stay -1: box 0 is then treated as an inner space and
                        // the loop stops immediately.
                        if (i > endMarginIndex)
                        {
                            break;
                        }
                    }

                    // One recognition call covers all units and spaces queued above, and its text
                    // is appended after any leading spaces.
                    result += m_vo.RecognizeAndGetResult();
                }
            }

            return result;
        }

        /// <summary>
        /// Returns an array with one slot per box. A slot stays null when no stroke lands in it,
        /// and the caller relies on null to tell empty boxes apart.
        /// </summary>
        private ArrayList[] SortStrokesByIcrBox(Stroke[] strokes, int width, int height, int left, int top, int nbBoxes)
        {
            ArrayList[] boxedStrokes = new ArrayList[nbBoxes];
            foreach (Stroke stroke in strokes)
            {
                float xAverage = 0;
                foreach (PointF aPoint in stroke.Points)
                {
                    xAverage += aPoint.X;
                }
                // Each stroke is assigned by the mean x of its points, so a stroke spilling into a
                // neighbouring box still goes to the box holding most of its horizontal mass.
                xAverage /= stroke.Points.Length;

                // Rounds the mean, then scales it to a box number with integer division. For
                // example, mean 145.6 with nbBoxes 10 and width 300 gives 146 * 10 / 300 = 4.
                int boxIndex = Convert.ToInt32(xAverage) * nbBoxes / width;
                // Strokes mapping before the first box or past the last one are silently
                // discarded.
                if (boxIndex >= 0 && boxIndex < nbBoxes)
                {
                    if (null == boxedStrokes[boxIndex])
                    {
                        boxedStrokes[boxIndex] = new ArrayList(4);
                    }
                    boxedStrokes[boxIndex].Add(stroke);
                }
            }
            return boxedStrokes;
        }

        /// <summary>
        /// Maps the field filter onto an engine alphabet subset. Only DigitsOnly and Upper are
        /// handled; any other filter returns false without calling the engine.
        /// </summary>
        private bool SelectCharacterSet(CharFilter filter, LanguageType language)
        {
            bool success = false;

            switch (filter)
            {
            case CharFilter.DigitsOnly:
                success = m_vo.SelectDigitAlphabetSubset();
                if (!success)
                {
                    SharedTrace.Error("SelectDigitAlphabetSubset() failed.");
                }
                break;

            case CharFilter.Upper:
                success = m_vo.SelectLanguageAlphabetSubset(ConvertFromLanguageTypeToVo(language));
                if (!success)
                {
                    SharedTrace.Error("SelectLanguageAlphabetSubset() failed.");
                }
                break;
            }

            return success;
        }

        protected override string RecognizeIcrField(Stroke[] strokes, int width, int height, int left, int top, CharFilter filter, LanguageType language)
        {
            string result = string.Empty;

            return result;
        }

        public override bool HandlesCursiveHandwriting
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// Recognizes a series of strokes containing cursive handwriting, in a ioSoftware Writing Pad.
        /// </summary>
        /// <param name="strokes">The strokes to be processed by the recognition engine.</param>
        /// <param name="width">Width of the rectangular area to which the segmentation belongs (usually the dimensions
        /// of a page).</param>
        /// <param name="height">Height of the rectangular area to which the segmentation belongs.</param>
        /// <param name="left">X coordinate of the rectangular area to which the segmentation belongs.</param>
        /// <param name="top">Y coordinate of the rectangular area to which the segmentation belongs.</param>
        /// <param name="orientation">Writing orientation.</param>
        /// <param name="language">Language of the strokes.</param>
        /// <param name="areaSegment">The overall segmentation, with the last stroke and point index fields setup.
        /// No content, no segments.</param>
        /// <param name="recognizedText">Recognition text result.</param>
        protected override bool RecognizeCursiveHandwriting(Stroke[] strokes, int width, int height, int left, int top, Page.OrientationType orientation, LanguageType language, RecognitionSegment areaSegment, out string recognizedText)
        {
            // Results build up in recognizedText and in areaSegment's sub-segments. A failure part
            // way through returns false, but the lines already added to areaSegment stay there.
            recognizedText = string.Empty;

            bool success = false;

            if (strokes.Length > 0)
            {
                // Default value of area segment but will be modified
                // by extract line later 
                areaSegment.LastStrokeIndex = strokes.Length - 1;
                // Placeholder span covering every stroke; the line segments added below give the
                // real ranges.
                areaSegment.LastPointIndex = strokes[strokes.Length - 1].Points.Length;

                // Switches to the cursive context and attaches the cursive resources and user
                // lexicon only when the engine reports they are not loaded.
                m_vo.SetContext(ConvertFromLanguageTypeToVo(language), VoRecognizer.HandwritingStyleType.CursiveHwr);
                bool status = m_vo.AreResourcesLoadedForCurrentContext();
                if (!status)
                {
                    status = AttachResources(language);
                }

                if (status)
                {
                    // At Angle_0 the original array is used as is. Otherwise the strokes are
                    // rotated into new copies, so the caller's strokes are never modified.
                    Stroke[] rotatedStrokes = strokes;

                    if (Page.OrientationType.Angle_0 != orientation)
                    {
                        int[, ] rotationMatrix;
                        int[] translationVector;

                        // Width and height are those of the whole area, because the translation
                        // moves the rotated points back into positive coordinates.
                        CalculateCoordinateTransformation(width, height, orientation, out rotationMatrix, out translationVector);
                        rotatedStrokes = RotateStrokes(strokes,
                            rotationMatrix,
                            translationVector);
                    }


                    StrokeRange[] lineStrokeRanges;
                    // If mulitlined submit strokes to VO separately
                    success = ExtractLines(rotatedStrokes, 
                        out lineStrokeRanges);

                    // With zero extracted lines, success stays true and the text stays empty.
                    if (success)
                    {
                        foreach (StrokeRange lineStrokeRange in lineStrokeRanges)
                        {
                            // StrokeRange bounds are inclusive, hence LastIndex + 1. Strokes are
                            // fed in index order, one line at a time.
                            for (int iStroke = lineStrokeRange.FirstIndex; iStroke < lineStrokeRange.LastIndex + 1; iStroke++)
                            {
                                float[] xArray = new float[rotatedStrokes[iStroke].Points.Length];
                                float[] yArray = new float[rotatedStrokes[iStroke].Points.Length];
                                for (int j = 0; j < xArray.Length; ++j)
                                {
                                    xArray[j] = rotatedStrokes[iStroke].Points[j].X;
                                    yArray[j] = rotatedStrokes[iStroke].Points[j].Y;
                                }

                                success = m_vo.AddStroke(xArray, yArray);
                                if (!success)
                                {
                                    SharedTrace.Error("AddStroke() failed.");
                                    break;
                                }
                            }
                            if (!success)
                            {
                                break;
                            }

                            // Fixed room for 128 character results per line. Every slot is
                            // initialised with a zero Count, a candidate array of
                            // RecognitionCandidate.MaxNumber entries and empty text, so the engine
                            // call below receives fully allocated structures to fill.
                            VoRecognizer.ResultUnitType[] lineCharactersResult = new VoRecognizer.ResultUnitType[128];
                            for (int i = 0; i < lineCharactersResult.Length; i++)
                            {
                                lineCharactersResult[i].Count = 0;
                                lineCharactersResult[i].FirstStrokeIndex = lineStrokeRange.FirstIndex;
                                lineCharactersResult[i].FirstPointIndex = 0;
                                lineCharactersResult[i].LastStrokeIndex = lineStrokeRange.FirstIndex;
                                lineCharactersResult[i].LastPointIndex = 0;
                                lineCharactersResult[i].Candidates = new VoRecognizer.CandidateType[RecognitionCandidate.MaxNumber];
                                for (int j = 0; j < lineCharactersResult[i].Candidates.Length; j++)
                                {
                                    lineCharactersResult[i].Candidates[j].pText = string.Empty;
                                    lineCharactersResult[i].Candidates[j].Score = 0.0f;
                                }
                            }

                            // Holds the whole-line result, prepared the same way as the character
                            // slots.
                            VoRecognizer.ResultUnitType lineResult = new VoRecognizer.ResultUnitType();
                            lineResult.Count = 0;
                            lineResult.FirstStrokeIndex = lineStrokeRange.FirstIndex;
                            lineResult.FirstPointIndex = 0;
                            lineResult.LastStrokeIndex = lineStrokeRange.FirstIndex;
                            lineResult.LastPointIndex = 0;
                            lineResult.Candidates = new VoRecognizer.CandidateType[RecognitionCandidate.MaxNumber];
                            for (int i = 0; i < lineResult.Candidates.Length; i++)
                            {
                                lineResult.Candidates[i].pText = string.Empty;
                                lineResult.Candidates[i].Score = 0.0f;
                            }

                            // Recognizes the strokes added for this line. The engine fills
                            // lineResult with line candidates and lineCharactersResult with
                            // per-character candidates.
                            success = m_vo.RecognizeLineAndGetResult(lineResult, lineCharactersResult);
                            if (!success)
                            {
                                SharedTrace.Error("RecognizeLineAndGetResult() failed.");
                                break;
                            }

                            // Lines are joined with single spaces, using each line's first
                            // candidate; for example "hello" then "world" gives "hello world".
                            if (recognizedText == string.Empty)
                            {
                                recognizedText = lineResult.Candidates[0].pText;
                            }
                            else
                            {
                                recognizedText = recognizedText + " " + lineResult.Candidates[0].pText;
                            }

                            RecognitionSegment lineSegment = new RecognitionSegment();
                            lineSegment.FirstStrokeIndex = lineStrokeRange.FirstIndex;
                            lineSegment.FirstPointIndex = 0;
                            lineSegment.LastStrokeIndex = lineStrokeRange.LastIndex;
                            // Point counts are read from the unrotated strokes; RotateStrokes
                            // keeps the same number of points per stroke, so the value matches the
                            // rotated strokes too.
                            lineSegment.LastPointIndex = strokes[lineStrokeRange.LastIndex].Points.Length;
                            lineSegment.Candidates.Add(new RecognitionCandidate(lineResult.Candidates[0].pText, lineResult.Candidates[0].Score));

                            // Character slots are read in order until the first one with no
                            // candidates, which marks the end of the filled results.
                            for (int i = 0; i < lineCharactersResult.Length; i++)
                            {
                                if (lineCharactersResult[i].Count <= 0)
                                {
                                    break;
                                }

                                RecognitionSegment characterSegment = new RecognitionSegment();
                                characterSegment.FirstStrokeIndex = lineCharactersResult[i].FirstStrokeIndex;
                                characterSegment.FirstPointIndex = lineCharactersResult[i].FirstPointIndex;
                                characterSegment.LastStrokeIndex = lineCharactersResult[i].LastStrokeIndex;
                                characterSegment.LastPointIndex = lineCharactersResult[i].LastPointIndex;
                                for (int j = 0; j < lineCharactersResult[i].Count; j++)
                                {
                                    RecognitionCandidate candidate = new RecognitionCandidate(lineCharactersResult[i].Candidates[j].pText, lineCharactersResult[i].Candidates[j].Score);
                                    characterSegment.Candidates.Add(candidate);
                                }

                                lineSegment.SubSegments.Add(characterSegment);
                            }

                            // The line segment, holding its character sub-segments, is attached to
                            // the area only after the line was fully recognized.
                            areaSegment.SubSegments.Add(lineSegment);
                        }
                    }
                }
            }

            return success;
        }

        /// <summary>
        /// Produces a 2x2 integer rotation matrix and translation vector such that x' = m00*x +
        /// m01*y + t0 and y' = m10*x + m11*y + t1, as RotateStrokes applies them.
        /// </summary>
        private void CalculateCoordinateTransformation(int width, int height, Page.OrientationType orientation, out int[,] rotationMatrix, out int [] translationVector)
        {
            switch (orientation)
            {
            case Page.OrientationType.Angle_0:
                rotationMatrix = new int[, ] {{1, 0}, {0, 1}};
                translationVector = new int[] {0, 0};
                break;

            case Page.OrientationType.Angle_90:
                // Gives x' = y and y' = width - x. For example, with width 1000 the point (200,
                // 50) maps to (50, 800).
                rotationMatrix = new int[, ] {{0, 1}, {-1, 0}};
                translationVector = new int[] {0, width};
                break;

            case Page.OrientationType.Angle_180:
                // Mirrors both axes within the area: (x, y) becomes (width - x, height - y).
                rotationMatrix = new int[, ] {{-1, 0}, {0, -1}};
                translationVector = new int[] {width, height};
                break;

            case Page.OrientationType.Angle_270:
                // Gives x' = height - y and y' = x. For example, with height 1400 the point (200,
                // 50) maps to (1350, 200).
                rotationMatrix = new int[, ] {{0, -1}, {1, 0}};
                translationVector = new int[] {height, 0};
                break;

            // Any orientation not listed falls back to the identity, leaving strokes unchanged.
            default:
                rotationMatrix = new int[, ] {{1, 0}, {0, 1}};
                translationVector = new int[] {0, 0};
                break;
            }
        }

        /// <summary>
        /// Applies the rotation, then the translation, to copies of the strokes; the strokes passed
        /// in are left as they are.
        /// </summary>
        private Stroke[] RotateStrokes(Stroke[] strokes, int[,] rotationMatrix, int[] translationVector)
        {
            Stroke[] rotatedStrokes = new Stroke[strokes.Length];
            for (int i = 0; i < strokes.Length; i++)
            {
                Stroke stroke = strokes[i];
                PointF[] points = new PointF[stroke.Points.Length];
                for (int j = 0; j < points.Length; j++)
                {
                    PointF point = stroke.Points[j];
                    points[j].X = rotationMatrix[0, 0] * point.X + rotationMatrix[0, 1] * point.Y + translationVector[0];
                    points[j].Y = rotationMatrix[1, 0] * point.X + rotationMatrix[1, 1] * point.Y + translationVector[1];
                }
                // A new Stroke keeps the original's id, forces, timing, color and width, with only
                // the transformed points changed.
                rotatedStrokes[i] = new Stroke(stroke.StrokeID, points, stroke.Forces, stroke.StartS, stroke.StartMS, stroke.Duration, stroke.Color, stroke.Width);
            }
            return rotatedStrokes;
        }

        /// <summary>
        /// Splits strokes into text lines with the engine's line extractor. It returns an empty
        /// array and false when the extractor cannot be created or any later step fails.
        /// </summary>
        private bool ExtractLines(Stroke[] strokes, out StrokeRange[] lineStrokeRanges)
        {
            lineStrokeRanges = new StrokeRange[] { };

            // The extractor is separate from the recognition units. Once created, it is destroyed
            // on every exit path below, including each failure.
            bool success = m_vo.CreateTextLinesExtractor();
            if (!success)
            {
                return false;
            }

            foreach (Stroke stroke in strokes)
            {
                float[] xArray = new float[stroke.Points.Length];
                float[] yArray = new float[stroke.Points.Length];
                for (int j = 0; j < stroke.Points.Length; ++j)
                {
                    xArray[j] = stroke.Points[j].X;
                    yArray[j] = stroke.Points[j].Y;
                }

                // Every stroke is fed in array order; the stroke indices in the extractor's
                // results refer to this order.
                success = m_vo.AddStrokeToTextLinesExtractor(xArray, yArray);
                if (!success)
                {
                    m_vo.DestroyTextLinesExtractor();
                    return false;
                }
            }

            success = m_vo.RunTextLinesExtractor();

            if (!success)
            {
                m_vo.DestroyTextLinesExtractor();
                return false;
            }

            // Line count reported by the extractor; it sizes the result array.
            uint nbLines = m_vo.GetTextLinesExtractorNumberOfLinesResult();
            lineStrokeRanges = new StrokeRange[nbLines];
            for (uint i = 0; i < nbLines; ++i)
            {
                // The engine writes the line's first and last stroke indices into this two-element
                // buffer; both are inclusive and become FirstIndex and LastIndex.
                ushort[] tab = new ushort[2];
                success = m_vo.GetTextLinesExtractorLineStrokeRangeResult(Convert.ToUInt32(i), tab);
                if (!success)
                {
                    m_vo.DestroyTextLinesExtractor();
                    return false;
                }

                lineStrokeRanges[i].FirstIndex = tab[0];
                lineStrokeRanges[i].LastIndex = tab[1];
            }

            // Destroyed only after all ranges have been copied out, since the results are read
            // from the live extractor.
            m_vo.DestroyTextLinesExtractor();
            return true;
        }
        #endregion

        #region Language member

        /// <summary>
        /// Language property.
        /// </summary>
        public override LanguageType Language
        {
            get
            {
                return m_language;
            }
            set
            {
                m_language = value;
            }
        }

        #endregion

        #region Variables

        /// <summary>
        /// The one recognizer used by every method. It holds the current context, loaded resources
        /// and pending strokes, so the call sequences in each method are order-sensitive.
        /// </summary>
        private VoRecognizer m_vo = new VoRecognizer();

        #endregion

        #region Lexicon

        /// <summary>
        /// Enables Keywording.
        /// </summary>
        private bool CreateAndAttachUserLexiconResource()
        {
            if (Configuration.UseDictionary)
            {
                KeywordDictionarySerializer dictionnarySerializer = new KeywordDictionarySerializer();
                KeywordDictionary keywordDictionary = dictionnarySerializer.Load();

                if (keywordDictionary.Count > 0)
                {
                    // The lexicon edition extension must be registered before a lexicon resource
                    // can be created and filled.
                    bool success = m_vo.RegisterLexiconEditionExtension();
                    if (!success)
                    {
                        SharedTrace.Error("RegisterLexiconEditionExtension() failed.");
                        return false;
                    }

                    success = m_vo.CreateLexiconResource();
                    if (!success)
                    {
                        SharedTrace.Error("CreateLexiconResource() failed.");
                        return false;
                    }

                    foreach (string word in keywordDictionary)
                    {
                        // Words are lower-cased before being added, so entries that differ only in
                        // case become duplicates of the same word.
                        success = m_vo.AddWord(word.ToLower());
                        if (!success)
                        {
                            SharedTrace.Error("AddWord({0}) failed.", word.ToLower());

                            m_vo.ReleaseLexiconResource();
                            m_vo.UnregisterLexiconEditionExtension();

                            return false;
                        }
                    }

                    success = m_vo.AttachLexiconResource();
                    if (!success)
                    {
                        SharedTrace.Error("AttachLexiconResource() failed.");
                        m_vo.ReleaseLexiconResource();
                        m_vo.UnregisterLexiconEditionExtension();

                        return false;
                    }
                    // After a successful attach, the lexicon handle is released and the extension
                    // unregistered, as on the failure paths above.
                    m_vo.ReleaseLexiconResource();
                    m_vo.UnregisterLexiconEditionExtension();
                }
            }

            return true;
        }
        #endregion

        #region Training

        /// <summary>
        /// Always true; training is done through the adaptation resource.
        /// </summary>
        public override bool IsTrainable
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// Trained means only that the per-user adaptation file exists. Building its path also
        /// creates the user data folder if it is missing.
        /// </summary>
        public override bool IsTrained(LanguageType language)
        {
            string userResource = GetAdaptationResourceLongFileName(language);
            return File.Exists(userResource);
        }

        /// <summary>
        /// Uses the adaptation file's last write time. DateTime.MinValue means no file, that is,
        /// never trained.
        /// </summary>
        public override DateTime GetLastTrained(LanguageType language)
        {
            DateTime lastTrained = DateTime.MinValue;

            string userResource = GetAdaptationResourceLongFileName(language);
            if (File.Exists(userResource))
            {
                lastTrained = File.GetLastWriteTime(userResource);
            }

            return lastTrained;
        }

        /// <summary>
        /// Training is disabled by deleting the adaptation file. A failed delete is logged, not
        /// thrown, and m_isTrained is cleared either way.
        /// </summary>
        public override void DisableTraining(LanguageType language)
        {
            string resourceFile = GetAdaptationResourceLongFileName(language);
            if (File.Exists(resourceFile))
            {
                try
                {
                    File.Delete(resourceFile);
                }
                catch (Exception e)
                {
                    SharedTrace.Error("Could not delete file '{0}': {1}", resourceFile, e.Message);
                }
            }
            m_isTrained = false;
        }

        /// <summary>
        /// Derives the language from the page's ISO code, switches to the adaptation context and
        /// makes sure an adaptation resource is attached. It then defers to the base class's Train,
        /// and returns false without calling it when resources cannot be attached.
        /// </summary>
        public override bool Train(Page page)
        {
            // The adaptation context must be set before AttachResources, which reads the style
            // back from m_vo to decide what to load.
            m_vo.SetContext(ConvertFromLanguageTypeToVo(Conversion.ConvertFromIsoToLanguageType(page.EditableDocumentInformation.IsoLanguage)), VoRecognizer.HandwritingStyleType.IcrAdaptation);
            bool status = m_vo.AreResourcesLoadedForCurrentContext();
            if (!status)
            {
                status = AttachResources(Conversion.ConvertFromIsoToLanguageType(page.EditableDocumentInformation.IsoLanguage));
            }
            
            bool success;
            if (status)
            {
                success = base.Train(page);
            }
            else
            {
                success = false;
            }

            return success;
        }

        /// <summary>
        /// Records one labelled sample: all strokes, then the character label, then RecordSample.
        /// Empty strokes leave success false, so nothing is labelled or recorded.
        /// </summary>
        protected override bool Train(Stroke[] strokes, char charToTrain, int width, int height, int left, int top)
        {
            bool success = false;

            foreach (Stroke stroke in strokes)
            {
                float[] xs = new float[stroke.Points.Length];
                float[] ys = new float[stroke.Points.Length];

                for (int i = 0; i < stroke.Points.Length; i++)
                {
                    xs[i] = stroke.Points[i].X;
                    ys[i] = stroke.Points[i].Y;
                }

                success = m_vo.AddStroke(xs, ys);
                if (!success)
                {
                    SharedTrace.Error("AddStroke() failed.");
                    break;
                }
            }

            // Only a fully added sample is labelled; after a stroke failure the partial sample is
            // not recorded.
            if (success)
            {
                success = m_vo.SetLabel(charToTrain);
                if (!success)
                {
                    SharedTrace.Error("SetLabel({0}) failed.", charToTrain);
                }
                else
                {
                    success = m_vo.RecordSample();
                    if (!success)
                    {
                        SharedTrace.Error("RecordSample() failed.");
                    }
                }
            }

            return success;
        }

        /// <summary>
        /// Applies the recorded samples with AdaptRecognizer, then writes the adapted resource to
        /// the per-user file. Nothing is written when adaptation fails.
        /// </summary>
        protected override bool SaveTraining(LanguageType language)
        {
            bool success = m_vo.AdaptRecognizer();
            if (!success)
            {
                SharedTrace.Error("AdaptRecognizer() failed.");
            }
            else
            {
                // The old file is deleted before StoreResource writes the new one. If the store
                // then fails, no adaptation file remains and IsTrained reports false.
                if (File.Exists(GetAdaptationResourceLongFileName(language)))
                {
                    File.Delete(GetAdaptationResourceLongFileName(language));
                }

                success = m_vo.StoreResource(GetAdaptationResourceLongFileName(language));
                if (!success)
                {
                    SharedTrace.Error("StoreResource() failed.");
                }
            }

            return success;
        }

        /// <summary>
        /// Builds the full path of the per-user adaptation file under the local application data
        /// folder. Because this is called for queries as well as saves, even IsTrained creates the
        /// folder.
        /// </summary>
        private static string GetAdaptationResourceLongFileName(LanguageType language)
        {
            // Create directory under local user directory.
            string customUserDataDir = System.Environment.GetFolderPath(System.Environment.SpecialFolder.LocalApplicationData) + @"\Calbelia\ioSoftware\";
            if (!Directory.Exists(customUserDataDir))
            {
                Directory.CreateDirectory(customUserDataDir);
            }
            return customUserDataDir + GetAdaptationResourceShortFileName(language);
        }

        /// <summary>
        /// Fills the language code into AdaptationResourceShortFileNameFormat; for example, English
        /// gives "en-hk-isolated-upper+digit+symbol.res".
        /// </summary>
        private static string GetAdaptationResourceShortFileName(LanguageType language)
        {
            string isoLanguage = string.Empty;
            switch (language)
            {
            case LanguageType.English:
                isoLanguage = "en";
                break;

            case LanguageType.French:
                isoLanguage = "fr";
                break;

            case LanguageType.German:
                isoLanguage = "de";
                break;
            }
            return string.Format(AdaptationResourceShortFileNameFormat, isoLanguage);
        }
        #endregion

        #region Conversion between stylus point and VisionObjects' enum types.

        /// <summary>
        /// Converts a <see cref="LanguageType"/> into its equivalent <see cref="VoRecognizer.LanguageType"/>
        /// value for VisionObject's API.
        /// </summary>
        /// <param name="language">The language to be converted.</param>
        /// <returns>The converted value.</returns>
        private VoRecognizer.LanguageType ConvertFromLanguageTypeToVo(LanguageType language)
        {
            // Only English, French and German have engine equivalents.
            switch (language)
            {
            case LanguageType.English:
                return VoRecognizer.LanguageType.English;
            case LanguageType.French:
                return VoRecognizer.LanguageType.French;
            case LanguageType.German:
                return VoRecognizer.LanguageType.German;
            }
            // Any other language is recognized with the English setting, matching the English
            // default in GetResourceShortFileNames.
            return VoRecognizer.LanguageType.English;
        }
        #endregion

        #region Private Member Structure

        /// <summary>
        /// Inclusive range of stroke indices forming one text line, as returned by the line
        /// extractor.
        /// </summary>
        private struct StrokeRange
        {
            public int FirstIndex;
            public int LastIndex;
        }

        #endregion
    }
}
