using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;

namespace Calbelia.Pen.HandwritingRecognition.VisionObjectsWrapper
{
	/// <summary>
	/// The engine side of the recognizer: one handwriting context per language and style, their
	/// resources, recognition units, text lines and training samples.
	/// </summary>
	public sealed partial class VoRecognizer
	{
		// Requests passed to the engine. 290 (a lexicon resource) is used by CreateLexiconResource.
		private const uint ResourceFromStream = 0;
		private const uint ResourceAdaptation = 289;
		private const uint UnitCharacters = 0;
		private const uint UnitSpace = 1;
		private const uint PropertyGuideBox = 1;
		private const uint PropertyAlphabetSubset = 2;
		private const uint EditAddWord = 1;
		private const uint EditAdapt = 2;
		private const uint EditStore = 3;
		private const uint InfAlphabetIndexClassId = 1;
		private const int MaxLabels = 256;

		private unsafe delegate uint StreamProc(byte* buffer, uint count, void* param);

		// Kept in static fields so that the engine's function pointers stay valid.
		private static readonly unsafe StreamProc s_readProc = Module.ReadProc;
		private static readonly unsafe StreamProc s_writeProc = Module.WriteCallback;

		/// <summary>
		/// Engine handles of each language (first index) and style (second index).
		/// </summary>
		private sealed class ContextTable
		{
			public ContextType[,] Items = new ContextType[(int)LanguageType.LanguageCount, (int)HandwritingStyleType.StyleCount];
		}

		[StructLayout(LayoutKind.Sequential)]
		private unsafe struct StreamType
		{
			public void* Proc;
			public void* Param;
		}

		private ref ContextType Current
		{
			get { return ref m_contexts.Items[(int)m_currentLanguage, (int)m_currentStyle]; }
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public unsafe bool Construct()
		{
			m_hApi = Module.voInstallApi(0u, null);
			if (m_hApi == null)
			{
				return false;
			}
			m_contexts = new ContextTable();
			for (int language = 0; language < (int)LanguageType.LanguageCount; language++)
			{
				for (int style = 0; style < (int)HandwritingStyleType.StyleCount; style++)
				{
					void* context = Module.voCreateHandwritingContext(m_hApi, (uint)language, (uint)style);
					if (context == null)
					{
						Destruct();
						return false;
					}
					m_contexts.Items[language, style].hHwCtx = context;
				}
			}
			return true;
		}

		public unsafe void Destruct()
		{
			if (m_hApi == null)
			{
				return;
			}
			foreach (ContextType context in m_contexts.Items)
			{
				if (context.hResAK != null)
				{
					Module.voReleaseResource(m_hApi, context.hResAK);
				}
				if (context.hResHK != null)
				{
					Module.voReleaseResource(m_hApi, context.hResHK);
				}
				if (context.hHwCtx != null)
				{
					Module.voDestroyHandwritingContext(m_hApi, context.hHwCtx);
				}
			}
			Module.voUninstallApi(m_hApi);
			m_hApi = null;
			m_contexts = null;
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public unsafe bool AreResourcesLoadedForCurrentContext()
		{
			return Current.hResAK != null;
		}

		/// <summary>
		/// Loads a resource file and attaches it to the current context. The first resource of a
		/// context is its alphabet knowledge; in the adaptation style the next one is the
		/// adaptation being trained. Others are released once attached.
		/// </summary>
		[return: MarshalAs(UnmanagedType.U1)]
		public unsafe bool AttachResource(string path)
		{
			void* hRes = LoadResource(path);
			if (hRes == null || !Attach(hRes))
			{
				return false;
			}
			ref ContextType context = ref Current;
			if (context.hResAK == null)
			{
				context.hResAK = hRes;
			}
			else if (m_currentStyle == HandwritingStyleType.IcrAdaptation && context.hResHK == null)
			{
				context.hResHK = hRes;
			}
			else
			{
				Module.voReleaseResource(m_hApi, hRes);
			}
			return true;
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public unsafe bool AttachAdaptationResource(string path)
		{
			void* hRes = LoadResource(path);
			return hRes != null && SetAdaptationResource(hRes);
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public unsafe bool CreateAndAttachHKResource()
		{
			void* hRes = Module.voCreateResource(m_hApi, ResourceAdaptation, null, null);
			return hRes != null && SetAdaptationResource(hRes);
		}

		/// <summary>
		/// Writes the adaptation resource of the current context to a file.
		/// </summary>
		[return: MarshalAs(UnmanagedType.U1)]
		public unsafe bool StoreResource(string path)
		{
			void* hRes = Current.hResHK;
			if (hRes == null)
			{
				return false;
			}
			_iobuf* file = OpenFile(path, "wb");
			if (file == null)
			{
				return false;
			}
			StreamType stream;
			stream.Proc = (void*)Marshal.GetFunctionPointerForDelegate(s_writeProc);
			stream.Param = file;
			bool success = Module.voEditResource(m_hApi, hRes, EditStore, &stream, (uint)sizeof(StreamType)) != 0;
			Module.fclose(file);
			return success;
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public bool SelectLanguageAlphabetSubset(LanguageType language)
		{
			ushort[] accents = language == LanguageType.French ? FRENCH : (language == LanguageType.German ? GERMAN : new ushort[0]);
			return SelectAlphabetSubset(UPPERCASE_LETTERS, DIGITS, COMMON_SYMBOLS, accents);
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public bool SelectDigitAlphabetSubset()
		{
			return SelectAlphabetSubset(DIGITS);
		}

		/// <summary>
		/// Sets the box the next recognition unit is written in.
		/// </summary>
		[return: MarshalAs(UnmanagedType.U1)]
		public unsafe bool SetHandwritingContextProperty(int x, int y, int width, int height)
		{
			int* box = stackalloc int[4];
			box[0] = x;
			box[1] = y;
			box[2] = width;
			box[3] = height;
			return Module.voSetHandwritingContextProperty(m_hApi, Current.hHwCtx, PropertyGuideBox, box) != 0;
		}

		public unsafe int StartRecognitionUnit()
		{
			return Module.voStartRecognitionUnit(m_hApi, Current.hHwCtx, UnitCharacters);
		}

		public unsafe int AddSpace()
		{
			return Module.voStartRecognitionUnit(m_hApi, Current.hHwCtx, UnitSpace);
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public unsafe bool AddStroke(float[] x, float[] y)
		{
			fixed (float* px = x, py = y)
			{
				return Module.voAddStroke(m_hApi, Current.hHwCtx, 0u, px, sizeof(float), py, sizeof(float), (ushort)x.Length) != 0;
			}
		}

		/// <summary>
		/// Recognizes the ink of the current context and clears it; the top candidate's text.
		/// </summary>
		public unsafe string RecognizeAndGetResult()
		{
			ushort* labels = stackalloc ushort[MaxLabels];
			int count = Module.voGetResultEx(m_hApi, Current.hHwCtx, labels, MaxLabels, null);
			Module.voClearInk(m_hApi, Current.hHwCtx, 1, 1);
			return LabelsToString(labels, count);
		}

		/// <summary>
		/// Recognizes the ink of one line and clears it: the line's text and score go to
		/// line.Candidates[0], each recognized character to one entry of characters.
		/// </summary>
		[return: MarshalAs(UnmanagedType.U1)]
		public unsafe bool RecognizeLineAndGetResult(ResultUnitType line, ResultUnitType[] characters)
		{
			ushort* labels = stackalloc ushort[MaxLabels];
			float score = 0;
			int count = Module.voGetResultEx(m_hApi, Current.hHwCtx, labels, MaxLabels, &score);
			Module.voClearInk(m_hApi, Current.hHwCtx, 1, 1);
			if (count < 0)
			{
				return false;
			}
			line.Candidates[0].pText = LabelsToString(labels, count);
			line.Candidates[0].Score = score;
			for (int i = 0; i < count && i < characters.Length; i++)
			{
				characters[i].Count = 1;
				characters[i].Candidates[0].pText = LabelsToString(labels + i, 1);
				characters[i].Candidates[0].Score = score;
			}
			return true;
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public unsafe bool AddStrokeToTextLinesExtractor(float[] x, float[] y)
		{
			fixed (float* px = x, py = y)
			{
				return Module.voAddStrokeToTextLinesExtractor(m_hApi, m_textLineExtractor, 0u, px, sizeof(float), py, sizeof(float), (ushort)x.Length) != 0;
			}
		}

		public unsafe uint GetTextLinesExtractorNumberOfLinesResult()
		{
			int count = Module.voGetTextLinesExtractorResult(m_hApi, m_textLineExtractor, 0u, null);
			return count > 0 ? (uint)count : 0u;
		}

		/// <summary>
		/// Fills range with the first and last stroke index of the line.
		/// </summary>
		[return: MarshalAs(UnmanagedType.U1)]
		public unsafe bool GetTextLinesExtractorLineStrokeRangeResult(uint line, ushort[] range)
		{
			fixed (ushort* pRange = range)
			{
				return Module.voGetTextLinesExtractorResult(m_hApi, m_textLineExtractor, line, pRange) == 1;
			}
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public unsafe bool AddWord(string word)
		{
			fixed (char* pWord = word)
			{
				return Module.voEditResource(m_hApi, m_hLexRes, EditAddWord, pWord, (uint)word.Length) != 0;
			}
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public unsafe bool AttachLexiconResource()
		{
			return Attach(m_hLexRes);
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public unsafe bool SetLabel(char label)
		{
			ushort classId = ToClassId(label);
			return Module.voSetLabel(m_hApi, Current.hHwCtx, &classId, 1u) != 0;
		}

		/// <summary>
		/// Records the labelled ink as a training sample; the ink is cleared either way.
		/// </summary>
		[return: MarshalAs(UnmanagedType.U1)]
		public unsafe bool RecordSample()
		{
			bool success = Module.voRecordSample(m_hApi, Current.hHwCtx) != 0;
			Module.voClearInk(m_hApi, Current.hHwCtx, 1, 1);
			return success;
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public unsafe bool AdaptRecognizer()
		{
			return Current.hResHK != null &&
				Module.voEditResource(m_hApi, Current.hResHK, EditAdapt, Current.hHwCtx, 0u) != 0;
		}

		private unsafe bool Attach(void* hRes)
		{
			if (Module.voAttachResource(m_hApi, Current.hHwCtx, hRes) == 0)
			{
				Module.voReleaseResource(m_hApi, hRes);
				return false;
			}
			return true;
		}

		private unsafe bool SetAdaptationResource(void* hRes)
		{
			if (!Attach(hRes))
			{
				return false;
			}
			ref ContextType context = ref Current;
			if (context.hResHK != null)
			{
				Module.voReleaseResource(m_hApi, context.hResHK);
			}
			context.hResHK = hRes;
			return true;
		}

		private unsafe void* LoadResource(string path)
		{
			_iobuf* file = OpenFile(path, "rb");
			if (file == null)
			{
				return null;
			}
			void* hRes = Module.voCreateResource(m_hApi, ResourceFromStream, (void*)Marshal.GetFunctionPointerForDelegate(s_readProc), file);
			Module.fclose(file);
			return hRes;
		}

		private static unsafe _iobuf* OpenFile(string path, string mode)
		{
			// The callers write paths with backslashes; the C runtime takes the system's separator.
			byte[] name = Encoding.Default.GetBytes(path.Replace('\\', Path.DirectorySeparatorChar) + "\0");
			byte[] fileMode = Encoding.ASCII.GetBytes(mode + "\0");
			fixed (byte* pName = name, pMode = fileMode)
			{
				return Module.fopen((sbyte*)pName, (sbyte*)pMode);
			}
		}

		/// <summary>
		/// Restricts the current context to the given class ids, passed to the engine ending with 0.
		/// </summary>
		private unsafe bool SelectAlphabetSubset(params ushort[][] parts)
		{
			int count = 0;
			foreach (ushort[] part in parts)
			{
				count += part.Length;
			}
			ushort[] ids = new ushort[count + 1];
			count = 0;
			foreach (ushort[] part in parts)
			{
				part.CopyTo(ids, count);
				count += part.Length;
			}
			fixed (ushort* pIds = ids)
			{
				return Module.voSetHandwritingContextProperty(m_hApi, Current.hHwCtx, PropertyAlphabetSubset, pIds) != 0;
			}
		}

		private unsafe string LabelsToString(ushort* labels, int count)
		{
			if (count <= 0)
			{
				return string.Empty;
			}
			// At most 4 bytes per character, plus the terminating null.
			sbyte* text = stackalloc sbyte[4 * count + 1];
			RecoLabelToString(text, m_hApi, Current.hResAK, labels, count);
			return new string(text, 0, (int)Module.strlen(text), Encoding.Default);
		}

		private unsafe ushort AlphabetIndexToClassId(void* hApi, void* hresAK, ushort index)
		{
			ushort classId = 0;
			Module.voGetInf(hApi, InfAlphabetIndexClassId, index, hresAK, &classId);
			return classId;
		}

		/// <summary>
		/// Writes the character of a class id, null-terminated; an id with no entry writes only
		/// the terminator.
		/// </summary>
		private static unsafe void ClassIdToString(ushort id, sbyte* @string)
		{
			int i = 0;
			while (LABEL_CLASS_ID_EQUIVALENCES[i].ClassId != 0 && LABEL_CLASS_ID_EQUIVALENCES[i].ClassId != id)
			{
				i++;
			}
			ushort c = LABEL_CLASS_ID_EQUIVALENCES[i].Char;
			byte[] bytes = c == 0 ? new byte[0] : Encoding.Default.GetBytes(new string((char)c, 1));
			Marshal.Copy(bytes, 0, (IntPtr)@string, bytes.Length);
			@string[bytes.Length] = 0;
		}
	}
}
