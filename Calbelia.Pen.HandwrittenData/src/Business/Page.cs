/*
 * Models one handwritten page as a single ordered stroke list, with page-level layers that each
 * cover a contiguous run of that list by first index and count, and areas that hold their own
 * layer objects over the same list. InsertStrokes keeps the three in step: it creates or grows the
 * page layer and the area layer for a download id, shifts every layer that starts at or after the
 * insertion point, inserts the strokes and renumbers each StrokeID to its list position.
 * GetAreaStrokes, IsFromLastSynchro and GetLastModifiedArea read strokes through those index
 * ranges. The collections start null in Init and are created lazily by their getters. The copy
 * constructor and Clone build deep copies of the whole structure.
 */
namespace Calbelia.Pen.HandwrittenData.Business
{
    using System;
    using System.Collections;
    using System.Drawing;
    using Diagnostics.DesignByContract;
    using Diagnostics.Traces;
    using Calbelia.Conversion;

    [Serializable]
    public partial class Page
    {
        public Page()
        {
            Init();
        }

        /// <summary>
        /// Builds a page that is not synchronizable, with one area named "A1" of type "drawing"
        /// whose rectangle starts at the origin and is sized from the paper kind.
        /// </summary>
        public static Page BlankPage(System.Drawing.Printing.PaperKind paper)
        {
            Page page = new Page();

            System.Drawing.Printing.PaperSize size = Paper.GetSize(paper);
            // PaperSize gives hundredths of an inch; each is scaled by 84.6667/100 and truncated
            // by the int cast, so a width of 850 becomes 84.6667*850/100 = 719.67, stored as 719.
            Size pageSizeInPixel = new Size(
                (int) (84.6667f*size.Width/100f),
                (int) (84.6667f*size.Height/100f));
            page.Areas.Add(
                new Area("A1", "drawing", new Rectangle(0, 0, pageSizeInPixel.Width, pageSizeInPixel.Height)));

            page.Synchronizable = false;
            return page;
        }

        /// <summary>
        /// Only the model differs from the default constructor; IncludesStrokes is true only when
        /// the model is All.
        /// </summary>
        public Page(Document.ModelType model)
        {
            Init();
            m_model = model;
        }

        /// <summary>
        /// Deep copy of a page: its areas (with their layers, attributes and recognition segment),
        /// layers, strokes, comments, attributes, identity, document information and history.
        /// </summary>
        public Page(Page page)
        {
            Init();
            foreach (Area area in page.Areas)
            {
                // Areas are rebuilt from name, type and bounds, and their layers are cloned, so
                // later shifts on the copy leave the source page's layers untouched.
                Area areaCopy = new Area(area.Name, area.Type, area.Bounds);
                foreach (Layer layer in area.Layers)
                    areaCopy.Layers.Add(layer.Clone());
                foreach (DictionaryEntry attribute in area.CustomAttributes)
                    areaCopy.CustomAttributes.Add(attribute.Key, attribute.Value);
                areaCopy.Segment = (area.Segment == null) ? null : area.Segment.Clone();
                // Features is assigned rather than cloned.
                areaCopy.Features = area.Features;
                Areas.Add(areaCopy);
            }
            foreach (Layer layer in page.Layers)
                Layers.Add(layer.Clone());
            foreach (Stroke stroke in page.Strokes)
            {
                // Points and Forces hold value-type elements, so cloning the arrays gives the copy
                // independent point and force data.
                Stroke strokeCopy = new Stroke(stroke.StrokeID, (PointF[]) stroke.Points.Clone(), (byte[]) stroke.Forces.Clone(),
                    stroke.StartS, stroke.StartMS, stroke.Duration, stroke.Color, stroke.Width);
                strokeCopy.Features = (stroke.Features == null) ? null : (ICloneable) stroke.Features.Clone();
                Strokes.Add(strokeCopy);
            }
            foreach (Comment comment in page.Comments)
                Comments.Add(comment.Clone());
            // Attribute keys and values are added as they are, so values of reference type are
            // shared with the source page.
            foreach (DictionaryEntry attribute in page.CustomAttributes)
                CustomAttributes.Add(attribute.Key, attribute.Value);

            m_bounds = page.m_bounds;
            m_address = page.m_address;
            m_penId = page.m_penId;
            m_ioLocalGuid = page.m_ioLocalGuid;
            m_copyNumber = page.m_copyNumber;
            m_padFileProvided = page.m_padFileProvided;
            m_synchronizable = page.m_synchronizable;
            // The page features object is shared, not cloned, unlike the document information and
            // history below.
            m_features = page.m_features;
            m_editableDocumentInformation = page.m_editableDocumentInformation.Clone();
            m_history = page.m_history.Clone();
            m_model = page.m_model;
            m_isCompressed = page.m_isCompressed;
        }

        /// <summary>
        /// Resets every field to its default. The collections stay null and are created on first
        /// access through their properties, the copy number starts at -1, and the model starts at
        /// All.
        /// </summary>
        protected void Init()
        {
            m_areas = null;
            m_layers = null;
            m_strokes = null;
            m_comments = null;
            m_customAttributes = null;

            m_bounds = new Rectangle();
            m_address = "";
            m_penId = "";
            m_ioLocalGuid = "";
            m_copyNumber = -1;
            m_padFileProvided = false;
            m_synchronizable = true;
            m_features = null;
            m_editableDocumentInformation = new EditableDocumentInformation();
            m_history = new History();
            m_model = Document.ModelType.All;
            m_isCompressed = false;
        }

        /// <summary>
        /// Delegates to the copy constructor, so the clone is deep in the same way.
        /// </summary>
        public Page Clone()
        {
            Page clone = new Page(this);
            return clone;
        }

        /// <summary>
        /// Builds a new table on every get, mapping each service name constant to an activity type,
        /// so callers may change the result without affecting others; several services map to
        /// ActivityType.None.
        /// </summary>
        public static Hashtable Activities
        {
            get
            {
                var hashtable = new Hashtable();
                hashtable.Add(SERVICE_ANOTO_EMAIL, ActivityType.EMail);
                hashtable.Add(SERVICE_ANOTO_TASK, ActivityType.ToDo);
                hashtable.Add(SERVICE_ANOTO_CALENDAR, ActivityType.Calendar);
                hashtable.Add(SERVICE_ANOTO_NOTE, ActivityType.Note);
                hashtable.Add(SERVICE_ANOTO_WORD, ActivityType.None);
                hashtable.Add(SERVICE_ANOTO_PRESENTATION, ActivityType.None);
                hashtable.Add(SERVICE_ANOTO_DRAWING, ActivityType.None);
                hashtable.Add(SERVICE_ANOTO_CUSTOM, ActivityType.Custom);
                hashtable.Add(SERVICE_3M_POST_IT, ActivityType.PostIt);
                hashtable.Add(SERVICE_CALBELIA_TRAINING, ActivityType.Training);
                hashtable.Add(SERVICE_ANOTO_UNKNOWN, ActivityType.None);
                hashtable.Add(SERVICE_ANOTO_NONE, ActivityType.None);
                hashtable.Add(SERVICE_ANOTO_NEW_BOOK, ActivityType.None);
                return hashtable;
            }
        }

        /// <summary>
        /// Returns the first area whose name matches exactly by string equality, or null when none
        /// does.
        /// </summary>
        public Area GetArea(string name)
        {
            foreach (Area area in Areas)
            {
                if (area.Name == name)
                    return area;
            }
            return null;
        }

        /// <summary>
        /// First area whose enum type is Drawing, or null.
        /// </summary>
        public Area DrawingArea
        {
            get
            {
                foreach (Area area in this.Areas)
                {
                    if (area.GetEnumType() == Area.AreaType.Drawing)
                        return area;
                }
                return null;
            }
        }

        /// <summary>
        /// Always returns a new list, which is empty when no area has the type.
        /// </summary>
        public ArrayList GetAreas(Area.AreaType type)
        {
            ArrayList areasWithType = new ArrayList();
            foreach (Area area in Areas)
            {
                if (area.GetEnumType() == type)
                    areasWithType.Add(area);
            }
            return areasWithType;
        }

        /// <summary>
        /// Gathers an area's strokes in the order of its layers. A first pass sums the counts to
        /// size the list, then each layer's run is copied from the page list; layers (first 0,
        /// count 3) and (first 7, count 2) yield strokes 0-2 and 7-8. The name must match an
        /// existing area.
        /// </summary>
        public Stroke[] GetAreaStrokes(string areaName)
        {
            int areaStrokeCount = 0;
            Area area = GetArea(areaName);
            foreach (Layer layer in area.Layers)
            {
                areaStrokeCount += layer.StrokesCount;
            }

            var areaStrokes = new ArrayList(areaStrokeCount);
            foreach (Layer layer in area.Layers)
            {
                areaStrokes.AddRange(this.Strokes.GetRange(layer.FirstStrokeIndex, layer.StrokesCount));
            }
            return (Stroke[]) areaStrokes.ToArray(typeof(Stroke));
        }

        /// <summary>
        /// A stroke counts as part of the last synchronization when its StrokeID is at or beyond
        /// the first index of the last page layer; with that layer starting at 12, stroke 15 gives
        /// true. This relies on StrokeID equalling the list position.
        /// </summary>
        public bool IsFromLastSynchro(Stroke stroke)
        {
            if (Layers.Count == 0 || stroke == null)
                return false;
            if (stroke.StrokeID >= ((Layer) Layers[Layers.Count - 1]).FirstStrokeIndex)
                return true;
            return false;
        }

        /// <summary>
        /// Both outputs start as null and 0. The search returns at the first area and area layer
        /// that contain the stroke; if a containing area has no matching layer, the search
        /// continues and containingArea keeps the last area matched.
        /// </summary>
        public void GetContainers(Stroke stroke, out Area containingArea, out int downloadId)
        {
            containingArea = null;
            downloadId = 0;
            foreach (Area area in Areas)
            {
                if (area.Contains(stroke))
                {
                    containingArea = area;
                    foreach (Layer layer in area.Layers)
                    {
                        if (layer.Contains(stroke))
                        {
                            downloadId = layer.DownloadId;
                            return;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns the area's own layer object, not the matching entry in the page-level Layers
        /// list.
        /// </summary>
        public Layer GetContainingLayer(Stroke stroke)
        {
            foreach (Area area in Areas)
            {
                if (area.Contains(stroke))
                {
                    foreach (Layer layer in area.Layers)
                    {
                        if (layer.Contains(stroke))
                            return layer;
                    }
                }
            }
            return null;
        }

        public Area GetContainingArea(Stroke stroke)
        {
            foreach (Area area in Areas)
            {
                if (area.Contains(stroke))
                    return area;
            }
            return null;
        }

        /// <summary>
        /// Searches only the page-level layers; null when the download id is unknown.
        /// </summary>
        public Layer GetLayer(int downloadId)
        {
            foreach (Layer layer in Layers)
            {
                if (layer.DownloadId == downloadId)
                    return layer;
            }
            return null;
        }

        /// <summary>
        /// Inserts strokes for a download id into the destination area. Returns false as soon as a
        /// Shift fails, after layer counts have already changed and before the strokes are
        /// inserted.
        /// </summary>
        public bool InsertStrokes(ArrayList strokes, Area destinationArea, int downloadId)
        {
            if (strokes.Count < 0)
                return false;
            // An empty list changes nothing.
            if (strokes.Count == 0)
                return true;

            Layer layer = GetLayer(downloadId);
            Layer areaLayer = destinationArea.GetLayer(downloadId);
            // Default insertion point is the end of the list, used when the download id is new.
            int firstInsertedStrokeIndex = Strokes.Count;
            if (layer == null)
            {
                // New download id: a page layer starting at the end covers the new strokes, and a
                // clone of it becomes the area layer, so both have the same range but are separate
                // objects.
                layer = new Layer(downloadId, Strokes.Count, strokes.Count);
                areaLayer = layer.Clone();
                Layers.Add(layer);
                destinationArea.Layers.Add(areaLayer);
            }
            else
            {
                if (areaLayer == null)
                {
                    // The page layer exists but this area has none: insert right after the page
                    // layer's run. With the page layer at first 10, count 4 and three new strokes,
                    // the area layer becomes (14, 3) and the page layer grows to count 7.
                    firstInsertedStrokeIndex = layer.FirstStrokeIndex + layer.StrokesCount;
                    areaLayer = new Layer(downloadId, firstInsertedStrokeIndex, strokes.Count);
                    destinationArea.Layers.Add(areaLayer);
                }
                else
                {
                    // Both layers exist: insert right after the area layer's run and grow it.
                    firstInsertedStrokeIndex = areaLayer.FirstStrokeIndex + areaLayer.StrokesCount;
                    areaLayer.AddStrokes(strokes.Count);
                }
                layer.AddStrokes(strokes.Count);
            }

            // Every other area layer starting at or after the insertion point moves up by the
            // inserted count; with insertion at 14 and three strokes, a layer at 14 moves to 17.
            // The target area layer already starts at the right index, so it is skipped.
            foreach (Area area in Areas)
            {
                foreach (Layer arealayer in area.Layers)
                {
                    if (arealayer != areaLayer && arealayer.FirstStrokeIndex >= firstInsertedStrokeIndex &&
                        !arealayer.Shift(strokes.Count))
                        return false;
                }
            }
            // Same shift for page layers; the page layer for this id starts before the insertion
            // point or is the new one, so it is excluded.
            foreach (Layer shiftedLayer in Layers)
            {
                if ((shiftedLayer != layer) && (shiftedLayer.FirstStrokeIndex >= firstInsertedStrokeIndex)
                    && (!shiftedLayer.Shift(strokes.Count)))
                    return false;
            }
            // Strokes go in only after all ranges are updated, then every StrokeID is renumbered
            // to match its new position.
            Strokes.InsertRange(firstInsertedStrokeIndex, strokes);
            UpdateStrokesId();
            return true;
        }

        /// <summary>
        /// New comments get ids that continue from the current count, so with three comments,
        /// adding two assigns ids 3 and 4; the passed comment objects are modified.
        /// </summary>
        public void AddComments(ArrayList comments)
        {
            int id = Comments.Count;
            foreach (Comment comment in comments)
            {
                comment.CommentID = id++;
                Comments.Add(comment);
            }
        }

        /// <summary>
        /// The id is treated as a list index. After removal, the remaining comments are renumbered
        /// from 0, so removing 1 from ids 0, 1, 2 leaves ids 0 and 1.
        /// </summary>
        public bool RemoveComment(int commentId)
        {
            if ((commentId < 0) || (commentId >= Comments.Count))
                return false;
            Comments.RemoveAt(commentId);

            int index = 0;
            foreach (Comment comment in Comments)
            {
                comment.CommentID = index++;
            }
            return true;
        }

        /// <summary>
        /// Takes the last stroke of each non-null area's last layer, sorts them by the ordering
        /// Stroke defines, and returns the area containing the greatest; null when no area has
        /// layers.
        /// </summary>
        public Area GetLastModifiedArea(ArrayList areas)
        {
            var strokes = new ArrayList();
            foreach (Area area in areas)
            {
                if ((area == null) || area.Layers.Count == 0)
                    continue;
                // Last stroke index is first + count - 1; a layer at first 5 with count 3 gives
                // stroke 7.
                strokes.Add(Strokes[area.LastLayer.FirstStrokeIndex + area.LastLayer.StrokesCount - 1]);
            }
            strokes.Sort();
            if (strokes.Count == 0)
                return null;
            return GetContainingArea((Stroke) strokes[strokes.Count - 1]);
        }

        /// <summary>
        /// The lazy getter means Areas never returns null.
        /// </summary>
        public ArrayList Areas
        {
            get
            {
                if (m_areas == null)
                {
                    return m_areas = new ArrayList();
                }
                return m_areas;
            }
        }

        /// <summary>
        /// The setter rejects null through a contract check; replacing the list does not adjust
        /// area layers or strokes.
        /// </summary>
        public ArrayList Layers
        {
            get
            {
                if (m_layers == null)
                {
                    return m_layers = new ArrayList();
                }
                return m_layers;
            }
            set
            {
                Check.Require.IsTrue(value != null, "Failed to set a null layer list!");
                m_layers = value;
            }
        }

        public ArrayList Strokes
        {
            get
            {
                if (m_strokes == null)
                {
                    // 200 is only the initial capacity, not a limit.
                    return m_strokes = new ArrayList(200);
                }
                return m_strokes;
            }
        }

        public ArrayList Comments
        {
            get
            {
                if (m_comments == null)
                {
                    return m_comments = new ArrayList();
                }
                return m_comments;
            }
        }

        public Rectangle Bounds
        {
            get { return m_bounds; }
            set { m_bounds = value; }
        }

        /// <summary>
        /// Created on first access; the page_num and language names below are defined as keys for
        /// it.
        /// </summary>
        public Hashtable CustomAttributes
        {
            get
            {
                if (m_customAttributes == null)
                {
                    return m_customAttributes = new Hashtable();
                }
                return m_customAttributes;
            }
        }

        public string Address
        {
            get { return m_address; }
            set { m_address = value; }
        }

        public int CopyNumber
        {
            get { return m_copyNumber; }
            set { m_copyNumber = value; }
        }

        public string PenId
        {
            get { return m_penId; }
            set { m_penId = value; }
        }

        public string IoLocalGUID
        {
            get { return m_ioLocalGuid; }
            set { m_ioLocalGuid = value; }
        }

        public bool Synchronizable
        {
            get { return m_synchronizable; }
            set { m_synchronizable = value; }
        }

        public bool PadFileProvided
        {
            get { return m_padFileProvided; }
            set { m_padFileProvided = value; }
        }

        public object Features
        {
            get { return m_features; }
            set { m_features = value; }
        }

        public EditableDocumentInformation EditableDocumentInformation
        {
            get { return m_editableDocumentInformation; }
            set { m_editableDocumentInformation = value; }
        }

        /// <summary>
        /// Read-only; its value is set by Init or the copy constructor.
        /// </summary>
        public History HistoryInformation
        {
            get { return m_history; }
        }

        /// <summary>
        /// The SERVICE constants are the keys of the Activities table.
        /// </summary>
        public const string CUSTOM_ATTRIBUTE_NAME_PAGE_NUM = "page_num";
        public const string CUSTOM_ATTRIBUTE_NAME_LANGUAGE = "language";
        public const string SERVICE_ANOTO_EMAIL = "anoto::e-mail";
        public const string SERVICE_ANOTO_TASK = "anoto::task";
        public const string SERVICE_ANOTO_CALENDAR = "anoto::calendar";
        public const string SERVICE_ANOTO_NOTE = "anoto::note";
        public const string SERVICE_ANOTO_WORD = "anoto::word";
        public const string SERVICE_ANOTO_PRESENTATION = "anoto::presentation";
        public const string SERVICE_ANOTO_DRAWING = "anoto::drawing";
        public const string SERVICE_ANOTO_CUSTOM = "anoto::custom";
        public const string SERVICE_3M_POST_IT = "3m::notes";
        public const string SERVICE_CALBELIA_TRAINING = "calbelia::training";
        public const string SERVICE_ANOTO_UNKNOWN = "anoto::unknown";
        public const string SERVICE_ANOTO_NONE = "anoto::none";
        public const string SERVICE_ANOTO_NEW_BOOK = "anoto::newbook";

        protected string m_address;
        protected string m_penId;
        protected string m_ioLocalGuid;
        protected int m_copyNumber;
        protected Rectangle m_bounds;
        protected bool m_synchronizable;
        protected bool m_padFileProvided;
        protected object m_features;
        protected ArrayList m_areas;
        protected ArrayList m_layers;
        protected ArrayList m_strokes;
        protected ArrayList m_comments;
        protected Hashtable m_customAttributes;
        protected EditableDocumentInformation m_editableDocumentInformation;
        protected History m_history;
        protected Document.ModelType m_model;
        protected static LogTrace t = new LogTrace(System.Diagnostics.TraceLevel.Warning);

        /// <summary>
        /// Each value equals its rotation in degrees.
        /// </summary>
        [Serializable]
        public enum OrientationType
        {
            Angle_0 = 0,
            Angle_90 = 90,
            Angle_180 = 180,
            Angle_270 = 270
        }

        public Document.ModelType Model
        {
            get { return m_model; }
        }

        public bool IncludesStrokes
        {
            get { return Model == Document.ModelType.All; }
        }

        /// <summary>
        /// Last page-level layer, or null when there are none.
        /// </summary>
        public Layer LastLayer
        {
            get
            {
                if (Layers.Count == 0)
                    return null;
                return (Layer) Layers[Layers.Count - 1];
            }
        }

        /// <summary>
        /// Unions every area's bounds with an empty rectangle at the origin, so the origin is
        /// always included: areas (10,10,100,50) and (50,0,80,200) give a size of 130 by 200. The
        /// Bounds field is not used here.
        /// </summary>
        public Size Size
        {
            get
            {
                Rectangle sizerect = new Rectangle(0, 0, 0, 0);
                foreach (Area area in Areas)
                {
                    sizerect = Rectangle.Union( sizerect, area.Bounds );
                }
                return sizerect.Size;
            }
        }

        protected bool m_isCompressed;

        public bool IsCompressed
        {
            get { return m_isCompressed; }
            set { m_isCompressed = value; }
        }

        /// <summary>
        /// Sets each StrokeID to the stroke's list position, which IsFromLastSynchro depends on.
        /// </summary>
        protected void UpdateStrokesId()
        {
            int i = 0;
            foreach (Stroke stroke in Strokes)
            {
                stroke.StrokeID = i++;
            }
        }
    }
}
