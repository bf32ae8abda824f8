/*
 * Shows a document's pages as a strip of thumbnails in a list view inside a FramedControl. Each
 * list item carries its Page in Tag and a "Page N" label, and the labels are renumbered after
 * every insert, removal or move. Thumbnails are built lazily: the list's PaintList notification
 * calls OnPaint, which finds the items in view and lets GenerateImages add images for those that
 * have none yet. A click or a Left/Right key release raises PageSelected with the selected index,
 * and the static constructor registers FilmStripCommandExecutor so the command framework can
 * subscribe to it. Mouse and drag events of the inner list are re-raised on the control itself.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Calbelia.Diagnostics.DesignByContract;
using Calbelia.Diagnostics.Traces;
using Calbelia.Notifications;
using Calbelia.Pen.HandwrittenData.Business;
using Calbelia.Pen.PageEditor;
using Calbelia.Pen.Preview;
using Calbelia.UI.Wrappers;
using Calbelia.Pen.Utilities.UI.ArtWork;
using Calbelia.Pen.DocumentPreview.Applicative;
using Calbelia.CommandManagement;

namespace Calbelia.Pen.DocumentPreview.Presentation
{
	public class FilmStrip : System.Windows.Forms.UserControl, IFilmStrip
	{
		#region variables

		#region private variables

		private Calbelia.UI.Wrappers.ListViewEx m_listView;

        private Calbelia.Pen.Utilities.UI.ArtWork.FramedControl m_framedControl;

		private ImageList m_largeImageList;

		/// <summary>
		/// Shared by all instances; OnPaint logs thumbnail failures through it instead of letting
		/// them propagate.
		/// </summary>
		protected static LogTrace TRACE = new LogTrace(System.Diagnostics.TraceLevel.Warning);

		#endregion //private variables

		#region private class

		/// <summary>
		/// Orders items by their current Index and never returns 0, so it only keeps the order the
		/// list already has; the constructor installs it as the list's sorter.
		/// </summary>
		private class ItemComparer : System.Collections.IComparer
		{
            #region IComparer Members

			public int Compare(object x, object y)
			{
				if (((ListViewItem)x).Index >= ((ListViewItem)y).Index)
					return 1;
				else
					return -1;
			}

            #endregion
        }

		#endregion //private class

		#region events

		/// <summary>
		/// Key under which PageSelected handlers are stored in the inherited Events list and read
		/// back by RaiseSelectPageEvent.
		/// </summary>
		private static readonly object PAGE_SELECTED_EVENT = new object();

		#endregion events

		#region private members

		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Backing field for DropOccured, changed only through that property.
		/// </summary>
		protected bool m_dropOccured = false;


		protected bool m_dragDropInitiated = false;

		#endregion//private members

		#endregion//variables

		#region methods
		
		#region public methods

		public FilmStrip()
		{
			SetStyle(ControlStyles.DoubleBuffer, true);
			// This control uses double buffering. So the style ControlStyles.AllPaintingInWmPaint  " forces the control
			// not to paint the background in case of a WM_ERASEBKGND message, but leave the
			// area unchanged. With ControlStyles.Opaque  "the background gets cleared before
			// painting anyway. You only need to change this style if you override Control.OnPaintBackground
			// and you do not want the Control class to paint a customized background
			SetStyle(ControlStyles.AllPaintingInWmPaint, true);
			SetStyle(ControlStyles.UserPaint, true);
			SetStyle(ControlStyles.SupportsTransparentBackColor, true);
			InitializeComponent();

			// Runs after InitializeComponent, so it overrides the image size loaded from
			// resources; thumbnails and the hit rectangles in GetPageIndexAt both use this size.
			m_largeImageList.ImageSize = new Size(110, 140);
			m_listView.View = System.Windows.Forms.View.LargeIcon;
			m_listView.Alignment = System.Windows.Forms.ListViewAlignment.Left;
			// Every list paint notification drives lazy thumbnail creation through OnPaint.
			m_listView.PaintList += new NotificationHandler(OnPaint);
			m_listView.ListViewItemSorter = new ItemComparer();

			m_framedControl.BorderStyle = FramedControl.BorderStyleEnum.SmallTop;
			m_framedControl.Button22Style = FCButton.ButtonStyleEnum.Close;
			m_framedControl.Button21Visible = false;
			m_framedControl.GroupButton1Visible = false;

			// Starts with no items and no images.
			Clear();

		}
		
		/// <summary>
		/// components owns the image list, which was created with it, so disposing the container
		/// also disposes the image list.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if( components != null )
					components.Dispose();
			}
			base.Dispose( disposing );
		}
	
		/// <summary>
		/// Most property values come from the control's resources; the image size set here is
		/// replaced by the constructor.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(FilmStrip));
            this.m_framedControl = new Calbelia.Pen.Utilities.UI.ArtWork.FramedControl();
            this.m_listView = new Calbelia.UI.Wrappers.ListViewEx();
            this.m_largeImageList = new System.Windows.Forms.ImageList(this.components);
            this.m_framedControl.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_framedControl
            // 
            this.m_framedControl.AccessibleDescription = resources.GetString("m_framedControl.AccessibleDescription");
            this.m_framedControl.AccessibleName = resources.GetString("m_framedControl.AccessibleName");
            this.m_framedControl.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_framedControl.Anchor")));
            this.m_framedControl.AutoScroll = ((bool)(resources.GetObject("m_framedControl.AutoScroll")));
            this.m_framedControl.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("m_framedControl.AutoScrollMargin")));
            this.m_framedControl.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("m_framedControl.AutoScrollMinSize")));
            this.m_framedControl.BackColor = System.Drawing.Color.Transparent;
            this.m_framedControl.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_framedControl.BackgroundImage")));
            this.m_framedControl.Controls.Add(this.m_listView);
            this.m_framedControl.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_framedControl.Dock")));
            this.m_framedControl.DockPadding.Bottom = 7;
            this.m_framedControl.DockPadding.Left = 7;
            this.m_framedControl.DockPadding.Right = 7;
            this.m_framedControl.DockPadding.Top = 30;
            this.m_framedControl.Enabled = ((bool)(resources.GetObject("m_framedControl.Enabled")));
            this.m_framedControl.Font = ((System.Drawing.Font)(resources.GetObject("m_framedControl.Font")));
            this.m_framedControl.Icon = null;
            this.m_framedControl.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_framedControl.ImeMode")));
            this.m_framedControl.Location = ((System.Drawing.Point)(resources.GetObject("m_framedControl.Location")));
            this.m_framedControl.Name = "m_framedControl";
            this.m_framedControl.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_framedControl.RightToLeft")));
            this.m_framedControl.Size = ((System.Drawing.Size)(resources.GetObject("m_framedControl.Size")));
            this.m_framedControl.TabIndex = ((int)(resources.GetObject("m_framedControl.TabIndex")));
            this.m_framedControl.Title = null;
            this.m_framedControl.TitleFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_framedControl.Visible = ((bool)(resources.GetObject("m_framedControl.Visible")));
            // 
            // m_listView
            // 
            this.m_listView.AccessibleDescription = resources.GetString("m_listView.AccessibleDescription");
            this.m_listView.AccessibleName = resources.GetString("m_listView.AccessibleName");
            this.m_listView.Alignment = ((System.Windows.Forms.ListViewAlignment)(resources.GetObject("m_listView.Alignment")));
            this.m_listView.AllowDrop = true;
            this.m_listView.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_listView.Anchor")));
            this.m_listView.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(102)))), ((int)(((byte)(153)))));
            this.m_listView.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_listView.BackgroundImage")));
            this.m_listView.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.m_listView.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_listView.Dock")));
            this.m_listView.Enabled = ((bool)(resources.GetObject("m_listView.Enabled")));
            this.m_listView.Font = ((System.Drawing.Font)(resources.GetObject("m_listView.Font")));
            this.m_listView.ForeColor = System.Drawing.Color.White;
            this.m_listView.FullRowSelect = true;
            this.m_listView.HideSelection = false;
            this.m_listView.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_listView.ImeMode")));
            this.m_listView.LabelWrap = ((bool)(resources.GetObject("m_listView.LabelWrap")));
            this.m_listView.LargeImageList = this.m_largeImageList;
            this.m_listView.Location = ((System.Drawing.Point)(resources.GetObject("m_listView.Location")));
            this.m_listView.Name = "m_listView";
            this.m_listView.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_listView.RightToLeft")));
            this.m_listView.Size = ((System.Drawing.Size)(resources.GetObject("m_listView.Size")));
            this.m_listView.TabIndex = ((int)(resources.GetObject("m_listView.TabIndex")));
            this.m_listView.Text = resources.GetString("m_listView.Text");
            this.m_listView.Visible = ((bool)(resources.GetObject("m_listView.Visible")));
            this.m_listView.MouseDown += new System.Windows.Forms.MouseEventHandler(this.m_listView_MouseDown);
            this.m_listView.Click += new System.EventHandler(this.m_listView_Click);
            this.m_listView.DragDrop += new System.Windows.Forms.DragEventHandler(this.m_listView_DragDrop);
            this.m_listView.MouseMove += new System.Windows.Forms.MouseEventHandler(this.m_listView_MouseMove);
            this.m_listView.DragOver += new System.Windows.Forms.DragEventHandler(this.m_listView_DragOver);
            this.m_listView.DragEnter += new System.Windows.Forms.DragEventHandler(this.m_listView_DragEnter);
            this.m_listView.KeyUp += new System.Windows.Forms.KeyEventHandler(this.m_listView_KeyUp);
            this.m_listView.DragLeave += new System.EventHandler(this.m_listView_DragLeave);
            // 
            // m_largeImageList
            // 
            this.m_largeImageList.ColorDepth = System.Windows.Forms.ColorDepth.Depth24Bit;
            this.m_largeImageList.ImageSize = ((System.Drawing.Size)(resources.GetObject("m_largeImageList.ImageSize")));
            this.m_largeImageList.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // FilmStrip
            // 
            this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
            this.AccessibleName = resources.GetString("$this.AccessibleName");
            this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
            this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
            this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
            this.BackColor = System.Drawing.SystemColors.Control;
            this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
            this.Controls.Add(this.m_framedControl);
            this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
            this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
            this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
            this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
            this.Name = "FilmStrip";
            this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
            this.Size = ((System.Drawing.Size)(resources.GetObject("$this.Size")));
            this.m_framedControl.ResumeLayout(false);
            this.ResumeLayout(false);

		}
		#endregion methods

		#region statics

		/// <summary>
		/// Runs once, before the type is first used, and registers the executor that links
		/// PageSelected to commands for FilmStrip.
		/// </summary>
		static FilmStrip()
		{
			CommandManager.Instance.RegisterCommandExecutor(typeof(FilmStrip), new FilmStripCommandExecutor());
		}

		#endregion //statics
	
		#region public properties

		public bool ShowHeader
		{
			set
			{
			}		
		}


		/// <summary>
		/// Items and images are cleared together because each item's ImageIndex points into the
		/// image list; thumbnails are rebuilt on the next paint.
		/// </summary>
		public void Clear()
		{
			m_listView.Items.Clear();
			m_largeImageList.Images.Clear();
		}


		/// <summary>
		/// The frame button that the constructor styled as Close.
		/// </summary>
		public Button HideButton
		{
			get
			{
				return this.m_framedControl.Button22;
			}
		}


		public string Title
		{
			get
			{
				return this.m_framedControl.Title;
			}
			set
			{
				// Any value other than the empty string, null included, switches the frame from
				// SmallTop to Normal; setting empty again does not switch it back.
				if(value != string.Empty)
					this.m_framedControl.BorderStyle = FramedControl.BorderStyleEnum.Normal;
				this.m_framedControl.Title = value;
			}
		}

		public Page[] AllPages
		{
			get
			{
				Page[] pages = new Page[m_listView.Items.Count];
				int index = 0;
				foreach (ListViewItem currentItem in m_listView.Items)
				{
					// Tag holds the Page given to Insert; pages come out in list order.
					pages[index] =  (Page) currentItem.Tag;
					index ++;
				}
				return pages ;
			}
		}


		/// <summary>
		/// Gets or sets the indexes of the currently selected pages
		/// </summary>
		public int[] SelectedPageIndexes
		{
			set
			{
				// An empty list returns at once, before any index in value is used.
				if (m_listView.Items.Count == 0)
					return;
				for (int i=0; i<m_listView.Items.Count; i++)
				{
					m_listView.Items[i].Selected = false;
				}
				// Each index must lie within the list or the indexer throws; each selected item is
				// scrolled into view in turn, so the last one listed ends up visible.
				foreach (int index in value)
				{
					m_listView.Items[index].Selected = true;
					m_listView.Items[index].EnsureVisible();
				}
				Invalidate();
			}
			get
			{
				// Indexes come out in list order, ascending.
				ArrayList indexes = new ArrayList();
				
				foreach (ListViewItem currentItem in m_listView.Items)
				{
					if (currentItem.Selected)
						indexes.Add(currentItem.Index);
				}
				return (int[]) indexes.ToArray(typeof( int ));
			}
		}

		
		/// <summary>
		/// Gets an array of the currently selected pages
		/// </summary>
		public Page[]  SelectedPages
		{
			get
			{
				Page[] selectedPages = new Page[m_listView.SelectedItems.Count];
				int index =0;
				foreach (ListViewItem currentItem in m_listView.SelectedItems)
				{
					selectedPages[index] = (Page) currentItem.Tag;
					index ++;
				}
				return selectedPages;
			}
		}

		#endregion //public properties

		#region public methods

		public void AddDocument(Document document)
		{
			// Each page goes through InsertPage, so the labels are renumbered once per page added.
			foreach (Page page in document.Pages)
			{
				AddPage(page);
			}
		}


		public void AddPage(Page page)
		{
			InsertPage(page, m_listView.Items.Count);
		}


		public void InsertPage(Page page, int index)
		{
			// An index equal to the item count appends; with three items, 3 appends and 4 fails.
			Check.Require.IsTrue(index >=0 && index <= m_listView.Items.Count);
			Insert(page, index);

			// Insert labels only the new item; inserting at 0 into "Page 1", "Page 2" gives "Page
			// 1", "Page 1", "Page 2" until this renumbers them to 1, 2, 3.
			RegeneratePageNumbers();
		}
		

		/// <summary>
		/// Removes the selected pages from the filmstrip
		/// </summary>
		public void RemoveSelectedPages()
		{
			int[] indexes = SelectedPageIndexes;
			// Removes from the highest index down, because removing a lower item first shifts the
			// later ones; with the selection {1, 3}, removing 1 first would move the old item 3 to
			// index 2.
			for (int i = indexes.Length - 1; i >= 0; i--)
			{
				RemovePage(indexes[i]);
			}
			RegeneratePageNumbers();
			// Repaints at once, which also creates thumbnails for items that have come into view.
			Refresh();
		}//RemoveSelectedPages


		/// <summary>
		/// Moves a page from one index to another
		/// </summary>
		/// <param name="initialPageIndex">Initial location of the page to be moved</param>
		/// <param name="finalPageIndex">Final locationof the moved page</param>
		public void MovePage(int initialPageIndex, int finalPageIndex)
		{
			Check.Require.IsTrue(initialPageIndex >= 0 && initialPageIndex < m_listView.Items.Count);
			// The final index is checked against the count before removal, and that index is still
			// a valid insert position afterwards; moving 0 to 3 among four items removes one,
			// leaving three, then inserts at 3, the end.
			Check.Require.IsTrue(finalPageIndex >= 0 && finalPageIndex < m_listView.Items.Count);
			Check.Require.IsTrue(initialPageIndex != finalPageIndex);

			Page page = (Page) m_listView.Items[initialPageIndex].Tag;
			RemovePage(initialPageIndex);
			// The reinserted item is a new ListViewItem with no image, so its thumbnail is made
			// again on the next paint.
			Insert(page, finalPageIndex);
			RegeneratePageNumbers();
			Refresh();
		}//MovePage


		/// <summary>
		/// Finds the index of the page at the desired location. If the point is 
		/// after the last page, the number of pages of the filmstrip is returned.
		/// Warning: point must expressed in screen coordinates
		/// </summary>
		public int GetPageIndexAt(Point screenPoint, out bool insideItem)
		{
			insideItem = false;
			// Drag event coordinates are screen coordinates, so the point is converted to the
			// list's client area first.
			Point clientPoint = m_listView.PointToClient(screenPoint);
			foreach (ListViewItem item in m_listView.Items)
			{
				Rectangle itemRectangle = m_listView.GetItemRect(item.Index, ItemBoundsPortion.Icon);
				// Centres a rectangle of thumbnail size horizontally in the icon bounds; an icon
				// area 130 wide with a 110-wide image shifts it by 10.
				itemRectangle.Offset(Math.Abs(itemRectangle.Width-m_largeImageList.ImageSize.Width)/2,0);
				itemRectangle.Size = m_largeImageList.ImageSize;
				if (itemRectangle.Contains(clientPoint))
				{
					insideItem = true;
					return item.Index;
				}
                else if (itemRectangle.X > clientPoint.X)
                {
                    // The first thumbnail that starts to the right of the point is the position
                    // the point falls before; only X is compared, so this relies on the items
                    // lying in one left-to-right row.
                    return item.Index;
                }
			}
			// The point is past every thumbnail, so the count, an append position, is returned.
			return m_listView.Items.Count;
		}//GetPageIndexAt


		/// <summary>
		/// Gets the index of the passed page
		/// </summary>
		public int GetPageIndex(Page page)
		{
			foreach (ListViewItem item in m_listView.Items)
			{
				// Tag is typed object, so this is a reference comparison; a page that is not in
				// the list gives -1.
				if (item.Tag == page)
				{
					return item.Index;
				}
			}
			return -1;
		}

		public bool DropOccured
		{
			get { return m_dropOccured; }
			set { m_dropOccured = value; }
		}


		public bool DragDropInitiated
		{
			get { return m_dragDropInitiated; }
			set { m_dragDropInitiated = value; }
		}


		/// <summary>
		/// Replaces the page at the passed index by the one passed
		/// </summary>
		public void ReplacePage(int index, Page page)
		{	
			// Out-of-range indexes are ignored; only the Tag changes, not the label or the
			// thumbnail.
			if (index < m_listView.Items.Count && index >= 0)
				m_listView.Items[index].Tag = page;
		}

		/// <summary>
		/// Refresh the user interface
		/// </summary>
		/// <param name="document">the document to be displayed</param>
		public void RefreshUI(Document document)
		{
			Clear();
			// A null document leaves the strip empty.
			if (document != null) AddDocument(document);
			Invalidate();
		}


		/// <summary>
		/// Updates the filmStrip userInterface for a given page
		/// </summary>
		/// <param name="index">Index of the page to refresh</param>
		/// <param name="drawingManager">DrawingManager containing the new page data</param>
		public void RefreshPage(int index, DrawingManager drawingManager)
		{
			if(index >= m_listView.Items.Count)
				return;

			ReplacePage(index, drawingManager.GraphicsPage.Page);

			// An item that already has an image gets it replaced in place from the drawing
			// manager; one with -1 gets its thumbnail from the new page through GenerateImages
			// when Refresh repaints.
			int imageIndex = m_listView.Items[index].ImageIndex;
			if (imageIndex != -1)
			{
				m_largeImageList.Images[imageIndex] = ThumbnailMaker.MakeFilmStripThumbnail(drawingManager, m_largeImageList.ImageSize);
			}

			Refresh();
		}//RefreshPage


		public event NotificationHandler PageSelected
		{
			// Handlers live in the inherited Events list under PAGE_SELECTED_EVENT rather than in
			// a field.
			add{ Events.AddHandler(PAGE_SELECTED_EVENT, value); }
			remove{ Events.RemoveHandler(PAGE_SELECTED_EVENT, value); }
		}
 
		#endregion public methods

		#region internal methods

		protected void RemovePage(int pageIndex)
		{
			// Does not renumber the labels; callers run RegeneratePageNumbers afterwards.
			m_listView.Items.RemoveAt(pageIndex);
		}
	
		
		protected void Insert(Page page, int pageIndex)
		{
			ListViewItem pageItem = new ListViewItem();
			pageItem.Tag = page;
			// The label uses the localized "Page" string and a 1-based position.
			pageItem.Text = Resources.Manager.GetString("Page") + " "+ (pageIndex+1);
			m_listView.Items.Insert(pageIndex, pageItem );
		}//Insert


		protected void RegeneratePageNumbers()
		{
			for (int index =0; index < m_listView.Items.Count; index++)
			{
				m_listView.Items[index].Text = Resources.Manager.GetString("Page") + " "+ (index+1);
			}

		}
		

		/// <summary>
		/// Selects the visible Item.
		/// </summary>
		/// <param name="pageIndex">Index of the item to be selected</param>
		protected void SelectPage(int pageIndex)
		{
			// Every item is deselected and only pageIndex is reselected; an index outside the list
			// leaves nothing selected, and no PageSelected is raised.
			for (int index=0; index< m_listView.Items.Count; index++)
			{
				m_listView.Items[index].Selected = false;
				if (index == pageIndex)
				{
					m_listView.Items[index].Selected = true;
					m_listView.Items[index].EnsureVisible();
				}
			}
		}//SelectPage


		protected override bool IsInputKey(Keys keyData)
		{
			Keys key = (keyData);
			// Returning true makes the arrow keys arrive as ordinary key input rather than being
			// taken for focus navigation; every other key returns false.
			switch(key)
			{
				case Keys.Left:
				case Keys.Up:
				case Keys.Right:
				case Keys.Down:
					return true;
				default:
					return false;
			}//switch
		}//IsInputKey


		protected void GenerateImages( int first, int last )
		{
			// Both bounds are inclusive and must be valid item indexes.
			for (int index = first; index <= last; index++ )
			{
				ListViewItem item = m_listView.Items[index];
				if (item.ImageIndex == -1)
				{
					Image image = ThumbnailMaker.MakeFilmStripThumbnail((Page) item.Tag, m_largeImageList.ImageSize);
					m_largeImageList.Images.Add(image);
					// The image was just appended, so its index is the last one; with five images
					// already stored, the item gets 5.
					item.ImageIndex = m_largeImageList.Images.Count - 1;
				}
			}
		}//GenerateImages

		#endregion //internal methods

		#region private methods
	
		private void m_listView_Click(object sender, System.EventArgs e)
		{
			// An empty selection raises nothing; otherwise the first entry of SelectedItems is
			// reported.
			if (m_listView.SelectedItems.Count == 0) return;
			RaiseSelectPageEvent(m_listView.SelectedItems[0].Index);
		}


		private void m_listView_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Left || e.KeyCode == Keys.Right)
			{
				// Left and Right report the new selection and are not passed on; every other key,
				// Up and Down included, is re-raised through OnKeyUp.
				if (m_listView.SelectedItems.Count == 0) return;
				RaiseSelectPageEvent(m_listView.SelectedItems[0].Index);
			}
            else
            {
                OnKeyUp(e);
            }
		}

		protected virtual void OnPaint(object sender, NotificationEventArgs e)
		{
			int firstVisible = 0;
			int lastVisible = 0;
			if (m_listView.Items.Count == 0)
				return;
			try
			{
			
				// Finds the first item whose bounds overlap the client area; if none does,
				// firstVisible ends on the last item, and only that item is handed to
				// GenerateImages.
				for (int index = 0; index < m_listView.Items.Count; index++)
				{
					Rectangle itemRectangle = m_listView.GetItemRect(index);
					itemRectangle.Intersect(m_listView.ClientRectangle);
					firstVisible = index;
					if (!itemRectangle.IsEmpty)
						break;
				}
				lastVisible = firstVisible;
				// Extends lastVisible while items keep overlapping and stops at the first one that
				// does not.
				for (int index = firstVisible; index < m_listView.Items.Count; index++)
				{
					Rectangle itemRectangle = m_listView.GetItemRect(index);
					itemRectangle.Intersect(m_listView.ClientRectangle);
					if (itemRectangle.IsEmpty)
						break;
					else
						lastVisible = index;
				}
				GenerateImages(firstVisible, lastVisible);
			}
			catch (Exception exception)
			{
				// Errors are only logged, so a failing thumbnail does not break painting.
				TRACE.Error("Failed to paint the filmstrip : " + exception.Message);
			}
		}


		private void m_listView_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			// Re-raises the inner list's events on the FilmStrip so handlers attached to the
			// control see them; mouse positions stay in the list's client coordinates.
			OnMouseDown(e);
		}

		private void m_listView_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			OnMouseMove(e);
		}

		private void m_listView_DragLeave(object sender, System.EventArgs e)
		{
			OnDragLeave(e);
		}

		private void m_listView_DragOver(object sender, System.Windows.Forms.DragEventArgs e)
		{
			OnDragOver(e);
		}

		private void m_listView_DragDrop(object sender, System.Windows.Forms.DragEventArgs e)
		{
			OnDragDrop(e);
		}

		private void m_listView_DragEnter(object sender, System.Windows.Forms.DragEventArgs e)
		{
			OnDragEnter(e);
		}

		/// <summary>
		/// Raises the PageSelected event
		/// </summary>
		protected void RaiseSelectPageEvent(int pageIndex)
		{
			NotificationHandler handler = (NotificationHandler) Events[PAGE_SELECTED_EVENT];
			if (handler != null)
			{
				// The page index travels in NotificationEventArgs.
				handler(this, new NotificationEventArgs(pageIndex));
			}	

			// give back the focus to the filmstrip
			m_listView.Focus();
		}
		#endregion //private methods

        #region IFilmStrip Members

        /// <summary>
        /// These explicit interface members forward to the control's own Visible and DoDragDrop.
        /// </summary>
        bool IFilmStrip.Visible
        {
            get
            {
                return this.Visible;
            }
            set
            {
                this.Visible = value;
            }
        }
        DragDropEffects IFilmStrip.DoDragDrop(object data, DragDropEffects allowedEffects)
        {
            return DoDragDrop(data, allowedEffects);
        }

        #endregion
    }
	#endregion methods
}
