/*
 * Collects search criteria for handwritten .pen documents in a collapsible Windows Forms panel,
 * turns them into a SearchController with one criterion per active filter, then runs it and relays
 * its progress. The constructor builds the controls, installs the pattern filter, sets the
 * starting folder and shows the ready state. OnLoad then creates the combo box helpers, selects
 * their defaults and applies the saved memento. The helpers must exist before anything collapses
 * the panel, because collapsing resets criteria through them. A start click updates and saves the
 * two text histories, calls Configure to build a new controller, attaches OnProgress and starts
 * the run. OnProgress drives the bar and status bar, returns to the ready state when a finished
 * event arrives, and forwards every event to ProgressHandler.
 */
using System;
using System.IO;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Text.RegularExpressions;
using Calbelia.IO;
using Calbelia.UI;
using Calbelia.UI.Wrappers;
using Calbelia.Core;
using Calbelia.Pen.HandwrittenData;
using Calbelia.Pen.HandwrittenData.Business;
using Calbelia.Pen.HandwrittenData.Persistence;
using Calbelia.Pen.HandwrittenData.Utilities;
using Calbelia.Pen.Search.Applicative;
using Calbelia.Pen.Search.Business;
using Calbelia.Pen.Search.Persistence;
using Calbelia.Pen.Search.Utilities;
using Calbelia.Core.UI.Wrappers;


namespace Calbelia.Pen.Search.Presentation
{
	/// <summary>
	/// This class is the user interface of the search criteria.
	/// </summary>
	public class CriteriaControl : UserControl
	{
		/// <summary>
		/// These characters are both rejected by the pattern field filter and listed in its
		/// tooltip.
		/// </summary>
		private static readonly char[] FilteredChars = {'\\', '/', ':', '<', '>', '|'};

		#region members

		/// <summary>
		/// Maximum number of entries kept in the file name pattern history.
		/// UpdateLastEnteredTextList drops the oldest entries beyond it, and the trimmed list is
		/// what CreateMemento persists.
		/// </summary>
		private const int LAST_SEARCHED_FILE_NAME_PATTERN_LIST_SIZE = 5;
		/// <summary>
		/// Maximum size of the containing-text history, applied the same way each time a search
		/// starts.
		/// </summary>
		private const int LAST_SEARCHED_TEXT_LIST_SIZE = 10;

		/// <summary>
		/// Set to the percent computed by OnProgress and set back to 0 by OnReadyState.
		/// </summary>
		private ProgressBar m_progressBar;
		/// <summary>
		/// Read-only display of the folder. It shows the text produced by the Folder setter, while
		/// the path actually searched is kept in m_folderPath.
		/// </summary>
		private TextBox m_folder;
		private Label m_fileNamePatternLabel;
		/// <summary>
		/// Owns the tooltip component and is disposed in Dispose.
		/// </summary>
		private IContainer components;
		/// <summary>
		/// Panel 0 shows the ready or searching state and panel 1 shows the remaining time or found
		/// count. Both are written by index, so the panel order set in InitializeComponent matters.
		/// </summary>
		private StatusBar m_statusBar;
		private ToolTip m_toolTip;
		private ComboBox m_dateType;
		private ComboBox m_dateRange;
		private DateTimePicker m_date;
		private Label m_activityLabel;
		private ComboBox m_activity;
		private CheckBox m_includeSubfolders;
		/// <summary>
		/// Free text that ExtractWords splits into one criterion per word. Its item list is the
		/// text history.
		/// </summary>
		private ComboBox m_containingText;
		private StatusBarPanel m_statusBarPanel1;
		private StatusBarPanel m_statusBarPanel2;
		/// <summary>
		/// Editable pattern field. Its Validated handler forces the .pen extension, and its items
		/// form the pattern history.
		/// </summary>
		private ComboBox m_fileNamePattern;
		private GroupBox m_searchInGroup;
		private Label m_timeLabel;
		private GroupBox m_searchByGroup;
		private Label m_keywordsLabel;
		/// <summary>
		/// Its label and icon switch between Start and Stop in OnReadyState and OnSearchingState. A
		/// click starts a new search or stops the running one.
		/// </summary>
		private ButtonEx m_startStop = null;
		/// <summary>
		/// Stops any running search and then raises CancelHandler. Its label becomes Close after
		/// the first search.
		/// </summary>
		private ButtonEx m_cancel = null;
		private ButtonEx m_collapseExpand = null;
		private ButtonEx m_browse;
		/// <summary>
		/// Drop-down list whose first item is the any-keyword resource text. Configure compares
		/// against that text to skip the keyword criterion.
		/// </summary>
		private ComboBox m_keywords;

		/// <summary>
		/// The first entry, 447, is the default selection and means no activity criterion.
		/// </summary>
		private uint[] ACTIVITIES = {447, 1, 2, 4, 8, 16, 32, 0};


		/// <summary>
		/// Maps m_activity entries to the values in ACTIVITIES. It is created in OnLoad, so it is
		/// null until the control loads.
		/// </summary>
		private ActivityComboBoxHelper m_activityHelper = null;


		/// <summary>
		/// Values offered in the date type list. Configure casts the selected value back to
		/// DateTypeType.
		/// </summary>
		readonly uint[] DATE_TYPES = {
	                             (uint) DateCriterion.DateTypeType.Download,
	                             (uint) DateCriterion.DateTypeType.LastDownloadOnly,
	                             (uint) DateCriterion.DateTypeType.Creation,
	                             (uint) DateCriterion.DateTypeType.Modification};


		/// <summary>
		/// Read by OnDateTypeSelectedIndexChanged and Configure. It is created in OnLoad after the
		/// date range helper.
		/// </summary>
		private DateTypeComboBoxHelper m_dateTypeHelper = null;


		/// <summary>
		/// Values offered in the date range list. Configure adds a DateCriterion only when the
		/// selected value is not 0.
		/// </summary>
		readonly uint[] DATE_RANGES = {
	                              (uint) DateCriterion.DateRangeType.Any,
	                              (uint) DateCriterion.DateRangeType.Today,
	                              (uint) DateCriterion.DateRangeType.Yesterday,
	                              (uint) DateCriterion.DateRangeType.Exactly,
	                              (uint) DateCriterion.DateRangeType.Before,
	                              (uint) DateCriterion.DateRangeType.After,
	                              (uint) DateCriterion.DateRangeType.WithinTwoDays,
	                              (uint) DateCriterion.DateRangeType.WithinTwoWeeks,
	                              (uint) DateCriterion.DateRangeType.WithinTwoMonths};

		/// <summary>
		/// Read by OnDateRangeChanged, which is also reached from date type changes. It must
		/// therefore exist before the date type list is filled.
		/// </summary>
		private DateRangeComboBoxHelper m_dateRangeHelper = null;
		// The searching controller
		private SearchController m_search = null;

		/// <summary>
		/// The progress handler to use when the process is starting.
		/// </summary>
		private ProgressEventHandler m_progressHandler = null;

		/// <summary>
		/// The cancel handler to use when the user cancels the search.
		/// </summary>
		private EventHandler m_cancelHandler = null;

		/// <summary>
		/// The folder to search into.
		/// </summary>
		private string m_folderPath = null;

		/// <summary>
		/// The char filter apply to the the file name pattern text area.
		/// </summary>
		private TextFieldCharacterFilter m_fileNamePatternCharacterFilter;

		/// <summary>
		/// The expanded state.
		/// </summary>
		private bool m_isExpanded = true;

		/// <summary>
		/// True would mean that search has been performed at least once.
		/// </summary>
		private bool m_searchedAtLeastOnce = false;

		/// <summary>
		/// Event handler to used when the expanded state changed.
		/// </summary>
		private EventHandler m_isExpandedEventHandler = null;

		#endregion


		/// <summary>
		/// Default Constructor.
		/// </summary>
		public CriteriaControl()
		{
			// Must run first, because every statement below uses the controls it creates.
			InitializeComponent();

			// Setting flat style to all buttons
			foreach (Control control in Controls)
			{
				// This is an exact type test over direct children only. Buttons nested in a group
				// box, such as m_browse, keep the flat style set by the designer.
				if(control.GetType() == typeof(ButtonEx))
				{
					((ButtonEx)control).FlatStyle = System.Windows.Forms.FlatStyle.Standard;
				}
			}

			// Replaces the tooltip that InitializeComponent set from the form resources with the
			// text from the application resources.
			m_toolTip.SetToolTip(m_containingText, Resources.Manager.GetString("ContainingTextFieldTooltip"));

			// Controls Initialization
			InitializeFileNamePatternFilter();

			// If the configured directory does not exist, the setter ignores it and m_folderPath
			// stays null.
			Folder = Configuration.DocumentsDir;

			// At this point m_searchedAtLeastOnce is false, so the cancel button reads Cancel.
			OnReadyState();


			// The property is backed by a plain field, so += reads the current delegate, combines
			// it and writes it back. Assigning IsExpandedEventHandler later would drop this
			// subscription.
			IsExpandedEventHandler += new EventHandler(OnIsExpandedChanged);
			// This call is made directly because the IsExpanded setter fires only on a change. At
			// this point m_isExpanded is true, so only the expanded branch runs. That matters
			// because the collapsed branch needs helpers that are only created in OnLoad.
			OnIsExpandedChanged(this, new EventArgs());
		}


		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// Only the component container is released here; base.Dispose handles the child
			// controls.
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}


		#region Designer generated code
		/// <summary>
		/// This method is required for Windows Forms designer support.
		/// Do not change the method contents inside the source code editor. The Forms designer might
		/// not be able to load this method if it was changed manually.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(CriteriaControl));
			this.m_progressBar = new System.Windows.Forms.ProgressBar();
			this.m_fileNamePatternLabel = new System.Windows.Forms.Label();
			this.m_folder = new System.Windows.Forms.TextBox();
			this.m_statusBar = new System.Windows.Forms.StatusBar();
			this.m_statusBarPanel1 = new System.Windows.Forms.StatusBarPanel();
			this.m_statusBarPanel2 = new System.Windows.Forms.StatusBarPanel();
			this.m_toolTip = new System.Windows.Forms.ToolTip(this.components);
			this.m_searchByGroup = new System.Windows.Forms.GroupBox();
			this.m_timeLabel = new System.Windows.Forms.Label();
			this.m_dateType = new System.Windows.Forms.ComboBox();
			this.m_dateRange = new System.Windows.Forms.ComboBox();
			this.m_date = new System.Windows.Forms.DateTimePicker();
			this.m_keywords = new System.Windows.Forms.ComboBox();
			this.m_keywordsLabel = new System.Windows.Forms.Label();
			this.m_activityLabel = new System.Windows.Forms.Label();
			this.m_activity = new System.Windows.Forms.ComboBox();
			this.m_fileNamePattern = new System.Windows.Forms.ComboBox();
			this.m_includeSubfolders = new System.Windows.Forms.CheckBox();
			this.m_containingText = new System.Windows.Forms.ComboBox();
			this.m_searchInGroup = new System.Windows.Forms.GroupBox();
			this.m_startStop = new Calbelia.Pen.Search.Presentation.ButtonEx();
			this.m_cancel = new Calbelia.Pen.Search.Presentation.ButtonEx();
			this.m_collapseExpand = new Calbelia.Pen.Search.Presentation.ButtonEx();
			this.m_browse = new Calbelia.Pen.Search.Presentation.ButtonEx();
			((System.ComponentModel.ISupportInitialize)(this.m_statusBarPanel1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.m_statusBarPanel2)).BeginInit();
			this.m_searchByGroup.SuspendLayout();
			this.m_searchInGroup.SuspendLayout();
			this.SuspendLayout();
			// 
			// m_progressBar
			// 
			this.m_progressBar.AccessibleDescription = resources.GetString("m_progressBar.AccessibleDescription");
			this.m_progressBar.AccessibleName = resources.GetString("m_progressBar.AccessibleName");
			this.m_progressBar.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_progressBar.Anchor")));
			this.m_progressBar.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_progressBar.BackgroundImage")));
			this.m_progressBar.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_progressBar.Dock")));
			this.m_progressBar.Enabled = ((bool)(resources.GetObject("m_progressBar.Enabled")));
			this.m_progressBar.Font = ((System.Drawing.Font)(resources.GetObject("m_progressBar.Font")));
			this.m_progressBar.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_progressBar.ImeMode")));
			this.m_progressBar.Location = ((System.Drawing.Point)(resources.GetObject("m_progressBar.Location")));
			this.m_progressBar.Name = "m_progressBar";
			this.m_progressBar.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_progressBar.RightToLeft")));
			this.m_progressBar.Size = ((System.Drawing.Size)(resources.GetObject("m_progressBar.Size")));
			this.m_progressBar.TabIndex = ((int)(resources.GetObject("m_progressBar.TabIndex")));
			this.m_progressBar.Text = resources.GetString("m_progressBar.Text");
			this.m_toolTip.SetToolTip(this.m_progressBar, resources.GetString("m_progressBar.ToolTip"));
			this.m_progressBar.Visible = ((bool)(resources.GetObject("m_progressBar.Visible")));
			// 
			// m_startStop
			// 
			this.m_startStop.AccessibleDescription = resources.GetString("m_startStop.AccessibleDescription");
			this.m_startStop.AccessibleName = resources.GetString("m_startStop.AccessibleName");
			this.m_startStop.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_startStop.Anchor")));
			this.m_startStop.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_startStop.BackgroundImage")));
			this.m_startStop.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_startStop.Dock")));
			this.m_startStop.Enabled = ((bool)(resources.GetObject("m_startStop.Enabled")));
			this.m_startStop.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("m_startStop.FlatStyle")));
			this.m_startStop.Font = ((System.Drawing.Font)(resources.GetObject("m_startStop.Font")));
			this.m_startStop.Image = ((System.Drawing.Image)(resources.GetObject("m_startStop.Image")));
			this.m_startStop.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_startStop.ImageAlign")));
			this.m_startStop.ImageIndex = ((int)(resources.GetObject("m_startStop.ImageIndex")));
			this.m_startStop.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_startStop.ImeMode")));
			this.m_startStop.Location = ((System.Drawing.Point)(resources.GetObject("m_startStop.Location")));
			this.m_startStop.Name = "m_startStop";
			this.m_startStop.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_startStop.RightToLeft")));
			this.m_startStop.Size = ((System.Drawing.Size)(resources.GetObject("m_startStop.Size")));
			this.m_startStop.TabIndex = ((int)(resources.GetObject("m_startStop.TabIndex")));
			this.m_startStop.Text = resources.GetString("m_startStop.Text");
			this.m_startStop.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_startStop.TextAlign")));
			this.m_toolTip.SetToolTip(this.m_startStop, resources.GetString("m_startStop.ToolTip"));
			this.m_startStop.Visible = ((bool)(resources.GetObject("m_startStop.Visible")));
			this.m_startStop.Click += new System.EventHandler(this.OnStartStopClick);
			// 
			// m_fileNamePatternLabel
			// 
			this.m_fileNamePatternLabel.AccessibleDescription = resources.GetString("m_fileNamePatternLabel.AccessibleDescription");
			this.m_fileNamePatternLabel.AccessibleName = resources.GetString("m_fileNamePatternLabel.AccessibleName");
			this.m_fileNamePatternLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_fileNamePatternLabel.Anchor")));
			this.m_fileNamePatternLabel.AutoSize = ((bool)(resources.GetObject("m_fileNamePatternLabel.AutoSize")));
			this.m_fileNamePatternLabel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_fileNamePatternLabel.Dock")));
			this.m_fileNamePatternLabel.Enabled = ((bool)(resources.GetObject("m_fileNamePatternLabel.Enabled")));
			this.m_fileNamePatternLabel.Font = ((System.Drawing.Font)(resources.GetObject("m_fileNamePatternLabel.Font")));
			this.m_fileNamePatternLabel.Image = ((System.Drawing.Image)(resources.GetObject("m_fileNamePatternLabel.Image")));
			this.m_fileNamePatternLabel.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_fileNamePatternLabel.ImageAlign")));
			this.m_fileNamePatternLabel.ImageIndex = ((int)(resources.GetObject("m_fileNamePatternLabel.ImageIndex")));
			this.m_fileNamePatternLabel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_fileNamePatternLabel.ImeMode")));
			this.m_fileNamePatternLabel.Location = ((System.Drawing.Point)(resources.GetObject("m_fileNamePatternLabel.Location")));
			this.m_fileNamePatternLabel.Name = "m_fileNamePatternLabel";
			this.m_fileNamePatternLabel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_fileNamePatternLabel.RightToLeft")));
			this.m_fileNamePatternLabel.Size = ((System.Drawing.Size)(resources.GetObject("m_fileNamePatternLabel.Size")));
			this.m_fileNamePatternLabel.TabIndex = ((int)(resources.GetObject("m_fileNamePatternLabel.TabIndex")));
			this.m_fileNamePatternLabel.Text = resources.GetString("m_fileNamePatternLabel.Text");
			this.m_fileNamePatternLabel.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_fileNamePatternLabel.TextAlign")));
			this.m_toolTip.SetToolTip(this.m_fileNamePatternLabel, resources.GetString("m_fileNamePatternLabel.ToolTip"));
			this.m_fileNamePatternLabel.Visible = ((bool)(resources.GetObject("m_fileNamePatternLabel.Visible")));
			// 
			// m_folder
			// 
			this.m_folder.AccessibleDescription = resources.GetString("m_folder.AccessibleDescription");
			this.m_folder.AccessibleName = resources.GetString("m_folder.AccessibleName");
			this.m_folder.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_folder.Anchor")));
			this.m_folder.AutoSize = ((bool)(resources.GetObject("m_folder.AutoSize")));
			this.m_folder.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_folder.BackgroundImage")));
			this.m_folder.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_folder.Dock")));
			this.m_folder.Enabled = ((bool)(resources.GetObject("m_folder.Enabled")));
			this.m_folder.Font = ((System.Drawing.Font)(resources.GetObject("m_folder.Font")));
			this.m_folder.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_folder.ImeMode")));
			this.m_folder.Location = ((System.Drawing.Point)(resources.GetObject("m_folder.Location")));
			this.m_folder.MaxLength = ((int)(resources.GetObject("m_folder.MaxLength")));
			this.m_folder.Multiline = ((bool)(resources.GetObject("m_folder.Multiline")));
			this.m_folder.Name = "m_folder";
			this.m_folder.PasswordChar = ((char)(resources.GetObject("m_folder.PasswordChar")));
			this.m_folder.ReadOnly = true;
			this.m_folder.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_folder.RightToLeft")));
			this.m_folder.ScrollBars = ((System.Windows.Forms.ScrollBars)(resources.GetObject("m_folder.ScrollBars")));
			this.m_folder.Size = ((System.Drawing.Size)(resources.GetObject("m_folder.Size")));
			this.m_folder.TabIndex = ((int)(resources.GetObject("m_folder.TabIndex")));
			this.m_folder.Text = resources.GetString("m_folder.Text");
			this.m_folder.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("m_folder.TextAlign")));
			this.m_toolTip.SetToolTip(this.m_folder, resources.GetString("m_folder.ToolTip"));
			this.m_folder.Visible = ((bool)(resources.GetObject("m_folder.Visible")));
			this.m_folder.WordWrap = ((bool)(resources.GetObject("m_folder.WordWrap")));
			this.m_folder.KeyUp += new System.Windows.Forms.KeyEventHandler(this.OnEnterKeyUp);
			// 
			// m_browse
			// 
			this.m_browse.AccessibleDescription = resources.GetString("m_browse.AccessibleDescription");
			this.m_browse.AccessibleName = resources.GetString("m_browse.AccessibleName");
			this.m_browse.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_browse.Anchor")));
			this.m_browse.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_browse.BackgroundImage")));
			this.m_browse.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_browse.Dock")));
			this.m_browse.Enabled = ((bool)(resources.GetObject("m_browse.Enabled")));
			this.m_browse.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("m_browse.FlatStyle")));
			this.m_browse.Font = ((System.Drawing.Font)(resources.GetObject("m_browse.Font")));
			this.m_browse.Image = ((System.Drawing.Image)(resources.GetObject("m_browse.Image")));
			this.m_browse.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_browse.ImageAlign")));
			this.m_browse.ImageIndex = ((int)(resources.GetObject("m_browse.ImageIndex")));
			this.m_browse.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_browse.ImeMode")));
			this.m_browse.Location = ((System.Drawing.Point)(resources.GetObject("m_browse.Location")));
			this.m_browse.Name = "m_browse";
			this.m_browse.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_browse.RightToLeft")));
			this.m_browse.Size = ((System.Drawing.Size)(resources.GetObject("m_browse.Size")));
			this.m_browse.TabIndex = ((int)(resources.GetObject("m_browse.TabIndex")));
			this.m_browse.Text = resources.GetString("m_browse.Text");
			this.m_browse.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_browse.TextAlign")));
			this.m_toolTip.SetToolTip(this.m_browse, resources.GetString("m_browse.ToolTip"));
			this.m_browse.Visible = ((bool)(resources.GetObject("m_browse.Visible")));
			this.m_browse.Click += new System.EventHandler(this.OnBrowseClick);
			// 
			// m_statusBar
			// 
			this.m_statusBar.AccessibleDescription = resources.GetString("m_statusBar.AccessibleDescription");
			this.m_statusBar.AccessibleName = resources.GetString("m_statusBar.AccessibleName");
			this.m_statusBar.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_statusBar.Anchor")));
			this.m_statusBar.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_statusBar.BackgroundImage")));
			this.m_statusBar.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_statusBar.Dock")));
			this.m_statusBar.Enabled = ((bool)(resources.GetObject("m_statusBar.Enabled")));
			this.m_statusBar.Font = ((System.Drawing.Font)(resources.GetObject("m_statusBar.Font")));
			this.m_statusBar.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_statusBar.ImeMode")));
			this.m_statusBar.Location = ((System.Drawing.Point)(resources.GetObject("m_statusBar.Location")));
			this.m_statusBar.Name = "m_statusBar";
			this.m_statusBar.Panels.AddRange(new System.Windows.Forms.StatusBarPanel[] {
																								 this.m_statusBarPanel1,
																								 this.m_statusBarPanel2});
			this.m_statusBar.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_statusBar.RightToLeft")));
			this.m_statusBar.ShowPanels = true;
			this.m_statusBar.Size = ((System.Drawing.Size)(resources.GetObject("m_statusBar.Size")));
			this.m_statusBar.SizingGrip = false;
			this.m_statusBar.TabIndex = ((int)(resources.GetObject("m_statusBar.TabIndex")));
			this.m_statusBar.Text = resources.GetString("m_statusBar.Text");
			this.m_toolTip.SetToolTip(this.m_statusBar, resources.GetString("m_statusBar.ToolTip"));
			this.m_statusBar.Visible = ((bool)(resources.GetObject("m_statusBar.Visible")));
			// 
			// m_statusBarPanel1
			// 
			this.m_statusBarPanel1.Alignment = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("m_statusBarPanel1.Alignment")));
			this.m_statusBarPanel1.AutoSize = System.Windows.Forms.StatusBarPanelAutoSize.Spring;
			this.m_statusBarPanel1.Icon = ((System.Drawing.Icon)(resources.GetObject("m_statusBarPanel1.Icon")));
			this.m_statusBarPanel1.MinWidth = ((int)(resources.GetObject("m_statusBarPanel1.MinWidth")));
			this.m_statusBarPanel1.Text = resources.GetString("m_statusBarPanel1.Text");
			this.m_statusBarPanel1.ToolTipText = resources.GetString("m_statusBarPanel1.ToolTipText");
			this.m_statusBarPanel1.Width = ((int)(resources.GetObject("m_statusBarPanel1.Width")));
			// 
			// m_statusBarPanel2
			// 
			this.m_statusBarPanel2.Alignment = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("m_statusBarPanel2.Alignment")));
			this.m_statusBarPanel2.AutoSize = System.Windows.Forms.StatusBarPanelAutoSize.Contents;
			this.m_statusBarPanel2.Icon = ((System.Drawing.Icon)(resources.GetObject("m_statusBarPanel2.Icon")));
			this.m_statusBarPanel2.MinWidth = ((int)(resources.GetObject("m_statusBarPanel2.MinWidth")));
			this.m_statusBarPanel2.Text = resources.GetString("m_statusBarPanel2.Text");
			this.m_statusBarPanel2.ToolTipText = resources.GetString("m_statusBarPanel2.ToolTipText");
			this.m_statusBarPanel2.Width = ((int)(resources.GetObject("m_statusBarPanel2.Width")));
			// 
			// m_searchByGroup
			// 
			this.m_searchByGroup.AccessibleDescription = resources.GetString("m_searchByGroup.AccessibleDescription");
			this.m_searchByGroup.AccessibleName = resources.GetString("m_searchByGroup.AccessibleName");
			this.m_searchByGroup.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_searchByGroup.Anchor")));
			this.m_searchByGroup.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_searchByGroup.BackgroundImage")));
			this.m_searchByGroup.Controls.Add(this.m_timeLabel);
			this.m_searchByGroup.Controls.Add(this.m_dateType);
			this.m_searchByGroup.Controls.Add(this.m_dateRange);
			this.m_searchByGroup.Controls.Add(this.m_date);
			this.m_searchByGroup.Controls.Add(this.m_fileNamePatternLabel);
			this.m_searchByGroup.Controls.Add(this.m_keywords);
			this.m_searchByGroup.Controls.Add(this.m_keywordsLabel);
			this.m_searchByGroup.Controls.Add(this.m_activityLabel);
			this.m_searchByGroup.Controls.Add(this.m_activity);
			this.m_searchByGroup.Controls.Add(this.m_fileNamePattern);
			this.m_searchByGroup.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_searchByGroup.Dock")));
			this.m_searchByGroup.Enabled = ((bool)(resources.GetObject("m_searchByGroup.Enabled")));
			this.m_searchByGroup.Font = ((System.Drawing.Font)(resources.GetObject("m_searchByGroup.Font")));
			this.m_searchByGroup.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_searchByGroup.ImeMode")));
			this.m_searchByGroup.Location = ((System.Drawing.Point)(resources.GetObject("m_searchByGroup.Location")));
			this.m_searchByGroup.Name = "m_searchByGroup";
			this.m_searchByGroup.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_searchByGroup.RightToLeft")));
			this.m_searchByGroup.Size = ((System.Drawing.Size)(resources.GetObject("m_searchByGroup.Size")));
			this.m_searchByGroup.TabIndex = ((int)(resources.GetObject("m_searchByGroup.TabIndex")));
			this.m_searchByGroup.TabStop = false;
			this.m_searchByGroup.Text = resources.GetString("m_searchByGroup.Text");
			this.m_toolTip.SetToolTip(this.m_searchByGroup, resources.GetString("m_searchByGroup.ToolTip"));
			this.m_searchByGroup.Visible = ((bool)(resources.GetObject("m_searchByGroup.Visible")));
			// 
			// m_timeLabel
			// 
			this.m_timeLabel.AccessibleDescription = resources.GetString("m_timeLabel.AccessibleDescription");
			this.m_timeLabel.AccessibleName = resources.GetString("m_timeLabel.AccessibleName");
			this.m_timeLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_timeLabel.Anchor")));
			this.m_timeLabel.AutoSize = ((bool)(resources.GetObject("m_timeLabel.AutoSize")));
			this.m_timeLabel.BackColor = System.Drawing.Color.Transparent;
			this.m_timeLabel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_timeLabel.Dock")));
			this.m_timeLabel.Enabled = ((bool)(resources.GetObject("m_timeLabel.Enabled")));
			this.m_timeLabel.Font = ((System.Drawing.Font)(resources.GetObject("m_timeLabel.Font")));
			this.m_timeLabel.Image = ((System.Drawing.Image)(resources.GetObject("m_timeLabel.Image")));
			this.m_timeLabel.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_timeLabel.ImageAlign")));
			this.m_timeLabel.ImageIndex = ((int)(resources.GetObject("m_timeLabel.ImageIndex")));
			this.m_timeLabel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_timeLabel.ImeMode")));
			this.m_timeLabel.Location = ((System.Drawing.Point)(resources.GetObject("m_timeLabel.Location")));
			this.m_timeLabel.Name = "m_timeLabel";
			this.m_timeLabel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_timeLabel.RightToLeft")));
			this.m_timeLabel.Size = ((System.Drawing.Size)(resources.GetObject("m_timeLabel.Size")));
			this.m_timeLabel.TabIndex = ((int)(resources.GetObject("m_timeLabel.TabIndex")));
			this.m_timeLabel.Text = resources.GetString("m_timeLabel.Text");
			this.m_timeLabel.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_timeLabel.TextAlign")));
			this.m_toolTip.SetToolTip(this.m_timeLabel, resources.GetString("m_timeLabel.ToolTip"));
			this.m_timeLabel.Visible = ((bool)(resources.GetObject("m_timeLabel.Visible")));
			// 
			// m_dateType
			// 
			this.m_dateType.AccessibleDescription = resources.GetString("m_dateType.AccessibleDescription");
			this.m_dateType.AccessibleName = resources.GetString("m_dateType.AccessibleName");
			this.m_dateType.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_dateType.Anchor")));
			this.m_dateType.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_dateType.BackgroundImage")));
			this.m_dateType.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_dateType.Dock")));
			this.m_dateType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.m_dateType.Enabled = ((bool)(resources.GetObject("m_dateType.Enabled")));
			this.m_dateType.Font = ((System.Drawing.Font)(resources.GetObject("m_dateType.Font")));
			this.m_dateType.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_dateType.ImeMode")));
			this.m_dateType.IntegralHeight = ((bool)(resources.GetObject("m_dateType.IntegralHeight")));
			this.m_dateType.ItemHeight = ((int)(resources.GetObject("m_dateType.ItemHeight")));
			this.m_dateType.Location = ((System.Drawing.Point)(resources.GetObject("m_dateType.Location")));
			this.m_dateType.MaxDropDownItems = ((int)(resources.GetObject("m_dateType.MaxDropDownItems")));
			this.m_dateType.MaxLength = ((int)(resources.GetObject("m_dateType.MaxLength")));
			this.m_dateType.Name = "m_dateType";
			this.m_dateType.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_dateType.RightToLeft")));
			this.m_dateType.Size = ((System.Drawing.Size)(resources.GetObject("m_dateType.Size")));
			this.m_dateType.Sorted = true;
			this.m_dateType.TabIndex = ((int)(resources.GetObject("m_dateType.TabIndex")));
			this.m_dateType.Text = resources.GetString("m_dateType.Text");
			this.m_toolTip.SetToolTip(this.m_dateType, resources.GetString("m_dateType.ToolTip"));
			this.m_dateType.Visible = ((bool)(resources.GetObject("m_dateType.Visible")));
			this.m_dateType.KeyUp += new System.Windows.Forms.KeyEventHandler(this.OnEnterKeyUp);
			this.m_dateType.SelectedIndexChanged += new System.EventHandler(this.OnDateTypeSelectedIndexChanged);
			// 
			// m_dateRange
			// 
			this.m_dateRange.AccessibleDescription = resources.GetString("m_dateRange.AccessibleDescription");
			this.m_dateRange.AccessibleName = resources.GetString("m_dateRange.AccessibleName");
			this.m_dateRange.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_dateRange.Anchor")));
			this.m_dateRange.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_dateRange.BackgroundImage")));
			this.m_dateRange.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_dateRange.Dock")));
			this.m_dateRange.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.m_dateRange.Enabled = ((bool)(resources.GetObject("m_dateRange.Enabled")));
			this.m_dateRange.Font = ((System.Drawing.Font)(resources.GetObject("m_dateRange.Font")));
			this.m_dateRange.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_dateRange.ImeMode")));
			this.m_dateRange.IntegralHeight = ((bool)(resources.GetObject("m_dateRange.IntegralHeight")));
			this.m_dateRange.ItemHeight = ((int)(resources.GetObject("m_dateRange.ItemHeight")));
			this.m_dateRange.Location = ((System.Drawing.Point)(resources.GetObject("m_dateRange.Location")));
			this.m_dateRange.MaxDropDownItems = ((int)(resources.GetObject("m_dateRange.MaxDropDownItems")));
			this.m_dateRange.MaxLength = ((int)(resources.GetObject("m_dateRange.MaxLength")));
			this.m_dateRange.Name = "m_dateRange";
			this.m_dateRange.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_dateRange.RightToLeft")));
			this.m_dateRange.Size = ((System.Drawing.Size)(resources.GetObject("m_dateRange.Size")));
			this.m_dateRange.TabIndex = ((int)(resources.GetObject("m_dateRange.TabIndex")));
			this.m_dateRange.Text = resources.GetString("m_dateRange.Text");
			this.m_toolTip.SetToolTip(this.m_dateRange, resources.GetString("m_dateRange.ToolTip"));
			this.m_dateRange.Visible = ((bool)(resources.GetObject("m_dateRange.Visible")));
			this.m_dateRange.KeyUp += new System.Windows.Forms.KeyEventHandler(this.OnEnterKeyUp);
			this.m_dateRange.SelectedIndexChanged += new System.EventHandler(this.OnDateRangeSelectedIndexChanged);
			// 
			// m_date
			// 
			this.m_date.AccessibleDescription = resources.GetString("m_date.AccessibleDescription");
			this.m_date.AccessibleName = resources.GetString("m_date.AccessibleName");
			this.m_date.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_date.Anchor")));
			this.m_date.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_date.BackgroundImage")));
			this.m_date.CalendarFont = ((System.Drawing.Font)(resources.GetObject("m_date.CalendarFont")));
			this.m_date.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_date.Dock")));
			this.m_date.DropDownAlign = ((System.Windows.Forms.LeftRightAlignment)(resources.GetObject("m_date.DropDownAlign")));
			this.m_date.Enabled = ((bool)(resources.GetObject("m_date.Enabled")));
			this.m_date.Font = ((System.Drawing.Font)(resources.GetObject("m_date.Font")));
			this.m_date.Format = System.Windows.Forms.DateTimePickerFormat.Short;
			this.m_date.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_date.ImeMode")));
			this.m_date.Location = ((System.Drawing.Point)(resources.GetObject("m_date.Location")));
			this.m_date.Name = "m_date";
			this.m_date.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_date.RightToLeft")));
			this.m_date.Size = ((System.Drawing.Size)(resources.GetObject("m_date.Size")));
			this.m_date.TabIndex = ((int)(resources.GetObject("m_date.TabIndex")));
			this.m_toolTip.SetToolTip(this.m_date, resources.GetString("m_date.ToolTip"));
			this.m_date.Visible = ((bool)(resources.GetObject("m_date.Visible")));
			this.m_date.KeyUp += new System.Windows.Forms.KeyEventHandler(this.OnEnterKeyUp);
			// 
			// m_keywords
			// 
			this.m_keywords.AccessibleDescription = resources.GetString("m_keywords.AccessibleDescription");
			this.m_keywords.AccessibleName = resources.GetString("m_keywords.AccessibleName");
			this.m_keywords.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_keywords.Anchor")));
			this.m_keywords.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_keywords.BackgroundImage")));
			this.m_keywords.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_keywords.Dock")));
			this.m_keywords.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.m_keywords.Enabled = ((bool)(resources.GetObject("m_keywords.Enabled")));
			this.m_keywords.Font = ((System.Drawing.Font)(resources.GetObject("m_keywords.Font")));
			this.m_keywords.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_keywords.ImeMode")));
			this.m_keywords.IntegralHeight = ((bool)(resources.GetObject("m_keywords.IntegralHeight")));
			this.m_keywords.ItemHeight = ((int)(resources.GetObject("m_keywords.ItemHeight")));
			this.m_keywords.Location = ((System.Drawing.Point)(resources.GetObject("m_keywords.Location")));
			this.m_keywords.MaxDropDownItems = ((int)(resources.GetObject("m_keywords.MaxDropDownItems")));
			this.m_keywords.MaxLength = ((int)(resources.GetObject("m_keywords.MaxLength")));
			this.m_keywords.Name = "m_keywords";
			this.m_keywords.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_keywords.RightToLeft")));
			this.m_keywords.Size = ((System.Drawing.Size)(resources.GetObject("m_keywords.Size")));
			this.m_keywords.Sorted = true;
			this.m_keywords.TabIndex = ((int)(resources.GetObject("m_keywords.TabIndex")));
			this.m_keywords.Text = resources.GetString("m_keywords.Text");
			this.m_toolTip.SetToolTip(this.m_keywords, resources.GetString("m_keywords.ToolTip"));
			this.m_keywords.Visible = ((bool)(resources.GetObject("m_keywords.Visible")));
			this.m_keywords.KeyUp += new System.Windows.Forms.KeyEventHandler(this.OnEnterKeyUp);
			// 
			// m_keywordsLabel
			// 
			this.m_keywordsLabel.AccessibleDescription = resources.GetString("m_keywordsLabel.AccessibleDescription");
			this.m_keywordsLabel.AccessibleName = resources.GetString("m_keywordsLabel.AccessibleName");
			this.m_keywordsLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_keywordsLabel.Anchor")));
			this.m_keywordsLabel.AutoSize = ((bool)(resources.GetObject("m_keywordsLabel.AutoSize")));
			this.m_keywordsLabel.BackColor = System.Drawing.Color.Transparent;
			this.m_keywordsLabel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_keywordsLabel.Dock")));
			this.m_keywordsLabel.Enabled = ((bool)(resources.GetObject("m_keywordsLabel.Enabled")));
			this.m_keywordsLabel.Font = ((System.Drawing.Font)(resources.GetObject("m_keywordsLabel.Font")));
			this.m_keywordsLabel.Image = ((System.Drawing.Image)(resources.GetObject("m_keywordsLabel.Image")));
			this.m_keywordsLabel.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_keywordsLabel.ImageAlign")));
			this.m_keywordsLabel.ImageIndex = ((int)(resources.GetObject("m_keywordsLabel.ImageIndex")));
			this.m_keywordsLabel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_keywordsLabel.ImeMode")));
			this.m_keywordsLabel.Location = ((System.Drawing.Point)(resources.GetObject("m_keywordsLabel.Location")));
			this.m_keywordsLabel.Name = "m_keywordsLabel";
			this.m_keywordsLabel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_keywordsLabel.RightToLeft")));
			this.m_keywordsLabel.Size = ((System.Drawing.Size)(resources.GetObject("m_keywordsLabel.Size")));
			this.m_keywordsLabel.TabIndex = ((int)(resources.GetObject("m_keywordsLabel.TabIndex")));
			this.m_keywordsLabel.Text = resources.GetString("m_keywordsLabel.Text");
			this.m_keywordsLabel.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_keywordsLabel.TextAlign")));
			this.m_toolTip.SetToolTip(this.m_keywordsLabel, resources.GetString("m_keywordsLabel.ToolTip"));
			this.m_keywordsLabel.Visible = ((bool)(resources.GetObject("m_keywordsLabel.Visible")));
			// 
			// m_activityLabel
			// 
			this.m_activityLabel.AccessibleDescription = resources.GetString("m_activityLabel.AccessibleDescription");
			this.m_activityLabel.AccessibleName = resources.GetString("m_activityLabel.AccessibleName");
			this.m_activityLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_activityLabel.Anchor")));
			this.m_activityLabel.AutoSize = ((bool)(resources.GetObject("m_activityLabel.AutoSize")));
			this.m_activityLabel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_activityLabel.Dock")));
			this.m_activityLabel.Enabled = ((bool)(resources.GetObject("m_activityLabel.Enabled")));
			this.m_activityLabel.Font = ((System.Drawing.Font)(resources.GetObject("m_activityLabel.Font")));
			this.m_activityLabel.Image = ((System.Drawing.Image)(resources.GetObject("m_activityLabel.Image")));
			this.m_activityLabel.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_activityLabel.ImageAlign")));
			this.m_activityLabel.ImageIndex = ((int)(resources.GetObject("m_activityLabel.ImageIndex")));
			this.m_activityLabel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_activityLabel.ImeMode")));
			this.m_activityLabel.Location = ((System.Drawing.Point)(resources.GetObject("m_activityLabel.Location")));
			this.m_activityLabel.Name = "m_activityLabel";
			this.m_activityLabel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_activityLabel.RightToLeft")));
			this.m_activityLabel.Size = ((System.Drawing.Size)(resources.GetObject("m_activityLabel.Size")));
			this.m_activityLabel.TabIndex = ((int)(resources.GetObject("m_activityLabel.TabIndex")));
			this.m_activityLabel.Text = resources.GetString("m_activityLabel.Text");
			this.m_activityLabel.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_activityLabel.TextAlign")));
			this.m_toolTip.SetToolTip(this.m_activityLabel, resources.GetString("m_activityLabel.ToolTip"));
			this.m_activityLabel.Visible = ((bool)(resources.GetObject("m_activityLabel.Visible")));
			// 
			// m_activity
			// 
			this.m_activity.AccessibleDescription = resources.GetString("m_activity.AccessibleDescription");
			this.m_activity.AccessibleName = resources.GetString("m_activity.AccessibleName");
			this.m_activity.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_activity.Anchor")));
			this.m_activity.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_activity.BackgroundImage")));
			this.m_activity.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_activity.Dock")));
			this.m_activity.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.m_activity.Enabled = ((bool)(resources.GetObject("m_activity.Enabled")));
			this.m_activity.Font = ((System.Drawing.Font)(resources.GetObject("m_activity.Font")));
			this.m_activity.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_activity.ImeMode")));
			this.m_activity.IntegralHeight = ((bool)(resources.GetObject("m_activity.IntegralHeight")));
			this.m_activity.ItemHeight = ((int)(resources.GetObject("m_activity.ItemHeight")));
			this.m_activity.Location = ((System.Drawing.Point)(resources.GetObject("m_activity.Location")));
			this.m_activity.MaxDropDownItems = ((int)(resources.GetObject("m_activity.MaxDropDownItems")));
			this.m_activity.MaxLength = ((int)(resources.GetObject("m_activity.MaxLength")));
			this.m_activity.Name = "m_activity";
			this.m_activity.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_activity.RightToLeft")));
			this.m_activity.Size = ((System.Drawing.Size)(resources.GetObject("m_activity.Size")));
			this.m_activity.TabIndex = ((int)(resources.GetObject("m_activity.TabIndex")));
			this.m_activity.Text = resources.GetString("m_activity.Text");
			this.m_toolTip.SetToolTip(this.m_activity, resources.GetString("m_activity.ToolTip"));
			this.m_activity.Visible = ((bool)(resources.GetObject("m_activity.Visible")));
			this.m_activity.KeyUp += new System.Windows.Forms.KeyEventHandler(this.OnEnterKeyUp);
			// 
			// m_fileNamePattern
			// 
			this.m_fileNamePattern.AccessibleDescription = resources.GetString("m_fileNamePattern.AccessibleDescription");
			this.m_fileNamePattern.AccessibleName = resources.GetString("m_fileNamePattern.AccessibleName");
			this.m_fileNamePattern.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_fileNamePattern.Anchor")));
			this.m_fileNamePattern.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_fileNamePattern.BackgroundImage")));
			this.m_fileNamePattern.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_fileNamePattern.Dock")));
			this.m_fileNamePattern.Enabled = ((bool)(resources.GetObject("m_fileNamePattern.Enabled")));
			this.m_fileNamePattern.Font = ((System.Drawing.Font)(resources.GetObject("m_fileNamePattern.Font")));
			this.m_fileNamePattern.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_fileNamePattern.ImeMode")));
			this.m_fileNamePattern.IntegralHeight = ((bool)(resources.GetObject("m_fileNamePattern.IntegralHeight")));
			this.m_fileNamePattern.ItemHeight = ((int)(resources.GetObject("m_fileNamePattern.ItemHeight")));
			this.m_fileNamePattern.Location = ((System.Drawing.Point)(resources.GetObject("m_fileNamePattern.Location")));
			this.m_fileNamePattern.MaxDropDownItems = ((int)(resources.GetObject("m_fileNamePattern.MaxDropDownItems")));
			this.m_fileNamePattern.MaxLength = ((int)(resources.GetObject("m_fileNamePattern.MaxLength")));
			this.m_fileNamePattern.Name = "m_fileNamePattern";
			this.m_fileNamePattern.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_fileNamePattern.RightToLeft")));
			this.m_fileNamePattern.Size = ((System.Drawing.Size)(resources.GetObject("m_fileNamePattern.Size")));
			this.m_fileNamePattern.TabIndex = ((int)(resources.GetObject("m_fileNamePattern.TabIndex")));
			this.m_fileNamePattern.Text = resources.GetString("m_fileNamePattern.Text");
			this.m_toolTip.SetToolTip(this.m_fileNamePattern, resources.GetString("m_fileNamePattern.ToolTip"));
			this.m_fileNamePattern.Visible = ((bool)(resources.GetObject("m_fileNamePattern.Visible")));
			this.m_fileNamePattern.Validated += new System.EventHandler(this.OnFileNamePatternValidated);
			this.m_fileNamePattern.KeyUp += new System.Windows.Forms.KeyEventHandler(this.OnAutoCompletionTextFieldKeyUp);
			// 
			// m_includeSubfolders
			// 
			this.m_includeSubfolders.AccessibleDescription = resources.GetString("m_includeSubfolders.AccessibleDescription");
			this.m_includeSubfolders.AccessibleName = resources.GetString("m_includeSubfolders.AccessibleName");
			this.m_includeSubfolders.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_includeSubfolders.Anchor")));
			this.m_includeSubfolders.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("m_includeSubfolders.Appearance")));
			this.m_includeSubfolders.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_includeSubfolders.BackgroundImage")));
			this.m_includeSubfolders.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_includeSubfolders.CheckAlign")));
			this.m_includeSubfolders.Checked = true;
			this.m_includeSubfolders.CheckState = System.Windows.Forms.CheckState.Checked;
			this.m_includeSubfolders.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_includeSubfolders.Dock")));
			this.m_includeSubfolders.Enabled = ((bool)(resources.GetObject("m_includeSubfolders.Enabled")));
			this.m_includeSubfolders.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("m_includeSubfolders.FlatStyle")));
			this.m_includeSubfolders.Font = ((System.Drawing.Font)(resources.GetObject("m_includeSubfolders.Font")));
			this.m_includeSubfolders.Image = ((System.Drawing.Image)(resources.GetObject("m_includeSubfolders.Image")));
			this.m_includeSubfolders.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_includeSubfolders.ImageAlign")));
			this.m_includeSubfolders.ImageIndex = ((int)(resources.GetObject("m_includeSubfolders.ImageIndex")));
			this.m_includeSubfolders.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_includeSubfolders.ImeMode")));
			this.m_includeSubfolders.Location = ((System.Drawing.Point)(resources.GetObject("m_includeSubfolders.Location")));
			this.m_includeSubfolders.Name = "m_includeSubfolders";
			this.m_includeSubfolders.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_includeSubfolders.RightToLeft")));
			this.m_includeSubfolders.Size = ((System.Drawing.Size)(resources.GetObject("m_includeSubfolders.Size")));
			this.m_includeSubfolders.TabIndex = ((int)(resources.GetObject("m_includeSubfolders.TabIndex")));
			this.m_includeSubfolders.Text = resources.GetString("m_includeSubfolders.Text");
			this.m_includeSubfolders.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_includeSubfolders.TextAlign")));
			this.m_toolTip.SetToolTip(this.m_includeSubfolders, resources.GetString("m_includeSubfolders.ToolTip"));
			this.m_includeSubfolders.Visible = ((bool)(resources.GetObject("m_includeSubfolders.Visible")));
			// 
			// m_containingText
			// 
			this.m_containingText.AccessibleDescription = resources.GetString("m_containingText.AccessibleDescription");
			this.m_containingText.AccessibleName = resources.GetString("m_containingText.AccessibleName");
			this.m_containingText.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_containingText.Anchor")));
			this.m_containingText.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_containingText.BackgroundImage")));
			this.m_containingText.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_containingText.Dock")));
			this.m_containingText.Enabled = ((bool)(resources.GetObject("m_containingText.Enabled")));
			this.m_containingText.Font = ((System.Drawing.Font)(resources.GetObject("m_containingText.Font")));
			this.m_containingText.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_containingText.ImeMode")));
			this.m_containingText.IntegralHeight = ((bool)(resources.GetObject("m_containingText.IntegralHeight")));
			this.m_containingText.ItemHeight = ((int)(resources.GetObject("m_containingText.ItemHeight")));
			this.m_containingText.Location = ((System.Drawing.Point)(resources.GetObject("m_containingText.Location")));
			this.m_containingText.MaxDropDownItems = ((int)(resources.GetObject("m_containingText.MaxDropDownItems")));
			this.m_containingText.MaxLength = ((int)(resources.GetObject("m_containingText.MaxLength")));
			this.m_containingText.Name = "m_containingText";
			this.m_containingText.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_containingText.RightToLeft")));
			this.m_containingText.Size = ((System.Drawing.Size)(resources.GetObject("m_containingText.Size")));
			this.m_containingText.TabIndex = ((int)(resources.GetObject("m_containingText.TabIndex")));
			this.m_containingText.Text = resources.GetString("m_containingText.Text");
			this.m_toolTip.SetToolTip(this.m_containingText, resources.GetString("m_containingText.ToolTip"));
			this.m_containingText.Visible = ((bool)(resources.GetObject("m_containingText.Visible")));
			this.m_containingText.KeyUp += new System.Windows.Forms.KeyEventHandler(this.OnAutoCompletionTextFieldKeyUp);
			// 
			// m_searchInGroup
			// 
			this.m_searchInGroup.AccessibleDescription = resources.GetString("m_searchInGroup.AccessibleDescription");
			this.m_searchInGroup.AccessibleName = resources.GetString("m_searchInGroup.AccessibleName");
			this.m_searchInGroup.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_searchInGroup.Anchor")));
			this.m_searchInGroup.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_searchInGroup.BackgroundImage")));
			this.m_searchInGroup.Controls.Add(this.m_folder);
			this.m_searchInGroup.Controls.Add(this.m_includeSubfolders);
			this.m_searchInGroup.Controls.Add(this.m_browse);
			this.m_searchInGroup.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_searchInGroup.Dock")));
			this.m_searchInGroup.Enabled = ((bool)(resources.GetObject("m_searchInGroup.Enabled")));
			this.m_searchInGroup.Font = ((System.Drawing.Font)(resources.GetObject("m_searchInGroup.Font")));
			this.m_searchInGroup.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_searchInGroup.ImeMode")));
			this.m_searchInGroup.Location = ((System.Drawing.Point)(resources.GetObject("m_searchInGroup.Location")));
			this.m_searchInGroup.Name = "m_searchInGroup";
			this.m_searchInGroup.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_searchInGroup.RightToLeft")));
			this.m_searchInGroup.Size = ((System.Drawing.Size)(resources.GetObject("m_searchInGroup.Size")));
			this.m_searchInGroup.TabIndex = ((int)(resources.GetObject("m_searchInGroup.TabIndex")));
			this.m_searchInGroup.TabStop = false;
			this.m_searchInGroup.Text = resources.GetString("m_searchInGroup.Text");
			this.m_toolTip.SetToolTip(this.m_searchInGroup, resources.GetString("m_searchInGroup.ToolTip"));
			this.m_searchInGroup.Visible = ((bool)(resources.GetObject("m_searchInGroup.Visible")));
			// 
			// m_cancel
			// 
			this.m_cancel.AccessibleDescription = resources.GetString("m_cancel.AccessibleDescription");
			this.m_cancel.AccessibleName = resources.GetString("m_cancel.AccessibleName");
			this.m_cancel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_cancel.Anchor")));
			this.m_cancel.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_cancel.BackgroundImage")));
			this.m_cancel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_cancel.Dock")));
			this.m_cancel.Enabled = ((bool)(resources.GetObject("m_cancel.Enabled")));
			this.m_cancel.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("m_cancel.FlatStyle")));
			this.m_cancel.Font = ((System.Drawing.Font)(resources.GetObject("m_cancel.Font")));
			this.m_cancel.Image = ((System.Drawing.Image)(resources.GetObject("m_cancel.Image")));
			this.m_cancel.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_cancel.ImageAlign")));
			this.m_cancel.ImageIndex = ((int)(resources.GetObject("m_cancel.ImageIndex")));
			this.m_cancel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_cancel.ImeMode")));
			this.m_cancel.Location = ((System.Drawing.Point)(resources.GetObject("m_cancel.Location")));
			this.m_cancel.Name = "m_cancel";
			this.m_cancel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_cancel.RightToLeft")));
			this.m_cancel.Size = ((System.Drawing.Size)(resources.GetObject("m_cancel.Size")));
			this.m_cancel.TabIndex = ((int)(resources.GetObject("m_cancel.TabIndex")));
			this.m_cancel.Text = resources.GetString("m_cancel.Text");
			this.m_cancel.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_cancel.TextAlign")));
			this.m_toolTip.SetToolTip(this.m_cancel, resources.GetString("m_cancel.ToolTip"));
			this.m_cancel.Visible = ((bool)(resources.GetObject("m_cancel.Visible")));
			this.m_cancel.Click += new System.EventHandler(this.OnCancelClick);
			// 
			// m_collapseExpand
			// 
			this.m_collapseExpand.AccessibleDescription = resources.GetString("m_collapseExpand.AccessibleDescription");
			this.m_collapseExpand.AccessibleName = resources.GetString("m_collapseExpand.AccessibleName");
			this.m_collapseExpand.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_collapseExpand.Anchor")));
			this.m_collapseExpand.BackColor = System.Drawing.SystemColors.Control;
			this.m_collapseExpand.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_collapseExpand.BackgroundImage")));
			this.m_collapseExpand.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_collapseExpand.Dock")));
			this.m_collapseExpand.Enabled = ((bool)(resources.GetObject("m_collapseExpand.Enabled")));
			this.m_collapseExpand.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("m_collapseExpand.FlatStyle")));
			this.m_collapseExpand.Font = ((System.Drawing.Font)(resources.GetObject("m_collapseExpand.Font")));
			this.m_collapseExpand.Image = ((System.Drawing.Image)(resources.GetObject("m_collapseExpand.Image")));
			this.m_collapseExpand.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_collapseExpand.ImageAlign")));
			this.m_collapseExpand.ImageIndex = ((int)(resources.GetObject("m_collapseExpand.ImageIndex")));
			this.m_collapseExpand.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_collapseExpand.ImeMode")));
			this.m_collapseExpand.Location = ((System.Drawing.Point)(resources.GetObject("m_collapseExpand.Location")));
			this.m_collapseExpand.Name = "m_collapseExpand";
			this.m_collapseExpand.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_collapseExpand.RightToLeft")));
			this.m_collapseExpand.Size = ((System.Drawing.Size)(resources.GetObject("m_collapseExpand.Size")));
			this.m_collapseExpand.TabIndex = ((int)(resources.GetObject("m_collapseExpand.TabIndex")));
			this.m_collapseExpand.Text = resources.GetString("m_collapseExpand.Text");
			this.m_collapseExpand.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_collapseExpand.TextAlign")));
			this.m_toolTip.SetToolTip(this.m_collapseExpand, resources.GetString("m_collapseExpand.ToolTip"));
			this.m_collapseExpand.Visible = ((bool)(resources.GetObject("m_collapseExpand.Visible")));
			this.m_collapseExpand.Click += new System.EventHandler(this.OnCollapseExpandClick);
			// 
			// CriteriaControl
			// 
			this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
			this.AccessibleName = resources.GetString("$this.AccessibleName");
			this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
			this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
			this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
			this.BackColor = System.Drawing.SystemColors.Control;
			this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
			this.Controls.Add(this.m_collapseExpand);
			this.Controls.Add(this.m_cancel);
			this.Controls.Add(this.m_searchInGroup);
			this.Controls.Add(this.m_containingText);
			this.Controls.Add(this.m_statusBar);
			this.Controls.Add(this.m_startStop);
			this.Controls.Add(this.m_progressBar);
			this.Controls.Add(this.m_searchByGroup);
			this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
			this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
			this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
			this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
			this.Name = "CriteriaControl";
			this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
			this.Size = ((System.Drawing.Size)(resources.GetObject("$this.Size")));
			this.m_toolTip.SetToolTip(this, resources.GetString("$this.ToolTip"));
			this.Load += new System.EventHandler(this.OnLoad);
			((System.ComponentModel.ISupportInitialize)(this.m_statusBarPanel1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.m_statusBarPanel2)).EndInit();
			this.m_searchByGroup.ResumeLayout(false);
			this.m_searchInGroup.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion


		#region public

		/// <summary>
		/// The searched results.
		/// </summary>
		[System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public ArrayList Results
		{
			get
			{
				// Valid only after a search has started, since m_search stays null until Configure
				// runs. Each start replaces the controller, so earlier results are no longer
				// reachable.
				return m_search.Results;
			}
		}

		/// <summary>
		/// The new progress handler to use when the process is starting.
		/// </summary>
		[System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public ProgressEventHandler ProgressHandler
		{
			get
			{
				return m_progressHandler;
			}
			set
			{
				// Receives every event forwarded by OnProgress, including the zero-progress reset
				// sent when a search starts.
				m_progressHandler = value;
			}
		}


		/// <summary>
		/// The new cancel handler to use when the user cancels the search.
		/// </summary>
		[System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public EventHandler CancelHandler
		{
			get
			{
				return m_cancelHandler;
			}
			set
			{
				// Raised by OnCancelClick whether or not a search was running.
				m_cancelHandler = value;
			}
		}


		/// <summary>
		/// The folder to search into.
		/// </summary>
		[System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public string Folder
		{
			get
			{
				// Null until an existing directory has been assigned.
				return m_folderPath;
			}
			set
			{
				// A path that does not exist is ignored silently, keeping the previous folder and
				// display text.
				if(Directory.Exists(value))
				{
					// The stored path is the absolute form passed through
					// PathServices.ForceDirectory. OnBrowseClick and Configure use this stored
					// value.
					m_folderPath = PathServices.ForceDirectory(Path.GetFullPath(value));

					m_folder.Text = PathServices.MakeNiceDirectoryName(m_folderPath);
					// The tooltip repeats the display text of the field.
					m_toolTip.SetToolTip(m_folder, m_folder.Text);
				}
			}
		}


		/// <summary>
		/// The last searched file name patterns.
		/// </summary>
		[System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public string[] LastSearchedFileNamePatterns
		{
			get
			{
				// The cast assumes each item is a string, which holds for items added by the
				// setter and by UpdateLastEnteredTextList.
				string[] patterns = new string[m_fileNamePattern.Items.Count];
				for (int i = 0; i < m_fileNamePattern.Items.Count; i++)
				{
					patterns[i] = (string) m_fileNamePattern.Items[i];
				}
				return patterns;
			}
			set
			{
				// Clearing and then adding replaces the whole history in the given order, with
				// index 0 as the most recent entry.
				m_fileNamePattern.Items.Clear();
				m_fileNamePattern.Items.AddRange(value);
			}
		}


		/// <summary>
		/// The last searched words.
		/// </summary>
		[System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public string[] LastSearchedTexts
		{
			get
			{
				string[] texts = new string[m_containingText.Items.Count];
				for (int i = 0; i < m_containingText.Items.Count; i++)
				{
					// Same copy as for patterns. The result keeps the most recent text first.
					texts[i] = (string) m_containingText.Items[i];
				}
				return texts;
			}
			set
			{
				// Replaces the whole text history, as the pattern setter does.
				m_containingText.Items.Clear();
				m_containingText.Items.AddRange(value);
			}
		}


		/// <summary>
		/// Indicates whether the searching is running.
		/// </summary>
		public bool IsRunning
		{
			get
			{
				if (m_search == null)
				{
					// Returns false before the first start, since m_search is created only by
					// Configure.
					return false;
				}
				return m_search.Execution.IsRunning;
			}
		}


		///<summary>
		/// Indicates whether the criteria panel is expanded or not.
		///</summary>
		[System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool IsExpanded
		{
			get
			{
				return m_isExpanded;
			}
			set
			{
				// The handler is raised only on a real change; assigning the same value does
				// nothing.
				if (m_isExpanded != value)
				{
					// The field is updated before the handler runs, so OnIsExpandedChanged reads
					// the new state.
					m_isExpanded = value;

					if (m_isExpandedEventHandler != null)
					{
						m_isExpandedEventHandler(this, new EventArgs());
					}
				}
			}
		}


		/// <summary>
		/// Event handler to used when the expanded state changed.
		/// </summary>
		[System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public EventHandler IsExpandedEventHandler
		{
			get
			{
				return m_isExpandedEventHandler;
			}
			set
			{
				m_isExpandedEventHandler = value;
			}
		}


		/// <summary>
		/// Collapsed size.
		/// </summary>
		public Size CollapsedSize
		{
			get
			{
				// The collapsed height is fixed at 200 and the current width is kept.
				return new Size(Size.Width, 200);
			}
		}

		/// <summary>
		/// Expanded size.
		/// </summary>
		public Size ExpandedSize
		{
			get
			{
				// The expanded height is fixed at 560 and the current width is kept.
				return new Size(Size.Width, 560);
			}
		}


		/// <summary>
		/// Stops any search.
		/// </summary>
		public void Stop()
		{
			// This does nothing when no search has been created or none is running.
			if (IsRunning)
			{
				// Asks the controller to stop. The labels return to ready only when OnProgress
				// receives a finished event.
				m_search.Execution.Stop();
			}
		}


		#endregion


		#region protected


		/// <summary>
		/// Does initialization stuffs.
		/// </summary>
		private void OnLoad(object sender, System.EventArgs e)
		{
			// The helpers must exist before the Reset calls below use them. The date range helper
			// is created before the date type is filled, because a date type selection change
			// calls OnDateRangeChanged, which reads m_dateRangeHelper.
			InitializeActivity();
			InitializeKeywords();
			InitializeDateRange();
			InitializeDateType();

			// The defaults are activity 447, the any-keyword item, range Any and type Download.
			ResetActivity();
			ResetKeywords();
			ResetDateRange();
			ResetDateType();

			// The memento is applied last. Setting IsExpanded to false runs the collapse branch,
			// which resets criteria through the helpers created above.
			MementoSerializer serializer = new MementoSerializer();
			// Loading replaces both histories. A stored collapsed state resets the criteria again
			// through OnIsExpandedChanged.
			SetMemento(serializer.Load());
		}


		/// <summary>
		/// Handling Enter key on keyboard for start activity.
		/// </summary>
		private void OnEnterKeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			// This handler is wired to the folder, date type, range, date, keywords and activity
			// fields. The completion fields forward Enter here.
			if (e.KeyCode == Keys.Enter)
			{
				// Enter never stops a running search; only the button does.
				bool isRunning = m_search != null ? m_search.Execution.IsRunning : false;
				if (!isRunning)
				{
					// Moving focus to the button lets the field being left run its Validated
					// handler, so the file name pattern is normalized before Configure reads it.
					m_startStop.Focus();
					// The button is passed as sender, so the start follows the same path as a
					// mouse click.
					OnStartStopClick(m_startStop, new System.EventArgs());
				}
			}
		}


		/// <summary>
		/// Handles the StartStop button event.
		/// </summary>
		private void OnStartStopClick(object sender, EventArgs e)
		{
			bool isRunning = m_search != null ? m_search.Execution.IsRunning : false;

			// Start new search.
			if(isRunning == false)
			{
				// This flag makes OnReadyState label the cancel button Close once any search has
				// started.
				m_searchedAtLeastOnce = true;
				// The labels switch before the configuration work, so the searching state is shown
				// while the memento is saved and the controller is built.
				OnSearchingState();
				// This zero-progress call clears the bar and status text before the new run. It is
				// also forwarded to m_progressHandler.
				OnProgress(this, new ProgressEventArgs(0,0,false,0));

				// Both histories are updated from the current text before Configure reads it. They
				// are persisted only if either list changed.
				bool filterListChanged = UpdateLastEnteredTextList(m_fileNamePattern, LAST_SEARCHED_FILE_NAME_PATTERN_LIST_SIZE);
				// Each call is made on its own line, so both histories are updated even when the
				// first one changed. A combined || expression would have skipped the second.
				bool containingTextListChanged = UpdateLastEnteredTextList(m_containingText, LAST_SEARCHED_TEXT_LIST_SIZE);

				if (filterListChanged || containingTextListChanged)
				{
					MementoSerializer serializer = new MementoSerializer();
					// The saved memento holds both histories and the current expanded state.
					serializer.Save(CreateMemento());
				}

				// Configure replaces m_search, so IsRunning, Results and Stop now refer to the new
				// controller.
				Configure();
				// The handler is attached before Start so the first progress event is not lost. A
				// new controller is built on every start, so earlier results are replaced.
				m_search.Execution.ProgressHandler = new ProgressEventHandler(OnProgress);
				m_search.Execution.Start();
			}
			// Stop current search.
			else if (m_search.Execution.IsRunning)
			{
				// Stopping does not change the labels here. OnReadyState is reached again only
				// from OnProgress when a finished event arrives.
				m_search.Execution.Stop();
			}
		}


		/// <summary>
		/// Create a searching configuration regarding to current criteria.
		/// </summary>
		private void Configure()
		{
			// m_folderPath is passed as it stands, and it is null if no existing folder was ever
			// set.
			m_search = new SearchController(m_folderPath);

			// An empty pattern falls back to the default name pattern.
			m_search.Configuration.ShortFileNamePattern = m_fileNamePattern.Text.Length != 0 ?  m_fileNamePattern.Text : Visitor.DefaultNamePattern;
			// Only the fully checked state counts as recursive.
			m_search.Configuration.IsRecursive = m_includeSubfolders.CheckState == CheckState.Checked;

			// remove searching into trash of course
			string trashPath = PathServices.ForceDirectory(Configuration.DocumentsDir + Calbelia.Pen.HandwrittenData.Business.Folder.TrashFolderName);
			// The exclusion is added only when PathServices.Diff returns a value for the two
			// paths.
			if(PathServices.Diff(trashPath, m_folderPath) != null)
			{
				// The trash folder is excluded together with all of its subfolders.
				m_search.Configuration.Add(new NotInFolderAndSubfoldersCriterion(trashPath));
			}

			// remove searching into recycled bin
			string recycledBinPath = PathServices.ForceDirectory(System.Environment.GetEnvironmentVariable("SystemDrive") + Path.DirectorySeparatorChar + "Recycled");
			// The recycled path is built from the SystemDrive variable, so C: gives C:\Recycled
			// before ForceDirectory is applied. The exclusion follows the same Diff test as the
			// trash.
			if(PathServices.Diff(recycledBinPath, m_folderPath) != null)
			{
				m_search.Configuration.Add(new NotInFolderAndSubfoldersCriterion(recycledBinPath));
			}

			// Activity
			if (m_activityHelper.GetSelectedValue() != 447)
			{
				// 447 is the default selection and adds nothing. Any other entry, including 0,
				// adds an activity criterion carrying that value.
				m_search.Configuration.Add(new ActivityCriterion(m_activityHelper.GetSelectedValue()));
			}

			// Date
			DateCriterion.DateTypeType dateType = (DateCriterion.DateTypeType) m_dateTypeHelper.GetSelectedValue();
			// Last download only replaces any date range; the range and date pickers are ignored
			// for it.
			if (dateType == DateCriterion.DateTypeType.LastDownloadOnly)
			{
				// No DateCriterion is added in this case, whatever range is selected.
				m_search.Configuration.Add(new LastDownloadCriterion());
			}
			else if (m_dateRangeHelper.GetSelectedValue() != 0)
			{
				// Reached only for Download, Creation or Modification with a range value other
				// than 0.
				DateCriterion.DateTypeType type = (DateCriterion.DateTypeType)m_dateTypeHelper.GetSelectedValue();
				DateCriterion.DateRangeType range = (DateCriterion.DateRangeType)m_dateRangeHelper.GetSelectedValue();
				// The picker value is passed even for ranges that hide the picker, such as Today
				// or Yesterday.
				m_search.Configuration.Add(new DateCriterion(type, range, m_date.Value));
			}

			// Containing words
			foreach(string word in ExtractWords(m_containingText.Text))
			{
				// Each extracted word adds its own criterion, so red blue adds two.
				m_search.Configuration.Add(new ContainingTextCriterion(word));
			}

			// The comparison uses the same resource string that InitializeKeywords inserts as the
			// first item, so both places must keep the same key.
			if((string)m_keywords.SelectedItem != Resources.Manager.GetString("AnyKeyword"))
			{
				// The selected keyword text is passed as it stands.
				m_search.Configuration.Add(new ContainingKeywordCriterion((string)m_keywords.SelectedItem));
			}
		}


		/// <summary>
		/// Extracts an array of word of the input string taking into account double quote accepted.
		/// </summary>
		private string[] ExtractWords(string inputString)
		{
			// Empty or all-punctuation input yields an empty array, so no containing-text
			// criterion is added.
			ArrayList wordList = new ArrayList();

			// A plus sign acts as a word separator, exactly like a space.
			string stringFormated = inputString.Replace("+", " ");

			RegexOptions options = RegexOptions.IgnoreCase;
			// Each match is either a double-quoted phrase or a run of word characters. For the
			// input "red car"+blue, the text becomes "red car" blue and yields two words: red car
			// and blue. Punctuation outside quotes splits words, so e-mail yields e and mail.
			Regex regex = new Regex(@"(?:\""\s*(.+?)\s*\"")|(?:\w+)", options);
			// Matches are scanned left to right without overlap. An unclosed quote cannot match
			// the quoted form, so the words after it match as plain runs: "abc gives abc.
			for (Match matched = regex.Match(stringFormated); matched.Success; matched = matched.NextMatch())
			{
				// Only quoted matches carry quotes and inner padding; trimming turns "  red car "
				// into red car.
				string word = matched.Value.Trim(new char[] {' ', '"' });
				// Duplicates are kept, so repeating a word adds its criterion twice.
				wordList.Add(word);
			}

			return (string[]) wordList.ToArray(typeof(string));
		}


		/// <summary>
		/// Fire the progress state for filtering.
		/// </summary>
		protected void OnProgress(object sender, ProgressEventArgs e)
		{
			// ProgressRate is scaled to percent, so 0.5 gives 50. The result must stay within the
			// bar's Minimum and Maximum, or setting Value throws.
			m_progressBar.Value = (int) (e.ProgressRate * 100);
			// The resource format string receives the remaining seconds as argument 0.
			m_statusBar.Panels[1].Text = string.Format(Resources.Manager.GetString("EstimatedRemainingTimeInSeconds"), e.EstimatedRemainingTimeInSec);

			// On finish, the remaining-time text is replaced by the found count, and OnReadyState
			// sets the bar back to 0.
			if(e.IsFinished)
			{
				m_statusBar.Panels[1].Text = string.Format(Resources.Manager.GetString("NumberOfFilesFound"), e.FoundDocumentCount);
				OnReadyState();
			}

			if(m_progressHandler != null)
			{
				// Forwarded after the control's own updates, including in the finished case.
				m_progressHandler(this, e);
			}
		}


		/// <summary>
		/// Handles the DateRange selection.
		/// </summary>
		private void OnDateRangeSelectedIndexChanged(object sender, EventArgs e)
		{
			// Shares the same picker rule used by ResetDateRange and by date type changes.
			OnDateRangeChanged();
		}


		/// <summary>
		/// Handles the Browse Button click.
		/// </summary>
		private void OnBrowseClick(object sender, System.EventArgs e)
		{
			// The parent form is disabled while the dialog is open and re-enabled after it closes,
			// whatever the dialog returns.
			ParentForm.Enabled = false;

			FolderBrowserDialog FolderBrowser = new FolderBrowserDialog();
			// Any exception from the dialog or the path handling is swallowed. The dialog is still
			// disposed and the form re-enabled after it.
			try
			{
				// The dialog opens at the current folder.
				FolderBrowser.SelectedPath = Folder;
				FolderBrowser.ShowNewFolderButton = false;
				if(FolderBrowser.ShowDialog(this) == DialogResult.OK)
				{
					// A selection that is not an existing directory is ignored.
					if (Directory.Exists(FolderBrowser.SelectedPath))
					{
						string fullPath = Path.GetFullPath(FolderBrowser.SelectedPath);

						// Folder is assigned only when the choice differs, leaving the display and
						// tooltip untouched otherwise.
						if (Folder != fullPath)
						{
							Folder = fullPath;
						}
					}
				}
			}
			catch
			{
			}
			FolderBrowser.Dispose();

			ParentForm.Enabled = true;
			// Focus returns to the parent form, which the dialog had left disabled.
			ParentForm.Focus();
		}

        
		/// <summary>
		/// Handles the DateType selection.
		/// </summary>
		private void OnDateTypeSelectedIndexChanged(object sender, EventArgs e)
		{
			// Choosing last download disables both the range and the date. Any other type
			// re-applies the current range rule to the date picker.
			bool anyDate = m_dateTypeHelper.GetSelectedValue() == (uint) DateCriterion.DateTypeType.LastDownloadOnly;
			// anyDate is true only for last download, so both controls are disabled for that type
			// alone.
			m_dateRange.Enabled  = !anyDate;
			m_date.Enabled  = !anyDate;

			if (!anyDate)
			{
				// The range combo is re-enabled above, and the date picker then follows the
				// current range.
				OnDateRangeChanged();
			}
		}


		/// <summary>
		/// Resets the file name pattern to default.
		/// </summary>
		private void ResetFileNameFilter()
		{
			// The same default is used at construction, when the panel collapses and by
			// MakeValidFileNamePattern for empty input.
			m_fileNamePattern.Text = Visitor.DefaultNamePattern;
		}


		/// <summary>
		/// Fill element with the corresponding activity.
		/// </summary>
		private void InitializeActivity()
		{
			m_activityHelper = new ActivityComboBoxHelper(m_activity);
			// The helper fills m_activity with the ACTIVITIES values in array order.
			m_activityHelper.Fill(ACTIVITIES);
		}


		/// <summary>
		/// Resets the activity item to default.
		/// </summary>
		private void ResetActivity()
		{
			m_activityHelper.SetSelectedValue(447);
		}


		/// <summary>
		/// Fill element with the corresponding keywords.
		/// </summary>
		private void InitializeKeywords()
		{
			KeywordDictionarySerializer serializer = new KeywordDictionarySerializer();
			// The dictionary is read on each OnLoad.
			KeywordDictionary keywordDictionary = serializer.Load();

			// The list is cleared first, so loading again does not duplicate entries.
			m_keywords.Items.Clear();
			// This must stay the first item, because ResetKeywords selects it by text and
			// Configure compares against it.
			m_keywords.Items.Add(Resources.Manager.GetString("AnyKeyword"));
			foreach(string keyword in keywordDictionary)
			{
				m_keywords.Items.Add(keyword);
			}
		}


		/// <summary>
		/// Resets the keywords item to default.
		/// </summary>
		private void ResetKeywords()
		{
			// Selection is by text equality with the item added in InitializeKeywords.
			m_keywords.SelectedItem = Resources.Manager.GetString("AnyKeyword");
		}


		/// <summary>
		/// Fill element with the corresponding date type.
		/// </summary>
		private void InitializeDateType()
		{
			m_dateTypeHelper = new DateTypeComboBoxHelper(m_dateType);
			// Filling can change the selection and so reach OnDateTypeSelectedIndexChanged, which
			// needs m_dateRangeHelper.
			m_dateTypeHelper.Fill(DATE_TYPES);
		}


		/// <summary>
		/// Resets the dateType item to default.
		/// </summary>
		private void ResetDateType()
		{
			m_dateTypeHelper.SetSelectedValue((uint) DateCriterion.DateTypeType.Download);
		}


		/// <summary>
		/// Fill element with the corresponding date range.
		/// </summary>
		private void InitializeDateRange()
		{
			m_dateRangeHelper = new DateRangeComboBoxHelper(m_dateRange);
			// The range list is filled before the date type list for that reason.
			m_dateRangeHelper.Fill(DATE_RANGES);

		}


		/// <summary>
		/// Resets the dateRange item to default.
		/// </summary>
		private void ResetDateRange()
		{
			m_dateRangeHelper.SetSelectedValue((uint) DateCriterion.DateRangeType.Any);
			// Called explicitly because SelectedIndexChanged fires only on a real change. The
			// picker is therefore hidden even when Any was already selected.
			OnDateRangeChanged();
		}


		/// <summary>
		/// Handle the key event on the auto completion text fields.
		/// </summary>
		/// <param name="sender">the event sender</param>
		/// <param name="e">the event data</param>
		private void OnAutoCompletionTextFieldKeyUp(object sender, KeyEventArgs e)
		{
			// Editing and navigation keys skip completion, so Backspace can remove the suggested
			// tail instead of having it filled back in.
			if (e.KeyCode == Keys.Back ||
				e.KeyCode == Keys.ControlKey ||
				e.KeyCode == Keys.Delete ||
				e.KeyCode == Keys.Down    ||
				e.KeyCode == Keys.End     ||
				e.KeyCode == Keys.Home    ||
				e.KeyCode == Keys.Left    ||
				e.KeyCode == Keys.LWin    ||
				e.KeyCode == Keys.Menu    ||
				e.KeyCode == Keys.PageDown ||
				e.KeyCode == Keys.PageUp   ||
				e.KeyCode == Keys.Right    ||
				e.KeyCode == Keys.RWin     ||
				e.KeyCode == Keys.ShiftKey ||
				e.KeyCode == Keys.Up)
			{
				return;
			}

			// Enter in a completion field starts a search like in the other fields.
			if (e.KeyCode == Keys.Enter)
			{
				// Enter is checked after the skip list but before completion, so the field is not
				// completed first.
				OnEnterKeyUp(sender, e);
				return;
			}

			// An empty field skips completion, since every item would match an empty prefix.
			if ((((ComboBox) sender).Text != string.Empty))
			{
				string text= (((ComboBox) sender).Text);

				// FindString is a case-insensitive prefix search. With "ab" typed and item "abcd"
				// found, the selection starts at 2 with length 2, so further typing overwrites the
				// suggested "cd".
				int index = ((ComboBox) sender).FindString(text);
				if (index > -1)
				{
					// Setting SelectedIndex replaces the text with the full item. The selection
					// then marks only the part beyond what was typed.
					string resultText = ((ComboBox) sender).Items[index].ToString();
					((ComboBox) sender).SelectedIndex = index;
					((ComboBox) sender).SelectionStart = text.Length ;
					((ComboBox) sender).SelectionLength = (resultText.Length - text.Length);
				}
			}
		}


		/// <summary>
		/// Handles the collapse or expand click.
		/// </summary>
		private void OnCollapseExpandClick(object sender, EventArgs e)
		{
			// The expanded state is saved immediately, so it survives without a search being run.
			IsExpanded = !IsExpanded;

			// save
			MementoSerializer serializer = new MementoSerializer();
			// The memento also carries the current histories, not only the new expanded state.
			serializer.Save(CreateMemento());
		}


		/// <summary>
		/// Initializes the file name pattern filter.
		/// </summary>
		private void InitializeFileNamePatternFilter()
		{
			// The pattern field starts with the default pattern.
			ResetFileNameFilter();
			// The resource text comes first in the tooltip, followed by the rejected characters.
			string filteredCharString = Resources.Manager.GetString("AllowedCharactersInFileNameField");
			foreach (char c in FilteredChars)
			{
				// The tooltip lists the rejected characters after the resource text, each preceded
				// by a space. The same array drives the filter below.
				filteredCharString = filteredCharString + " " + c;
			}
			m_toolTip.SetToolTip(m_fileNamePattern, filteredCharString);
			// The filter is kept in a field, so the instance stays referenced for the life of the
			// control.
			m_fileNamePatternCharacterFilter = new TextFieldCharacterFilter(m_fileNamePattern, FilteredChars);
		}


		/// <summary>
		/// Handles the expanded sate changed signal.
		/// </summary>
		private void OnIsExpandedChanged(object sender, EventArgs e)
		{
			// Both groups follow the field directly, so hiding them happens before any reset
			// below.
			m_searchInGroup.Visible = m_isExpanded;
			m_searchByGroup.Visible = m_isExpanded;

			if (IsExpanded)
			{
				this.Size = ExpandedSize;
				m_collapseExpand.Text = Resources.Manager.GetString("HideAdvancedCriteria");
				// The icon is converted to a bitmap in both branches, which the Bitmap cast at the
				// end relies on.
				m_collapseExpand.Image = Resources.Manager.GetIcon("Up.ico").ToBitmap();
			}
			else
			{
				// Collapsing resets the hidden criteria, so filters the user can no longer see are
				// never applied.
				ResetFileNameFilter();

				ResetActivity();
				ResetKeywords();
				ResetDateRange();
				ResetDateType();

				// The collapsed size is applied after the resets.
				this.Size = CollapsedSize;
				m_collapseExpand.Text = Resources.Manager.GetString("ShowAdvancedCriteria");
				m_collapseExpand.Image = Resources.Manager.GetIcon("Down.ico").ToBitmap();
			}

			((Bitmap) m_collapseExpand.Image).MakeTransparent(SystemColors.Control);
		}


		/// <summary>
		/// Handles the cancel search signal.
		/// </summary>
		private void OnCancelClick(object sender, EventArgs e)
		{
			if (IsRunning)
			{
				// Stops the current controller, so results gathered so far stay in it.
				m_search.Execution.Stop();
			}

			if (this.CancelHandler != null)
			{
				// Raised even when nothing was running, so the owner can close the panel.
				CancelHandler(this, e);
			}
		}


		/// <summary>
		/// Handles the ready to search state.
		/// </summary>
		private void OnReadyState()
		{
			// 0 must lie within the bar's range, or setting Value throws.
			m_progressBar.Value = 0;
			m_startStop.Text = Resources.Manager.GetString("Start");
			m_startStop.Image = Resources.Manager.GetIcon("Start.ico").ToBitmap();
			m_statusBar.Panels[0].Text =  Resources.Manager.GetString("StateReady");

			if (m_searchedAtLeastOnce)
			{
				// After the first start, the button reads Close instead of Cancel.
				m_cancel.Text = Resources.Manager.GetString("Close");
			}
			else
			{
				m_cancel.Text = Resources.Manager.GetString("Cancel");
			}

			// On Win9x the buttons are disabled during a search, and this re-enables them.
			if(Calbelia.Core.Environment.Win9x)
			{
				// These are the buttons that OnSearchingState disabled.
				m_startStop.Enabled = true;
				m_cancel.Enabled = true;
			}
		}


		/// <summary>
		/// Handles the searching state.
		/// </summary>
		private void OnSearchingState()
		{
			// Panel 0 shows the searching state on every platform.
			m_statusBar.Panels[0].Text =  Resources.Manager.GetString("StateSearching");

			// On Win9x the start button never becomes a stop button; both buttons stay disabled
			// until the ready state.
			if(!Calbelia.Core.Environment.Win9x)
			{
				m_startStop.Text = Resources.Manager.GetString("Stop");
				m_startStop.Image = Resources.Manager.GetIcon("Stop.ico").ToBitmap();
				m_cancel.Text =  Resources.Manager.GetString("Cancel");
			}
			else
			{
				m_startStop.Enabled = false;
				m_cancel.Enabled = false;
			}
		}


		/// <summary>
		/// Handles the DateRange changes.
		/// </summary>
		private void OnDateRangeChanged()
		{
			// Only ranges that need a reference date show the date picker; Any, Today and
			// Yesterday hide it.
			switch((DateCriterion.DateRangeType) m_dateRangeHelper.GetSelectedValue())
			{
				// Each value in DATE_RANGES has a case. Any other value leaves the picker as it
				// was.
				case DateCriterion.DateRangeType.Any :
					m_date.Enabled = false;
					m_date.Visible = false;
					break;

				case DateCriterion.DateRangeType.Today :
					m_date.Enabled = false;
					m_date.Visible = false;
					break;

				case DateCriterion.DateRangeType.Yesterday:
					m_date.Enabled = false;
					m_date.Visible = false;
					break;

				case DateCriterion.DateRangeType.Exactly :
				case DateCriterion.DateRangeType.Before :
				case DateCriterion.DateRangeType.After :
				case DateCriterion.DateRangeType.WithinTwoDays :
				case DateCriterion.DateRangeType.WithinTwoWeeks :
				case DateCriterion.DateRangeType.WithinTwoMonths :
					m_date.Enabled = true;
					m_date.Visible = true;
					break;
			}
		}

		/// <summary>
		/// Updates the last entered combobox item list.
		/// </summary>
		/// <param name="comboBox">The combobox one want to update</param>
		/// <param name="itemMaxNb">The maximum number of items the combobox should contains</param>
		/// <returns>true if the comboBox item list has been modified, else false</returns>
		private bool UpdateLastEnteredTextList(ComboBox comboBox, int itemMaxNb)
		{
			// The result tells OnStartStopClick whether the memento must be saved.
			bool modified = false;

			// Empty text leaves the list untouched and returns false.
			string selectedcomboBoxItem = comboBox.Text;
			// Update the filter combo item list
			if (comboBox.Text != String.Empty )
			{
				// A new entry goes to the front and the list is trimmed from the end. With the
				// limit at 5 and 5 items present, a sixth text is inserted and the oldest is
				// dropped.
				if(!comboBox.Items.Contains(comboBox.Text))
				{
					// Contains uses item equality, so a text differing only in case counts as new
					// and is inserted.
					comboBox.Items.Insert(0, comboBox.Text);
					while (comboBox.Items.Count > itemMaxNb)
					{
						// Entries are removed from the end, which holds the oldest text.
						comboBox.Items.RemoveAt (comboBox.Items.Count - 1);
					}
					modified = true;
				}
				else if (comboBox.Items.IndexOf(selectedcomboBoxItem) > 0)
				{
					// An item at index 0 fails the > 0 test and returns false, so a repeated
					// search with the latest text saves nothing.
					comboBox.Items.Remove(selectedcomboBoxItem);
					comboBox.Items.Insert(0, selectedcomboBoxItem);
					// The text is written back because removing the item can clear the edit text.
					comboBox.Text = selectedcomboBoxItem;
					modified = true;
				}
			}

			return modified;
		}


		/// <summary>
		/// Checks wether or not the file name pattern is a valid .pen pattern.
		/// </summary>
		/// <param name="original">the original file name pattern</param>
		/// <returns>the file name pattern</returns>
		private string MakeValidFileNamePattern(string original)
		{
			string result = original;

			// The extension check is case-sensitive first. For example, notes.PEN becomes
			// notes.pen, notes becomes notes.pen, and a.txt becomes a.txt.pen. Empty input becomes
			// the default pattern.
			if (Path.GetExtension(original) != ".pen")
			{
				// notes.PEN becomes notes.pen. GetFileNameWithoutExtension also drops any
				// directory part of the text.
				if (String.Compare(Path.GetExtension(original), ".pen", true) == 0) 
				{
					result = Path.GetFileNameWithoutExtension(original) + ".pen";
				}
				else if (original.Length > 0 )
				{
					// GetExtension of *.* is .*, so that pattern becomes *.*.pen.
					result = original + ".pen";
				}
				else
				{
					// nothing specified, actually equal to default filter.
					result = Visitor.DefaultNamePattern;
				}
			}

			// A text already ending in .pen is returned unchanged.
			return result;
		}


		/// <summary>
		/// Creates a memento.
		/// </summary>
		/// <returns>the new memento</returns>
		private Memento CreateMemento()
		{
			// The memento records the histories and the expanded state, not the criteria.
			Memento memento = new Memento();
			memento.LastSearchedFileNamePatterns = this.LastSearchedFileNamePatterns;
			memento.LastSearchedTexts = this.LastSearchedTexts;
			memento.IsExpanded = this.IsExpanded;

			return memento;
		}


		/// <summary>
		/// Sets the memento values.
		/// </summary>
		/// <param name="memento">the memento</param>
		public void SetMemento(Memento memento)
		{
			// IsExpanded is set after the lists, so a collapse triggered here does not affect the
			// restored histories.
			this.LastSearchedTexts = memento.LastSearchedTexts;
			this.LastSearchedFileNamePatterns = memento.LastSearchedFileNamePatterns;
			// If the stored value equals the current one, no handler fires and the criteria keep
			// the defaults set by OnLoad.
			this.IsExpanded = memento.IsExpanded;
		}


		/// <summary>
		/// Handles the file name pattern field validation.
		/// </summary>
		/// <param name="sender">the event emitter</param>
		/// <param name="e">the event data</param>
		private void OnFileNamePatternValidated(object sender, EventArgs e)
		{
			// Runs when the field is left after validation. OnEnterKeyUp relies on this by moving
			// focus to the start button before configuring.
			m_fileNamePattern.Text = MakeValidFileNamePattern(m_fileNamePattern.Text);
		}

		#endregion

	}
}
