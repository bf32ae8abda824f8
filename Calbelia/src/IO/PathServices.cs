/*
 * Path helpers built on System.IO.Path and two Windows sources. GetShortPathName supplies the 8.3
 * form that Compare and HasSameRoot match on, and the HKEY_CLASSES_ROOT registry is read by
 * GetComServerPath. The other methods only work on strings: they clean file names against a fixed
 * set of invalid characters, add or trim trailing separators, and cut a path into root,
 * directories and file name. The separator string that several of them test with is cached once by
 * the static constructor.
 */
using System;
using System.IO;
using System.Text;
using System.Collections;
using System.Runtime.InteropServices;

using Calbelia.Diagnostics.DesignByContract;


namespace Calbelia.IO
{
	/// <summary>
	/// Summary description for PathServices.
	/// </summary>
	public class PathServices
	{
		/// <summary>
		/// Set once by the static constructor; it is kept as a string so it can be passed straight
		/// to EndsWith.
		/// </summary>
		private static string m_directorySeparator;

		public static string DirectorySeparator
		{
			get { return m_directorySeparator; }
		}

		[DllImport("kernel32.dll",CharSet=CharSet.Auto)]
		private static extern int GetShortPathName([MarshalAs(UnmanagedType.LPTStr)]string path
								,[MarshalAs(UnmanagedType.LPTStr)] StringBuilder shortPath
								,int shortPathLength );

		public static string GetShortPath(string path)
		{
			// Any exception, such as the native library failing to load, also gives an empty
			// string, so callers have to treat empty as "no short form".
			try
			{
				// A call with a null buffer and zero length only asks for the buffer size needed;
				// 0 means the API failed, for example for a path that does not exist, and is
				// reported as an empty string.
				int _arraySize = PathServices.GetShortPathName(path,null,0);
				if( _arraySize == 0 )
					return string.Empty;
				StringBuilder _shortPath = new StringBuilder( _arraySize );
				// The second call fills the buffer sized by the first call.
				PathServices.GetShortPathName(path, _shortPath, _shortPath.Capacity );
				return _shortPath.ToString();
			}
			catch{ return string.Empty; }
		}

		public static string GetComServerPath(Type type)
		{
			// Build COM CLSID registry key name
			Guid guid = Marshal.GenerateGuidForType(type);
			// The GUID is the one COM uses for the type, so the key becomes CLSID\{GUID in upper
			// case}\LocalServer32 under HKEY_CLASSES_ROOT, and its default value holds the server
			// path.
			string regKey = string.Format(@"CLSID\{{{0}}}\LocalServer32", guid.ToString().ToUpper());
			
			Microsoft.Win32.RegistryKey regHadle;
			regHadle = Microsoft.Win32.Registry.ClassesRoot.OpenSubKey(regKey);
			if( regHadle == null )
			{
				//	If key does not exist, type may not be a COM component
				return null;
			}
			// Get the default key value. This value will tell you the path of the
			// dll associated with this COM component
			return (string) regHadle.GetValue(string.Empty);
		}

		public static int Compare(string pathA, string pathB)
		{
		    // Both sides are turned into their short form, so a long spelling and an 8.3 spelling
		    // of the same existing path compare equal, and case is ignored; a path whose short
		    // form fails becomes empty and sorts before any path that succeeds.
		    return String.Compare(GetShortPath(pathA), GetShortPath(pathB), true, System.Globalization.CultureInfo.InvariantCulture);
		}

        /// <summary>
        /// Makes sure the path ends in a separator: "C:\Data" becomes "C:\Data\", and an empty path
        /// becomes ".\", the current directory.
        /// </summary>
        public static string ForceDirectory(string path)
        {
			if(path == null)
				throw new ArgumentNullException(path);
            if (path.Length == 0)
            {
                return "." + Path.DirectorySeparatorChar;
            }

            if (!path.EndsWith(DirectorySeparator))
            {
                return path += Path.DirectorySeparatorChar;
            }

            return path;
        }
        
		/// <summary>
		/// Trims leading spaces, then replaces each character of Path.InvalidPathChars and of / \ :
		/// * ? with replacingChar; for example " a:b?.txt" with '_' becomes "a_b_.txt". A null
		/// fileName throws on the trim.
		/// </summary>
		public static void MakeValidFileName(ref string fileName, char replacingChar)
		{
			ArrayList _invalidPathChars = new ArrayList(Path.InvalidPathChars);
			_invalidPathChars.AddRange(new char[]{'/','\\',':','*','?'});

			//	A valid file name cannot start with white-space
			fileName = fileName.TrimStart(new char[]{' '});

			foreach (char _i in _invalidPathChars)
			{
                fileName = fileName.Replace(_i, replacingChar);
            }
		}

        /// <summary>
        /// Leaves the caller's string as it is and returns the cleaned copy.
        /// </summary>
        public static string MakeValidFileName(string fileName, char replacingChar)
        {
            string _response = fileName;
            MakeValidFileName(ref _response, replacingChar);
            return _response;
        }

        public static string MakeNiceDirectoryName(string path)
        {
			Check.Require.IsTrue(path != null,"path", typeof(ArgumentNullException));
			Check.Require.IsTrue(path != string.Empty ,"path cannot be empty", typeof(ArgumentException));

			// A root such as "C:\" keeps its separator, because "C:" alone names the current
			// directory of drive C; any other path loses all its trailing separators, so
			// "C:\Data\\" becomes "C:\Data".
			if (path != Path.GetPathRoot(path))
			{
                return path.TrimEnd(Path.DirectorySeparatorChar);
			}

			return path;
		}

		/// <summary>
		/// True when the lowercase short form of one path is a textual prefix of the other; if
		/// either short form cannot be obtained, the result is false.
		/// </summary>
		public static bool HasSameRoot(string pathA, string pathB)
		{
			string _pathA = GetShortPath(pathA).ToLower();
			string _pathB = GetShortPath(pathB).ToLower();

			if (_pathA.Length == 0 || _pathB.Length == 0)
				return false;

			if (_pathA.Length > _pathB.Length)
			{
				return _pathA.StartsWith(_pathB);
			}
			else
			{
				return _pathB.StartsWith(_pathA);
			}
		}

		/// <summary>
		/// The prefix test ignores case, but the remainder is cut from the original pathA so its
		/// casing is kept: Diff("C:\Data\Sub\f.txt", "c:\data\") gives "Sub\f.txt". Null means
		/// pathB is not a prefix.
		/// </summary>
		public static string Diff(string pathA, string pathB)
		{
			string _pathA = pathA.ToLower();
			string _pathB = pathB.ToLower();

			if (!_pathA.StartsWith(_pathB))
				return null;
			
			int _position = _pathB.Length;
			return pathA.Substring(_position,_pathA.Length - (_position));
		}

		/// <summary>
		/// Splits a UNC path into its elements.
		/// </summary>
		/// <param name="path">The path to split.</param>
		/// <returns>An array of the different part of the path</returns>
		[Obsolete("use Split(path, ...) and SplitDirectory() instead")]
		public static string[] Split(string path)
		{
			string[] _split;
			ArrayList _response;
			int _cpt;
			
			if (path.Length == 0)
			{
                return new string[0];
			}

			//	Root
			string _root = Path.GetPathRoot(path);
			string _path = path.Remove(0,_root.Length);
			//	Create the array list with the right size
			_split = _path.Split(Path.DirectorySeparatorChar);
			_response = new ArrayList(_split.Length);
			//	Add the root path of the path
			if(_root.Length > 0)
			{
				_response.Add(_root);
			}

			// Each directory part gets its separator back after the split; the last part is added
			// only if it is not empty, so "C:\a\b\f.txt" gives "C:\", "a\", "b\", "f.txt" and
			// "C:\a\" gives "C:\", "a\".
			for (_cpt = 0; _cpt < _split.Length - 1; _cpt++)
			{
				_response.Add(_split[_cpt] + Path.DirectorySeparatorChar);
			}

			if (_split[_split.Length - 1].Length != 0)
			{
				_response.Add(_split[_split.Length - 1]);
			}

			return (string[]) _response.ToArray(typeof(string));
		}

		public static string[] SplitDirectory(string directory)
		{
			// Trailing separators are trimmed first so that no empty last part appears, then each
			// part gets a separator again: "C:\a\b\" gives "C:\", "a\", "b\".
			string[] _split = directory.TrimEnd(Path.DirectorySeparatorChar).Split(Path.DirectorySeparatorChar);

			for( int i=0; i < _split.Length; ++i)
				_split[i] += Path.DirectorySeparatorChar;

			return _split;
		}
		
		/// <summary>
		/// Splits so that, for example, "C:\a\b\f.txt" gives root "C:\", directory "a\b\" and
		/// fileName "f.txt", and joining the three gives the path back.
		/// </summary>
		public static void Split(string path, out string root, out string directory, out string fileName)
		{
			if (path.Length == 0)
			{
				root = directory = fileName = string.Empty;
				return;
			}

			//	Root
			root = Path.GetPathRoot(path);
			directory = Path.GetDirectoryName(path);
			// GetDirectoryName returns null for a root such as "C:\", which is then treated as all
			// directory with an empty file name; for a bare "f.txt" it returns "", no separator is
			// added, and the whole path becomes the file name.
			if (directory == null)
				directory = root;
			else if (directory.Length > 0 && !directory.EndsWith(DirectorySeparator))
				directory += Path.DirectorySeparatorChar;

			fileName = path.Substring(directory.Length);

			// This runs last because fileName was cut using the full directory length, root
			// included.
			if( root.Length > 0 )
				directory = directory.Substring(root.Length);
		}

		///	Retrieve invalid chars for naming a file system entry.
		///	<returns>An array of all invalid chars for naming a file system entry</returns>
		public static char[] InvalidCharsInName
		{
			get
			{
				// Builds a new array on every read: the five extra characters first, then entries
				// from Path.InvalidPathChars, and finally a copy trimmed to the number of slots
				// actually filled.
				char[] additionalCharacters = new char[]{'/','\\',':','*','?'};
				char[] temp =
					new char[Path.InvalidPathChars.Length + additionalCharacters.Length];

				int i = 0;
				for(; i<additionalCharacters.Length; i++)
				{
					temp[i] = additionalCharacters[i];
				}

				for(int j = 0; j<Path.InvalidPathChars.Length; j++)
				{
					bool keepIt = false;
					for( int k=0; k<additionalCharacters.Length; k++)
					{
						keepIt = (additionalCharacters[k].CompareTo(Path.InvalidPathChars[j]) == 0);
					}
					if (!keepIt)
					{
						temp[i++] = Path.InvalidPathChars[j];
					}
				}

				char[] invalidChars = new char[i];
				for(int j = 0; j<invalidChars.Length; j++)
				{
					invalidChars[j] = temp[j];
				}
				return invalidChars;
			}
		}

		/// <summary>
		/// Rejects a name with a leading space, a trailing dot or any character from
		/// InvalidCharsInName; unlike MakeValidFileName it only checks the name and never changes
		/// it.
		/// </summary>
		public static bool IsNameValid(string folderName)
		{
			if( folderName.StartsWith(" ") ) // forbidden as first char
				return false;
			if( folderName.EndsWith(".") ) // forbidden as last char
				return false;

			foreach(char invalidChar in InvalidCharsInName)
			{
				if( folderName.IndexOf(invalidChar) != -1 )
					return false;
			}

			return true;
		}

		/// <summary>
		/// Runs before any static member is used, so DirectorySeparator is set whenever it is read.
		/// </summary>
		static PathServices()
		{
			m_directorySeparator = Path.DirectorySeparatorChar.ToString();
		}
	}
}
