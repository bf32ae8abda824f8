/*
 * Exposes the application's persisted settings as static properties, each of which reads or writes
 * one registry value through the single shared manager m_registry, rooted at the product key.
 * Nested classes group the settings by area (download, transaction log, shortcuts, page editor,
 * organizer) and share that manager and the key strings in Constants. Getters pass a default, so a
 * missing value yields a fixed constant, a value taken from the environment (the assembly version,
 * printer paper size or special folders), or, for IOLocalGUID, a newly generated value that is
 * then stored. Usage counters go through Calbelia.Core.Environment instead, and the plugin list
 * and local GUID use the manager's local machine and class root views. No initialisation call is
 * needed, because the manager is created by a static field initializer on first use of the class.
 */
namespace Calbelia.Pen
{
	using Calbelia.Configuration.Registry;
	using Calbelia.Diagnostics.DesignByContract;
	using Calbelia.IO;
	using Calbelia.Pen.Export;
	using Calbelia.Pen.Editor;
	using Microsoft.Win32;
	using System;
	using System.Drawing;
	using System.IO;
	using System.Reflection;
	using System.Globalization;
	using System.Runtime.Serialization;
	using System.Runtime.Serialization.Formatters.Binary;
	using System.Threading;
	using System.Diagnostics;
	using Calbelia.Diagnostics.Traces;
	using Calbelia.Pen.Anoto;
	using System.Drawing.Printing;
	
	/// <summary>
	/// Every member is static and nothing here caches a registry value, so each property access
	/// calls the registry manager again.
	/// </summary>
	public class Configuration
	{
		/// <summary>
		/// Key paths relative to ProductRoot. A name ending in a backslash is a subkey used as a
		/// prefix; the others name a value inside a subkey, so Settings + "Culture" gives
		/// "Settings\Culture".
		/// </summary>
		private class Constants
		{
			/// <summary>
			/// Root key handed to m_registry; every other path in this class is relative to it,
			/// except LocalGuid and the Ldm names.
			/// </summary>
			public const string ProductRoot			= @"Software\Calbelia\ioSoftware\2.0\";
			public const string Actions				= @"Actions\";

			public const string Paths				= @"Paths\";
			public const string ProductDir			= Paths + "ProductDir";
			public const string DocumentsDir		= Paths + "DocumentsDir";

			public const string Settings			= @"Settings\";
			public const string Version				= Settings + "CurrentVersion";
			public const string VersionSuffix		= Settings + "VersionSuffix";
			public const string Culture				= Settings + "Culture";
			public const string Brand				= Settings + "Brand";
			public const string BatteryFull			= Settings + "BatteryFull";
			public const string BatteryHigh			= Settings + "BatteryHigh";
			public const string BatteryLow			= Settings + "BatteryLow";
			public const string Stamp				= Settings + "Stamp";

			public const string Download			= @"Download\";
			public const string FileNaming			= Download + "FileNaming";
			public const string HasPenFileSupport	= Download + "HasPenFileSupport";
			/// <summary>
			/// The trailing backslash makes this a subkey that holds one boolean per warning name.
			/// HideAllDownloadWarning lives inside that same subkey as the value "All", so removing
			/// the subkey also clears it.
			/// </summary>
			public const string HideDownloadWarning	= Download + @"HideDownloadWarning\";
			public const string HideAllDownloadWarning	= HideDownloadWarning + "All";
			public const string DocumentSet			= Download + "DocumentSet";

			public const string SoftwareConfiguration	= @"SoftwareConfiguration\";

			public const string PageEditor           = @"PageEditor\";
			public const string CommentFont          = PageEditor + "CommentFont";
			public const string CommentColor         = PageEditor + "CommentColor";
			public const string LineColor            = PageEditor + "LineColor";
			public const string LineWidth            = PageEditor + "LineWidth";
			public const string PageSize             = PageEditor + "PageSize";
			/// <summary>
			/// Sixteen separate values, read and written by PageEditor.CustomLineColor at indexes 0
			/// to 15.
			/// </summary>
			public const string CustomLineColor      = PageEditor + @"CustomLineColor\";
			public const string CustomLineColor0     = CustomLineColor + "0";
			public const string CustomLineColor1     = CustomLineColor + "1";
			public const string CustomLineColor2     = CustomLineColor + "2";
			public const string CustomLineColor3     = CustomLineColor + "3";
			public const string CustomLineColor4     = CustomLineColor + "4";
			public const string CustomLineColor5     = CustomLineColor + "5";
			public const string CustomLineColor6     = CustomLineColor + "6";
			public const string CustomLineColor7     = CustomLineColor + "7";
			public const string CustomLineColor8     = CustomLineColor + "8";
			public const string CustomLineColor9     = CustomLineColor + "9";
			public const string CustomLineColor10     = CustomLineColor + "10";
			public const string CustomLineColor11     = CustomLineColor + "11";
			public const string CustomLineColor12     = CustomLineColor + "12";
			public const string CustomLineColor13     = CustomLineColor + "13";
			public const string CustomLineColor14     = CustomLineColor + "14";
			public const string CustomLineColor15     = CustomLineColor + "15";

			public const string Export               = @"Export\";
			public const string ImageResolution      = Export + "ImageResolution";
			public const string ImageFormat          = Export + "ImageFormat";

			public const string FirstLaunchWizard    = @"FirstLaunchWizard\";
			public const string LaunchIoOrganizer    = FirstLaunchWizard + "LaunchIoOrganizer";

			public const string Organizer			= @"Organizer\";

			public const string TransactionLog		= @"TransactionLog\";
			public const string DisplayMode			= TransactionLog + "DisplayMode";
			public const string MaxURL				= TransactionLog + "MaxURL";

			public const string LocalGuid			= "Calbelia.Pen.IOLocalGUID\\CLSID"; // In HKEY_CLASSES_ROOT instead of "Software\\Calbelia\\ioSoftware\\2.0\\"

			/// <summary>
			/// These names are handed to the Ldm accessors of Calbelia.Core.Environment, not to
			/// m_registry.
			/// </summary>
			public const string LdmPen = @"LGT_Pen_";
			public const string LdmActivitySum = LdmPen + "Activity_Sum";
			public const string LdmDownloadSum = LdmPen + "Download_Sum";
			public const string LdmDownloadTime = LdmPen + "Download_Time";
			public const string LdmInstallationTime = LdmPen + "Installation_Time";
			public const string LdmDocumentSum = LdmPen + "Document_Sum";

			/// <summary>
			/// Starts and ends with a separator so it joins straight onto the special folder path,
			/// giving "&lt;LocalApplicationData&gt;\Calbelia\ioSoftware\".
			/// </summary>
			private const string IoDirSuffix = @"\Calbelia\ioSoftware\";

			public const string HelpFileName = "io.chm";
			public const string OrganizerFileName = "Calbelia.Pen.Organizer.Launcher.exe";
            public const string SoftwareConfigurationFileName = "Calbelia.Pen.SoftwareConfiguration.dll";
			
			public const string AutoLaunchFileName = "Calbelia.Pen.AutoLaunch.exe";
            public const string PaperInkMoreUrl = @"http://www.vendor.example/paper_ink_more";

            public const string CalbeliaDownloads = @"http://www.vendor.example/downloads/";

			/// <summary>
			/// Computed once, in the static constructor, on first use of Constants. They serve as
			/// the defaults when the registry holds no path.
			/// </summary>
			public static readonly string DefaultProductDir;
			public static readonly string DefaultLocalApplicationDataDir;
			public static readonly string DefaultDocumentsDir;

			static Constants()
			{
				// The trailing separator lets file names be appended by plain concatenation, as
				// the *Path properties do.
				DefaultProductDir = Path.GetDirectoryName (Assembly.GetExecutingAssembly().Location) + Path.DirectorySeparatorChar;
				DefaultLocalApplicationDataDir = Environment.GetFolderPath (Environment.SpecialFolder.LocalApplicationData) + IoDirSuffix;
				// The folder name comes from Resources.MyIoDocuments, and the whole path is fixed
				// at the first access of Constants.
				DefaultDocumentsDir = Environment.GetFolderPath (Environment.SpecialFolder.MyDocuments) + Path.DirectorySeparatorChar + Resources.MyIoDocuments + Path.DirectorySeparatorChar;
			}
		}

		/// <summary>
		/// The manager over the product root in the current user hive; its reads fall back to the
		/// local machine hive.
		/// </summary>
		private static ApplicationRegistryManager m_registry = new ApplicationRegistryManager( Registry.CurrentUser, Constants.ProductRoot );

		/// <summary>
		/// Defaults for Advertise and StrokeWidthExportEmf. The key paths below are written inline
		/// rather than in Constants, but they sit in the same Export subkey as ImageResolution and
		/// ImageFormat.
		/// </summary>
		private const bool ADVERTISE_DEFAULT = true;
		private const double STROKE_WIDTH_EXPORT_EMF_DEFAULT = 1.6;
		protected static readonly string FOR_CALENDAR_ENTRIES_USE_KEY_PATH = "Export\\ForCalendarEntriesUse";
		protected static readonly string FOR_TODO_USE_KEY_PATH = "Export\\ForToDoUse";
		protected static readonly string FOR_EMAIL_USE_KEY_PATH = "Export\\ForEmailUse";
        protected static readonly string ADVERTISE_KEY_PATH = "Export\\Advertise";
		protected static readonly string STROKE_WIDTH_EXPORT_EMF_KEY_PATH = "Export\\StrokeWidthExportEmf";
				
		public static string ProductRootKey
		{
			get
			{
				return Constants.ProductRoot;
			}
		}

		public static string DownloadRootKey
		{
			get
			{
				// Gives the full path "Software\Calbelia\ioSoftware\2.0\Download\" for code that
				// opens the key itself instead of going through m_registry.
				return Constants.ProductRoot + Constants.Download;
			}
		}

		public static string ActionsRootKey
		{
			get
			{
				// Spells out "Actions\" literally; this is the same text as Constants.Actions.
				return Constants.ProductRoot + @"Actions\";
			}
		}

		public static string IOLocalGUID
		{
			get
			{
				// The first read passes an empty default, so an empty result means nothing is
				// stored yet. In that case a new GUID is written through the setter, and the read
				// is repeated with that GUID as the fallback, so the generated value is returned
				// even if the read-back finds nothing. Once a value is stored, later calls return
				// that same GUID.
				string localGuid = m_registry.ClassRoot.GetString (Constants.LocalGuid, String.Empty);
				if (localGuid.Length == 0)
				{
					localGuid = Guid.NewGuid().ToString();
					IOLocalGUID = localGuid;
				}
				return m_registry.ClassRoot.GetString( Constants.LocalGuid, localGuid);
			}
			set
			{
				m_registry.ClassRoot.SetString (Constants.LocalGuid, value);
			}
		}

		public static string[] RegisteredPlugins
		{
			get
			{
				// Reads only the local machine view, not the current user hive. A name from this
				// list can be passed to GetPluginLocation, which reads the value with that name
				// under the same subkey.
				return m_registry.LocalMachine.GetValueNames( "Actions\\" );
            }
        }

		public static string GetPluginLocation( string pluginClass )
		{
			// Returns an empty string when the class has no value under Actions.
			return m_registry.LocalMachine.GetString( "Actions\\" + pluginClass, String.Empty );
		}

        public static string ProductDir
		{
			get
			{
                // Uses the stored override if there is one, otherwise the executing assembly's
                // directory. The result goes through ForceDirectory before OrganizerPath and the
                // other *Path properties append a file name to it by plain concatenation.
                return  PathServices.ForceDirectory( m_registry.GetString( Constants.ProductDir, Constants.DefaultProductDir ) );
			}
        }

		public static string SampleFileDir
		{
			get
			{
				// Joins the culture name onto ProductDir; with the default culture "en", a
				// ProductDir of "C:\Apps\Pen\" gives "C:\Apps\Pen\en".
				return Path.Combine( ProductDir, Culture );
			}
		}

		public static string HelpFilePath
		{
			get
			{
				// Hands the lookup of the help file under ProductDir to FileServices, passing a
				// CultureInfo built from the stored culture name.
				return FileServices.GetFilePathWithFallBack( ProductDir, Constants.HelpFileName, new CultureInfo(Culture) );
			}
        }

		public static string DocumentsDir
		{
			get
			{
                // The setter stores the ForceDirectory form of the path, so that the getter and
                // IsRepository work on the same normalised form.
                return PathServices.ForceDirectory( m_registry.GetString( Constants.DocumentsDir, Constants.DefaultDocumentsDir ) );
            }
            set
            {
                m_registry.SetString( Constants.DocumentsDir, PathServices.ForceDirectory( value ) );
            }
        }

        public static bool IsRepository(string folderName)
        {
            if (folderName == null)
                return false;
            // Both sides go through MakeNiceDirectoryName, so differences that this function
            // removes do not matter; the remaining comparison is the ordinal, case-sensitive
            // string equality of ==.
            return PathServices.MakeNiceDirectoryName(DocumentsDir) == PathServices.MakeNiceDirectoryName(folderName);
        }

        public static bool IsFirstLevelFolderInsideRepository(string folderName)
        {
            // True only when the folder is exactly one level below DocumentsDir. The repository
            // itself yields 0 and a folder outside it yields -1.
            return 1 == FolderLevelInsideSuperFolder(folderName, DocumentsDir);
        }
        
        protected static int FolderLevelInsideSuperFolder(string folderName, string superFolderName)
        {
            // A null or empty argument fails these Check.Require preconditions with the named
            // exception types, so the public caller IsFirstLevelFolderInsideRepository does the
            // same for a null or empty folder.
            Check.Require.IsTrue(folderName != null, "folderName", typeof(ArgumentNullException));
            Check.Require.IsTrue(folderName != String.Empty, "folderName cannot be empty", typeof(ArgumentException));
            Check.Require.IsTrue(superFolderName != null, "superFolderName", typeof(ArgumentNullException));
            Check.Require.IsTrue(superFolderName != String.Empty, "superFolderName cannot be empty", typeof(ArgumentException));

            String remainingPath = PathServices.Diff(PathServices.ForceDirectory(folderName), PathServices.ForceDirectory(superFolderName));
            // A null remainder maps to -1 and an empty one to 0 (the same folder). Any other
            // remainder counts its parts, so a remainder of "A\B" splits into two and gives level
            // 2.
            int folderLevel = (remainingPath == null) ? -1 : (remainingPath == String.Empty) ? 0 : PathServices.SplitDirectory(remainingPath).Length;
            return folderLevel;
        }

        public static string LocalApplicationData
		{
			get
			{
                // Not read from the registry; always the default computed in Constants.
                return Constants.DefaultLocalApplicationDataDir;
            }
        }
        
        public static string OrganizerPath
        {
            get
            {
                // Concatenated without a separator, so this relies on ProductDir ending with one.
                return ProductDir + Constants.OrganizerFileName;
            }
        }

        public static string SoftwareConfigurationPath
        {
            get
            {
				return ProductDir + Constants.SoftwareConfigurationFileName;
            }
        }

        public static string AutoLaunchPath
        {
            get
            {
                return ProductDir + Constants.AutoLaunchFileName;
            }
        }

        public static string PaperInkMoreUrl
		{
			get
			{
				return Constants.PaperInkMoreUrl;
			}
        }

        public static string CalbeliaDownloads
        {
            get
            {
                return Constants.CalbeliaDownloads;
            }
        }

        public static string Version
		{
			get
			{
				// Read from the current user hive, where RegisterVersion writes it, then from the
				// local machine hive. Falls back to the executing assembly's version when no value
				// is stored there.
				return m_registry.GetString( Constants.Version, Assembly.GetExecutingAssembly().GetName().Version.ToString() );
			}
		}

		public static string FullVersion
		{
			get
			{
				// With no suffix stored, this is just Version. Otherwise the FullVersionFormat
				// resource decides the layout, with Version as argument 0 and the suffix as
				// argument 1.
				string suffix = m_registry.GetString( Constants.VersionSuffix, String.Empty );
				if( suffix == String.Empty )
				{
					return Version;
				}
				else
				{
					return String.Format( Resources.Base.GetString("FullVersionFormat"), Version, suffix );
				}
			}
		}

        internal static void RegisterVersion()
        {
            m_registry.SetString( Constants.Version, Assembly.GetExecutingAssembly().GetName().Version.ToString() );
        }

        internal static void UnregisterVersion()
        {
            // Deletes the CurrentVersion value, so Version falls back as described there.
            m_registry.Remove( Constants.Version );
        }

		protected static string Culture
		{
			get
			{
				// This name feeds SampleFileDir, HelpFilePath and CurrentUICulture, so all three
				// follow the stored culture, which is "en" when none is stored.
				return m_registry.GetString( Constants.Culture, "en" );
			}
		}

		public static System.Globalization.CultureInfo CurrentUICulture
		{
			get
			{
                // A new CultureInfo is built on each call. A stored name that the system does not
                // recognise makes the constructor throw an ArgumentException-derived exception,
                // here and in HelpFilePath and SetCurrentUICulture.
                return new System.Globalization.CultureInfo(Culture);
            }
        }

        public static void SetCurrentUICulture()
        {
            // Changes only the calling thread's UI culture; other threads keep their own.
            System.Threading.Thread.CurrentThread.CurrentUICulture = CurrentUICulture;
        }

		public static string Brand
		{
			get
			{
				return m_registry.GetString( Constants.Brand, String.Empty );
			}
		}

		public static int BatteryFull
		{
			get
			{
				// The defaults descend, 98 above 66 above 33, but nothing here makes stored values
				// keep that order.
				return m_registry.GetInteger( Constants.BatteryFull, 98 );
			}
		}

		public static int BatteryHigh
		{
			get
			{
				return m_registry.GetInteger( Constants.BatteryHigh, 66 );
			}
		}
		
		public static int BatteryLow
		{
			get
			{
				return m_registry.GetInteger( Constants.BatteryLow, 33 );
			}
		}

		public static string Stamp
		{
			get
			{
				// When nothing is stored, the current time is formatted on every call, so the
				// value changes between calls. The quoted separators make '-' and ':' literal
				// instead of the culture's date and time separators; month and day have no leading
				// zero and the hour uses 24-hour form.
				return m_registry.GetString( Constants.Stamp, DateTime.Now.ToString( @"M'-'d'-'yyyy HH':'mm':'ss" ) );
			}
		}

		public static bool LaunchIoOrganizer
		{
			get
			{
				return m_registry.GetBoolean( Constants.LaunchIoOrganizer, true );
			}
			set
			{
				m_registry.SetBoolean( Constants.LaunchIoOrganizer, value );
			}
		}

		/// <summary>
		/// Settings under the Download subkey, including the per-warning hide flags.
		/// </summary>
		public class Download
		{
			public static bool HasPenFileSupport
			{
				get
				{
					return m_registry.GetBoolean( Constants.HasPenFileSupport, true );
				}
			}

			public static Calbelia.Pen.Synchronizer.FileNamingMode FileNaming
			{
				get
				{
					// The stored integer is cast straight to the enum, so a number that is not one
					// of its members is returned as is; the default is 2.
					return (Calbelia.Pen.Synchronizer.FileNamingMode) m_registry.GetInteger( Constants.FileNaming, 2 );
				}
				set
				{
					m_registry.SetInteger( Constants.FileNaming, (int)value );
				}
			}

            public static bool HideAllDownloadWarning
            {
                get
                {
                    return m_registry.GetBoolean( Constants.HideAllDownloadWarning, false );
                }
                set
                {
                    m_registry.SetBoolean(Constants.HideAllDownloadWarning, value);
                }
            }
            
            public static string HideWarning
			{
				set
				{
					// Write-only. The assigned string is the warning name, and true is stored
					// under that name in the hide subkey. Assigning "All" therefore has the same
					// effect as setting HideAllDownloadWarning to true.
					m_registry.SetBoolean( Constants.HideDownloadWarning + value, true );
				}
			}

            public static void ShowAllWarnings()
            {
                // Removes the whole subkey, the "All" value included, so IsWarningHidden returns
                // false for every name afterwards.
                m_registry.Remove(Constants.HideDownloadWarning);
            }

            public static bool IsWarningHidden( string name )
            {
                // A warning counts as hidden when its own flag or the global "All" flag is set.
                return m_registry.GetBoolean(Constants.HideDownloadWarning + name, false) || Configuration.Download.HideAllDownloadWarning;
            }

			// show the correct state in the Download options page
            public static Calbelia.Pen.Synchronizer.HideMsgStatus HideDownloadMsgStatus
            {
                get
                {
                    // A missing subkey gives None. If the "All" flag is set, the result is All; if
                    // not, any value in the subkey gives Some.
                    if (m_registry.ContainsKey(Constants.HideDownloadWarning))
                    {
                        if (Configuration.Download.HideAllDownloadWarning)
                        {
                            return Calbelia.Pen.Synchronizer.HideMsgStatus.All;
                        }
                        else if (m_registry.GetValueNames(Constants.HideDownloadWarning).Length > 0)
                        {
                            return Calbelia.Pen.Synchronizer.HideMsgStatus.Some;
                        }
                    }                    
                    return Calbelia.Pen.Synchronizer.HideMsgStatus.None;
                }
            }

		}
		
		/// <summary>
		/// The serialized set of the documents of the last download; null when none was saved.
		/// </summary>
		public static byte[] DocumentSet
		{
			get
			{
				return (byte[]) m_registry.GetObject( Constants.DocumentSet, null );
			}
			set
			{
				m_registry.SetObject( Constants.DocumentSet, value );
			}
		}

		/// <summary>
		/// Inside Configuration the name TransactionLog resolves to this nested class, which is why
		/// the members below reach the namespace-level type through global::.
		/// </summary>
		public class TransactionLog
		{
			public static global::Calbelia.Pen.TransactionLog.DisplayMode DisplayMode
			{
				get
				{
					// An undefined stored integer is cast without any check; the default is
					// IfRequired.
					return (global::Calbelia.Pen.TransactionLog.DisplayMode) m_registry.GetInteger( Constants.DisplayMode, (int)global::Calbelia.Pen.TransactionLog.DisplayMode.IfRequired );
				}
				set
				{
					m_registry.SetInteger( Constants.DisplayMode, (int)value );
				}
			}

			/// <summary>
			/// Largest number of addresses the transaction log keeps.
			/// </summary>
			public static int MaxURL
			{
				get
				{
					// The default is 1, and the setter stores any integer without a range check.
					return m_registry.GetInteger( Constants.MaxURL, 1 );
				}
				set
				{
					m_registry.SetInteger( Constants.MaxURL, value );
				}
			}
		}

		public class SoftwareConfiguration
		{
			/// <summary>
			/// Each shortcut is one value in this subkey, named by its alias, with the target as
			/// its data; GetShortcut(x) reads the value that AddShortcut(x, ...) wrote.
			/// </summary>
			protected static readonly string SHORTCUTS_PATH = Constants.SoftwareConfiguration + @"Shortcuts\";

			public static string[] Shortcuts
			{
				get
				{
					return m_registry.GetValueNames( SHORTCUTS_PATH );
				}
			}

			public static string GetShortcut( string original )
			{
				// Returns null, not an empty string, when no shortcut has that name.
				return m_registry.GetString( SHORTCUTS_PATH + original, null );
			}

			public static void AddShortcut( string alias, string data )
			{
				m_registry.SetString( SHORTCUTS_PATH + alias, data );
			}

			public static void RemoveShortcut( string alias )
			{
				m_registry.RemoveValue( SHORTCUTS_PATH + alias );
			}
			public static void RemoveAllShortcuts()
			{
				// All names are fetched first and then removed one at a time, so the Shortcuts
				// subkey itself stays in place.
				String[] values = m_registry.GetValueNames(SHORTCUTS_PATH);
				for (int i = 0; i < values.Length; i++)
					m_registry.RemoveValue(SHORTCUTS_PATH + values[i]);
			}
		}

		public class PageEditor
		{
			/// <summary>
			/// This single Font instance is returned to every caller when nothing is stored or
			/// decoding fails, so callers must not dispose what CommentFont returns.
			/// </summary>
			private static readonly Font COMMENT_FONT_DEFAULT = new Font( FontFamily.GenericSansSerif, 18 );
			private static LogTrace log = new LogTrace( TraceLevel.Warning );
			private static readonly Color COMMENT_COLOR_DEFAULT = Color.Black;
			/// <summary>
			/// Public and not readonly, so assigning it changes the default used for every custom
			/// colour slot on later reads.
			/// </summary>
			public static int LINE_COLOR_DEFAULT = 16777215;

			/// <summary>
			/// Resolves only types whose assembly name starts with "System.Drawing," and looks them
			/// up in the assembly that defines Font. Any other type, including one from an assembly
			/// such as "System.Drawing.Common", throws SerializationException, which the getters
			/// catch and answer with their defaults.
			/// </summary>
			private sealed class DrawingTypesBinder : SerializationBinder
			{
				public override Type BindToType( string assemblyName, string typeName )
				{
					Type type = assemblyName.StartsWith( "System.Drawing,", StringComparison.Ordinal ) ? typeof( Font ).Assembly.GetType( typeName ) : null;
					if( type == null )
						throw new SerializationException( "Unexpected type: " + typeName );
					return type;
				}
			}

			public static Font CommentFont
			{
				get
				{
					Font font = null;
					// A missing value returns the default without deserialising. Any failure while
					// decoding is logged and also yields the default, so this getter does not
					// throw for bad stored data.
					byte[] value = (byte[]) m_registry.GetObject( Constants.CommentFont, null );
					if( value == null )
					{
						return COMMENT_FONT_DEFAULT;
					} 
					try
					{
						MemoryStream attributStream = new MemoryStream( value );
						BinaryFormatter formatter = new BinaryFormatter();    
						formatter.Binder = new DrawingTypesBinder();
						font = (Font) formatter.Deserialize( attributStream );
					}
					catch
					{
						log.Error( @"Impossible to deserialize to class Font: {0}", value );
						font = COMMENT_FONT_DEFAULT;
					}
					return font;
				}
				set
				{
					try
					{
						MemoryStream attributStream = new MemoryStream();
						BinaryFormatter formatter = new BinaryFormatter();    
						// A failure here is logged and swallowed, so nothing is stored and the
						// caller is not told.
						formatter.Serialize( attributStream, value );
						m_registry.SetObject( Constants.CommentFont, attributStream.GetBuffer() );
					}
					catch 
					{
						log.Error( @"Impossible to serialize the font: {0}", value.ToString() );
					}
				}
			}
		
			public static Color CommentColor
			{
				get
				{
					Color color = Color.Black;
					// Same pattern as CommentFont; Color is a struct, so the deserialised object
					// is unboxed by the cast.
					byte[] value = (byte[]) m_registry.GetObject( Constants.CommentColor, null );
					if( value == null )
					{
						return COMMENT_COLOR_DEFAULT;
					} 
					try
					{
						MemoryStream attributStream = new MemoryStream( value );
						BinaryFormatter formatter = new BinaryFormatter();    
						formatter.Binder = new DrawingTypesBinder();
						color = (Color) formatter.Deserialize( attributStream );
					}
					catch
					{
						log.Error( @"Impossible to deserialize to class Color: {0}", value );
						color = COMMENT_COLOR_DEFAULT;
					}
					return color;
				}
				set
				{
					try
					{
						MemoryStream attributStream = new MemoryStream();
						BinaryFormatter formatter = new BinaryFormatter();    
						formatter.Serialize( attributStream, value );
						m_registry.SetObject( Constants.CommentColor, attributStream.GetBuffer() );
					}
					catch
					{
						log.Error( @"Impossible to serialize the color: {0}", value.ToString() );
					}
				}
			}
		
			public static int LineWidth
			{
				get
				{
					return m_registry.GetInteger( Constants.LineWidth, 1 );
				}
				set
				{
					m_registry.SetInteger( Constants.LineWidth, value );
				}
			}
		
			public static int LineColor
			{
				get
				{
					// Stored as the 32-bit ARGB integer from Color.ToArgb; the default is taken
					// from Colors.PenBlue.
					return m_registry.GetInteger( Constants.LineColor, Colors.PenBlue.ToArgb() );
				}
				set
				{
					m_registry.SetInteger( Constants.LineColor, value );
				}
			}
			public static int[] CustomLineColor
			{
				get
				{
					// A new 16-element array is built on each read, so changing it does not change
					// the stored values until it is assigned back.
					int[] custColorsTable = new int[16];
					custColorsTable[0] = m_registry.GetInteger (Constants.CustomLineColor0, LINE_COLOR_DEFAULT);
					custColorsTable[1] = m_registry.GetInteger (Constants.CustomLineColor1, LINE_COLOR_DEFAULT);
					custColorsTable[2] = m_registry.GetInteger (Constants.CustomLineColor2, LINE_COLOR_DEFAULT);
					custColorsTable[3] = m_registry.GetInteger (Constants.CustomLineColor3, LINE_COLOR_DEFAULT);
					custColorsTable[4] = m_registry.GetInteger (Constants.CustomLineColor4, LINE_COLOR_DEFAULT);
					custColorsTable[5] = m_registry.GetInteger (Constants.CustomLineColor5, LINE_COLOR_DEFAULT);
					custColorsTable[6] = m_registry.GetInteger (Constants.CustomLineColor6, LINE_COLOR_DEFAULT);
					custColorsTable[7] = m_registry.GetInteger (Constants.CustomLineColor7, LINE_COLOR_DEFAULT);
					custColorsTable[8] = m_registry.GetInteger (Constants.CustomLineColor8, LINE_COLOR_DEFAULT);
					custColorsTable[9] = m_registry.GetInteger (Constants.CustomLineColor9, LINE_COLOR_DEFAULT);
					custColorsTable[10] = m_registry.GetInteger (Constants.CustomLineColor10, LINE_COLOR_DEFAULT);
					custColorsTable[11] = m_registry.GetInteger (Constants.CustomLineColor11, LINE_COLOR_DEFAULT);
					custColorsTable[12] = m_registry.GetInteger (Constants.CustomLineColor12, LINE_COLOR_DEFAULT);
					custColorsTable[13] = m_registry.GetInteger (Constants.CustomLineColor13, LINE_COLOR_DEFAULT);
					custColorsTable[14] = m_registry.GetInteger (Constants.CustomLineColor14, LINE_COLOR_DEFAULT);
					custColorsTable[15] = m_registry.GetInteger (Constants.CustomLineColor15, LINE_COLOR_DEFAULT);
					return custColorsTable;
				}
				set
				{
					// The array needs at least 16 elements, and any elements past index 15 are
					// ignored. A shorter array throws IndexOutOfRangeException after the earlier
					// slots are already written, and a null array throws before any write.
					m_registry.SetInteger (Constants.CustomLineColor0, value[0]);
					m_registry.SetInteger (Constants.CustomLineColor1, value[1]);
					m_registry.SetInteger (Constants.CustomLineColor2, value[2]);
					m_registry.SetInteger (Constants.CustomLineColor3, value[3]);
					m_registry.SetInteger (Constants.CustomLineColor4, value[4]);
					m_registry.SetInteger (Constants.CustomLineColor5, value[5]);
					m_registry.SetInteger (Constants.CustomLineColor6, value[6]);
					m_registry.SetInteger (Constants.CustomLineColor7, value[7]);
					m_registry.SetInteger (Constants.CustomLineColor8, value[8]);
					m_registry.SetInteger (Constants.CustomLineColor9, value[9]);
					m_registry.SetInteger (Constants.CustomLineColor10, value[10]);
					m_registry.SetInteger (Constants.CustomLineColor11, value[11]);
					m_registry.SetInteger (Constants.CustomLineColor12, value[12]);
					m_registry.SetInteger (Constants.CustomLineColor13, value[13]);
					m_registry.SetInteger (Constants.CustomLineColor14, value[14]);
					m_registry.SetInteger (Constants.CustomLineColor15, value[15]);
				}
			}
			public static int PageSize
			{
				get
				{
					// Get the printer defaults for the default page size
					int defaultPageSize = (int)PaperKind.Letter;
					try
					{
						PrinterSettings printerSettings = new PrinterSettings();
						// The paper kind of the default printer is used only when the printer is
						// valid and the kind's number is defined in Calbelia.Pen.Editor.PageSize.
						// The type is fully qualified because PageSize here refers to this
						// property. The printer is queried on every read, even when a stored value
						// then overrides it.
						if (printerSettings.IsValid && Enum.IsDefined(typeof(Calbelia.Pen.Editor.PageSize), (int)printerSettings.DefaultPageSettings.PaperSize.Kind))
							defaultPageSize = (int)printerSettings.DefaultPageSettings.PaperSize.Kind;
					}
					catch // No printers installed, just use the Letter default
					{
					}
					return m_registry.GetInteger (Constants.PageSize, defaultPageSize);
				}
				set
				{
					m_registry.SetInteger (Constants.PageSize, value);
				}
			}

           
            /// <summary>
            /// The default is true, so the warning is shown until it is switched off.
            /// </summary>
            protected static readonly string SHOW_WARNING_MESSAGE_BEFORE_SAVING_EDITED_DOCUMENT = Constants.PageEditor + "ShowWarningMessageBeforeSavingEditedDocument";
            public static bool ShowWarningMessageBeforeSavingEditedDocument
            {
                get
                {
                    return m_registry.GetBoolean(SHOW_WARNING_MESSAGE_BEFORE_SAVING_EDITED_DOCUMENT, true);
                }
                set
                {
                    m_registry.SetBoolean(SHOW_WARNING_MESSAGE_BEFORE_SAVING_EDITED_DOCUMENT, value);
                }

            }
        }
		
		public class Organizer
		{
			/// <summary>
			/// Organizer.FileNaming uses its own key, "Organizer\FileNaming", separate from
			/// Download.FileNaming, and is a plain integer with the same default of 2.
			/// </summary>
			private const int UNGROUP_FILE_NAMING_DEFAULT			= 2;
			private const bool VIEW_ALL_FOLDERS_DEFAULT				= false;
			private const bool FILM_STRIP_VISIBLE_DEFAULT			= false;
			private const bool TWO_PAGE_DEFAULT						= true;
			private const bool ASK_ME_WHERE_TO_GROUP_DEFAULT		= true;
			protected static readonly string UNGROUP_FILE_NAMING_KEY_PATH			= Constants.Organizer + "FileNaming";
			protected static readonly string VIEW_ALL_FOLDERS_KEY_PATH              = Constants.Organizer + "ViewAllFolders";
            protected static readonly string SHOW_FILMSTRIP_IN_EDIT_MODE			= Constants.Organizer + "ShowFilmStripInEditMode";
			protected static readonly string SHOW_RECENT_DOWNLOAD_WARNING_MESSAGE= Constants.Organizer + "ShowRecentDownloadWarningMessage";
            protected static readonly string FILM_STRIP_VISIBLE_KEY_PATH			= Constants.Organizer + "FilmStripVisible";
			protected static readonly string TWO_PAGE_KEY_PATH						= Constants.Organizer + "TwoPage";
			protected static readonly string ASK_ME_WHERE_TO_GROUP_KEY_PATH			= Constants.Organizer + "AskMeWhereToGroup";

			public static int FileNaming
			{
				get
				{
					return m_registry.GetInteger( UNGROUP_FILE_NAMING_KEY_PATH, UNGROUP_FILE_NAMING_DEFAULT );
				}
				set
				{
					m_registry.SetInteger( UNGROUP_FILE_NAMING_KEY_PATH, value );
				}
			}

			public static bool ViewAllFolders
			{
				get
				{
					return m_registry.GetBoolean( VIEW_ALL_FOLDERS_KEY_PATH, VIEW_ALL_FOLDERS_DEFAULT );
				}
				set
				{
					m_registry.SetBoolean( VIEW_ALL_FOLDERS_KEY_PATH, value );
				}
			}

			public static bool ShowFilmStripInEditMode 
			{
				get
				{
					return m_registry.GetBoolean( SHOW_FILMSTRIP_IN_EDIT_MODE, true);
				}
				set
				{
					m_registry.SetBoolean( SHOW_FILMSTRIP_IN_EDIT_MODE, value );
				}
			}

			public static bool ShowRecentDownloadWarningMessage
			{
				get
				{
					return m_registry.GetBoolean( SHOW_RECENT_DOWNLOAD_WARNING_MESSAGE, true);
				}
				set
				{
					m_registry.SetBoolean( SHOW_RECENT_DOWNLOAD_WARNING_MESSAGE, value );
				}
			}

			public static bool FilmStripVisible
			{
				get
				{
					return m_registry.GetBoolean( FILM_STRIP_VISIBLE_KEY_PATH, FILM_STRIP_VISIBLE_DEFAULT );
				}
				set
				{
					m_registry.SetBoolean( FILM_STRIP_VISIBLE_KEY_PATH, value );
				}
			}

            public static bool TwoPage			
			{
				get
				{
					return m_registry.GetBoolean( TWO_PAGE_KEY_PATH, TWO_PAGE_DEFAULT);
				}
				set
				{
					m_registry.SetBoolean( TWO_PAGE_KEY_PATH, value );
				}
			}

			public static bool AskMeWhereToGroup
			{
				get
				{
					return m_registry.GetBoolean( ASK_ME_WHERE_TO_GROUP_KEY_PATH, ASK_ME_WHERE_TO_GROUP_DEFAULT );
				}
				set
				{
					m_registry.SetBoolean( ASK_ME_WHERE_TO_GROUP_KEY_PATH, value );
				}
			}
		}
		
		public static string ForCalendarEntriesUse
		{
			get
			{
				// These three Export values default to an empty string when nothing is stored.
				return m_registry.GetString( FOR_CALENDAR_ENTRIES_USE_KEY_PATH, String.Empty );
			}
			set
			{
				m_registry.SetString( FOR_CALENDAR_ENTRIES_USE_KEY_PATH, value );
			}
		}

		public static string ForToDoUse
		{
			get
			{
				return m_registry.GetString( FOR_TODO_USE_KEY_PATH, String.Empty );
			}
			set
			{
				m_registry.SetString( FOR_TODO_USE_KEY_PATH, value );
			}
		}

		public static string ForEmailUse
		{
			get
			{
				return m_registry.GetString( FOR_EMAIL_USE_KEY_PATH, String.Empty );
			}
			set
			{
				m_registry.SetString( FOR_EMAIL_USE_KEY_PATH, value );
			}
		}

		public static ImageResolutionEnum ImageResolution
		{
			get
			{
				// The stored integer is cast to the enum without validation; the defaults are 100
				// here and 2 for ImageFormat below.
				return (ImageResolutionEnum) m_registry.GetInteger( Constants.ImageResolution, 100 );
			}
			set
			{
				m_registry.SetInteger( Constants.ImageResolution, (int)value );
			}
		}

		public static ImageExportFormats ImageFormat
		{
			get
			{
				return (ImageExportFormats) (m_registry.GetInteger( Constants.ImageFormat, 2 ) );
			}
			set
			{
				m_registry.SetInteger( Constants.ImageFormat, (int)value );
			}
		}
		
		public static bool Advertise
		{
			get
			{
				return m_registry.GetBoolean( ADVERTISE_KEY_PATH, ADVERTISE_DEFAULT );
			}
			set
			{
				m_registry.SetBoolean( ADVERTISE_KEY_PATH, value );
			}
		}
		
		public static double StrokeWidthExportEmf
		{
			get
			{
				// The default is 1.6 when nothing is stored.
				return m_registry.GetDouble( STROKE_WIDTH_EXPORT_EMF_KEY_PATH, STROKE_WIDTH_EXPORT_EMF_DEFAULT );
			}
			set
			{
				m_registry.SetDouble( STROKE_WIDTH_EXPORT_EMF_KEY_PATH, value );
			}
        }

        public static string DriverVersion
        {
            get
            {
                // Any exception, such as a missing file, is swallowed and yields an empty string.
                // FileVersion itself can be null when the file has no version resource.
                string driverVersion = String.Empty;
                try
                {
                    FileVersionInfo fileVersionInfo = FileVersionInfo.GetVersionInfo(Calbelia.Core.Environment.GetDriversDirectory() + "\\LAPUsb.sys");
                    driverVersion = fileVersionInfo.FileVersion;
                }
                catch { }
                return driverVersion;
            }
        }

		public static double LdmDownloadSum 
		{
			get
			{ 
				// Usage counters are kept through Calbelia.Core.Environment rather than these
				// registry managers, and default to 0.
				return Calbelia.Core.Environment.LdmGetDouble (Constants.LdmDownloadSum, 0);
			}
			set
			{
				Calbelia.Core.Environment.LdmSetDouble (Constants.LdmDownloadSum, value);
			}
		}
		
		public static double LdmActivitySum	
		{
			get
			{
				return Calbelia.Core.Environment.LdmGetDouble (Constants.LdmActivitySum, 0);
			}
			set
			{
				Calbelia.Core.Environment.LdmSetDouble (Constants.LdmActivitySum, value);
			}
		}
		
		public static double LdmDownloadTime 
		{
			get
			{
				return Calbelia.Core.Environment.LdmGetDouble (Constants.LdmDownloadTime, 0);
			}
			set
			{
				Calbelia.Core.Environment.LdmSetDouble (Constants.LdmDownloadTime, value);
			}
		}
		
		public static double LdmInstallationTime 
		{
			get
			{
				return Calbelia.Core.Environment.LdmGetDouble (Constants.LdmInstallationTime, 0);
			}
			set
			{
				Calbelia.Core.Environment.LdmSetDouble (Constants.LdmInstallationTime, value);
			}
		}
		
		public static double LdmDocumentSum
		{
			get
			{
				return Calbelia.Core.Environment.LdmGetDouble (Constants.LdmDocumentSum, 0);
			}
			set
			{
				Calbelia.Core.Environment.LdmSetDouble (Constants.LdmDocumentSum, value);
			}
		}

		public static bool OrganizerPresent
		{
			get
			{
				// FileInfo.Exists returns false for a missing file instead of throwing; building
				// the path still reads ProductDir from the registry.
				return new FileInfo (OrganizerPath).Exists;
			}
		}

        public static bool SoftwareConfigurationPresent
        {
            get
            {
                // The same existence test as OrganizerPresent, applied to the
                // SoftwareConfiguration library next to the product files.
                return new FileInfo(SoftwareConfigurationPath).Exists;
            }
        }

    }
}
