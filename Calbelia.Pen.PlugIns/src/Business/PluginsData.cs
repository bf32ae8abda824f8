/*
 * Holds copies of the documents and loose pages handed to a plugin and lets the plugin walk them,
 * either one page at a time with GetNextPage or a whole document's pages at a time with
 * GetNextPages. Both walks visit the documents before the loose pages and share one cursor in
 * m_docIndex and m_pageIndex, so mixing them moves the same position, and passing reset as true
 * restarts it. During a walk, DocumentName and DocInfo follow the document of the last returned
 * page and fall back to an empty name and null info once nothing is left.
 */
using System;
using System.Collections;

using Calbelia.Pen.HandwrittenData.Business;
using Calbelia.Pen.Utilities;

namespace Calbelia.Pen.PlugIns.Business
{
    /// <summary>
    /// Handles a collection of Documents and Pages for plugins.
    /// </summary>
    public class PluginsData
    {

        #region Constructors
        /// <summary>
        /// Starts with an empty name and a fresh info object, so DocInfo is not null before any
        /// walk.
        /// </summary>
        public PluginsData()
        {
            m_documents = new ArrayList();
            m_pages = new ArrayList();
			m_documentName = string.Empty;
			m_edi = new EditableDocumentInformation();
        }

        public PluginsData( Document aDoc ) : this()
        {
            AddDocument( aDoc );
        }
        public PluginsData( Document[] documents ) : this()
        {
            AddDocuments( documents );
        }

        public PluginsData( Page aPage ) : this()
        {
            AddPage( aPage.Clone() );
        }

        public PluginsData( Page[] pages ) : this()
        {
            AddPages( pages );
        }
        #endregion


        #region Public Methods
        /// <summary>
        /// Stores the result of Clone rather than the argument; the other Add methods follow the
        /// same rule.
        /// </summary>
        public void AddDocument( Document aDoc )
        {
            m_documents.Add( aDoc.Clone() );
        }

        public void AddDocuments( Document[] documents )
        {
            foreach( Document document in documents )
            {
                m_documents.Add( document.Clone() );
            }
        }

        public void AddPage( Page aPage )
        {
            m_pages.Add( aPage.Clone() );
        }

        public void AddPages( Page[] pages )
        {
            foreach( Page page in pages )
            {
                m_pages.Add( page.Clone() );
            }
        }
        #endregion


        #region Public Properties
        public Document[] Documents
        {
            get 
			{ 
				return (Document[])m_documents.ToArray( typeof(Document) );
			}
        }

        public Page[] Pages
        {
			get 
			{ 
				return (Page[])m_pages.ToArray( typeof(Page) );
			}
        }

        public Page GetNextPage()
        {
            return GetNextPage( false );
        }

        /// <summary>
        /// Example: documents A with 2 pages, B with none and C with 1, plus loose pages P0 and P1,
        /// come back as A0, A1, C0, P0, P1 and then null. Passing true resets only the two indexes,
        /// not m_onlyPage.
        /// </summary>
        public Page GetNextPage( bool reset )
        {
            if( reset ) 
            {
                m_docIndex = 0;
                m_pageIndex = 0;
            }

            Page thePage = null;
            if( 0 < m_documents.Count && m_documents.Count > m_docIndex )
            {
                // The current document is used up, so the cursor moves to the next document that
                // has pages and returns its first page.
                if( ((Document)m_documents[m_docIndex]).Pages.Length <= m_pageIndex )
                {
                    // Following documents with no pages are skipped as well, so the index below
                    // stays in range.
                    m_docIndex++;
                    m_pageIndex = 0;
                    while( m_documents.Count > m_docIndex && 0 == ((Document)m_documents[m_docIndex]).Pages.Length )
                    {
                        m_docIndex++;
                    }
                    if( m_documents.Count > m_docIndex )
                    {
						m_documentName = ((Document)m_documents[m_docIndex]).Name;
						m_edi = ((Document)m_documents[m_docIndex]).EditableDocumentInformation;
                        thePage = ((Document)m_documents[m_docIndex]).Pages[m_pageIndex++];
                    }
                    else
                    {
						// default values
						m_documentName = string.Empty;
						m_edi = null;
                    }
                }
                else
                {
					m_documentName = ((Document)m_documents[m_docIndex]).Name;
					m_edi = ((Document)m_documents[m_docIndex]).EditableDocumentInformation;
                    // then m_pageIndex is not too large to index on
                    thePage = ((Document)m_documents[m_docIndex]).Pages[m_pageIndex++];
                }
            }
            else if( 0 < m_pages.Count && m_pages.Count > m_pageIndex)
            {
                // Loose pages are reached only after the documents run out. Leaving the last
                // document sets m_pageIndex to 0, so they start from the first. DocumentName and
                // DocInfo are left as they were.
                thePage = (Page)m_pages[m_pageIndex++];
            }
            // else no more pages to retrieve - return null pointer.
            else
            {
				m_documentName = string.Empty;
				m_edi = null;
            }
            return thePage;
        }

        public Page[] GetNextPages()
        {
            return GetNextPages( false );
        }

        /// <summary>
        /// Each call returns one document's full Pages array, then all loose pages as one array on
        /// a single call, then null. With documents A and B plus loose pages, the calls give A's
        /// pages, B's pages, the loose array and then null.
        /// </summary>
        public Page[] GetNextPages( bool reset )
        {
            if( reset )
            {
                m_docIndex = 0;
                m_pageIndex = 0;
                m_onlyPage = true;
            }
			
            Page[] thePages = null;
            if( 0 < m_documents.Count && m_documents.Count > m_docIndex )
            {
				m_documentName = ((Document)m_documents[m_docIndex]).Name;
				m_edi = ((Document)m_documents[m_docIndex]).EditableDocumentInformation;
                // return all doc pages than increment. The doc pages will spill over to the page array.
                thePages = ((Document)m_documents[m_docIndex++]).Pages;
            }
            else if( 0 < m_pages.Count && m_onlyPage)
            {
                thePages = (Page[])m_pages.ToArray( typeof(Page) );
                // Clearing m_onlyPage stops the loose pages from being returned again; only a call
                // with reset set to true sets it back.
                m_onlyPage = false;
            }
            // else no more pages to retrieve - return null pointer.
            else
            {
				// default values
				m_documentName = string.Empty;
				m_edi = null;
            }

			return thePages;
        }

		public string DocumentName
		{
			get
			{
				return m_documentName;
			}
			set
			{
				m_documentName = value;
			}
		}

		public EditableDocumentInformation DocInfo
		{
			get
			{
				return m_edi;
			}
			set
			{
				m_edi = value;
			}
		}


		/// <summary>
		/// check if the ios are empty or not
		/// </summary>
		public bool IsEmpty
		{
			// Reports only whether anything was stored, not whether a walk has reached the end.
			get{ return (m_pages.Count <= 0 && m_documents.Count <= 0);}
		}

		#endregion


        #region Private Members
        private ArrayList m_documents;
        private ArrayList m_pages;
		private string m_documentName;
		private EditableDocumentInformation m_edi;

        /// <summary>
        /// This cursor is shared by GetNextPage and GetNextPages; the document index runs past the
        /// end when all documents are used up.
        /// </summary>
        int m_docIndex = 0;
        int m_pageIndex = 0;
        bool m_onlyPage = true;
        #endregion
    } // End PluginsData Class.
} // End Business Namespace.
