/*
 * Reads and writes handwritten pen documents as XML in two formats: "1.0", where the single page
 * sits inside the Doc element, and "2.0", with separate editable-info, history and Pages sections.
 * Loading takes one of three paths depending on the requested model. The full path is a streaming
 * parse that hands the shared forward-only XmlTextReader to version-specific serializers as their
 * elements appear. The two lightweight paths pick out only header fields or per-page identity data
 * and stop reading early. Saving builds the whole XML in memory with the matching serializers,
 * writes it to the file in one step, and then records the written version and the file name on the
 * document.
 */
using System;
using System.Globalization;
using System.IO;
using System.Text;
using System.Xml;

using Calbelia.Collections;
using Calbelia.Diagnostics.DesignByContract;
using Calbelia.Pen.HandwrittenData.Business;

namespace Calbelia.Pen.HandwrittenData.Persistence
{
    /// <summary>
    /// Document serializer for the XML formats. The editable-info and history serializers come from
    /// virtual factory methods, so a subclass can replace them for both loading and saving.
    /// </summary>
    public class XmlDocumentSerializer : DocumentSerializer
    {
        public XmlDocumentSerializer()
        {
        }

        public override Document Load(string fileName)
        {
            // With no model given, the full model is loaded, including strokes and all sections.
            return Load(fileName, Document.ModelType.All);
        }
        public override Document Load(string fileName, Document.ModelType model)
        {
            // The name is set before loading because every Load path opens the file through
            // doc.Name.
            Document doc = new Document(model);
            doc.Name = fileName;
            Load(doc, model);
            return doc;
        }
        public override void Load(Document doc)
        {
            Load(doc, Document.ModelType.All);
        }
        /// <summary>
        /// Dispatches on the model, and wraps any failure, including the version exceptions, in
        /// PenFileLoadException with the file name attached.
        /// </summary>
        public override void Load(Document doc, Document.ModelType model)
        {
            if (Document.ModelType.ShortInfoOnly == model)
                try
                {
                    this.LoadShortInfoOnly(doc);
                }
                catch (Exception e)
                {
                    throw new PenFileLoadException(e.Message, doc.Name, e);
                }
            else if (Document.ModelType.DownloadInfoOnly == model)
                try
                {
                    this.LoadDownloadInfoOnly(doc);
                }
                catch (Exception e)
                {
                    throw new PenFileLoadException(e.Message, doc.Name, e);
                }
            else
            {
                XmlTextReader reader = null;
                try
                {
                    // Existence and validity are checked before doc.Clear(), so a missing or
                    // invalid file fails before the document's current contents are thrown away.
                    Check.Require.IsTrue(File.Exists(doc.Name));
                    Check.Require.IsTrue(this.Validate(doc.Name),
                        string.Concat("Document \"", doc.Name, "\" is not valid."));

                    doc.Clear();
                    doc.Model = model;
                    // XmlTextReader treats this string as a URI, so a literal '%' in a file name
                    // is escaped as "%25" to keep it from being read as the start of an escape
                    // sequence.
                    reader = new XmlTextReader(doc.Name.Replace("%", "%25"));
                    // With no resolver, external DTDs or entities referenced by the file are not
                    // fetched.
                    reader.XmlResolver = null;
                    // Whitespace-only nodes are dropped, so every Read lands on a node whose Name
                    // the switch can match.
                    reader.WhitespaceHandling = WhitespaceHandling.None;
                    bool docOpen = true;
                    bool running = true;
                    // The loop ends at end of input or when the closing Doc tag sets docOpen to
                    // false.
                    while (docOpen && running != false)
                    {
                        running = reader.Read();
                        if (running)
                            switch (reader.Name)
                            {
                                // On the Doc start tag, the version attribute is read. For 1.0,
                                // the single page, including its editable info, is read right
                                // here. For 2.0, nothing more happens here, and the later sibling
                                // elements are handled by the other cases. The Doc end tag ends
                                // the loop.
                                case "Doc":
                                    if (reader.NodeType == XmlNodeType.Element)
                                    {
                                        // A Doc element without a version attribute is reported as
                                        // an invalid version with an empty string.
                                        if (reader.MoveToAttribute("version"))
                                        {
                                            string version = reader.Value;

                                            if (SupportVersion(version))
                                            {
                                                doc.Version = version;
                                                if (version == XmlDocumentSerializer.FILE_VERSION_1_0)
                                                {
                                                    XmlPageSerializer serializer =
                                                        new XmlPageSerializer_1_0(reader);
                                                    Page page = new Page(model);
                                                    serializer.Read(page);
                                                    doc.AddPage(page);
                                                    // In 1.0 files the editable information is stored on
                                                    // the page, so a clone of it becomes the
                                                    // document-level copy.
                                                    doc.EditableDocumentInformation =
                                                        page.EditableDocumentInformation.Clone();
                                                }//if(XmlDocumentSerializer.FILE_VERSION_1_0 == version)
                                            }
                                            else
                                                throw new InvalidVersionPenFileLoadException(doc.Name, version);
                                        }
                                        else
                                            throw new InvalidVersionPenFileLoadException(doc.Name, "");
                                    }
                                    else
                                        docOpen = false;
                                    break;
                                case "Pages":
                                    if (reader.NodeType == XmlNodeType.Element)
                                    {
                                        // Reads every page under Pages and appends them in the
                                        // returned order after any pages already added.
                                        XmlPagesSerializer serializer = this.CreatePagesReader(reader);
                                        Page[] pages = serializer.Read(model);
                                        foreach (Page page in pages)
                                            doc.AddPage(page);
                                    }
                                    break;
                                case "EditEmbedTags":
                                    // The editable-info serializer fills
                                    // doc.EditableDocumentInformation in place. For the
                                    // download-info model, the subtree is skipped instead.
                                    if (reader.NodeType == XmlNodeType.Element)
                                        if (model != Document.ModelType.DownloadInfoOnly)
                                        {
                                            XmlEditableDocInfoSerializer serializer =
                                                this.CreateEditableDocInfoReader(reader);
                                            serializer.Read(doc.EditableDocumentInformation);
                                        }
                                        else
                                            reader.Skip();
                                    break;
                                // History is read the same way into doc.HistoryInformation and is
                                // skipped for the download-info model.
                                case "History":
                                    if (reader.NodeType == XmlNodeType.Element)
                                        if (model != Document.ModelType.DownloadInfoOnly)
                                        {
                                            XmlHistorySerializer serializer = this.CreateHistoryReader(reader);
                                            serializer.Read(doc.HistoryInformation);
                                        }
                                        else
                                            reader.Skip();
                                    break;
                                default:
                                    break;
                            }//switch
                    }//while(running != false)
                }
                catch (Exception e)
                {
                    throw new PenFileLoadException(e.Message, doc.Name, e);
                }
                finally
                {
                    // The reader is closed on both success and failure, releasing the file handle.
                    // The cast selects the Close of the base XmlReader.
                    if (null != reader)
                        ((XmlReader)reader).Close();
                }//finally
            }//else
        }
        #region Load Download Tags Only
        /// <summary>
        /// Reads only each page's sync flags and identity fields. In a 1.0 file the identity
        /// follows the Doc element. In a 2.0 file, the Pages count tells which Page is last, and
        /// reading stops inside that page. For example, count="3" makes the third Page (pageRead 2)
        /// the last, and the reader is closed after its Identity.
        /// </summary>
        private void LoadDownloadInfoOnly(Document doc)
        {
            int pageRead = 0;
            // Stays 1 if Pages carries no count attribute, so the first Page is then treated as
            // the last.
            int docPageCount = 1;
            doc.Clear();
            doc.Model = Document.ModelType.DownloadInfoOnly;
            Page page;

            XmlTextReader reader = new XmlTextReader(doc.Name.Replace("%", "%25"));
            reader.XmlResolver = null;
            reader.WhitespaceHandling = WhitespaceHandling.None;
            bool running = true;
            while (running)
            {
                running = reader.Read();
                if (running)
                    switch (reader.Name)
                    {
                        case "Doc":
                            // This continue applies to the while loop, so the Doc end tag is
                            // ignored.
                            if (reader.NodeType != XmlNodeType.Element) continue;
                            if (reader.MoveToAttribute("version"))
                            {
                                string version = reader.Value;
                                if (SupportVersion(version))
                                {
                                    doc.Version = version;
                                    // A 2.0 Doc element holds no page data, so scanning goes on to
                                    // Pages.
                                    if (version != XmlDocumentSerializer.FILE_VERSION_1_0) continue;
                                    page = new Page(doc.Model);
                                    this.LoadDownloadInfoOnly_1_0(reader, page);
                                    // A 1.0 file has exactly one page, so the reader is closed as
                                    // soon as its identity is read.
                                    reader.Close();
                                    running = false;
                                    doc.AddPage(page);
                                    continue;
                                }
                                throw new InvalidVersionPenFileLoadException(doc.Name, version);
                            }
                            throw new InvalidVersionPenFileLoadException(doc.Name, "");
                        case "Pages":
                            // Pages without a count attribute leaves docPageCount at its default
                            // of 1.
                            if (!reader.MoveToAttribute("count")) continue;
                            docPageCount = Convert.ToInt32(reader.Value);
                            continue;
                        case "Page":
                            // pageRead counts the pages already handled, so it is compared with
                            // the zero-based index of the last page.
                            bool lastPage = pageRead == (docPageCount - 1);
                            page = new Page(doc.Model);
                            doc.AddPage(page);
                            // For the last page, the helper stops at the end of Identity instead
                            // of reading on to the Page end tag. The reader is then closed here.
                            this.LoadDownloadInfoOnly_2_0(reader, page, lastPage);
                            if (lastPage)
                            {
                                reader.Close();
                                running = false;
                            }
                            pageRead++;
                            continue;
                        default:
                            // Unrecognised elements are skipped together with their whole subtree,
                            // so nested data is never visited.
                            if (reader.NodeType == XmlNodeType.Element)
                                reader.Skip();
                            break;
                    }//switch
            }//while (running)
        }
        /// <summary>
        /// Requires the reader on a Page start tag. The page's children are read only when both the
        /// synchronizable and padFileProvided attributes exist, and both are parsed as
        /// "true"/"false" with the invariant culture. The loop stops at the Identity end tag on the
        /// last page, and otherwise at the Page end tag, which leaves the caller positioned for the
        /// next page.
        /// </summary>
        private void LoadDownloadInfoOnly_2_0(XmlTextReader reader, Page page, bool lastPage)
        {
            Check.Require.AreEqual("Page", reader.Name);
            Check.Require.AreEqual(XmlNodeType.Element, reader.NodeType);
            if (reader.MoveToAttribute("synchronizable"))
            {
                page.Synchronizable = Convert.ToBoolean(
                    reader.Value, CultureInfo.InvariantCulture);
                if (reader.MoveToAttribute("padFileProvided"))
                {
                    page.PadFileProvided = Convert.ToBoolean(
                        reader.Value, CultureInfo.InvariantCulture);
                    bool running = true;
                    while (running)
                    {
                        running = reader.Read();
                        if (running)
                            switch (reader.Name)
                            {
                                case "Identity":
                                    // On pages other than the last, reading goes past Identity to
                                    // the Page end tag, so the outer loop resumes at the next
                                    // Page.
                                    if (reader.NodeType == XmlNodeType.EndElement && lastPage)
                                        running = false;
                                    break;
                                case "Address":
                                    // ReadString returns the element's text content and moves the
                                    // reader past it.
                                    page.Address = reader.ReadString();
                                    break;
                                case "PenId":
                                    page.PenId = reader.ReadString();
                                    break;
                                case "CopyNb":
                                    // An empty CopyNb element means copy number 0. Otherwise the
                                    // text is parsed as an integer.
                                    page.CopyNumber = reader.IsEmptyElement ? 0 :
                                        Convert.ToInt32(reader.ReadString(),
                                        CultureInfo.InvariantCulture);
                                    break;
                                case "IoLocalGuid":
                                    page.IoLocalGUID = reader.ReadString();
                                    break;
                                // Paper and Layers are entered rather than skipped, so identity
                                // elements nested inside them are still read. Their other children
                                // fall to the default case.
                                case "Paper":
                                    break;
                                case "Page":
                                    if (reader.NodeType == XmlNodeType.EndElement)
                                        running = false;
                                    break;
                                case "Layers":
                                    break;
                                default:
                                    if (reader.NodeType == XmlNodeType.Element)
                                        reader.Skip();
                                    break;
                            }//switch
                    }//while (running)
                }
            }
        }
        /// <summary>
        /// Reads the 1.0 layout, where the reader sits on the Doc start tag and the flags are the
        /// isManaged and PadFileProvided attributes. The loop always ends at the Identity end tag,
        /// because a 1.0 file has one page.
        /// </summary>
        private void LoadDownloadInfoOnly_1_0(XmlTextReader reader, Page page)
        {
            if (reader.MoveToAttribute("isManaged"))
            {
                // The 1.0 value isManaged is stored as the page's Synchronizable flag.
                page.Synchronizable = Convert.ToBoolean(
                    reader.Value, new CultureInfo("fr-CH", false));
                if (reader.MoveToAttribute("PadFileProvided"))
                {
                    page.PadFileProvided = Convert.ToBoolean(
                        reader.Value, new CultureInfo("fr-CH", false));
                    bool running = true;
                    while (running)
                    {
                        running = reader.Read();
                        if (running)
                            switch (reader.Name)
                            {
                                case "Identity":
                                    if (reader.NodeType == XmlNodeType.EndElement)
                                        running = false;
                                    break;
                                case "Address":
                                    page.Address = reader.ReadString();
                                    break;
                                case "PenId":
                                    page.PenId = reader.ReadString();
                                    break;
                                case "CopyNb":
                                    // In 1.0 files the copy number is parsed with a fixed culture
                                    // rather than the invariant one. An empty element again gives
                                    // 0.
                                    page.CopyNumber = reader.IsEmptyElement ? 0 :
                                        Convert.ToInt32(
                                        reader.ReadString(),
                                        new CultureInfo("fr-CH", false));
                                    break;
                                case "IoLocalGuid":
                                    page.IoLocalGUID = reader.ReadString();
                                    break;
                                case "Paper":
                                    break;
                                default:
                                    if (reader.NodeType == XmlNodeType.Element)
                                        reader.Skip();
                                    break;
                            }//switch
                    }//while (running)
                }
            }
        }
        #endregion//Load Download Tags Only
        #region Short Info Only Methods
        /// <summary>
        /// Load head information
        /// </summary>
        protected void LoadShortInfoOnly(Document doc)
        {
            // Defaults to 1 page when no Pages count is found, for example in 1.0 files.
            int pageCount = 1;
            string activity = string.Empty;
            string subject = string.Empty;
            string to = string.Empty;
            // MinValue stands for "never downloaded" when the element is absent or empty.
            DateTime lastDownloaded = DateTime.MinValue;
            CaseInsensitiveStringSet keywords = new CaseInsensitiveStringSet();

            doc.Clear();
            doc.Model = Document.ModelType.ShortInfoOnly;
            XmlTextReader reader = new XmlTextReader(doc.Name.Replace("%", "%25"));
            reader.XmlResolver = null;
            reader.WhitespaceHandling = WhitespaceHandling.None;
            bool running = true;
            while (running)
            {
                running = reader.Read();
                if (running)
                    switch (reader.Name)
                    {
                        // Only the Doc start tag is handled. The version is recorded here and
                        // later decides how LastDownloaded and Activity are read.
                        case "Doc":
                            {
                                if (reader.NodeType != XmlNodeType.Element)
                                    continue;

                                if (reader.MoveToAttribute("version"))
                                {
                                    string version = reader.Value;
                                    if (SupportVersion(version))
                                    {
                                        doc.Version = version;
                                        continue;
                                    }
                                    throw new InvalidVersionPenFileLoadException(doc.Name, version);
                                }
                                throw new InvalidVersionPenFileLoadException(doc.Name, "");
                            }
                        case "Activity":
                            {
                                activity = reader.ReadString();
                                continue;
                            }
                        case "Subject":
                            {
                                subject = reader.ReadString();
                                continue;
                            }
                        case "To":
                            {
                                to = reader.ReadString();
                                continue;
                            }
                        case "Keyword":
                            {
                                // A Keyword element without a value attribute adds an empty string
                                // to the set.
                                string val = String.Empty;
                                if (reader.MoveToAttribute("value"))
                                {
                                    val = reader.Value;
                                }
                                keywords.Add(val);
                                continue;
                            }
                        case "LastDownloaded":
                            {
                                // LastDownloaded is honoured only outside 1.0 files and is parsed
                                // with the general "G" pattern of the invariant culture.
                                if (doc.Version != XmlDocumentSerializer.FILE_VERSION_1_0)
                                {
                                    lastDownloaded = reader.IsEmptyElement ? DateTime.MinValue :
                                        DateTime.ParseExact(reader.ReadString(), "G",
                                        DateTimeFormatInfo.InvariantInfo);
                                }
                                continue;
                            }
                        case "LastSync":
                            {
                                // LastSync feeds the same lastDownloaded value for any version,
                                // using the "G" pattern of a fixed culture.
                                lastDownloaded = reader.IsEmptyElement ? DateTime.MinValue :
                                    DateTime.ParseExact(reader.ReadString(), "G",
                                    new CultureInfo("fr-CH", false));
                            }
                            continue;
                        case "Pages":
                            {
                                // In 2.0 files the header ends at Pages, so only its count is
                                // taken and the page bodies are never parsed.
                                if (reader.MoveToAttribute("count"))
                                    pageCount = Convert.ToInt32(reader.Value);
                                reader.Close();
                                running = false;
                            }
                            continue;
                        case "EditEmbedTags":
                            {
                                // A 1.0 file has no Pages element, so the EditEmbedTags end tag
                                // marks the end of the header and stops the scan.
                                if (doc.Version == XmlDocumentSerializer.FILE_VERSION_1_0 &&
                                    reader.NodeType == XmlNodeType.EndElement)
                                {
                                    reader.Close();
                                    running = false;
                                }
                            }
                            break;
                        default:
                            break;
                    }//switch
            }//while (running)
            // Adds empty placeholder pages so that the page count matches the file. For example,
            // count="4" gives four ShortInfoOnly pages.
            for (int i = 0; i < pageCount; i++)
                doc.AddPage(new Page(Document.ModelType.ShortInfoOnly));
            try
            {
                // 1.0 stores the activity as an integer, for example "2" gives (ActivityType)2.
                // 2.0 stores the enum member name. An empty string gives the default in both
                // cases.
                switch (doc.Version)
                {
                    case XmlDocumentSerializer.FILE_VERSION_1_0:
                        doc.EditableDocumentInformation.Activity =
                            (ActivityType)(activity == string.Empty ? 0 : Convert.ToInt32(activity));
                        break;
                    case XmlDocumentSerializer.FILE_VERSION_2_0:
                        doc.EditableDocumentInformation.Activity = activity == String.Empty ?
                            ActivityType.None : (ActivityType)Enum.Parse(typeof(ActivityType), activity);
                        break;
                }//switch
            }
            catch
            {
                // Any value that fails to parse falls back to None instead of failing the load.
                doc.EditableDocumentInformation.Activity = ActivityType.None;
            }
            doc.EditableDocumentInformation.To = to;
            doc.EditableDocumentInformation.Subject = subject;
            doc.EditableDocumentInformation.Keywords = keywords;
            doc.HistoryInformation.LastDownloaded = lastDownloaded;
        }
        #endregion//Short Info Only Methods
        #region Create Reader helpers
        /// <summary>
        /// Factory methods for the sub-serializers. The editable-info and history readers are
        /// virtual, but the pages reader is not and always produces the 2.0 pages serializer.
        /// </summary>
        internal virtual XmlEditableDocInfoSerializer CreateEditableDocInfoReader(XmlTextReader reader)
        {
            return new XmlEditableDocInfoSerializer_2_0(reader);
        }
        internal virtual XmlHistorySerializer CreateHistoryReader(XmlTextReader reader)
        {
            return new XmlHistorySerializer_2_0(reader);
        }
        internal XmlPagesSerializer CreatePagesReader(XmlTextReader reader)
        {
            return new XmlPagesSerializer_2_0(reader);
        }        
        #endregion//Create Reader helpers
        public override void Save(string fileName, Document doc)
        {
            // Saves in the most recent format, 2.0, which the next overload writes compressed.
            Save(fileName, doc, XmlDocumentSerializer.MOST_RECENT_FILE_VERSION);
        }
        public override void Save(string fileName, Document doc, bool compressed)
        {
            Save(fileName, doc, XmlDocumentSerializer.MOST_RECENT_FILE_VERSION, compressed);
        }
        public override void Save(string fileName, Document doc, string version)
        {
            // Compression is switched on for every version except 1.0, which rejects it.
            Save(fileName, doc, version, version != XmlDocumentSerializer.FILE_VERSION_1_0);
        }
        public override void Save(string fileName, Document doc, string version, bool compressed)
        {
            XmlTextWriter writer = null;
            try
            {
                // Only a fully loaded document can be saved. ShortInfoOnly and DownloadInfoOnly
                // documents hold only partial data.
                Check.Require.AreEqual(Document.ModelType.All, doc.Model,
                    "A lightweight model can not be persisted.");
                Check.Require.IsTrue(SupportVersion(version));

                // The XML is built in memory first, so the target file is created only after
                // serialization has succeeded.
                MemoryStream ms = new MemoryStream();
                writer = new XmlTextWriter(ms, Encoding.UTF8);
                // true writes standalone="yes" in the XML declaration.
                writer.WriteStartDocument(true);
                writer.WriteComment("Calbelia io Software");
                writer.WriteStartElement("Doc");
                writer.WriteAttributeString("version", version);
                switch (version)
                {
                    case XmlDocumentSerializer.FILE_VERSION_1_0:
                        {
                            // A 1.0 file holds exactly one page and no compression, so other
                            // documents fail here before anything is written to disk.
                            Check.Require.AreEqual(1, doc.Pages.Length, "Version 1.0 does not support multiple page documents.");
                            Check.Require.IsTrue(!compressed, "1.0does not support compression feature.");
                            XmlPageSerializer serializer = new XmlPageSerializer_1_0(writer);
                            serializer.Write(doc.Pages[0]);
                            doc.Version = XmlDocumentSerializer.FILE_VERSION_1_0;
                        }
                        break;
                    case XmlDocumentSerializer.FILE_VERSION_2_0:
                        {
                            // 2.0 writes editable info, history and pages in that order under Doc.
                            // Load reads whichever of these elements appear.
                            XmlEditableDocInfoSerializer serializer_eti = this.CreateEditableDocInfoWriter(writer);
                            serializer_eti.Write(doc.EditableDocumentInformation);

                            XmlHistorySerializer serializer_his = this.CreateHistoryWriter(writer);
                            serializer_his.Write(doc.HistoryInformation);

                            XmlPagesSerializer serializer_pages = new XmlPagesSerializer_2_0(writer);
                            serializer_pages.Write(doc.Pages, compressed);
                            // The document's version is updated to the format just written.
                            doc.Version = XmlDocumentSerializer.FILE_VERSION_2_0;
                        }
                        break;
                    default:
                        throw new InvalidVersionPenFileSaveException(fileName, version);
                }//switch
                writer.WriteEndElement();
                writer.WriteEndDocument();
                writer.Flush();
                // The stream is rewound so the buffered XML can be read back as a string.
                ms.Position = 0;
                StreamReader sr = new StreamReader(ms, Encoding.UTF8);
                string content = sr.ReadToEnd();
                sr.Close();
                writer.Close();
                // File.CreateText overwrites any existing file and writes the string as UTF-8.
                StreamWriter sw = File.CreateText(fileName);
                sw.Write(content);
                sw.Close();
            }
            catch (Exception e)
            {
                // Any failure, including the precondition checks, is rethrown as
                // PenFileSaveException carrying the target file name.
                throw new PenFileSaveException(e.Message, fileName, e);
            }
            finally
            {
                if (null != writer) writer.Close();
            }
            // The document takes the new file name only after a successful save, because any
            // exception leaves this method before this point.
            doc.Name = fileName;
        }
        /// <summary>
        /// The writer-side factories are virtual as well, so a subclass that overrides both reader
        /// and writer factories keeps loading and saving symmetric.
        /// </summary>
        internal virtual XmlEditableDocInfoSerializer CreateEditableDocInfoWriter(XmlTextWriter writer)
        {
            return new XmlEditableDocInfoSerializer_2_0(writer);
        }
        internal virtual XmlHistorySerializer CreateHistoryWriter(XmlTextWriter writer)
        {
            return new XmlHistorySerializer_2_0(writer);
        }
        /// <summary>
        /// Supported version strings
        /// </summary>
        public static readonly string[] SUPPORTED_FILE_VERSIONS = { FILE_VERSION_1_0, FILE_VERSION_2_0 };
        /// <summary>
        /// Indicates if the version is supported.
        /// </summary>
        public static bool SupportVersion(string version)
        {
            // Uses an exact, case-sensitive comparison against each supported version. Null or
            // unknown strings return false.
            bool supported = false;
            foreach (string v in XmlDocumentSerializer.SUPPORTED_FILE_VERSIONS)
                if (v == version)
                {
                    supported = true;
                    break;
                }
            return supported;
        }
        /// <summary>
        /// These are the exact strings written to and expected in the Doc element's version
        /// attribute.
        /// </summary>
        public const string FILE_VERSION_1_0 = "1.0";
        public const string FILE_VERSION_2_0 = "2.0";
        public const string MOST_RECENT_FILE_VERSION = XmlDocumentSerializer.FILE_VERSION_2_0;
        /// <summary>
        /// Constants for the Doc element name and its version attribute, matching the string
        /// literals used by the loading and saving code.
        /// </summary>
        class XmlTags
        {
            public class DocNode
            {
                public const string Name = "Doc";
                public class VersionAttribute
                {
                    public const string Name = "version";
                }
            }
        }
    }
}
