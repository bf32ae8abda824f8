// Stand-in for AnotoStorage, the COM interop library of the pen platform's stroke storage, in
// which the LPLS server keeps the pages and pen strokes copied from a pen. Only the members the
// suite calls. The storage is a folder (environment variable ANOTO_STORAGE, else
// <local application data>/AnotoStorage) with one folder per pen id and one file per
// synchronization; the LplsLib stand-in writes them (Storage.Add) from the pages the stand-in
// pen holds. A page file has the lines of the pen file that describe pages:
//   page <address> [service] [copy]      a page (address a.b.c.d)
//   area <name> <type> <l,t,r,b>         an area of the current page
//   attr <name> <value>                  an attribute of the current area, else of the page
//   stroke <x,y> <x,y> ...               a pen stroke on the current page (and area, if any)
using System;
using System.Runtime.InteropServices;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Text.RegularExpressions;

namespace AnotoStorage
{
    public interface IBounds { int left { get; } int top { get; } int right { get; } int bottom { get; } }

    public interface IPenStroke
    {
        int Count { get; }
        int getX(int index);
        int getY(int index);
        IBounds bounds { get; }
    }

    public interface IPenStrokes : IEnumerable { int Count { get; } IBounds bounds { get; } }

    public interface IPageArea
    {
        string name { get; }
        string type { get; }
        IBounds bounds { get; }
        string[] attributeList { get; }
        string getAttribute(string name);
        bool hasPenStrokes { get; }
        IPenStrokes penStrokes { get; }
    }

    public interface IStackPage
    {
        string pageAddress { get; }
        int copyNumber { get; }
        string service { get; }
        IBounds bounds { get; }
        string[] attributeList { get; }
        string getAttribute(string name);
        pageArea getPageArea(string name);
        IEnumerable pageAreas { get; }
        IPenStrokes penStrokes { get; }
    }

    public interface IStack : IEnumerable { string pageAddress { get; } int Count { get; } }
    public interface IStacks : IEnumerable { int Count { get; } }

    public interface IPen
    {
        string penId { get; }
        IStacks getStacks(object addresses, int syncId);
        void deletePages(string addresses);
    }

    public interface IStrokeStorage { IPen getPen(string penId); }

    public class StrokeStorageClass : IStrokeStorage
    {
        public IPen getPen(string penId) { return new Pen(penId); }
    }

    public class Bounds : IBounds
    {
        internal int l = int.MaxValue, t = int.MaxValue, r = int.MinValue, b = int.MinValue;
        public int left { get { return l; } }
        public int top { get { return t; } }
        public int right { get { return r; } }
        public int bottom { get { return b; } }
        internal void Add(int x, int y) { l = Math.Min(l, x); t = Math.Min(t, y); r = Math.Max(r, x); b = Math.Max(b, y); }
        internal void Add(IBounds o) { if (o.left <= o.right) { Add(o.left, o.top); Add(o.right, o.bottom); } }
    }

    public class PenStroke : IPenStroke
    {
        internal List<int> xs = new List<int>(), ys = new List<int>();
        private Bounds m_bounds = new Bounds();
        public int Count { get { return xs.Count; } }
        public int getX(int index) { return xs[index]; }
        public int getY(int index) { return ys[index]; }
        public IBounds bounds { get { return m_bounds; } }
        internal void Add(int x, int y) { xs.Add(x); ys.Add(y); m_bounds.Add(x, y); }
    }

    public class PenStrokes : IPenStrokes
    {
        internal List<PenStroke> list = new List<PenStroke>();
        public int Count { get { return list.Count; } }
        public IBounds bounds { get { Bounds b = new Bounds(); foreach (PenStroke s in list) b.Add(s.bounds); return b; } }
        public IEnumerator GetEnumerator() { return list.GetEnumerator(); }
    }

    public class Attributes
    {
        internal List<string> names = new List<string>();
        internal Dictionary<string, string> values = new Dictionary<string, string>();
        public string[] attributeList { get { return names.ToArray(); } }
        public string getAttribute(string name) { string v; return values.TryGetValue(name, out v) ? v : string.Empty; }
        internal void Set(string name, string value) { if (!values.ContainsKey(name)) names.Add(name); values[name] = value; }
    }

    public class pageArea : Attributes, IPageArea
    {
        internal string m_name, m_type;
        internal Bounds m_bounds = new Bounds();
        internal PenStrokes m_strokes = new PenStrokes();
        public string name { get { return m_name; } }
        public string type { get { return m_type; } }
        public IBounds bounds { get { return m_bounds; } }
        public bool hasPenStrokes { get { return m_strokes.Count > 0; } }
        public IPenStrokes penStrokes { get { return m_strokes; } }
    }

    public class StackPage : Attributes, IStackPage
    {
        internal string m_address, m_service = string.Empty, m_text;
        internal int m_copy;
        internal List<pageArea> m_areas = new List<pageArea>();
        internal PenStrokes m_strokes = new PenStrokes();
        public string pageAddress { get { return m_address; } }
        public int copyNumber { get { return m_copy; } }
        public string service { get { return m_service; } }
        public IBounds bounds { get { Bounds b = new Bounds(); foreach (pageArea a in m_areas) b.Add(a.bounds); b.Add(m_strokes.bounds); return b; } }
        public pageArea getPageArea(string name)
        {
            // A page without that area fails the call, as its callers expect (COMException, E_INVALIDARG).
            pageArea area = m_areas.Find(delegate(pageArea a) { return a.name == name; });
            if (area == null)
                throw new COMException("The page has no area " + name, unchecked((int)0x80070057));
            return area;
        }
        public IEnumerable pageAreas { get { return m_areas; } }
        public IPenStrokes penStrokes { get { return m_strokes; } }
    }

    public class Stack : List<StackPage>, IStack
    {
        public string pageAddress { get { return this[0].pageAddress; } }
        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
    }

    public class Stacks : List<Stack>, IStacks
    {
        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
    }

    /// <summary>The pages of one pen in the storage folder.</summary>
    public class Pen : IPen
    {
        private string m_penId;

        public Pen(string penId) { m_penId = penId; }

        public string penId { get { return m_penId; } }

        /// <summary>Stacks (pages of one address) of the pages of sync <paramref name="syncId"/> (any sync if 0)
        /// whose address matches one of <paramref name="addresses"/> (a pattern or an array of them,
        /// "*" for any part, "#n" for a copy number).</summary>
        public IStacks getStacks(object addresses, int syncId)
        {
            Stacks result = new Stacks();
            foreach (StackPage page in Storage.Read(m_penId, syncId))
            {
                if (!Storage.Matches(addresses, page))
                    continue;
                Stack stack = result.Find(delegate(Stack s) { return s.pageAddress == page.pageAddress; });
                if (stack == null)
                    result.Add(stack = new Stack());
                stack.Add(page);
            }
            return result;
        }

        public void deletePages(string addresses)
        {
            string folder = Storage.PenFolder(m_penId);
            if (!Directory.Exists(folder))
                return;
            foreach (string file in Directory.GetFiles(folder, "*.pages"))
            {
                System.Text.StringBuilder kept = new System.Text.StringBuilder();
                foreach (StackPage page in Storage.Parse(File.ReadAllText(file)))
                    if (!Storage.Matches(addresses, page))
                        kept.Append(page.m_text);
                File.WriteAllText(file, kept.ToString());
            }
        }
    }

    /// <summary>The storage folder: written by the LPLS stand-in, read through Pen.</summary>
    public static class Storage
    {
        public static string Folder
        {
            get
            {
                string dir = Environment.GetEnvironmentVariable("ANOTO_STORAGE");
                return string.IsNullOrEmpty(dir) ? Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "AnotoStorage") : dir;
            }
        }

        internal static string PenFolder(string penId) { return Path.Combine(Folder, penId); }

        /// <summary>Stores the page lines of one synchronization and returns its sync id (1, 2, ...).</summary>
        public static int Add(string penId, string pages)
        {
            string folder = PenFolder(penId);
            Directory.CreateDirectory(folder);
            int syncId = Directory.GetFiles(folder, "*.pages").Length + 1;
            File.WriteAllText(Path.Combine(folder, syncId + ".pages"), pages);
            return syncId;
        }

        internal static List<StackPage> Read(string penId, int syncId)
        {
            List<StackPage> pages = new List<StackPage>();
            string folder = PenFolder(penId);
            if (Directory.Exists(folder))
                foreach (string file in Directory.GetFiles(folder, syncId == 0 ? "*.pages" : syncId + ".pages"))
                    pages.AddRange(Parse(File.ReadAllText(file)));
            return pages;
        }

        /// <summary>Reads the page lines described at the top of this file; other lines are skipped.</summary>
        public static List<StackPage> Parse(string text)
        {
            List<StackPage> pages = new List<StackPage>();
            StackPage page = null;
            pageArea area = null;
            foreach (string raw in text.Split('\n'))
            {
                string[] w = raw.Trim().Split(new char[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
                if (w.Length < 2)
                    continue;
                if (w[0] == "page")
                {
                    pages.Add(page = new StackPage());
                    area = null;
                    page.m_address = w[1];
                    if (w.Length > 2) page.m_service = w[2];
                    if (w.Length > 3) page.m_copy = int.Parse(w[3]);
                }
                else if (page == null)
                    continue;
                else if (w[0] == "area" && w.Length > 3)
                {
                    page.m_areas.Add(area = new pageArea());
                    area.m_name = w[1];
                    area.m_type = w[2];
                    string[] b = w[3].Split(',');
                    area.m_bounds.Add(int.Parse(b[0]), int.Parse(b[1]));
                    area.m_bounds.Add(int.Parse(b[2]), int.Parse(b[3]));
                }
                else if (w[0] == "attr")
                    ((Attributes)area ?? page).Set(w[1], w.Length > 2 ? string.Join(" ", w, 2, w.Length - 2) : string.Empty);
                else if (w[0] == "stroke")
                {
                    PenStroke stroke = new PenStroke();
                    for (int i = 1; i < w.Length; i++)
                    {
                        string[] p = w[i].Split(',');
                        stroke.Add(int.Parse(p[0]), int.Parse(p[1]));
                    }
                    page.m_strokes.list.Add(stroke);
                    if (area != null)
                        area.m_strokes.list.Add(stroke);
                }
                else
                    continue;
                page.m_text += raw.TrimEnd('\r') + "\n";
            }
            return pages;
        }

        internal static bool Matches(object addresses, StackPage page)
        {
            string[] patterns = addresses as string[] ?? new string[] { Convert.ToString(addresses) };
            foreach (string pattern in patterns)
            {
                string regex = "^" + Regex.Escape(pattern).Replace(@"\*", "[^.#]*") + (pattern.Contains("#") ? "$" : "(#.*)?$");
                if (Regex.IsMatch(page.pageAddress + "#" + page.copyNumber, regex))
                    return true;
            }
            return false;
        }
    }
}
