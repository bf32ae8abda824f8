/*
 * Finds the background image for a pen page. It reads the page address, looks up the book with
 * that address and the page range that covers the page number, then loads the matching file. The
 * book, page range and background file references are loaded once, when the single manager
 * instance is first created. Book, PageRange and BackgroundFile define the XML shape of those
 * references: a book holds page ranges, and each range cycles through its background files. Loaded
 * images are kept in two parallel static lists, so a path is read from disk at most once after a
 * successful load.
 */
using System;
using System.Xml;
using System.IO;
using System.Xml.Serialization;
using Calbelia.Pen.HandwrittenData.Business;
using System.Drawing;


namespace Calbelia.Pen.PageEditor
{
    /// <summary>
    /// Class BackgroundManager
    /// </summary>
    public class BackgroundManager 
    {

        #region Public Fields
        /// <summary>
        /// Goes through the shared instance, so the first access creates the manager and loads the
        /// references.
        /// </summary>
        public BackgroundReferences BackgroundReferences
        {
            get
            {
                return BackgroundManager.GetBackgroundManager().m_backgroundRef;
            }
        }
        #endregion
        #region Private Fields

        /// <summary>
        /// Set only by the constructor, from BackgroundReferenceSerializer.Load.
        /// </summary>
        private BackgroundReferences m_backgroundRef = null;
        private static BackgroundManager m_instance = null;
        private static object m_mutex = new object();
        /// <summary>
        /// Parallel cache: the image at a given index of g_imageList was loaded from the path at
        /// the same index here. Entries are only appended, never removed.
        /// </summary>
        private static System.Collections.ArrayList g_imageFileNameList;
        private static System.Collections.ArrayList g_imageList;

        #endregion

        #region Constructors

        /// <summary>
        /// Private, so the only instance comes from GetBackgroundManager. Creating it loads the
        /// references and starts both cache lists empty.
        /// </summary>
        private BackgroundManager()
        {
            m_backgroundRef = new BackgroundReferenceSerializer().Load();
            g_imageFileNameList = new System.Collections.ArrayList();
            g_imageList = new System.Collections.ArrayList();
        }

        #endregion
        #region Public Methods
        /// <summary>
        /// The check and the creation run under m_mutex, so concurrent first calls still build one
        /// instance and load the references once.
        /// </summary>
        private static BackgroundManager GetBackgroundManager()
        {
            lock (m_mutex)
            {
                if (m_instance == null)
                {
                    m_instance = new BackgroundManager();
                }
            }
            return m_instance;
        }

        /// <summary>
        /// Returns null when the address does not have four dot-separated fields, when no book
        /// gives a file name, or when the file is missing or fails to load.
        /// </summary>
        public static System.Drawing.Image GetBackGroundImage(Calbelia.Pen.HandwrittenData.Business.Page page)
        {
            System.Drawing.Image image = null;
            string imageFileName = string.Empty;
            int index;

            // search the book matching the page address
            string address = page.Address;
            string[] addressFields;
            string bookAdress;
            int pageNum;
            char[] separators = { '.' };
            addressFields = address.Split(separators);
            if (addressFields.Length != 4)
            {   // unexpected address format
                return null;
            }
            bookAdress = addressFields[0] + "." + addressFields[1] + "." + addressFields[2];
            // Convert.ToInt32 throws if the last field is not an integer, and nothing here catches
            // it.
            pageNum = System.Convert.ToInt32(addressFields[3]);
            // Several books may share an address. A matching book whose ranges do not cover the
            // page yields an empty name, and the search continues, so the first non-empty name
            // wins.
            foreach (Book book in BackgroundManager.GetBackgroundManager().m_backgroundRef.Books)
            {
                if (book.Address.CompareTo(bookAdress) == 0)
                {
                    imageFileName = book.GetImageFileName(pageNum);
                    if (imageFileName != string.Empty)
                    {
                        break;
                    }
                }

            }

            if (imageFileName != string.Empty)
            {
                // The cache key is the full path after the product directory is prefixed by plain
                // concatenation.
                imageFileName = Configuration.ProductDir + imageFileName;
                index = 0;
                // A linear search. A hit returns the same Image object that earlier callers
                // received.
                foreach (string s in g_imageFileNameList)
                {
                    if (s.CompareTo(imageFileName) == 0)
                    {
                        return (System.Drawing.Image)g_imageList[index];
                    }
                    index++;
                }
                // Load errors are swallowed. The image stays null and nothing is cached, so a
                // later call for the same path tries again.
                if (System.IO.File.Exists(imageFileName))
                {
                    try
                    {
                        image = System.Drawing.Image.FromFile(imageFileName);
                        g_imageFileNameList.Add(imageFileName);
                        g_imageList.Add(image);
                    }
                    catch
                    {
                        // nothing to do
                    }
                }
            }

            return image;
        }
        #endregion
    }

    /// <summary>
    /// Address is compared with the first three fields of a page address. Its page ranges are
    /// searched in order.
    /// </summary>
    public class Book
    {
        #region Fields
        private string m_address;
        private string m_name;
        private System.Collections.ArrayList m_pageRanges;
        #endregion
        #region Properties
        [XmlAttribute("address")]
        public string Address
        {
            set
            {
                m_address = value;
            }
          
            get
            {
                return m_address;
            }
        }

        [XmlAttribute("name")]
        public string Name
        {
            set
            {
                m_name = value;
            }

            get
            {
                return m_name;
            }
        }

        /// <summary>
        /// The getter builds a new array on every call, and the setter copies the given array into
        /// a new list. Changing a returned array does not change the book.
        /// </summary>
        [XmlArray, XmlArrayItem(typeof(PageRange), ElementName = "PageRange", IsNullable = true)]
        public PageRange[] PageRanges
        {
            set
            {
                m_pageRanges = new System.Collections.ArrayList(value);
            }

            get
            {
                return (PageRange[])m_pageRanges.ToArray(typeof(PageRange));
            }
        }

        #endregion
        #region constructors

        public Book()
            : this(string.Empty, string.Empty)
        {
        }

        public Book(string address, string name)
        {
            m_address = address;
            m_name = name;
            m_pageRanges = new System.Collections.ArrayList(2);
        }
        #endregion
        #region public method
        /// <summary>
        /// The first range whose inclusive bounds contain the page wins, and an empty string means
        /// no match. With Low 10, High 15 and two files, page 10 gives file 0, page 11 gives file 1
        /// and page 12 gives file 0 again.
        /// </summary>
        public string GetImageFileName(int pageNumber)
        {
            string imageFileName = string.Empty;

            foreach (PageRange pageRange in PageRanges)
            {
                if ((pageNumber >= pageRange.Low) && (pageNumber <= pageRange.High))
                {
                    // page number range type note
                    imageFileName = pageRange.BackgroundFiles[(pageNumber- pageRange.Low) % pageRange.BackgroundFiles.Length].FileName;
                    break;
                }

            }

            return imageFileName;
        }
        #endregion
    }

    /// <summary>
    /// Low and High are inclusive bounds. BackgroundFiles starts as an empty array, not null.
    /// </summary>
    public class PageRange
    {
        public enum SideType { NoSide, Left, Right};

        #region Fields
        private int m_low;
        private int m_high;
        private BackgroundFile[] m_backgroundFile;
        #endregion
        #region Properties
        [XmlAttribute("low")]
        public int Low
        {
            set
            {
                m_low = value;
            }

            get
            {
                return m_low;
            }
        }

        [XmlAttribute("high")]
        public int High
        {
            set
            {
                m_high = value;
            }

            get
            {
                return m_high;
            }
        }

        [XmlArray, XmlArrayItem(typeof(BackgroundFile), ElementName = "BackgroundFile", IsNullable = true)]
        public BackgroundFile[] BackgroundFiles
        {
            set
            {
                // The array itself is kept, so that its elements can be filled in after it is set.
                m_backgroundFile = value;
            }

            get
            {
                return m_backgroundFile;
            }
        }

        #endregion
        #region constructors

        public PageRange()
            : this(0, 0)
        {
        }

        public PageRange(int low, int high)
        {
            m_low = low;
            m_high = high;
            m_backgroundFile = new BackgroundFile[0];
        }

        #endregion
        #region public method

        /// <summary>
        /// Builds a new array one element longer, copies the old files into it and puts b last.
        /// Arrays returned earlier by BackgroundFiles keep their old contents.
        /// </summary>
        public void Add(BackgroundFile b)
        {
            BackgroundFile[] files = new BackgroundFile[m_backgroundFile.Length + 1];
            m_backgroundFile.CopyTo(files, 0);
            files[m_backgroundFile.Length] = b;
            m_backgroundFile = files;
        }

        #endregion
    }

    public class BackgroundFile
    {
        #region Fields
        private int m_pageNumber;
        private string m_fileName;
        #endregion
        #region Properties
        [XmlAttribute("pageNumber")]
        public int PageNumber
        {
            set
            {
                m_pageNumber = value;
            }

            get
            {
                return m_pageNumber;
            }
        }

        [XmlElement("FileName")]
        public string FileName
        {
            set
            {
                m_fileName = value;
            }

            get
            {
                return m_fileName;
            }
        }

        #endregion
        #region constructors

        public BackgroundFile()
            : this(0, string.Empty)
        {
        }

        public BackgroundFile(int pageNumber, string fileName)
        {
            m_pageNumber = pageNumber;
            m_fileName = fileName;
        }

        #endregion
        #region public method

        public override string ToString()
        {
            return m_fileName;
        }

        #endregion
    }
}
