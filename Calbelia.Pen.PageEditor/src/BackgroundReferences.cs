using System;
using System.IO;
using System.Collections;
using System.Xml;
using System.Xml.Serialization;
using Calbelia.Diagnostics.Traces;
using Calbelia.Pen.Editor;

namespace Calbelia.Pen.PageEditor
{

	/// <summary>
	/// The XmlRootAttribute tells the XmlSerializer 
	/// that it should treat this class as an XML root element
	/// </summary>
    [XmlRootAttribute("BackgroundReferences")]
	public class BackgroundReferences
	{
		/// <summary>
		/// The code of the Hamelin Easybook
		/// </summary>
		public const string HAMELIN_EASYBOOK					= "48.0.1";
		/// <summary>
		/// The name of the Hamelin Easybook
		/// </summary>
		public const string HAMELIN_EASYBOOK_NAME				= "hamelin_easybook";

		/// <summary>
		/// The background image name of the Hamelin Easybook's note left page
		/// </summary>
		public const string HAMELIN_EASYBOOK_NOTE_LEFT			= "hamelin_48.0.1.3-80_left.png";
		/// <summary>
		/// The background image name of the Hamelin Easybook's note right page
		/// </summary>
		public const string HAMELIN_EASYBOOK_NOTE_RIGHT			= "hamelin_48.0.1.3-80_right.png";

		/// <summary>
		/// The background image name of the Hamelin Easybook's calendar left low page
		/// </summary>
		public const string HAMELIN_EASYBOOK_CALENDAR_LEFT_LOW	= "hamelin_48.0.1.81-128_left_low.png";
		/// <summary>
		/// The background image name of the Hamelin Easybook's calendar right low page
		/// </summary>
		public const string HAMELIN_EASYBOOK_CALENDAR_RIGHT_LOW = "hamelin_48.0.1.81-128_right_low.png";
		/// <summary>
		/// The background image name of the Hamelin Easybook's calendar left high page
		/// </summary>
		public const string HAMELIN_EASYBOOK_CALENDAR_LEFT_HIGH = "hamelin_48.0.1.81-128_left_high.png"; 
		/// <summary>
		/// The background image name of the Hamelin Easybook's calendar right high page
		/// </summary>
		public const string HAMELIN_EASYBOOK_CALENDAR_RIGHT_HIGH = "hamelin_48.0.1.81-128_right_high.png";

		/// <summary>
		/// The code of the Hamelin Oxford B7 book
		/// </summary>
		public const string HAMELIN_OXFORD_B7_BOOK				= "33.0.13";
		public const string HAMELIN_OXFORD_B7_BOOK_NAME			= "hamelin_oxford_b7_book";
		public const string HAMELIN_OXFORD_B7_RIGHT				= "Hamelin Oxford B7 33.0.13.0-120_right.png";
		public const string HAMELIN_OXFORD_B7_LEFT				= "Hamelin Oxford B7 33.0.13.0-120_left.png";

		/// <summary>
		/// The code of the Hamelin Oxford A5 book
		/// </summary>
		public const string HAMELIN_OXFORD_A5_BOOK				= "33.0.12";
		public const string HAMELIN_OXFORD_A5_BOOK_NAME			= "hamelin_oxford_a5_book";
		public const string HAMELIN_OXFORD_A5_RIGHT				= "Hamelin Oxford A5 33.0.12.1-96_right.png";
		public const string HAMELIN_OXFORD_A5_LEFT				= "Hamelin Oxford A5 33.0.12.1-96_left.png";

		/// <summary>
		/// The code of the Post-it book
		/// </summary>
		public const string POST_IT_BOOK						= "48.0.2";
		public const string POST_IT_BOOK_NAME					= "post_it_book";
		public const string POST_IT_PAGE						= "Post-it 3M 48.0.2.0.png";

		/// <summary>
		/// The code of the Mead 6396 book
		/// </summary>
		public const string MEAD_06396_BOOK						= "48.0.12";
		public const string MEAD_06396_BOOK_NAME				= "Mead_06396_book";
		public const string MEAD_06396_RIGHT_PAGE				= "Mead 06396 48.0.12.4-159 Right page DBI.png";
		public const string MEAD_06396_LEFT_PAGE				= "Mead 06396 48.0.12.4-159 Left page DBI.png";

		/// <summary>
		/// The code of the Mead 6482 book
		/// </summary>
		public const string MEAD_06482_BOOK						= "48.0.13";
		public const string MEAD_06482_BOOK_NAME				= "Mead_06482_book";
		public const string MEAD_06482_PAGE						= "Mead 06482 48.0.13.7-129 DBI.png";

		public const string MEAD_06480_BOOK						= "48.0.11";
		public const string MEAD_06480_BOOK_NAME				= "Mead_06480_book";

		public const string MEAD_06480_RIGHT_PAGE				= "Mead 06480 48.0.11.4-141 Right page DBI.png";
		public const string MEAD_06480_LEFT_PAGE				= "Mead 06480 48.0.11.4-141 Left page DBI.png";

		public const string MEAD_06480_TODO_RIGHT_PAGE			= "Mead 06480 48.0.11.144-191 Right page DBI.png";
		public const string MEAD_06480_TODO_LEFT_PAGE			= "Mead 06480 48.0.11.144-191 Left page DBI.png";

		/// <summary>
		/// The code of the Mead 6400 book
		/// </summary>
		public const string MEAD_06400_BOOK						= "48.0.0";
		public const string MEAD_06400_BOOK_NAME				= "Mead_06400_book";
		public const string MEAD_06400_RIGHT_PAGE				= "Mead 06400 Right page DBI.png";
		public const string MEAD_06400_LEFT_PAGE				= "Mead 06400 Left page DBI.png";
		public const string MEAD_06400_TODO_PAGE				= "Mead 06400 Apttodo DBI.png";

		/// <summary>
		/// The code of the Mead 6398 refill book
		/// </summary>
		public const string MEAD_06398_REFILL_BOOK				= "48.0.6";
		public const string MEAD_06398_REFILL_BOOK_NAME			= "Mead_06398_Refill_book";
		/// <summary>
		/// The refill book's page images are the Mead 06400 files, so both books read the same
		/// three image files.
		/// </summary>
		public const string MEAD_06398_REFILL_RIGHT_PAGE		= "Mead 06400 Right page DBI.png";
		public const string MEAD_06398_REFILL_LEFT_PAGE			= "Mead 06400 Left page DBI.png";
		public const string MEAD_06398_REFILL_TODO_PAGE			= "Mead 06400 Apttodo DBI.png";

		/// <summary>
		/// The code of the Black And Red 1 Book book
		/// </summary>
		public const string BLACK_AND_RED_1_BOOK				= "48.0.16";
		public const string BLACK_AND_RED_1_BOOK_NAME			= "Black_And_Red_1_book";
		public const string BLACK_AND_RED_1_RIGHT_PAGE			= "BlackAndRed1 right.png";
		public const string BLACK_AND_RED_1_LEFT_PAGE			= "BlackAndRed1 left.png";


		public const string FRANKLIN_COVEY_ISCRIBE_EMAIL_FORM_BOOK					= "48.0.2";
		public const string FRANKLIN_COVEY_ISCRIBE_EMAIL_FORM_BOOK_NAME				= "Franklin_Covey_iScribe_Email_Form_book";

		public const string FRANKLIN_COVEY_ISCRIBE_EMAIL_FORM_PAGE					= "CLisEmailFormRH.png";
		public const string FRANKLIN_COVEY_ISCRIBE_BLANK_FORM_PAGE					= "CLisBlankPageRH.png";
		public const string FRANKLIN_COVEY_ISCRIBE_LINED_FORM_PAGE					= "CLisLinedPageRH.png";
		public const string FRANKLIN_COVEY_ISCRIBE_GRAPH_FORM_PAGE					= "CLisGraphPageRH.png";


		/// <summary>
		/// The code of the Filofax Digital Notepad Sample Pack book
		/// </summary>
		public const string FILOFAX_DIGITAL_NOTEPAD_SAMPLE_PACK_BOOK				= "48.0.7";
		public const string FILOFAX_DIGITAL_NOTEPAD_SAMPLE_PACK_BOOK_NAME			= "Filofax_Digital_Notepad_Sample_Pack_book";
		public const string FILOFAX_DIGITAL_NOTEPAD_SAMPLE_PACK_RIGHT_PAGE			= "FilofaxNPad-RH.jpg";
		public const string FILOFAX_DIGITAL_NOTEPAD_SAMPLE_PACK_LEFT_PAGE			= "FilofaxNPad-LH.jpg";


		/// <summary>
		/// The code of the Filofax Digital Notepad book
		/// </summary>
		public const string FILOFAX_DIGITAL_NOTEPAD_BOOK							= "48.0.14";
		public const string FILOFAX_DIGITAL_NOTEPAD_BOOK_NAME						= "Filofax_Digital_Notepad_book";
		/// <summary>
		/// These are the same file names as the sample pack, so both Filofax books share one pair
		/// of images.
		/// </summary>
		public const string FILOFAX_DIGITAL_NOTEPAD_RIGHT_PAGE						= "FilofaxNPad-RH.jpg";
		public const string FILOFAX_DIGITAL_NOTEPAD_LEFT_PAGE						= "FilofaxNPad-LH.jpg";




		private ArrayList m_books;

        /// <summary>
        /// IsNullable lets null entries added through Add be written as nil Book elements, instead
        /// of being dropped.
        /// </summary>
        [XmlArrayItem(ElementName = "Book", IsNullable = true, Type = typeof(Book))]
        [XmlArray]
		public Book[] Books
		{
			get 
			{ 
				// Each get copies the list into a new array, so changes to the returned array do
				// not reach m_books. Use Add or the setter to change the list.
				return (Book[])m_books.ToArray(typeof(Book)); 
			}

			set 
			{ 
				// The setter copies the array into a new list, so later changes to the caller's
				// array are not seen. Passing null throws ArgumentNullException from the ArrayList
				// constructor.
				m_books = new ArrayList(value);
			}
		}
	
		/// <summary>
		/// XmlSerializer needs this public parameterless constructor. The capacity of 10 is only a
		/// starting size; GetDefault adds 13 books, and the list grows as needed.
		/// </summary>
		public BackgroundReferences() 
		{
			m_books = new ArrayList(10);
        }
	
		/// <param name="b">book reference to add to existing list</param>
		public void Add(Book b)
		{
			m_books.Add(b);
		}

		/// <summary>
		/// Builds a new instance on every call with 13 books, in the order they are added. Callers
		/// can change the result without affecting later calls.
		/// </summary>
		public static BackgroundReferences GetDefault()
		{
			BackgroundReferences br = new BackgroundReferences();

			// Hamelin Easybook
			Book hamelinOxfordA5Book;
			PageRange[] pageRanges;
			
            hamelinOxfordA5Book = new Book(HAMELIN_EASYBOOK, HAMELIN_EASYBOOK_NAME );

			// The file names carry their own page numbers; the ranges here are the values passed
			// to PageRange.
			pageRanges =  new PageRange[2];
			
			pageRanges[0] = new PageRange( 2, 79 );
			pageRanges[1] = new PageRange( 80, 127 );

			pageRanges[0].BackgroundFiles = new BackgroundFile[2];
            pageRanges[0].BackgroundFiles[0] = new BackgroundFile( 0, HAMELIN_EASYBOOK_NOTE_RIGHT );
			pageRanges[0].BackgroundFiles[1] = new BackgroundFile( 1, HAMELIN_EASYBOOK_NOTE_LEFT );

			// The calendar range has six entries, indexed 0 to 5: right high twice, then right
			// low, then left high twice, then left low.
			pageRanges[1].BackgroundFiles = new BackgroundFile[6];
			pageRanges[1].BackgroundFiles[0] = new BackgroundFile( 0, HAMELIN_EASYBOOK_CALENDAR_RIGHT_HIGH );
			pageRanges[1].BackgroundFiles[1] = new BackgroundFile( 1, HAMELIN_EASYBOOK_CALENDAR_RIGHT_HIGH );
			pageRanges[1].BackgroundFiles[2] = new BackgroundFile( 2, HAMELIN_EASYBOOK_CALENDAR_RIGHT_LOW );
			pageRanges[1].BackgroundFiles[3] = new BackgroundFile( 3, HAMELIN_EASYBOOK_CALENDAR_LEFT_HIGH );
			pageRanges[1].BackgroundFiles[4] = new BackgroundFile( 4, HAMELIN_EASYBOOK_CALENDAR_LEFT_HIGH );
			pageRanges[1].BackgroundFiles[5] = new BackgroundFile( 5, HAMELIN_EASYBOOK_CALENDAR_LEFT_LOW );

			hamelinOxfordA5Book.PageRanges = pageRanges;

			br.Add( hamelinOxfordA5Book );


			// Hamelin Oxford B7 book
			Book hamelinOxfordB7Book;
			hamelinOxfordB7Book = new Book( HAMELIN_OXFORD_B7_BOOK, HAMELIN_OXFORD_B7_BOOK_NAME );
			pageRanges = new PageRange[1];
			pageRanges[0] = new PageRange(0, 120);
			pageRanges[0].BackgroundFiles = new BackgroundFile[2];
			pageRanges[0].BackgroundFiles[0] = new BackgroundFile( 0, HAMELIN_OXFORD_B7_RIGHT );
			pageRanges[0].BackgroundFiles[1] = new BackgroundFile( 1, HAMELIN_OXFORD_B7_LEFT );
			hamelinOxfordB7Book.PageRanges = pageRanges ;
			br.Add(hamelinOxfordB7Book);

			// Hamelin Oxford A5 book
			Book hamelinOxfordA5Book_NEW ;
			hamelinOxfordA5Book_NEW = new Book( HAMELIN_OXFORD_A5_BOOK, HAMELIN_OXFORD_A5_BOOK_NAME );
			pageRanges = new PageRange[1];
			pageRanges[0] = new PageRange(0, 96);
			pageRanges[0].BackgroundFiles = new BackgroundFile[2];
			pageRanges[0].BackgroundFiles[0] = new BackgroundFile( 0, HAMELIN_OXFORD_A5_RIGHT );
			pageRanges[0].BackgroundFiles[1] = new BackgroundFile( 1, HAMELIN_OXFORD_A5_LEFT );
			hamelinOxfordA5Book_NEW.PageRanges = pageRanges;
			br.Add(hamelinOxfordA5Book_NEW);

			// Post-It book
			Book postItBook;
			postItBook = new Book( POST_IT_BOOK, POST_IT_BOOK_NAME );
			pageRanges = new PageRange[1];
			// This range starts and ends at page 0 and has a single image at index 0.
			pageRanges[0] = new PageRange(0, 0);
			pageRanges[0].BackgroundFiles = new BackgroundFile[1];
			pageRanges[0].BackgroundFiles[0] = new BackgroundFile( 0, POST_IT_PAGE );
			postItBook.PageRanges = pageRanges;
			br.Add(postItBook);
				
			// Mead_06396 book
			Book mead06396Book;
			mead06396Book = new Book( MEAD_06396_BOOK, MEAD_06396_BOOK_NAME );
			pageRanges = new PageRange[1];
			pageRanges[0] = new PageRange(4, 159);
			pageRanges[0].BackgroundFiles = new BackgroundFile[2];
			pageRanges[0].BackgroundFiles[0] = new BackgroundFile( 0, MEAD_06396_RIGHT_PAGE );
			pageRanges[0].BackgroundFiles[1] = new BackgroundFile( 1, MEAD_06396_LEFT_PAGE );
			mead06396Book.PageRanges = pageRanges;
			br.Add(mead06396Book);

			// Mead_06482 book
			Book mead06482Book;
			mead06482Book = new Book( MEAD_06482_BOOK, MEAD_06482_BOOK_NAME );
			pageRanges = new PageRange[1];
			pageRanges[0] = new PageRange(7, 129);
			pageRanges[0].BackgroundFiles = new BackgroundFile[1];
			pageRanges[0].BackgroundFiles[0] = new BackgroundFile( 0, MEAD_06482_PAGE );
			mead06482Book.PageRanges = pageRanges;
			br.Add(mead06482Book);

			// Mead_06480_book            	
			Book mead06480_Book;
			mead06480_Book = new Book( MEAD_06480_BOOK, MEAD_06480_BOOK_NAME );
            // The two ranges leave pages 142 and 143 uncovered.
            pageRanges = new PageRange[2];
			pageRanges[0] = new PageRange(4, 141 );
			pageRanges[0].BackgroundFiles = new BackgroundFile[2];
			pageRanges[0].BackgroundFiles[0] = new BackgroundFile( 0, MEAD_06480_RIGHT_PAGE );
			pageRanges[0].BackgroundFiles[1] = new BackgroundFile( 1, MEAD_06480_LEFT_PAGE );
			pageRanges[1] = new PageRange( 144, 191 );
			pageRanges[1].BackgroundFiles = new BackgroundFile[2];
			pageRanges[1].BackgroundFiles[0] = new BackgroundFile( 0, MEAD_06480_TODO_RIGHT_PAGE );
			pageRanges[1].BackgroundFiles[1] = new BackgroundFile( 1, MEAD_06480_TODO_LEFT_PAGE );
			mead06480_Book.PageRanges = pageRanges;
			br.Add(mead06480_Book);

			// Mead_06400_book							
			Book mead06400_Book;
			mead06400_Book = new Book( MEAD_06400_BOOK, MEAD_06400_BOOK_NAME );
			pageRanges = new PageRange[2];
			pageRanges[0] = new PageRange( 11, 67 );
			pageRanges[0].BackgroundFiles = new BackgroundFile[2];
            pageRanges[0].BackgroundFiles[0] = new BackgroundFile(0, Calbelia.Pen.PageEditor.BackgroundReferences.MEAD_06400_RIGHT_PAGE);
		    pageRanges[0].BackgroundFiles[1] = new BackgroundFile(1, Calbelia.Pen.PageEditor.BackgroundReferences.MEAD_06400_LEFT_PAGE);
			// Pages 68 to 143 fall in no range of this book.
			pageRanges[1] = new PageRange( 144,176);
			pageRanges[1].BackgroundFiles = new BackgroundFile[1];
            pageRanges[1].BackgroundFiles[0] = new BackgroundFile(0, Calbelia.Pen.PageEditor.BackgroundReferences.MEAD_06400_TODO_PAGE);
			
            mead06400_Book.PageRanges = pageRanges;
			br.Add(mead06400_Book);

			// Mead_06398_Refill_book						
			Book mead06398_refill_Book;
			mead06398_refill_Book = new Book( MEAD_06398_REFILL_BOOK, MEAD_06398_REFILL_BOOK_NAME );
			pageRanges = new PageRange[3];
			// Pages 53 and 140 to 143 fall in no range of this book, so they get no background
			// entry from this list.
			pageRanges[0] = new PageRange( 11,52 );
            pageRanges[0].BackgroundFiles = new BackgroundFile[2];
            // MEAD_06400_RIGHT_PAGE holds the same file name as MEAD_06398_REFILL_RIGHT_PAGE, so
            // ranges 0 and 1 of this book use identical images.
            pageRanges[0].BackgroundFiles[0] = new BackgroundFile(0, Calbelia.Pen.PageEditor.BackgroundReferences.MEAD_06400_RIGHT_PAGE);
			pageRanges[0].BackgroundFiles[1] = new BackgroundFile( 1, MEAD_06398_REFILL_LEFT_PAGE );
			pageRanges[1] = new PageRange( 54,139 );
			pageRanges[1].BackgroundFiles = new BackgroundFile[2];
			pageRanges[1].BackgroundFiles[0] = new BackgroundFile( 0, MEAD_06398_REFILL_RIGHT_PAGE );
			pageRanges[1].BackgroundFiles[1] = new BackgroundFile( 1, MEAD_06398_REFILL_LEFT_PAGE );
			pageRanges[2] = new PageRange( 144,215 );
			pageRanges[2].BackgroundFiles = new BackgroundFile[1];
			pageRanges[2].BackgroundFiles[0] = new BackgroundFile( 0, MEAD_06398_REFILL_TODO_PAGE );
			mead06398_refill_Book.PageRanges = pageRanges;
			br.Add(mead06398_refill_Book);

			// Black_And_Red_1_book							
			Book Black_And_Red_1_Book;
			Black_And_Red_1_Book = new Book( BLACK_AND_RED_1_BOOK, BLACK_AND_RED_1_BOOK_NAME );
			pageRanges = new PageRange[1];
			pageRanges[0] = new PageRange(1,96);
			pageRanges[0].BackgroundFiles = new BackgroundFile[2];
			pageRanges[0].BackgroundFiles[0] = new BackgroundFile( 0, BLACK_AND_RED_1_RIGHT_PAGE );
			pageRanges[0].BackgroundFiles[1] = new BackgroundFile( 1, BLACK_AND_RED_1_LEFT_PAGE );
			Black_And_Red_1_Book.PageRanges = pageRanges;
			br.Add(Black_And_Red_1_Book);

			// Franklin_Covey_iScribe_Email_Form_book							
			Book Franklin_Covey_iScribe_Email_Form_book;
			Franklin_Covey_iScribe_Email_Form_book = new Book( FRANKLIN_COVEY_ISCRIBE_EMAIL_FORM_BOOK, FRANKLIN_COVEY_ISCRIBE_EMAIL_FORM_BOOK_NAME );
			pageRanges = new PageRange[4];
			// Each of the four ranges covers one page and has one image at index 0, so every page
			// of this book gets its own form.
			pageRanges[0] = new PageRange(1,1);
			pageRanges[0].BackgroundFiles = new BackgroundFile[1];
			pageRanges[0].BackgroundFiles[0] = new BackgroundFile( 0, FRANKLIN_COVEY_ISCRIBE_EMAIL_FORM_PAGE );
			pageRanges[1] = new PageRange(2,2);
			pageRanges[1].BackgroundFiles = new BackgroundFile[1];
			pageRanges[1].BackgroundFiles[0] = new BackgroundFile( 0, FRANKLIN_COVEY_ISCRIBE_BLANK_FORM_PAGE );
			pageRanges[2] = new PageRange(3,3);
			pageRanges[2].BackgroundFiles = new BackgroundFile[1];
			pageRanges[2].BackgroundFiles[0] = new BackgroundFile( 0, FRANKLIN_COVEY_ISCRIBE_LINED_FORM_PAGE );
			pageRanges[3] = new PageRange(4,4);
			pageRanges[3].BackgroundFiles = new BackgroundFile[1];
			pageRanges[3].BackgroundFiles[0] = new BackgroundFile( 0, FRANKLIN_COVEY_ISCRIBE_GRAPH_FORM_PAGE );
			Franklin_Covey_iScribe_Email_Form_book.PageRanges = pageRanges;
			br.Add(Franklin_Covey_iScribe_Email_Form_book);

			// Filofax_Digital_Notepad_Sample_Pack_book
			Book Filofax_Digital_Notepad_Sample_Pack_book;
			Filofax_Digital_Notepad_Sample_Pack_book = new Book( FILOFAX_DIGITAL_NOTEPAD_SAMPLE_PACK_BOOK, FILOFAX_DIGITAL_NOTEPAD_SAMPLE_PACK_BOOK_NAME );
			pageRanges = new PageRange[ 1 ];
			pageRanges[0] = new PageRange( 3, 14);
			pageRanges[0].BackgroundFiles = new BackgroundFile[2];
			// In both Filofax books, index 0 holds the left page image and index 1 the right, the
			// reverse of the other two-page books.
			pageRanges[0].BackgroundFiles[0] = new BackgroundFile( 0,  FILOFAX_DIGITAL_NOTEPAD_SAMPLE_PACK_LEFT_PAGE );
			pageRanges[0].BackgroundFiles[1] = new BackgroundFile( 1, FILOFAX_DIGITAL_NOTEPAD_SAMPLE_PACK_RIGHT_PAGE );
			Filofax_Digital_Notepad_Sample_Pack_book.PageRanges = pageRanges;
			br.Add(Filofax_Digital_Notepad_Sample_Pack_book);

			// Filofax_Digital_Notepad_book
			Book Filofax_Digital_Notepad_book;
			Filofax_Digital_Notepad_book = new Book( FILOFAX_DIGITAL_NOTEPAD_BOOK, FILOFAX_DIGITAL_NOTEPAD_BOOK_NAME );
			pageRanges = new PageRange[ 1 ];
			pageRanges[0] = new PageRange( 3, 47);
			pageRanges[0].BackgroundFiles = new BackgroundFile[2];
			pageRanges[0].BackgroundFiles[0] = new BackgroundFile( 0, FILOFAX_DIGITAL_NOTEPAD_LEFT_PAGE );
			pageRanges[0].BackgroundFiles[1] = new BackgroundFile( 1, FILOFAX_DIGITAL_NOTEPAD_RIGHT_PAGE );
			Filofax_Digital_Notepad_book.PageRanges = pageRanges;
			br.Add(Filofax_Digital_Notepad_book);

			return br;
		}
	}

	/// <summary>
	/// Reads and writes the background references file. Any read failure or unknown content makes
	/// it fall back to GetDefault and store that list on disk.
	/// </summary>
	public class BackgroundReferenceSerializer
	{
		/// <summary>
		/// The static trace is shared by all instances.
		/// </summary>
		private static LogTrace t = new LogTrace( System.Diagnostics.TraceLevel.Warning );

        private string m_backgroundFileName;

		private bool   m_deserializationError;
		
		public BackgroundReferenceSerializer()
		{
			// The two strings are joined with no separator added, so the path is only valid if
			// ProductDir ends with one or the file name starts with one.
			m_backgroundFileName		= Configuration.ProductDir + Constants.BackgroundReferenceFileName;
			m_deserializationError		= false;
		}

		/// <summary>
		/// Loads the background references
		/// </summary>
		public BackgroundReferences Load() 
		{
			// A new serializer is built on every Load, so the handlers added below are attached
			// once per call and do not pile up.
			XmlSerializer BackgSerializer = new XmlSerializer( typeof(BackgroundReferences) );

			FileStream fs            = null;
			XmlReader  myReader      = null;
			BackgroundReferences br  = null;

			try
			{
				// The stream is opened for read and write access even though it is only read. This
				// is why it must be closed before any rewrite.
				fs = new FileStream( m_backgroundFileName, FileMode.Open);

				// Declare an object variable of the type to be deserialized.
				myReader = new XmlTextReader(fs) { DtdProcessing = DtdProcessing.Prohibit };

				// Use the Deserialize method to restore the object's state.
				if ( BackgSerializer.CanDeserialize(myReader) )
				{
					// check for unknown attributes and, if there is one, rebuild the xml file
					BackgSerializer.UnknownAttribute += new XmlAttributeEventHandler(this.OnSerializerUnknownAttribute);
					// check for unknown elements and, if there is one, rebuild the xml file
					BackgSerializer.UnknownElement += new XmlElementEventHandler(this.OnSerializerUnknownElement);
					// check for unknown nodes and, if there is one, rebuild the xml file
					BackgSerializer.UnknownNode += new XmlNodeEventHandler(this.OnSerializerUnknownNode);

					// deserialize
					br = (BackgroundReferences) BackgSerializer.Deserialize(myReader);
					
					// The reader is closed before the rebuild because CreateDefault writes to this
					// same file. The stream was opened with FileMode.Open, which grants read/write
					// access and shares only reading, so the StreamWriter in Save cannot open the
					// file while it is still held.
					myReader.Close();
					// rebuild the file if there was an error
					if (this.m_deserializationError)
						br = this.CreateDefault();

				}
				else
				{
					// The root element does not match BackgroundReferences. The reader is released
					// first so that the default can overwrite the file.
					myReader.Close();
					br = this.CreateDefault();
				}
			}
			catch
			{
				// This bare catch covers a missing file, an IO failure and
				// InvalidOperationException from Deserialize on malformed XML. Each case ends with
				// the default list written back to disk.
				t.Warning( "Background images references file not found: {0} or ackground images references file corrupted", m_backgroundFileName );
				// The reader may be null if the FileStream or the reader failed to open. It is
				// closed before CreateDefault rewrites the file, for the same reason as above.
				if ( myReader != null)
					myReader.Close();
				
				br = CreateDefault();
			}

			return br;
		}

		/// <summary>
		/// check for unknown attributes and, 
		/// if there is one an error flag is set
		/// this will be used to rebuild the config file
		/// </summary>
		private void OnSerializerUnknownAttribute(object sender, XmlAttributeEventArgs e)
		{
			// Any attribute, element or node in the file that the serializer does not map sets
			// this flag. Load then throws away the whole deserialized result and replaces the file
			// with the default list.
			m_deserializationError = true;
		}

		/// <summary>
		/// check for unknown elements and, 
		/// if there is one an error flag is set
		/// this will be used to rebuild the config file
		/// </summary>
		private void OnSerializerUnknownElement(object sender, XmlElementEventArgs e)
		{
			m_deserializationError = true;
		}

		/// <summary>
		/// check for unknown nodes and, 
		/// if there is one an error flag is set
		/// this will be used to rebuild the config file
		/// </summary>
		private void OnSerializerUnknownNode(object sender, XmlNodeEventArgs e)
		{
			m_deserializationError = true;
		}
		/// <summary>
		/// Serialize the list
		/// </summary>
		/// <param name="br">background references to save</param>
		public void Save(BackgroundReferences br) 
		{
			// Declare an object variable of the type to be serialized.
			TextWriter sw = null;
			try
			{
				// GetDirectoryName returns null for a root path. DirectoryInfo then throws, and
				// the catch below logs the error.
				string dir = Path.GetDirectoryName( m_backgroundFileName );

				DirectoryInfo di = new DirectoryInfo( dir ) ;

				if ( !di.Exists )
				{
					// StreamWriter does not create missing directories, so the folder must exist
					// before the file is opened.
					di.Create();
				}
				// Construct the serializer
				XmlSerializer BackgSerializer = new XmlSerializer( typeof(BackgroundReferences) );

				// Open stream for writing
				sw = new StreamWriter( m_backgroundFileName, false );

				// Use the Serialize method to store the object's state.
				BackgSerializer.Serialize(sw, br);
				
				sw.Close();

				t.Warning( "Background references saved in " + m_backgroundFileName );
			}
			catch(Exception e)
			{
				// A failed save is only logged and never thrown. Load therefore still returns the
				// in-memory default even when it could not be stored.
				t.Warning( "Impossible to save the Background images references: {0}" , e.Message );

				
				// Closing the writer releases the file handle, so a later Load or Save can open
				// the file.
				if (sw != null)
					sw.Close();
			}

		}

		/// <summary>
		/// create a default config file
		/// </summary>
		private BackgroundReferences CreateDefault()
		{
			// get the default background references
			BackgroundReferences newBackg = BackgroundReferences.GetDefault();

			//save to disk
			this.Save(newBackg);

			// The default is returned whether or not Save managed to write it.
			return newBackg;
		}
	}
}
