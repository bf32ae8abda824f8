/*
 * Base for a document kept in memory as an XmlDocument and on disk at FullName. FullName must be
 * set before Load, Save or LoadOrCreate. LoadOrCreate reads an existing file, or builds a document
 * holding only an XML declaration and an empty RootElement element and writes it at once. Save
 * writes the document as UTF-8 with two-space indentation.
 */
using System.IO ;
using System.Text ;
using System.Xml ;

using Calbelia.Diagnostics.DesignByContract ;


namespace Calbelia.Xml
{
	/// <summary>
	/// Base class for data persisted in an XML file.
	/// </summary>
	public abstract class XmlFile
	{
		#region Constants

		private const int INDENTATION_CHARACTER_NUMBER = 2 ;
		private const char INDENTATION_CHARACTER = ' ' ;
		private const string DEFAULT_ROOT_ELEMENT = "Root" ;

		#endregion Constants


		#region Fields

		/// <summary>
		/// Create names the new root after this value, so a derived class must set it before
		/// LoadOrCreate. Load ignores it.
		/// </summary>
		private string m_rootElement = DEFAULT_ROOT_ELEMENT ;
		private XmlDocument m_xmlDocument = null ;
		private string m_fullName = null ;

		#endregion Fields


		#region Constructors

		protected XmlFile()
		{}

		#endregion Constructors


		#region Properties

		public string RootElement
		{
			get{ return m_rootElement ; }
			set{ m_rootElement = value ; }
		}

		public XmlDocument UnderlyingXmlDocument
		{
			get{ return m_xmlDocument ; }
			set{ m_xmlDocument = value ; }
		}

		public string Name
		{
			get
			{
				Check.Require.IsTrue( FullName != null, "File path is null" ) ;
				// Only the last path segment is returned, for example "app.xml" for a full path
				// ending in that name.
				FileInfo fileInfo = new FileInfo( m_fullName ) ;
				return fileInfo.Name ;
			}
		}

		public string FullName
		{
			get{ return m_fullName ; }
			set{ m_fullName = value ; }
		}

		#endregion Properties


		#region Public methods

		public void LoadOrCreate()
		{
			Check.Require.IsTrue( FullName != null, "File path is null" ) ;

			if ( File.Exists( FullName ) )
			{
				Load() ;
			}
			else
			{
				Create() ;
				Save() ;
			}
		}

		public void Create()
		{
			UnderlyingXmlDocument = new XmlDocument() ;
			XmlDeclaration declaration = UnderlyingXmlDocument.CreateXmlDeclaration( "1.0", "utf-8", "yes" ) ;
			UnderlyingXmlDocument.AppendChild( declaration ) ;
			XmlNode root = UnderlyingXmlDocument.CreateElement( RootElement ) ;
			UnderlyingXmlDocument.AppendChild( root ) ;
		}

		public void Save()
		{
			Check.Require.IsTrue( FullName != null, "File path is null" ) ;
			Save( FullName ) ;
		}

		public void Load()
		{
			Check.Require.IsTrue( FullName != null, "File path is null" ) ;
			UnderlyingXmlDocument = new XmlDocument() ;
			// With no resolver, loading does not fetch external DTDs or entities that the file
			// refers to.
			UnderlyingXmlDocument.XmlResolver = null ;
			UnderlyingXmlDocument.Load( FullName ) ;
		}

		public void Save( string filePath )
		{
			// The check is on FullName, not filePath, so FullName must be set even when saving
			// elsewhere.
			Check.Require.IsTrue( FullName != null, "File path is null" ) ;
			XmlTextWriter writer = new XmlTextWriter( filePath, Encoding.UTF8 ) ;
			writer.Formatting = Formatting.Indented ;
			writer.Indentation = INDENTATION_CHARACTER_NUMBER ;
			writer.IndentChar = INDENTATION_CHARACTER ;
			UnderlyingXmlDocument.Save( writer ) ;
			writer.Flush() ;
			// Closing releases the file handle so the file can be loaded or saved again.
			writer.Close() ;
		}

		#endregion Public methods
	}
}
