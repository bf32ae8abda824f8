/*
 * A dialog that lists a pen outbox's items in a six-column ListView and keeps that list in step
 * with the outbox. Rows are loaded by RefreshData when the dialog is built, and again after clock
 * or locale changes. Outbox events registered through EventReceiver keep rows current: a change
 * refreshes one row, a removal deletes one, and disposal closes the dialog. Each row keeps its
 * IOutboxItem in Tag, and the Id lookup, the date sort and the URL click all read it. The cleanup
 * button clears the outbox on a pool thread. While that runs, the static m_cleaning flag blocks
 * reloading and drives the wait cursor.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using System.ComponentModel;
using System.Diagnostics;
using System.Threading;
using System.Globalization;
using Calbelia.Pen.Utilities;
using Calbelia.Pen.Utilities.UI;
using Calbelia.Runtime.Remoting;
using Calbelia.UI.Wrappers;

namespace Calbelia.Pen.Device
{
	public class TransactionLog : Calbelia.Pen.Utilities.UI.IoDialog
	{
		/// <summary>
		/// The outbox supplies the rows, the pen's free memory level and the Clear target;
		/// RefreshData and OnCleanup read it.
		/// </summary>
		private IOutbox m_outbox;
		private System.Windows.Forms.Panel m_panelHeading;
		private System.Windows.Forms.Label m_labelSubtitle;
		private System.Windows.Forms.Label m_labelTitle;
		private System.Windows.Forms.PictureBox m_pictureboxLogo;
		private System.Windows.Forms.GroupBox m_HeaderDivider;
		private System.Windows.Forms.Label m_labelMemoryUsage;
		private System.Windows.Forms.Button m_buttonCleanup;
		private System.Windows.Forms.Button m_buttonClose;
		private System.Windows.Forms.ListView m_lvItems;
		private System.Windows.Forms.ColumnHeader m_columnPageAddress;
		private System.Windows.Forms.ColumnHeader m_columnTimeStamp;
		private System.Windows.Forms.ColumnHeader m_columnStatus;
		private System.Windows.Forms.ColumnHeader m_columnUrl;
		private System.Windows.Forms.ColumnHeader m_columnMessage;
		private System.Windows.Forms.ColumnHeader m_columnError;
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// This field is static, so every open log shares one cleaning flag. The static callback
		/// clears it when the outbox Clear call finishes on a worker thread.
		/// </summary>
		private static bool m_cleaning = false;

		/// <summary>
		/// Each value is a sub-item index, ServiceName=0 through Error=5, and must match the order
		/// of the headers added in InitializeComponent. Size is 6, the column count, not a column.
		/// </summary>
		enum Columns
		{
			ServiceName=0,
			TimeStamp,
			Status,
			Url,
			Message,
			Error,
			Size
		}

		//===============================================================
		// ListViewDateComparer

		internal class ListViewDateComparer : IComparer
		{
			/// <summary>
			/// Ascending or anything else; Compare turns it into a +1 or -1 multiplier.
			/// </summary>
			private SortOrder m_order;

			// Constructors

			public ListViewDateComparer(SortOrder order)
			{
				m_order = order;
			}

			/// <summary>
			/// Orders rows by the item's TimeStamp rather than by the cell text, because the "G"
			/// text is culture formatted and does not sort chronologically. If a Tag is missing or
			/// the pen cannot be reached, it returns 0 and treats the two rows as equal.
			/// </summary>
			public int Compare(object lvItem1, object lvItem2)
			{
				// Turns the sort order into a sign: Ascending gives 1, anything else gives -1.
				int order = (m_order == SortOrder.Ascending)?1:-1;

				try
				{
					// A null Tag, or a Tag that is not an IOutboxItem, throws here and ends in the
					// general catch, so the two rows compare equal.
					IOutboxItem item1 = (IOutboxItem)((ListViewItem)lvItem1).Tag;
					IOutboxItem item2 = (IOutboxItem)((ListViewItem)lvItem2).Tag;
					// With Descending, order is -1: a 10:00 item against a 9:00 item gives
					// DateTime.Compare = 1, times -1 = -1, so the newer row comes first.
					return order * DateTime.Compare(item1.TimeStamp.ToLocalTime(), item2.TimeStamp.ToLocalTime()); 
				}
				catch (PenNotAvailableException)
				{
				}
				catch
				{
				}
				return 0;
			}
		}

		/// <summary>
		/// Matches IOutbox.Clear (no arguments, no result), so Clear can be run through
		/// BeginInvoke.
		/// </summary>
		private delegate void CleanupHandler();

		// Constructor

		public TransactionLog(IOutbox outbox)
		{
			//
			// Required for Windows Form Designer support
			//

			InitializeComponent();
            // Runs after InitializeComponent because it overwrites the logo, title and caption
            // that the designer loaded; swapping the two calls would lose the branded values.
            InitializeComponentBrand();

            // Must be set before RefreshData, which reads the outbox.
            m_outbox = outbox;

			// The outbox events are registered inside OnOutboxSubscribe, not here. Dispose
			// unregisters them through EventReceiver.Close.
			EventReceiver.Get(outbox).Subscribe(new EventHandler(OnOutboxSubscribe));

            RefreshData();

			//Sort descending by date
			Sort((int)Columns.TimeStamp, SortOrder.Descending);

            //Hookup System date-change and system-time change events
            Microsoft.Win32.SystemEvents.TimeChanged +=
                new EventHandler(OnTimeChanged);

            // Both handlers are on static SystemEvents and are removed in Dispose.
            Microsoft.Win32.SystemEvents.UserPreferenceChanged +=
                new Microsoft.Win32.UserPreferenceChangedEventHandler(OnUserPreferenceChanged);
		}



		// Event handlers

		private void OnOutboxSubscribe(object sender, EventArgs args)
		{
			IOutbox outbox = (IOutbox)sender;
			EventReceiver owner = EventReceiver.Get(outbox);
			// Each handler is registered with this as owner, which is the key Dispose passes to
			// EventReceiver.Close.
			owner.AddEvent((int)EventSenderEvent.Disposing, new EventHandler(OnOutboxDisposing), this);
			owner.AddEvent((int)OutboxEvent.ItemChanged, new EventHandler(OnOutboxItemChanged), this);
			owner.AddEvent((int)OutboxEvent.ItemRemoving, new EventHandler(OnOutboxItemRemoving), this);
		}

		/// <summary>
		/// Clears the list first so a reload never duplicates rows. A PenNotAvailableException
		/// leaves whatever rows were added so far and skips the memory label.
		/// </summary>
		void RefreshData()
		{
			m_lvItems.Items.Clear();

			try
			{
				// While a clear is in progress, the rows are not added again, so the list stays
				// empty until the next refresh. The memory label below is still updated.
				if (!m_cleaning)
				{
					IOutboxItem[] items = m_outbox.Items;
					for (int i=0 ; i<items.Length ; i++)
					{
						try
						{
							// A failure on one item only skips that row and does not stop the rest
							// of the list from loading.
							Add(items[i]);
						}
						catch
						{
						}
					}
				}

				// Set only after the rows load; if the pen is unreachable the label keeps its
				// previous text.
				MemoryLevel = m_outbox.Pen.FreeStrokeMemoryLevel;
			}
			catch (PenNotAvailableException)
			{
			}
		}

        void OnUserPreferenceChanged(object sender, Microsoft.Win32.UserPreferenceChangedEventArgs e)
        {
            if (e.Category == Microsoft.Win32.UserPreferenceCategory.Locale)
            {
                // The culture caches its locale data. Clearing it makes the new regional settings
                // show up in the timestamps.
                Thread.CurrentThread.CurrentCulture.ClearCachedData();
                RefreshData();
                // RefreshData re-adds rows in outbox order, so the newest-first date sort is
                // applied again.
                Sort((int)Columns.TimeStamp, SortOrder.Descending);
            }
        }

        void OnTimeChanged(object sender, EventArgs e)
        {
            // A clock or time zone change alters ToLocalTime results, so every timestamp cell is
            // rebuilt and the rows are sorted again.
            Thread.CurrentThread.CurrentCulture.ClearCachedData();
            RefreshData();
            Sort((int)Columns.TimeStamp, SortOrder.Descending);
        }
		
		void Add(IOutboxItem item)
		{
			try
			{
				// The row is in the list before Refresh runs, so if filling fails the row stays
				// with empty or partial cells.
				ListViewItem lvItem = m_lvItems.Items.Add(String.Empty);
				// Creates one empty sub-item per remaining column, Size - 1 = 5 more, so the row
				// has 6 cells. Refresh writes each cell by its Columns index and needs all of them
				// to be there.
				for (int i=0 ; i<(int)Columns.Size-1 ; i++)
				{
					lvItem.SubItems.Add(String.Empty);
				}
				Refresh(item, lvItem);
			}
			catch
			{
			}
		}

		void Refresh(IOutboxItem item, ListViewItem lvItem)
		{
			// The Tag is set before anything can throw. GetListViewItem and the comparer find rows
			// through the Tag, so even a partly filled row can still be found.
			lvItem.Tag = item;
			try
			{
				String service = item.ServiceName;
				// If an item has no service name, its page address is shown in that column
				// instead.
				if (service.Length == 0)
				{
                    service = item.PageAddress;
				}
				lvItem.SubItems[(int)Columns.ServiceName].Text = service;
				// Times are converted to local time and formatted with the current culture. The
				// time-change and locale handlers clear the cached culture data and redraw these
				// cells for that reason.
				lvItem.SubItems[(int)Columns.TimeStamp].Text = item.TimeStamp.ToLocalTime().ToString("G", CultureInfo.CurrentCulture.DateTimeFormat);
				// Resolved through StatusDescription; each status needs a matching resource
				// string.
				lvItem.SubItems[(int)Columns.Status].Text = StatusDescription(item.Status);
				lvItem.SubItems[(int)Columns.Url].Text = item.Url;
				if (item.Clicked)
				{
					// This must be turned off, or the ListView ignores the colour given to the URL
					// sub-item.
					lvItem.UseItemStyleForSubItems = false;
					lvItem.SubItems[(int)Columns.Url].ForeColor = System.Drawing.Color.RosyBrown;
				}
				lvItem.SubItems[(int)Columns.Message].Text = item.Message;
				// Error.GetDescription turns the item's error value into the text shown in the
				// last column.
				lvItem.SubItems[(int)Columns.Error].Text = Error.GetDescription(item.Error);
			}
			catch (PenNotAvailableException)
			{
			}
		}

		string StatusDescription(OutboxItemStatus status)
		{
			// The key is "OutboxItem" followed by the enum member name; for a status named X the
			// key is "OutboxItemX".
			return Resources.Manager.GetString("OutboxItem"+status.ToString());
		}

		void Sort(int sortColumn, SortOrder sortOrder)
		{
			// The timestamp column gets the date comparer because its text does not sort
			// chronologically; every other column goes to ListViewItemComparer with its index.
			if (sortColumn == (int)Columns.TimeStamp )
			{
				m_lvItems.ListViewItemSorter = new ListViewDateComparer(sortOrder);
			}
			else
			{
				m_lvItems.ListViewItemSorter = new ListViewItemComparer(sortColumn ,sortOrder);
			}
			// Called explicitly so the new comparer is applied to rows already in the list.
			m_lvItems.Sort();
		}


		private uint MemoryLevel 
		{
			set
			{
				// Write-only; the value is passed as the format argument of the MemoryUsage
				// resource string.
				m_labelMemoryUsage.Text = String.Format(Resources.Manager.GetString("MemoryUsage"), value);
			}
		}


		ListViewItem GetListViewItem(IOutboxItem item)
		{
			try
			{
				// Matches by Id rather than by reference, so an item object from an event finds
				// its row even if it is not the same instance stored in Tag.
				long id = item.Id;
				// A linear scan that returns the first row with that Id. It returns null if no row
				// matches or the pen is unreachable.
				foreach (ListViewItem lvItem in m_lvItems.Items)
				{
					if (((IOutboxItem)lvItem.Tag).Id == id)
					{
						return lvItem;
					}
				}
			}
			catch (PenNotAvailableException)
			{
			}
			return null;
		}


		/// <summary>
		/// Clean up any resources used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				// Static SystemEvents handlers keep the form alive, so they are removed here.
				// Without this, a closed dialog would still be called on every clock or locale
				// change.
				Microsoft.Win32.SystemEvents.TimeChanged -=
					new EventHandler(OnTimeChanged);
				Microsoft.Win32.SystemEvents.UserPreferenceChanged -=
					new Microsoft.Win32.UserPreferenceChangedEventHandler(OnUserPreferenceChanged);
				if( components != null )
					components.Dispose();
			}
			// Runs whether or not disposing is true, and drops the outbox handlers registered with
			// this owner.
			EventReceiver.Close(this);
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(TransactionLog));
			this.m_panelHeading = new System.Windows.Forms.Panel();
			this.m_pictureboxLogo = new System.Windows.Forms.PictureBox();
			this.m_labelSubtitle = new System.Windows.Forms.Label();
			this.m_labelTitle = new System.Windows.Forms.Label();
			this.m_HeaderDivider = new System.Windows.Forms.GroupBox();
			this.m_labelMemoryUsage = new System.Windows.Forms.Label();
			this.m_buttonCleanup = new System.Windows.Forms.Button();
			this.m_buttonClose = new System.Windows.Forms.Button();
			this.m_lvItems = new System.Windows.Forms.ListView();
			this.m_columnPageAddress = new System.Windows.Forms.ColumnHeader();
			this.m_columnTimeStamp = new System.Windows.Forms.ColumnHeader();
			this.m_columnStatus = new System.Windows.Forms.ColumnHeader();
			this.m_columnUrl = new System.Windows.Forms.ColumnHeader();
			this.m_columnMessage = new System.Windows.Forms.ColumnHeader();
			this.m_columnError = new System.Windows.Forms.ColumnHeader();
			this.m_panelHeading.SuspendLayout();
			this.SuspendLayout();
			// 
			// m_panelHeading
			// 
			this.m_panelHeading.AccessibleDescription = resources.GetString("m_panelHeading.AccessibleDescription");
			this.m_panelHeading.AccessibleName = resources.GetString("m_panelHeading.AccessibleName");
			this.m_panelHeading.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_panelHeading.Anchor")));
			this.m_panelHeading.AutoScroll = ((bool)(resources.GetObject("m_panelHeading.AutoScroll")));
			this.m_panelHeading.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("m_panelHeading.AutoScrollMargin")));
			this.m_panelHeading.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("m_panelHeading.AutoScrollMinSize")));
			this.m_panelHeading.BackColor = System.Drawing.Color.White;
			this.m_panelHeading.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_panelHeading.BackgroundImage")));
			this.m_panelHeading.Controls.Add(this.m_pictureboxLogo);
			this.m_panelHeading.Controls.Add(this.m_labelSubtitle);
			this.m_panelHeading.Controls.Add(this.m_labelTitle);
			this.m_panelHeading.Controls.Add(this.m_HeaderDivider);
			this.m_panelHeading.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_panelHeading.Dock")));
			this.m_panelHeading.Enabled = ((bool)(resources.GetObject("m_panelHeading.Enabled")));
			this.m_panelHeading.Font = ((System.Drawing.Font)(resources.GetObject("m_panelHeading.Font")));
			this.m_panelHeading.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_panelHeading.ImeMode")));
			this.m_panelHeading.Location = ((System.Drawing.Point)(resources.GetObject("m_panelHeading.Location")));
			this.m_panelHeading.Name = "m_panelHeading";
			this.m_panelHeading.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_panelHeading.RightToLeft")));
			this.m_panelHeading.Size = ((System.Drawing.Size)(resources.GetObject("m_panelHeading.Size")));
			this.m_panelHeading.TabIndex = ((int)(resources.GetObject("m_panelHeading.TabIndex")));
			this.m_panelHeading.Text = resources.GetString("m_panelHeading.Text");
			this.m_panelHeading.Visible = ((bool)(resources.GetObject("m_panelHeading.Visible")));
			// 
			// m_pictureboxLogo
			// 
			this.m_pictureboxLogo.AccessibleDescription = resources.GetString("m_pictureboxLogo.AccessibleDescription");
			this.m_pictureboxLogo.AccessibleName = resources.GetString("m_pictureboxLogo.AccessibleName");
			this.m_pictureboxLogo.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_pictureboxLogo.Anchor")));
			this.m_pictureboxLogo.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_pictureboxLogo.BackgroundImage")));
			this.m_pictureboxLogo.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_pictureboxLogo.Dock")));
			this.m_pictureboxLogo.Enabled = ((bool)(resources.GetObject("m_pictureboxLogo.Enabled")));
			this.m_pictureboxLogo.Font = ((System.Drawing.Font)(resources.GetObject("m_pictureboxLogo.Font")));
			this.m_pictureboxLogo.Image = ((System.Drawing.Image)(resources.GetObject("m_pictureboxLogo.Image")));
			this.m_pictureboxLogo.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_pictureboxLogo.ImeMode")));
			this.m_pictureboxLogo.Location = ((System.Drawing.Point)(resources.GetObject("m_pictureboxLogo.Location")));
			this.m_pictureboxLogo.Name = "m_pictureboxLogo";
			this.m_pictureboxLogo.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_pictureboxLogo.RightToLeft")));
			this.m_pictureboxLogo.Size = ((System.Drawing.Size)(resources.GetObject("m_pictureboxLogo.Size")));
			this.m_pictureboxLogo.SizeMode = ((System.Windows.Forms.PictureBoxSizeMode)(resources.GetObject("m_pictureboxLogo.SizeMode")));
			this.m_pictureboxLogo.TabIndex = ((int)(resources.GetObject("m_pictureboxLogo.TabIndex")));
			this.m_pictureboxLogo.TabStop = false;
			this.m_pictureboxLogo.Text = resources.GetString("m_pictureboxLogo.Text");
			this.m_pictureboxLogo.Visible = ((bool)(resources.GetObject("m_pictureboxLogo.Visible")));
			// 
			// m_labelSubtitle
			// 
			this.m_labelSubtitle.AccessibleDescription = resources.GetString("m_labelSubtitle.AccessibleDescription");
			this.m_labelSubtitle.AccessibleName = resources.GetString("m_labelSubtitle.AccessibleName");
			this.m_labelSubtitle.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_labelSubtitle.Anchor")));
			this.m_labelSubtitle.AutoSize = ((bool)(resources.GetObject("m_labelSubtitle.AutoSize")));
			this.m_labelSubtitle.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_labelSubtitle.Dock")));
			this.m_labelSubtitle.Enabled = ((bool)(resources.GetObject("m_labelSubtitle.Enabled")));
			this.m_labelSubtitle.Font = ((System.Drawing.Font)(resources.GetObject("m_labelSubtitle.Font")));
			this.m_labelSubtitle.Image = ((System.Drawing.Image)(resources.GetObject("m_labelSubtitle.Image")));
			this.m_labelSubtitle.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_labelSubtitle.ImageAlign")));
			this.m_labelSubtitle.ImageIndex = ((int)(resources.GetObject("m_labelSubtitle.ImageIndex")));
			this.m_labelSubtitle.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_labelSubtitle.ImeMode")));
			this.m_labelSubtitle.Location = ((System.Drawing.Point)(resources.GetObject("m_labelSubtitle.Location")));
			this.m_labelSubtitle.Name = "m_labelSubtitle";
			this.m_labelSubtitle.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_labelSubtitle.RightToLeft")));
			this.m_labelSubtitle.Size = ((System.Drawing.Size)(resources.GetObject("m_labelSubtitle.Size")));
			this.m_labelSubtitle.TabIndex = ((int)(resources.GetObject("m_labelSubtitle.TabIndex")));
			this.m_labelSubtitle.Text = resources.GetString("m_labelSubtitle.Text");
			this.m_labelSubtitle.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_labelSubtitle.TextAlign")));
			this.m_labelSubtitle.Visible = ((bool)(resources.GetObject("m_labelSubtitle.Visible")));
			// 
			// m_labelTitle
			// 
			this.m_labelTitle.AccessibleDescription = resources.GetString("m_labelTitle.AccessibleDescription");
			this.m_labelTitle.AccessibleName = resources.GetString("m_labelTitle.AccessibleName");
			this.m_labelTitle.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_labelTitle.Anchor")));
			this.m_labelTitle.AutoSize = ((bool)(resources.GetObject("m_labelTitle.AutoSize")));
			this.m_labelTitle.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_labelTitle.Dock")));
			this.m_labelTitle.Enabled = ((bool)(resources.GetObject("m_labelTitle.Enabled")));
			this.m_labelTitle.Font = ((System.Drawing.Font)(resources.GetObject("m_labelTitle.Font")));
			this.m_labelTitle.Image = ((System.Drawing.Image)(resources.GetObject("m_labelTitle.Image")));
			this.m_labelTitle.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_labelTitle.ImageAlign")));
			this.m_labelTitle.ImageIndex = ((int)(resources.GetObject("m_labelTitle.ImageIndex")));
			this.m_labelTitle.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_labelTitle.ImeMode")));
			this.m_labelTitle.Location = ((System.Drawing.Point)(resources.GetObject("m_labelTitle.Location")));
			this.m_labelTitle.Name = "m_labelTitle";
			this.m_labelTitle.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_labelTitle.RightToLeft")));
			this.m_labelTitle.Size = ((System.Drawing.Size)(resources.GetObject("m_labelTitle.Size")));
			this.m_labelTitle.TabIndex = ((int)(resources.GetObject("m_labelTitle.TabIndex")));
			this.m_labelTitle.Text = resources.GetString("m_labelTitle.Text");
			this.m_labelTitle.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_labelTitle.TextAlign")));
			this.m_labelTitle.Visible = ((bool)(resources.GetObject("m_labelTitle.Visible")));
			// 
			// m_HeaderDivider
			// 
			this.m_HeaderDivider.AccessibleDescription = resources.GetString("m_HeaderDivider.AccessibleDescription");
			this.m_HeaderDivider.AccessibleName = resources.GetString("m_HeaderDivider.AccessibleName");
			this.m_HeaderDivider.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_HeaderDivider.Anchor")));
			this.m_HeaderDivider.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_HeaderDivider.BackgroundImage")));
			this.m_HeaderDivider.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_HeaderDivider.Dock")));
			this.m_HeaderDivider.Enabled = ((bool)(resources.GetObject("m_HeaderDivider.Enabled")));
			this.m_HeaderDivider.Font = ((System.Drawing.Font)(resources.GetObject("m_HeaderDivider.Font")));
			this.m_HeaderDivider.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_HeaderDivider.ImeMode")));
			this.m_HeaderDivider.Location = ((System.Drawing.Point)(resources.GetObject("m_HeaderDivider.Location")));
			this.m_HeaderDivider.Name = "m_HeaderDivider";
			this.m_HeaderDivider.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_HeaderDivider.RightToLeft")));
			this.m_HeaderDivider.Size = ((System.Drawing.Size)(resources.GetObject("m_HeaderDivider.Size")));
			this.m_HeaderDivider.TabIndex = ((int)(resources.GetObject("m_HeaderDivider.TabIndex")));
			this.m_HeaderDivider.TabStop = false;
			this.m_HeaderDivider.Text = resources.GetString("m_HeaderDivider.Text");
			this.m_HeaderDivider.Visible = ((bool)(resources.GetObject("m_HeaderDivider.Visible")));
			// 
			// m_labelMemoryUsage
			// 
			this.m_labelMemoryUsage.AccessibleDescription = resources.GetString("m_labelMemoryUsage.AccessibleDescription");
			this.m_labelMemoryUsage.AccessibleName = resources.GetString("m_labelMemoryUsage.AccessibleName");
			this.m_labelMemoryUsage.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_labelMemoryUsage.Anchor")));
			this.m_labelMemoryUsage.AutoSize = ((bool)(resources.GetObject("m_labelMemoryUsage.AutoSize")));
			this.m_labelMemoryUsage.BackColor = System.Drawing.SystemColors.Control;
			this.m_labelMemoryUsage.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_labelMemoryUsage.Dock")));
			this.m_labelMemoryUsage.Enabled = ((bool)(resources.GetObject("m_labelMemoryUsage.Enabled")));
			this.m_labelMemoryUsage.Font = ((System.Drawing.Font)(resources.GetObject("m_labelMemoryUsage.Font")));
			this.m_labelMemoryUsage.Image = ((System.Drawing.Image)(resources.GetObject("m_labelMemoryUsage.Image")));
			this.m_labelMemoryUsage.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_labelMemoryUsage.ImageAlign")));
			this.m_labelMemoryUsage.ImageIndex = ((int)(resources.GetObject("m_labelMemoryUsage.ImageIndex")));
			this.m_labelMemoryUsage.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_labelMemoryUsage.ImeMode")));
			this.m_labelMemoryUsage.Location = ((System.Drawing.Point)(resources.GetObject("m_labelMemoryUsage.Location")));
			this.m_labelMemoryUsage.Name = "m_labelMemoryUsage";
			this.m_labelMemoryUsage.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_labelMemoryUsage.RightToLeft")));
			this.m_labelMemoryUsage.Size = ((System.Drawing.Size)(resources.GetObject("m_labelMemoryUsage.Size")));
			this.m_labelMemoryUsage.TabIndex = ((int)(resources.GetObject("m_labelMemoryUsage.TabIndex")));
			this.m_labelMemoryUsage.Text = resources.GetString("m_labelMemoryUsage.Text");
			this.m_labelMemoryUsage.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_labelMemoryUsage.TextAlign")));
			this.m_labelMemoryUsage.Visible = ((bool)(resources.GetObject("m_labelMemoryUsage.Visible")));
			// 
			// m_buttonCleanup
			// 
			this.m_buttonCleanup.AccessibleDescription = resources.GetString("m_buttonCleanup.AccessibleDescription");
			this.m_buttonCleanup.AccessibleName = resources.GetString("m_buttonCleanup.AccessibleName");
			this.m_buttonCleanup.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_buttonCleanup.Anchor")));
			this.m_buttonCleanup.BackColor = System.Drawing.SystemColors.Control;
			this.m_buttonCleanup.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_buttonCleanup.BackgroundImage")));
			this.m_buttonCleanup.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_buttonCleanup.Dock")));
			this.m_buttonCleanup.Enabled = ((bool)(resources.GetObject("m_buttonCleanup.Enabled")));
			this.m_buttonCleanup.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("m_buttonCleanup.FlatStyle")));
			this.m_buttonCleanup.Font = ((System.Drawing.Font)(resources.GetObject("m_buttonCleanup.Font")));
			this.m_buttonCleanup.Image = ((System.Drawing.Image)(resources.GetObject("m_buttonCleanup.Image")));
			this.m_buttonCleanup.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_buttonCleanup.ImageAlign")));
			this.m_buttonCleanup.ImageIndex = ((int)(resources.GetObject("m_buttonCleanup.ImageIndex")));
			this.m_buttonCleanup.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_buttonCleanup.ImeMode")));
			this.m_buttonCleanup.Location = ((System.Drawing.Point)(resources.GetObject("m_buttonCleanup.Location")));
			this.m_buttonCleanup.Name = "m_buttonCleanup";
			this.m_buttonCleanup.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_buttonCleanup.RightToLeft")));
			this.m_buttonCleanup.Size = ((System.Drawing.Size)(resources.GetObject("m_buttonCleanup.Size")));
			this.m_buttonCleanup.TabIndex = ((int)(resources.GetObject("m_buttonCleanup.TabIndex")));
			this.m_buttonCleanup.Text = resources.GetString("m_buttonCleanup.Text");
			this.m_buttonCleanup.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_buttonCleanup.TextAlign")));
			this.m_buttonCleanup.Visible = ((bool)(resources.GetObject("m_buttonCleanup.Visible")));
			this.m_buttonCleanup.Click += new System.EventHandler(this.OnCleanup);
			// 
			// m_buttonClose
			// 
			this.m_buttonClose.AccessibleDescription = resources.GetString("m_buttonClose.AccessibleDescription");
			this.m_buttonClose.AccessibleName = resources.GetString("m_buttonClose.AccessibleName");
			this.m_buttonClose.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_buttonClose.Anchor")));
			this.m_buttonClose.BackColor = System.Drawing.SystemColors.Control;
			this.m_buttonClose.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_buttonClose.BackgroundImage")));
			this.m_buttonClose.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_buttonClose.Dock")));
			this.m_buttonClose.Enabled = ((bool)(resources.GetObject("m_buttonClose.Enabled")));
			this.m_buttonClose.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("m_buttonClose.FlatStyle")));
			this.m_buttonClose.Font = ((System.Drawing.Font)(resources.GetObject("m_buttonClose.Font")));
			this.m_buttonClose.Image = ((System.Drawing.Image)(resources.GetObject("m_buttonClose.Image")));
			this.m_buttonClose.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_buttonClose.ImageAlign")));
			this.m_buttonClose.ImageIndex = ((int)(resources.GetObject("m_buttonClose.ImageIndex")));
			this.m_buttonClose.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_buttonClose.ImeMode")));
			this.m_buttonClose.Location = ((System.Drawing.Point)(resources.GetObject("m_buttonClose.Location")));
			this.m_buttonClose.Name = "m_buttonClose";
			this.m_buttonClose.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_buttonClose.RightToLeft")));
			this.m_buttonClose.Size = ((System.Drawing.Size)(resources.GetObject("m_buttonClose.Size")));
			this.m_buttonClose.TabIndex = ((int)(resources.GetObject("m_buttonClose.TabIndex")));
			this.m_buttonClose.Text = resources.GetString("m_buttonClose.Text");
			this.m_buttonClose.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_buttonClose.TextAlign")));
			this.m_buttonClose.Visible = ((bool)(resources.GetObject("m_buttonClose.Visible")));
			this.m_buttonClose.Click += new System.EventHandler(this.OnClose);
			// 
			// m_lvItems
			// 
			this.m_lvItems.AccessibleDescription = resources.GetString("m_lvItems.AccessibleDescription");
			this.m_lvItems.AccessibleName = resources.GetString("m_lvItems.AccessibleName");
			this.m_lvItems.Activation = System.Windows.Forms.ItemActivation.OneClick;
			this.m_lvItems.Alignment = ((System.Windows.Forms.ListViewAlignment)(resources.GetObject("m_lvItems.Alignment")));
			this.m_lvItems.AllowColumnReorder = true;
			this.m_lvItems.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_lvItems.Anchor")));
			this.m_lvItems.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_lvItems.BackgroundImage")));
			this.m_lvItems.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
																						this.m_columnPageAddress,
																						this.m_columnTimeStamp,
																						this.m_columnStatus,
																						this.m_columnUrl,
																						this.m_columnMessage,
																						this.m_columnError});
			this.m_lvItems.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_lvItems.Dock")));
			this.m_lvItems.Enabled = ((bool)(resources.GetObject("m_lvItems.Enabled")));
			this.m_lvItems.Font = ((System.Drawing.Font)(resources.GetObject("m_lvItems.Font")));
			this.m_lvItems.FullRowSelect = true;
			this.m_lvItems.GridLines = true;
			this.m_lvItems.HoverSelection = true;
			this.m_lvItems.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_lvItems.ImeMode")));
			this.m_lvItems.LabelWrap = ((bool)(resources.GetObject("m_lvItems.LabelWrap")));
			this.m_lvItems.Location = ((System.Drawing.Point)(resources.GetObject("m_lvItems.Location")));
			this.m_lvItems.MultiSelect = false;
			this.m_lvItems.Name = "m_lvItems";
			this.m_lvItems.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_lvItems.RightToLeft")));
			this.m_lvItems.Size = ((System.Drawing.Size)(resources.GetObject("m_lvItems.Size")));
			this.m_lvItems.Sorting = System.Windows.Forms.SortOrder.Ascending;
			this.m_lvItems.TabIndex = ((int)(resources.GetObject("m_lvItems.TabIndex")));
			this.m_lvItems.Text = resources.GetString("m_lvItems.Text");
			this.m_lvItems.View = System.Windows.Forms.View.Details;
			this.m_lvItems.Visible = ((bool)(resources.GetObject("m_lvItems.Visible")));
			this.m_lvItems.ItemActivate += new System.EventHandler(this.OnUrlAccessed);
			this.m_lvItems.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.OnColumnClick);
			this.m_lvItems.MouseMove += new System.Windows.Forms.MouseEventHandler(this.OnMouseMove);
			// 
			// m_columnPageAddress
			// 
			this.m_columnPageAddress.Text = resources.GetString("m_columnPageAddress.Text");
			this.m_columnPageAddress.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("m_columnPageAddress.TextAlign")));
			this.m_columnPageAddress.Width = ((int)(resources.GetObject("m_columnPageAddress.Width")));
			// 
			// m_columnTimeStamp
			// 
			this.m_columnTimeStamp.Text = resources.GetString("m_columnTimeStamp.Text");
			this.m_columnTimeStamp.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("m_columnTimeStamp.TextAlign")));
			this.m_columnTimeStamp.Width = ((int)(resources.GetObject("m_columnTimeStamp.Width")));
			// 
			// m_columnStatus
			// 
			this.m_columnStatus.Text = resources.GetString("m_columnStatus.Text");
			this.m_columnStatus.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("m_columnStatus.TextAlign")));
			this.m_columnStatus.Width = ((int)(resources.GetObject("m_columnStatus.Width")));
			// 
			// m_columnUrl
			// 
			this.m_columnUrl.Text = resources.GetString("m_columnUrl.Text");
			this.m_columnUrl.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("m_columnUrl.TextAlign")));
			this.m_columnUrl.Width = ((int)(resources.GetObject("m_columnUrl.Width")));
			// 
			// m_columnMessage
			// 
			this.m_columnMessage.Text = resources.GetString("m_columnMessage.Text");
			this.m_columnMessage.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("m_columnMessage.TextAlign")));
			this.m_columnMessage.Width = ((int)(resources.GetObject("m_columnMessage.Width")));
			// 
			// m_columnError
			// 
			this.m_columnError.Text = resources.GetString("m_columnError.Text");
			this.m_columnError.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("m_columnError.TextAlign")));
			this.m_columnError.Width = ((int)(resources.GetObject("m_columnError.Width")));
			// 
			// TransactionLog
			// 
			this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
			this.AccessibleName = resources.GetString("$this.AccessibleName");
			this.AutoScaleBaseSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScaleBaseSize")));
			this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
			this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
			this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
			this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
			this.ClientSize = ((System.Drawing.Size)(resources.GetObject("$this.ClientSize")));
			this.Controls.Add(this.m_lvItems);
			this.Controls.Add(this.m_panelHeading);
			this.Controls.Add(this.m_buttonClose);
			this.Controls.Add(this.m_buttonCleanup);
			this.Controls.Add(this.m_labelMemoryUsage);
			this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
			this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
			this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
			this.MaximizeBox = false;
			this.MaximumSize = ((System.Drawing.Size)(resources.GetObject("$this.MaximumSize")));
			this.MinimizeBox = false;
			this.MinimumSize = ((System.Drawing.Size)(resources.GetObject("$this.MinimumSize")));
			this.Name = "TransactionLog";
			this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
			this.StartPosition = ((System.Windows.Forms.FormStartPosition)(resources.GetObject("$this.StartPosition")));
			this.Text = resources.GetString("$this.Text");
			this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.OnMouseMove);
			this.m_panelHeading.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

        /// <summary>
        /// Initializes component resources for Calbelia version
        /// </summary>
        private void InitializeComponentBrand()
        {
            // Reads from the "TransactionLog" table of the shared resource manager, not from the
            // form's own resources.
            Calbelia.Resources.IResourceTable resources = Resources.Manager;
            this.m_pictureboxLogo.Image = (System.Drawing.Image)resources.GetObject("TransactionLog", "m_pictureboxLogo.Image");
            this.m_labelTitle.Text = resources.GetString("TransactionLog", "m_labelTitle.Text");
            this.Text = resources.GetString("TransactionLog", "$this.Text");
        }


		void OnOutboxItemChanged(object sender, EventArgs args)
		{
			// The args must be OutboxItemChangedArgs; any other type throws here.
			IOutboxItem item = ((OutboxItemChangedArgs)args).Item;
			// If the row is not found, GetListViewItem returns null and the change is ignored.
			ListViewItem lvItem = GetListViewItem(item);
			if (lvItem != null)
			{
				Refresh(item, lvItem);
			}
		}

		void OnOutboxItemRemoving(object sender, EventArgs args)
		{
			IOutboxItem item = ((OutboxItemRemovingArgs)args).Item;
			// Finds the row by Id and takes it out before the outbox drops the item.
			m_lvItems.Items.Remove(GetListViewItem(item));
		}

		void OnOutboxDisposing(object sender, EventArgs args)
		{
			// Closes the dialog so it never shows items from a disposed outbox.
			Close();
		}

		void OnUrlAccessed(object sender, EventArgs e)
		{
			try
			{
				ListView listView = (ListView)sender;
				// With no focused row this is null, and the next line throws into the general
				// catch, so the click does nothing.
				ListViewItem lvItem = listView.FocusedItem;
				IOutboxItem item = (IOutboxItem)lvItem.Tag;

				String url = item.Url;
				// Only absolute http or https links are opened through the shell. Other schemes
				// are ignored and the item is not marked as clicked.
				if (url != null && url.Length > 0 && IsWebUrl(url))
				{
					// Sets the clicked flag before the browser starts. The row only turns
					// RosyBrown when the outbox reports the change and the row is refreshed.
					item.Clicked = true;
					ProcessStartInfo startUrl = new ProcessStartInfo(url); 
					startUrl.UseShellExecute = true;
					// UseShellExecute hands the URL to the system's default handler for its
					// scheme.
					Process.Start(startUrl);
				}
			}
			catch (PenNotAvailableException)
			{
			}
			catch
			{
			}
		}

		private static bool IsWebUrl(String url)
		{
			Uri uri;
			return Uri.TryCreate(url, UriKind.Absolute, out uri) &&
				(uri.Scheme == Uri.UriSchemeHttp || uri.Scheme == Uri.UriSchemeHttps);
		}

		void OnColumnClick(object sender, ColumnClickEventArgs e)
		{
			// Clicking a column header always sorts ascending. A second click does not reverse the
			// order.
			Sort(e.Column, SortOrder.Ascending);
		}

		void OnCleanup(object sender, EventArgs e)
		{
			try
			{
				// An empty outbox skips the prompt and nothing is cleared.
				if (m_outbox.Items.Length > 0 &&
					MessageBox.Show(Resources.Manager.GetString("OutboxCleanupWarning"), 
									Resources.Manager.GetString("OutboxCleanupCaption"), 
									MessageBoxButtons.YesNo, 
									MessageBoxIcon.Warning) == DialogResult.Yes)
				{
					// Set before the worker starts, so any RefreshData during the clear leaves the
					// list empty.
					m_cleaning = true;
					AsyncCallback callBack = new AsyncCallback(CleanUpCallBack);
					// Clears the outbox on a thread pool thread so the dialog stays responsive.
					// The wait cursor follows m_cleaning until the callback resets it.
					new CleanupHandler(m_outbox.Clear).BeginInvoke(callBack, null);
				}
			}
			catch (PenNotAvailableException)
			{
			}
		}

		/// <summary>
		/// Runs on the pool thread when Clear returns; it only resets the flag and does not reload
		/// the list.
		/// </summary>
		public static void CleanUpCallBack(IAsyncResult ar)  
		{  
			m_cleaning = false;
		}
		
		/// <summary>
		/// A synchronous form of the clear that swallows PenNotAvailableException.
		/// </summary>
		void Cleanup()
		{
			try
			{
				m_outbox.Clear();
			}
			catch (PenNotAvailableException)
			{
			}
		}

		/// <summary>
		/// The cursor is updated only on mouse moves over the form or list, so after the clear ends
		/// the wait cursor stays until the mouse moves.
		/// </summary>
		void OnMouseMove(object sender, MouseEventArgs e)
		{
			if (m_cleaning)
			{
				Cursor = Cursors.WaitCursor;
			}
			else
			{
				Cursor = Cursors.Default;
			}
		}

		/// <summary>
		/// Wired to the close button; closing goes through the normal form path into Dispose.
		/// </summary>
		void OnClose(object sender, EventArgs e)
		{
			Close();
		}
	}
}
