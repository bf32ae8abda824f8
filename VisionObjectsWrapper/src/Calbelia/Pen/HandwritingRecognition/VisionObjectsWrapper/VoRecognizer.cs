/*
 * Wraps a native handwriting recognition engine that is reached through Module functions, and
 * keeps its native handles as raw pointers. The static constructor fills fixed class-id sets and a
 * character-to-class-id table, then starts CrtDll, which the static Close stops again, so Close
 * belongs after all other use. Instance methods create, run and destroy a text-line extractor and
 * a lexicon resource, and each of those native calls takes m_hApi as its first argument.
 * SetContext only records a language and style. ToClassId maps a character code to a class id, and
 * RecoLabelToString turns a native label array into concatenated text in a caller's buffer.
 */
using System;
using System.Runtime.InteropServices;
using Microsoft.VisualC;

namespace Calbelia.Pen.HandwritingRecognition.VisionObjectsWrapper
{
	public sealed partial class VoRecognizer 
	{
		/// <summary>
		/// Native text-line extractor handle. CreateTextLinesExtractor sets it and leaves it null
		/// on failure; RunTextLinesExtractor and DestroyTextLinesExtractor pass it on exactly as
		/// stored.
		/// </summary>
		private unsafe void* m_textLineExtractor;
		private ContextTable m_contexts;
		/// <summary>
		/// Engine handle that every native call in this class takes first, so it must hold a valid
		/// handle before any lexicon or extractor method runs.
		/// </summary>
		private unsafe void* m_hApi;
		/// <summary>
		/// Lexicon resource handle. Null means none is held; CreateLexiconResource sets it and
		/// ReleaseLexiconResource clears it.
		/// </summary>
		private unsafe void* m_hLexRes;
		/// <summary>
		/// Written only by SetContext and read only by GetCurrentStyle; no native call sees it
		/// here.
		/// </summary>
		private VoRecognizer.HandwritingStyleType m_currentStyle;
		/// <summary>
		/// Written only by SetContext and read only by GetCurrentLanguage.
		/// </summary>
		private VoRecognizer.LanguageType m_currentLanguage;
		/// <summary>
		/// Class ids, not characters: the 26 values are, in order, the ClassIds that
		/// LABEL_CLASS_ID_EQUIVALENCES gives to codes 65 through 90.
		/// </summary>
		private static ushort[] UPPERCASE_LETTERS;
		/// <summary>
		/// Ten consecutive class ids, 16384 to 16393, which the equivalence table assigns to codes
		/// 48 through 57.
		/// </summary>
		private static ushort[] DIGITS;
		/// <summary>
		/// 24 class ids, each of which also occurs as a ClassId in LABEL_CLASS_ID_EQUIVALENCES.
		/// </summary>
		private static ushort[] COMMON_SYMBOLS;
		/// <summary>
		/// Class ids that all occur in the equivalence table; 26182 is in both this set and GERMAN.
		/// </summary>
		private static ushort[] FRENCH;
		private static ushort[] GERMAN;
		/// <summary>
		/// Character-code-to-class-id pairs searched by ToClassId, ended by an all-zero entry that
		/// stops the search.
		/// </summary>
		private static VoRecognizer.LabelClassIdEquivalenceType[] LABEL_CLASS_ID_EQUIVALENCES;

		/// <summary>
		/// Runs once, before the class is first used; it fills every table and only then calls
		/// CrtDll.Initialize.
		/// </summary>
		static VoRecognizer()
		{
			UPPERCASE_LETTERS = new ushort[]
			{
				24640, 24768, 24832, 24896, 25024, 25088, 25152, 25216, 25280, 25344, 25408, 25472, 25536,
				25600, 25664, 25792, 25856, 25920, 25984, 26112, 26176, 26240, 26304, 26368, 26432, 26496
			};
			DIGITS = new ushort[]
			{
				16384, 16385, 16386, 16387, 16388, 16389, 16390, 16391, 16392, 16393
			};
			COMMON_SYMBOLS = new ushort[]
			{
				8838, 8195, 10246, 8194, 8197, 8713, 9802, 9867, 9232, 9233, 8707, 8897,
				8706, 8192, 8708, 8709, 9810, 9235, 9876, 8839, 8198, 8204, 10250, 10259
			};
			FRENCH = new ushort[]
			{
				26182, 24650, 24645, 24836, 25034, 25025, 25029, 25030, 25285, 25286, 25669, 25728, 26186
			};
			GERMAN = new ushort[]
			{
				24646, 25670, 26182, 26048
			};
			// Order matters because ToClassId returns the first match. Code 92 appears twice, as
			// 8712 and later as 8193, so ToClassId(92) yields 8712. Code 126 appears as 8203 and
			// as 24595, so it yields 8203. The final zero entry must stay last, or the search runs
			// past the array's end.
			LABEL_CLASS_ID_EQUIVALENCES = new VoRecognizer.LabelClassIdEquivalenceType[]
			{
				new LabelClassIdEquivalenceType { Char = 45, ClassId = 8897 },
				new LabelClassIdEquivalenceType { Char = 46, ClassId = 8706 },
				new LabelClassIdEquivalenceType { Char = 44, ClassId = 8707 },
				new LabelClassIdEquivalenceType { Char = 58, ClassId = 8708 },
				new LabelClassIdEquivalenceType { Char = 59, ClassId = 8709 },
				new LabelClassIdEquivalenceType { Char = 33, ClassId = 8838 },
				new LabelClassIdEquivalenceType { Char = 161, ClassId = 8774 },
				new LabelClassIdEquivalenceType { Char = 63, ClassId = 8839 },
				new LabelClassIdEquivalenceType { Char = 191, ClassId = 8775 },
				new LabelClassIdEquivalenceType { Char = 92, ClassId = 8712 },
				new LabelClassIdEquivalenceType { Char = 8220, ClassId = 8776 },
				new LabelClassIdEquivalenceType { Char = 8221, ClassId = 8840 },
				new LabelClassIdEquivalenceType { Char = 39, ClassId = 8713 },
				new LabelClassIdEquivalenceType { Char = 8216, ClassId = 8777 },
				new LabelClassIdEquivalenceType { Char = 8217, ClassId = 8841 },
				new LabelClassIdEquivalenceType { Char = 40, ClassId = 9802 },
				new LabelClassIdEquivalenceType { Char = 41, ClassId = 9867 },
				new LabelClassIdEquivalenceType { Char = 91, ClassId = 9804 },
				new LabelClassIdEquivalenceType { Char = 93, ClassId = 9869 },
				new LabelClassIdEquivalenceType { Char = 123, ClassId = 9806 },
				new LabelClassIdEquivalenceType { Char = 125, ClassId = 9871 },
				new LabelClassIdEquivalenceType { Char = 42, ClassId = 9232 },
				new LabelClassIdEquivalenceType { Char = 43, ClassId = 9233 },
				new LabelClassIdEquivalenceType { Char = 60, ClassId = 9810 },
				new LabelClassIdEquivalenceType { Char = 61, ClassId = 9235 },
				new LabelClassIdEquivalenceType { Char = 62, ClassId = 9876 },
				new LabelClassIdEquivalenceType { Char = 215, ClassId = 9237 },
				new LabelClassIdEquivalenceType { Char = 247, ClassId = 9238 },
				new LabelClassIdEquivalenceType { Char = 47, ClassId = 8192 },
				new LabelClassIdEquivalenceType { Char = 92, ClassId = 8193 },
				new LabelClassIdEquivalenceType { Char = 37, ClassId = 8194 },
				new LabelClassIdEquivalenceType { Char = 35, ClassId = 8195 },
				new LabelClassIdEquivalenceType { Char = 124, ClassId = 8196 },
				new LabelClassIdEquivalenceType { Char = 38, ClassId = 8197 },
				new LabelClassIdEquivalenceType { Char = 64, ClassId = 8198 },
				new LabelClassIdEquivalenceType { Char = 169, ClassId = 8199 },
				new LabelClassIdEquivalenceType { Char = 174, ClassId = 8200 },
				new LabelClassIdEquivalenceType { Char = 167, ClassId = 8201 },
				new LabelClassIdEquivalenceType { Char = 94, ClassId = 8202 },
				new LabelClassIdEquivalenceType { Char = 126, ClassId = 8203 },
				new LabelClassIdEquivalenceType { Char = 95, ClassId = 8204 },
				new LabelClassIdEquivalenceType { Char = 162, ClassId = 10242 },
				new LabelClassIdEquivalenceType { Char = 164, ClassId = 10245 },
				new LabelClassIdEquivalenceType { Char = 36, ClassId = 10246 },
				new LabelClassIdEquivalenceType { Char = 8364, ClassId = 10250 },
				new LabelClassIdEquivalenceType { Char = 163, ClassId = 10259 },
				new LabelClassIdEquivalenceType { Char = 165, ClassId = 10264 },
				new LabelClassIdEquivalenceType { Char = 48, ClassId = 16384 },
				new LabelClassIdEquivalenceType { Char = 49, ClassId = 16385 },
				new LabelClassIdEquivalenceType { Char = 50, ClassId = 16386 },
				new LabelClassIdEquivalenceType { Char = 51, ClassId = 16387 },
				new LabelClassIdEquivalenceType { Char = 52, ClassId = 16388 },
				new LabelClassIdEquivalenceType { Char = 53, ClassId = 16389 },
				new LabelClassIdEquivalenceType { Char = 54, ClassId = 16390 },
				new LabelClassIdEquivalenceType { Char = 55, ClassId = 16391 },
				new LabelClassIdEquivalenceType { Char = 56, ClassId = 16392 },
				new LabelClassIdEquivalenceType { Char = 57, ClassId = 16393 },
				new LabelClassIdEquivalenceType { Char = 96, ClassId = 24586 },
				new LabelClassIdEquivalenceType { Char = 180, ClassId = 24577 },
				new LabelClassIdEquivalenceType { Char = 710, ClassId = 24581 },
				new LabelClassIdEquivalenceType { Char = 126, ClassId = 24595 },
				new LabelClassIdEquivalenceType { Char = 168, ClassId = 24582 },
				new LabelClassIdEquivalenceType { Char = 176, ClassId = 24593 },
				new LabelClassIdEquivalenceType { Char = 184, ClassId = 24580 },
				new LabelClassIdEquivalenceType { Char = 175, ClassId = 24590 },
				new LabelClassIdEquivalenceType { Char = 192, ClassId = 24650 },
				new LabelClassIdEquivalenceType { Char = 224, ClassId = 24682 },
				new LabelClassIdEquivalenceType { Char = 193, ClassId = 24641 },
				new LabelClassIdEquivalenceType { Char = 225, ClassId = 24673 },
				new LabelClassIdEquivalenceType { Char = 194, ClassId = 24645 },
				new LabelClassIdEquivalenceType { Char = 226, ClassId = 24677 },
				new LabelClassIdEquivalenceType { Char = 195, ClassId = 24659 },
				new LabelClassIdEquivalenceType { Char = 227, ClassId = 24691 },
				new LabelClassIdEquivalenceType { Char = 196, ClassId = 24646 },
				new LabelClassIdEquivalenceType { Char = 228, ClassId = 24678 },
				new LabelClassIdEquivalenceType { Char = 197, ClassId = 24657 },
				new LabelClassIdEquivalenceType { Char = 229, ClassId = 24689 },
				new LabelClassIdEquivalenceType { Char = 65, ClassId = 24640 },
				new LabelClassIdEquivalenceType { Char = 97, ClassId = 24672 },
				new LabelClassIdEquivalenceType { Char = 198, ClassId = 24704 },
				new LabelClassIdEquivalenceType { Char = 230, ClassId = 24736 },
				new LabelClassIdEquivalenceType { Char = 66, ClassId = 24768 },
				new LabelClassIdEquivalenceType { Char = 98, ClassId = 24800 },
				new LabelClassIdEquivalenceType { Char = 199, ClassId = 24836 },
				new LabelClassIdEquivalenceType { Char = 231, ClassId = 24868 },
				new LabelClassIdEquivalenceType { Char = 67, ClassId = 24832 },
				new LabelClassIdEquivalenceType { Char = 99, ClassId = 24864 },
				new LabelClassIdEquivalenceType { Char = 68, ClassId = 24896 },
				new LabelClassIdEquivalenceType { Char = 100, ClassId = 24928 },
				new LabelClassIdEquivalenceType { Char = 208, ClassId = 24960 },
				new LabelClassIdEquivalenceType { Char = 200, ClassId = 25034 },
				new LabelClassIdEquivalenceType { Char = 232, ClassId = 25066 },
				new LabelClassIdEquivalenceType { Char = 201, ClassId = 25025 },
				new LabelClassIdEquivalenceType { Char = 233, ClassId = 25057 },
				new LabelClassIdEquivalenceType { Char = 202, ClassId = 25029 },
				new LabelClassIdEquivalenceType { Char = 234, ClassId = 25061 },
				new LabelClassIdEquivalenceType { Char = 203, ClassId = 25030 },
				new LabelClassIdEquivalenceType { Char = 235, ClassId = 25062 },
				new LabelClassIdEquivalenceType { Char = 69, ClassId = 25024 },
				new LabelClassIdEquivalenceType { Char = 101, ClassId = 25056 },
				new LabelClassIdEquivalenceType { Char = 70, ClassId = 25088 },
				new LabelClassIdEquivalenceType { Char = 102, ClassId = 25120 },
				new LabelClassIdEquivalenceType { Char = 71, ClassId = 25152 },
				new LabelClassIdEquivalenceType { Char = 103, ClassId = 25184 },
				new LabelClassIdEquivalenceType { Char = 72, ClassId = 25216 },
				new LabelClassIdEquivalenceType { Char = 104, ClassId = 25248 },
				new LabelClassIdEquivalenceType { Char = 204, ClassId = 25290 },
				new LabelClassIdEquivalenceType { Char = 236, ClassId = 25322 },
				new LabelClassIdEquivalenceType { Char = 205, ClassId = 25281 },
				new LabelClassIdEquivalenceType { Char = 237, ClassId = 25313 },
				new LabelClassIdEquivalenceType { Char = 206, ClassId = 25285 },
				new LabelClassIdEquivalenceType { Char = 238, ClassId = 25317 },
				new LabelClassIdEquivalenceType { Char = 207, ClassId = 25286 },
				new LabelClassIdEquivalenceType { Char = 239, ClassId = 25318 },
				new LabelClassIdEquivalenceType { Char = 73, ClassId = 25280 },
				new LabelClassIdEquivalenceType { Char = 105, ClassId = 25312 },
				new LabelClassIdEquivalenceType { Char = 74, ClassId = 25344 },
				new LabelClassIdEquivalenceType { Char = 106, ClassId = 25376 },
				new LabelClassIdEquivalenceType { Char = 75, ClassId = 25408 },
				new LabelClassIdEquivalenceType { Char = 107, ClassId = 25440 },
				new LabelClassIdEquivalenceType { Char = 76, ClassId = 25472 },
				new LabelClassIdEquivalenceType { Char = 108, ClassId = 25504 },
				new LabelClassIdEquivalenceType { Char = 77, ClassId = 25536 },
				new LabelClassIdEquivalenceType { Char = 109, ClassId = 25568 },
				new LabelClassIdEquivalenceType { Char = 209, ClassId = 25619 },
				new LabelClassIdEquivalenceType { Char = 241, ClassId = 25651 },
				new LabelClassIdEquivalenceType { Char = 78, ClassId = 25600 },
				new LabelClassIdEquivalenceType { Char = 110, ClassId = 25632 },
				new LabelClassIdEquivalenceType { Char = 210, ClassId = 25674 },
				new LabelClassIdEquivalenceType { Char = 242, ClassId = 25706 },
				new LabelClassIdEquivalenceType { Char = 211, ClassId = 25665 },
				new LabelClassIdEquivalenceType { Char = 243, ClassId = 25697 },
				new LabelClassIdEquivalenceType { Char = 212, ClassId = 25669 },
				new LabelClassIdEquivalenceType { Char = 244, ClassId = 25701 },
				new LabelClassIdEquivalenceType { Char = 213, ClassId = 25683 },
				new LabelClassIdEquivalenceType { Char = 245, ClassId = 25715 },
				new LabelClassIdEquivalenceType { Char = 214, ClassId = 25670 },
				new LabelClassIdEquivalenceType { Char = 246, ClassId = 25702 },
				new LabelClassIdEquivalenceType { Char = 216, ClassId = 25679 },
				new LabelClassIdEquivalenceType { Char = 79, ClassId = 25664 },
				new LabelClassIdEquivalenceType { Char = 111, ClassId = 25696 },
				new LabelClassIdEquivalenceType { Char = 338, ClassId = 25728 },
				new LabelClassIdEquivalenceType { Char = 339, ClassId = 25760 },
				new LabelClassIdEquivalenceType { Char = 80, ClassId = 25792 },
				new LabelClassIdEquivalenceType { Char = 112, ClassId = 25824 },
				new LabelClassIdEquivalenceType { Char = 81, ClassId = 25856 },
				new LabelClassIdEquivalenceType { Char = 113, ClassId = 25888 },
				new LabelClassIdEquivalenceType { Char = 82, ClassId = 25920 },
				new LabelClassIdEquivalenceType { Char = 114, ClassId = 25952 },
				new LabelClassIdEquivalenceType { Char = 352, ClassId = 25987 },
				new LabelClassIdEquivalenceType { Char = 83, ClassId = 25984 },
				new LabelClassIdEquivalenceType { Char = 115, ClassId = 26016 },
				new LabelClassIdEquivalenceType { Char = 223, ClassId = 26048 },
				new LabelClassIdEquivalenceType { Char = 84, ClassId = 26112 },
				new LabelClassIdEquivalenceType { Char = 116, ClassId = 26144 },
				new LabelClassIdEquivalenceType { Char = 217, ClassId = 26186 },
				new LabelClassIdEquivalenceType { Char = 249, ClassId = 26218 },
				new LabelClassIdEquivalenceType { Char = 218, ClassId = 26177 },
				new LabelClassIdEquivalenceType { Char = 250, ClassId = 26209 },
				new LabelClassIdEquivalenceType { Char = 219, ClassId = 26181 },
				new LabelClassIdEquivalenceType { Char = 251, ClassId = 26213 },
				new LabelClassIdEquivalenceType { Char = 220, ClassId = 26182 },
				new LabelClassIdEquivalenceType { Char = 252, ClassId = 26214 },
				new LabelClassIdEquivalenceType { Char = 85, ClassId = 26176 },
				new LabelClassIdEquivalenceType { Char = 117, ClassId = 26208 },
				new LabelClassIdEquivalenceType { Char = 86, ClassId = 26240 },
				new LabelClassIdEquivalenceType { Char = 118, ClassId = 26272 },
				new LabelClassIdEquivalenceType { Char = 87, ClassId = 26304 },
				new LabelClassIdEquivalenceType { Char = 119, ClassId = 26336 },
				new LabelClassIdEquivalenceType { Char = 88, ClassId = 26368 },
				new LabelClassIdEquivalenceType { Char = 120, ClassId = 26400 },
				new LabelClassIdEquivalenceType { Char = 221, ClassId = 26433 },
				new LabelClassIdEquivalenceType { Char = 376, ClassId = 26438 },
				new LabelClassIdEquivalenceType { Char = 89, ClassId = 26432 },
				new LabelClassIdEquivalenceType { Char = 121, ClassId = 26464 },
				new LabelClassIdEquivalenceType { Char = 381, ClassId = 26499 },
				new LabelClassIdEquivalenceType { Char = 90, ClassId = 26496 },
				new LabelClassIdEquivalenceType { Char = 122, ClassId = 26528 },
				new LabelClassIdEquivalenceType { Char = 222, ClassId = 26560 },
				new LabelClassIdEquivalenceType { Char = 0, ClassId = 0 }
			};
			// Started after the tables are built, and paired with CrtDll.Terminate in Close. This
			// constructor never runs again, so the helper is not restarted after Close.
			CrtDll.Initialize();
		}

		/// <summary>
		/// Stores both values without checking them or calling the engine; an enum value cast from
		/// any int is accepted as is.
		/// </summary>
		public void SetContext(VoRecognizer.LanguageType language, VoRecognizer.HandwritingStyleType style)
		{
			this.m_currentStyle = style;
			this.m_currentLanguage = language;
		}

		public VoRecognizer.HandwritingStyleType GetCurrentStyle()
		{
			return this.m_currentStyle;
		}

		public VoRecognizer.LanguageType GetCurrentLanguage()
		{
			return this.m_currentLanguage;
		}

		/// <summary>
		/// MarshalAs U1 exposes the bool to unmanaged callers as a single byte.
		/// </summary>
		[return: MarshalAs(UnmanagedType.U1)]
		public unsafe bool RegisterLexiconEditionExtension()
		{
			// True only when the native call returns exactly 1; every other return value gives
			// false.
			return Module.voRegisterLexiconEditionExtension(this.m_hApi) == 1;
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public unsafe bool CreateLexiconResource()
		{
			// 290u and the two nulls go to the engine unchanged. Release any resource already held
			// before calling this again, because this assignment replaces the stored handle.
			this.m_hLexRes = Module.voCreateResource(this.m_hApi, 290u, null, null);
			// A null handle is how failure shows up here.
			return this.m_hLexRes != null;
		}

		public unsafe void ReleaseLexiconResource()
		{
			// The null check makes the call harmless when no resource was created or it was
			// already released.
			if (this.m_hLexRes != null)
			{
				Module.voReleaseResource(this.m_hApi, this.m_hLexRes);
				// Clearing the field turns a second ReleaseLexiconResource into a no-op instead of
				// a second native release.
				this.m_hLexRes = null;
			}
		}

		public unsafe void UnregisterLexiconEditionExtension()
		{
			// The native return value is discarded, so the caller cannot tell whether
			// unregistering worked.
			Module.voUnregisterLexiconEditionExtension(this.m_hApi);
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public unsafe bool CreateTextLinesExtractor()
		{
			// Run and Destroy need this to have succeeded first, since they pass the stored
			// pointer without checking it.
			this.m_textLineExtractor = Module.voCreateTextLinesExtractor(this.m_hApi);
			return this.m_textLineExtractor != null;
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public unsafe bool RunTextLinesExtractor()
		{
			// The two zero arguments are passed unchanged. The result is true only when the engine
			// returns 1.
			return Module.voRunTextLinesExtractor(this.m_hApi, this.m_textLineExtractor, 0, 0u) == 1;
		}

		public unsafe void DestroyTextLinesExtractor()
		{
			// The field keeps its old value after this call, so create a new extractor before
			// calling RunTextLinesExtractor again.
			Module.voDestroyTextLinesExtractor(this.m_hApi, this.m_textLineExtractor);
		}

		/// <summary>
		/// Static, not per instance: it ends the CrtDll use begun in the static constructor for all
		/// instances at once.
		/// </summary>
		public static void Close()
		{
			CrtDll.Terminate();
		}

		/// <summary>
		/// Converts each of length label entries to a class id through AlphabetIndexToClassId,
		/// using hApi and hresAK, then writes that id's text with ClassIdToString. The buffer must
		/// have room for all the texts end to end.
		/// </summary>
		private unsafe void RecoLabelToString(sbyte* @string, void* hApi, void* hresAK, ushort* label, int length)
		{
			int i = 0;
			// A length of zero or less writes nothing and leaves the buffer as it was.
			if (0 < length)
			{
				do
				{
					// Each label entry is read by index from the native array, so label must hold
					// at least length entries.
					ushort id = this.AlphabetIndexToClassId(hApi, hresAK, label[i]);
					ClassIdToString(id, @string);
					// Moves the write pointer past the text just written. This relies on
					// ClassIdToString ending its text with a NUL, so each later entry is appended
					// rather than overwriting. For example, texts of 1 and 2 bytes put the third
					// write 3 bytes past the start.
					@string = (int)Module.strlen(@string) + @string;
				}
				while (++i < length);
			}
		}

		/// <summary>
		/// Linear search of LABEL_CLASS_ID_EQUIVALENCES. For example, ToClassId(48) passes earlier
		/// entries until it reaches the Char 48 entry and returns 16384. A code with no entry
		/// returns 0.
		/// </summary>
		private ushort ToClassId(ushort c)
		{
			int index = 0;
			ushort result = 0;
			// The loop stops at the zero sentinel. An input of 0 therefore also returns 0, and a
			// result of 0 cannot tell "no entry" apart from "zero".
			while (VoRecognizer.LABEL_CLASS_ID_EQUIVALENCES[index].Char != 0)
			{
				if (c == VoRecognizer.LABEL_CLASS_ID_EQUIVALENCES[index].Char)
				{
					result = VoRecognizer.LABEL_CLASS_ID_EQUIVALENCES[index].ClassId;
					break;
				}
				index++;
			}
			return result;
		}

		/// <summary>
		/// One recognition candidate: a float score and its text.
		/// </summary>
		[MiscellaneousBits(1)]
		public struct CandidateType
		{
			public float Score;
			public string pText;
		}

		/// <summary>
		/// StyleCount is 3, the number of other members, with those members numbered 0 to 2.
		/// </summary>
		public enum HandwritingStyleType
		{
			StyleCount = 3,
			IcrAdaptation = 2,
			CursiveHwr = 1,
			Icr = 0
		}

		/// <summary>
		/// LanguageCount is 3, the number of other members, with those members numbered 0 to 2.
		/// </summary>
		public enum LanguageType
		{
			LanguageCount = 3,
			German = 2,
			French = 1,
			English = 0
		}

		/// <summary>
		/// A recognized unit: a stroke/point index pair for its first and last positions, plus
		/// Count and an array of candidates.
		/// </summary>
		[MiscellaneousBits(1)]
		public struct ResultUnitType
		{
			public int Count;
			public int FirstStrokeIndex;
			public int FirstPointIndex;
			public int LastStrokeIndex;
			public int LastPointIndex;
			public VoRecognizer.CandidateType[] Candidates;
		}

		/// <summary>
		/// Groups three native handles as raw pointers; nothing in this class frees them.
		/// </summary>
		[MiscellaneousBits(1)]
		private struct ContextType
		{
			public unsafe void* hHwCtx;
			public unsafe void* hResAK;
			public unsafe void* hResHK;
		}

		/// <summary>
		/// One table row; a row whose Char is 0 marks the end of LABEL_CLASS_ID_EQUIVALENCES.
		/// </summary>
		[MiscellaneousBits(1)]
		private struct LabelClassIdEquivalenceType
		{
			public ushort Char;
			public ushort ClassId;
		}
	}
}
