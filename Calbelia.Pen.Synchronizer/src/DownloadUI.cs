/*
 * Runs a Windows Forms dialog that starts a pen download, takes or remembers the pen's password,
 * and sets whether the pen is cleared and whether download runs automatically. The constructor
 * builds the controls, subscribes to synchronization and pen events through EventReceiver, then
 * loads the pen's settings with InitData. Starting a download writes the settings back,
 * authenticates and hands the synchronization to DownloadController. Progress events then drive
 * one progress bar in phases: open service items, then local copy in the first half, then page
 * creation in the second half. The fields m_isInfoMode, m_isEditMode and m_isModified are shared
 * by the password property setters and the text box handlers, and let them tell hint or
 * placeholder text apart from a typed password.
 */
#region Using

using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Resources;
using System.Runtime.Remoting;
using System.Text;
using System.Windows.Forms;

using Calbelia.Pen.Device;
using Calbelia.Pen.Utilities.UI;
using Calbelia.Pen.Utilities.UI.ArtWork;
using Calbelia.Resources;
using Calbelia.Runtime.Remoting;

#endregion Using

namespace Calbelia.Pen.Synchronizer
{
	internal partial class DownloadUI : IoDialog
	{
		/// <summary>
		/// Splits the progress bar into a copy half and a page half. OnSynchLocalCopyStarted
		/// multiplies by it, and OnSynchNotifyApplicationStarted and OnSynchOnePageCreated divide
		/// by it.
		/// </summary>
		private const int MaximumProgressionFactor = 2;

		#region Member
		private System.Windows.Forms.Panel m_panelHeading;
		private System.Windows.Forms.Label m_labelSubtitle;
		private System.Windows.Forms.Label m_labelTitle;
		private System.Windows.Forms.PictureBox m_pictureboxLogo;
		private System.Windows.Forms.GroupBox m_headerDivider;
		private System.Windows.Forms.Panel m_panelContent;
		private System.Windows.Forms.CheckBox m_checkBoxAutoDownload;
		private System.Windows.Forms.ErrorProvider m_errorProvider;
		private System.Windows.Forms.ToolTip m_toolTip;
		private System.Windows.Forms.GroupBox m_groupBoxPassword;
		private System.Windows.Forms.LinkLabel m_linkLabelPassword;
		private System.Windows.Forms.CheckBox m_checkRememberPassword;
		private System.Windows.Forms.TextBox m_textBoxPassword;
		private System.Windows.Forms.CheckBox m_checkBoxClearPen;
		private System.Windows.Forms.ProgressBar m_progressBarTransaction;
		private System.Windows.Forms.LinkLabel m_linkLabelOutboxItems;
		private System.Windows.Forms.Button m_buttonStart;

		/// <summary>
		/// Set from the constructor's deviceSynch argument and set to null by Dispose(true); the
		/// Pen property reads through it.
		/// </summary>
		private ISynchronization m_synch = null;

		/// <summary>
		/// Created on first use by ShowTransactionLog and created again after it has been disposed.
		/// </summary>
		private Calbelia.Pen.Device.TransactionLog m_transactionLog = null;
		/// <summary>
		/// Set by OnSynchLocalCopyStarted and read by OnSynchUploading; no member of this class
		/// sets it back to false.
		/// </summary>
		private bool m_localCopyStarted = false;
		/// <summary>
		/// Filled through HashPassword from pen.RememberedPassword; the RememberPassword setter
		/// reads its first element.
		/// </summary>
		private int[] m_hashPassword = null;
		/// <summary>
		/// True while the password box shows the italic hint; OnPasswordEnter and OnPasswordLeave
		/// switch on it.
		/// </summary>
		private bool m_isInfoMode = false;
		/// <summary>
		/// While true, OnPasswordTextChanged and OnPasswordValidated treat text changes as user
		/// input.
		/// </summary>
		private bool m_isEditMode = false;
		/// <summary>
		/// Set only by OnPasswordTextChanged and never cleared in this class. Once true,
		/// Authenticate uses the typed text and the update methods store it as the remembered
		/// password.
		/// </summary>
		private bool m_isModified = false;
		/// <summary>
		/// Written by the RememberPassword setter only; the getter reads the checkbox instead.
		/// </summary>
		private bool m_isRemember = false;
		private bool m_isProcessing = false;
		/// <summary>
		/// Mirrors the last PasswordEnabled value so the RememberPassword setter can decide whether
		/// to show the hint.
		/// </summary>
		private bool m_isEnabled = false;
		private System.Windows.Forms.GroupBox m_groupboxOwnerInfo;
		private System.Windows.Forms.LinkLabel m_linkLabelInfo;
		private System.Windows.Forms.TextBox m_textBoxOwnerInfo;
		private FramedControl m_controlArtwork;
		private System.Windows.Forms.Button m_buttonClose;
		private System.Windows.Forms.Panel panel1;
		/// <summary>
		/// True from the Start click until completion or a wrong password; Dispose skips Cancel
		/// while it is set.
		/// </summary>
		private bool m_downloading = false;

		/// <remarks>Required designer variable.</remarks>
		private System.ComponentModel.IContainer components;
		#endregion Member

		#region ctor
		/// <summary>
		/// Only synch's page event is used; deviceSynch is kept as the synchronization this dialog
		/// controls.
		/// </summary>
		public DownloadUI(Synchronization synch, ISynchronization deviceSynch)
		{
			m_synch = deviceSynch;

			//
			// Required for Windows Form Designer support
			//
            InitializeComponent();
			InitializeComponentBrand();

			// Overrides the PasswordChar that InitializeComponent loaded from resources, so the
			// box starts masked.
			m_textBoxPassword.PasswordChar = 'l';

			// Page events fill the second half of the bar through OnSynchOnePageCreated.
			synch.OnePageCreated += new Synchronization.PageHandler(OnSynchOnePageCreated);

			// Any exception from subscribing or from InitData is swallowed, so the dialog can
			// still open with the designer's default control states.
			try
			{
				// Subscribe calls back into OnSynchSubscribe and OnPenSubscribe, which register
				// the individual event handlers.
				EventReceiver.Get(m_synch).Subscribe(new System.EventHandler(OnSynchSubscribe), true);
				EventReceiver.Get(m_synch.Pen).Subscribe(new System.EventHandler(OnPenSubscribe), true);

				// Runs after subscribing, so a pen change that arrives during setup still reaches
				// the dialog.
				InitData(m_synch.Pen);
			}
			catch 
			{
			}
		}
		#endregion ctor

		#region Dispose
		/// <summary>Clean up any resources being used.</summary>
		protected override void Dispose(bool disposing)
		{
			// A synchronization is cancelled only when no download is running, so closing the
			// dialog does not abort a transfer that has already started.
			if (!m_downloading && m_synch != null)
			{
				m_synch.Cancel();
			}

			// Child components are released only on an explicit Dispose, not when called from a
			// finalizer.
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}

				// After this, the Pen property and any handler that reads m_synch throw
				// NullReferenceException.
				m_synch = null;
			}

			// remove us from events, it also disposes
			EventReceiver.Close(this);

			// Runs after EventReceiver.Close(this), so no subscribed handler runs against a
			// half-disposed form.
			base.Dispose(disposing);
		}
		#endregion Dispose

		#region Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(DownloadUI));
			this.m_panelHeading = new System.Windows.Forms.Panel();
			this.m_labelSubtitle = new System.Windows.Forms.Label();
			this.m_labelTitle = new System.Windows.Forms.Label();
			this.m_pictureboxLogo = new System.Windows.Forms.PictureBox();
			this.m_headerDivider = new System.Windows.Forms.GroupBox();
			this.m_panelContent = new System.Windows.Forms.Panel();
			this.panel1 = new System.Windows.Forms.Panel();
			this.m_checkBoxAutoDownload = new System.Windows.Forms.CheckBox();
			this.m_controlArtwork = new Calbelia.Pen.Utilities.UI.ArtWork.FramedControl();
			this.m_groupBoxPassword = new System.Windows.Forms.GroupBox();
			this.m_linkLabelPassword = new System.Windows.Forms.LinkLabel();
			this.m_checkRememberPassword = new System.Windows.Forms.CheckBox();
			this.m_textBoxPassword = new System.Windows.Forms.TextBox();
			this.m_checkBoxClearPen = new System.Windows.Forms.CheckBox();
			this.m_progressBarTransaction = new System.Windows.Forms.ProgressBar();
			this.m_linkLabelOutboxItems = new System.Windows.Forms.LinkLabel();
			this.m_groupboxOwnerInfo = new System.Windows.Forms.GroupBox();
			this.m_linkLabelInfo = new System.Windows.Forms.LinkLabel();
			this.m_textBoxOwnerInfo = new System.Windows.Forms.TextBox();
			this.m_buttonStart = new System.Windows.Forms.Button();
			this.m_buttonClose = new System.Windows.Forms.Button();
			this.m_errorProvider = new System.Windows.Forms.ErrorProvider();
			this.m_toolTip = new System.Windows.Forms.ToolTip(this.components);
			this.m_panelHeading.SuspendLayout();
			this.m_panelContent.SuspendLayout();
			this.panel1.SuspendLayout();
			this.m_controlArtwork.SuspendLayout();
			this.m_groupBoxPassword.SuspendLayout();
			this.m_groupboxOwnerInfo.SuspendLayout();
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
			this.m_panelHeading.Controls.Add(this.m_labelSubtitle);
			this.m_panelHeading.Controls.Add(this.m_labelTitle);
			this.m_panelHeading.Controls.Add(this.m_pictureboxLogo);
			this.m_panelHeading.Controls.Add(this.m_headerDivider);
			this.m_panelHeading.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_panelHeading.Dock")));
			this.m_panelHeading.Enabled = ((bool)(resources.GetObject("m_panelHeading.Enabled")));
			this.m_errorProvider.SetError(this.m_panelHeading, resources.GetString("m_panelHeading.Error"));
			this.m_panelHeading.Font = ((System.Drawing.Font)(resources.GetObject("m_panelHeading.Font")));
			this.m_errorProvider.SetIconAlignment(this.m_panelHeading, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("m_panelHeading.IconAlignment"))));
			this.m_errorProvider.SetIconPadding(this.m_panelHeading, ((int)(resources.GetObject("m_panelHeading.IconPadding"))));
			this.m_panelHeading.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_panelHeading.ImeMode")));
			this.m_panelHeading.Location = ((System.Drawing.Point)(resources.GetObject("m_panelHeading.Location")));
			this.m_panelHeading.Name = "m_panelHeading";
			this.m_panelHeading.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_panelHeading.RightToLeft")));
			this.m_panelHeading.Size = ((System.Drawing.Size)(resources.GetObject("m_panelHeading.Size")));
			this.m_panelHeading.TabIndex = ((int)(resources.GetObject("m_panelHeading.TabIndex")));
			this.m_panelHeading.Text = resources.GetString("m_panelHeading.Text");
			this.m_toolTip.SetToolTip(this.m_panelHeading, resources.GetString("m_panelHeading.ToolTip"));
			this.m_panelHeading.Visible = ((bool)(resources.GetObject("m_panelHeading.Visible")));
			// 
			// m_labelSubtitle
			// 
			this.m_labelSubtitle.AccessibleDescription = resources.GetString("m_labelSubtitle.AccessibleDescription");
			this.m_labelSubtitle.AccessibleName = resources.GetString("m_labelSubtitle.AccessibleName");
			this.m_labelSubtitle.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_labelSubtitle.Anchor")));
			this.m_labelSubtitle.AutoSize = ((bool)(resources.GetObject("m_labelSubtitle.AutoSize")));
			this.m_labelSubtitle.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_labelSubtitle.Dock")));
			this.m_labelSubtitle.Enabled = ((bool)(resources.GetObject("m_labelSubtitle.Enabled")));
			this.m_errorProvider.SetError(this.m_labelSubtitle, resources.GetString("m_labelSubtitle.Error"));
			this.m_labelSubtitle.Font = ((System.Drawing.Font)(resources.GetObject("m_labelSubtitle.Font")));
			this.m_labelSubtitle.ForeColor = System.Drawing.Color.Black;
			this.m_errorProvider.SetIconAlignment(this.m_labelSubtitle, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("m_labelSubtitle.IconAlignment"))));
			this.m_errorProvider.SetIconPadding(this.m_labelSubtitle, ((int)(resources.GetObject("m_labelSubtitle.IconPadding"))));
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
			this.m_toolTip.SetToolTip(this.m_labelSubtitle, resources.GetString("m_labelSubtitle.ToolTip"));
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
			this.m_errorProvider.SetError(this.m_labelTitle, resources.GetString("m_labelTitle.Error"));
			this.m_labelTitle.Font = ((System.Drawing.Font)(resources.GetObject("m_labelTitle.Font")));
			this.m_labelTitle.ForeColor = System.Drawing.Color.Black;
			this.m_errorProvider.SetIconAlignment(this.m_labelTitle, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("m_labelTitle.IconAlignment"))));
			this.m_errorProvider.SetIconPadding(this.m_labelTitle, ((int)(resources.GetObject("m_labelTitle.IconPadding"))));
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
			this.m_toolTip.SetToolTip(this.m_labelTitle, resources.GetString("m_labelTitle.ToolTip"));
			this.m_labelTitle.Visible = ((bool)(resources.GetObject("m_labelTitle.Visible")));
			// 
			// m_pictureboxLogo
			// 
			this.m_pictureboxLogo.AccessibleDescription = resources.GetString("m_pictureboxLogo.AccessibleDescription");
			this.m_pictureboxLogo.AccessibleName = resources.GetString("m_pictureboxLogo.AccessibleName");
			this.m_pictureboxLogo.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_pictureboxLogo.Anchor")));
			this.m_pictureboxLogo.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_pictureboxLogo.BackgroundImage")));
			this.m_pictureboxLogo.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_pictureboxLogo.Dock")));
			this.m_pictureboxLogo.Enabled = ((bool)(resources.GetObject("m_pictureboxLogo.Enabled")));
			this.m_errorProvider.SetError(this.m_pictureboxLogo, resources.GetString("m_pictureboxLogo.Error"));
			this.m_pictureboxLogo.Font = ((System.Drawing.Font)(resources.GetObject("m_pictureboxLogo.Font")));
			this.m_errorProvider.SetIconAlignment(this.m_pictureboxLogo, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("m_pictureboxLogo.IconAlignment"))));
			this.m_errorProvider.SetIconPadding(this.m_pictureboxLogo, ((int)(resources.GetObject("m_pictureboxLogo.IconPadding"))));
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
			this.m_toolTip.SetToolTip(this.m_pictureboxLogo, resources.GetString("m_pictureboxLogo.ToolTip"));
			this.m_pictureboxLogo.Visible = ((bool)(resources.GetObject("m_pictureboxLogo.Visible")));
			// 
			// m_headerDivider
			// 
			this.m_headerDivider.AccessibleDescription = resources.GetString("m_headerDivider.AccessibleDescription");
			this.m_headerDivider.AccessibleName = resources.GetString("m_headerDivider.AccessibleName");
			this.m_headerDivider.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_headerDivider.Anchor")));
			this.m_headerDivider.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_headerDivider.BackgroundImage")));
			this.m_headerDivider.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_headerDivider.Dock")));
			this.m_headerDivider.Enabled = ((bool)(resources.GetObject("m_headerDivider.Enabled")));
			this.m_errorProvider.SetError(this.m_headerDivider, resources.GetString("m_headerDivider.Error"));
			this.m_headerDivider.Font = ((System.Drawing.Font)(resources.GetObject("m_headerDivider.Font")));
			this.m_errorProvider.SetIconAlignment(this.m_headerDivider, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("m_headerDivider.IconAlignment"))));
			this.m_errorProvider.SetIconPadding(this.m_headerDivider, ((int)(resources.GetObject("m_headerDivider.IconPadding"))));
			this.m_headerDivider.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_headerDivider.ImeMode")));
			this.m_headerDivider.Location = ((System.Drawing.Point)(resources.GetObject("m_headerDivider.Location")));
			this.m_headerDivider.Name = "m_headerDivider";
			this.m_headerDivider.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_headerDivider.RightToLeft")));
			this.m_headerDivider.Size = ((System.Drawing.Size)(resources.GetObject("m_headerDivider.Size")));
			this.m_headerDivider.TabIndex = ((int)(resources.GetObject("m_headerDivider.TabIndex")));
			this.m_headerDivider.TabStop = false;
			this.m_headerDivider.Text = resources.GetString("m_headerDivider.Text");
			this.m_toolTip.SetToolTip(this.m_headerDivider, resources.GetString("m_headerDivider.ToolTip"));
			this.m_headerDivider.Visible = ((bool)(resources.GetObject("m_headerDivider.Visible")));
			// 
			// m_panelContent
			// 
			this.m_panelContent.AccessibleDescription = resources.GetString("m_panelContent.AccessibleDescription");
			this.m_panelContent.AccessibleName = resources.GetString("m_panelContent.AccessibleName");
			this.m_panelContent.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_panelContent.Anchor")));
			this.m_panelContent.AutoScroll = ((bool)(resources.GetObject("m_panelContent.AutoScroll")));
			this.m_panelContent.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("m_panelContent.AutoScrollMargin")));
			this.m_panelContent.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("m_panelContent.AutoScrollMinSize")));
			this.m_panelContent.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(143)), ((System.Byte)(174)), ((System.Byte)(204)));
			this.m_panelContent.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_panelContent.BackgroundImage")));
			this.m_panelContent.Controls.Add(this.panel1);
			this.m_panelContent.Controls.Add(this.m_controlArtwork);
			this.m_panelContent.Controls.Add(this.m_buttonStart);
			this.m_panelContent.Controls.Add(this.m_buttonClose);
			this.m_panelContent.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_panelContent.Dock")));
			this.m_panelContent.DockPadding.Left = 6;
			this.m_panelContent.DockPadding.Right = 6;
			this.m_panelContent.DockPadding.Top = 6;
			this.m_panelContent.Enabled = ((bool)(resources.GetObject("m_panelContent.Enabled")));
			this.m_errorProvider.SetError(this.m_panelContent, resources.GetString("m_panelContent.Error"));
			this.m_panelContent.Font = ((System.Drawing.Font)(resources.GetObject("m_panelContent.Font")));
			this.m_errorProvider.SetIconAlignment(this.m_panelContent, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("m_panelContent.IconAlignment"))));
			this.m_errorProvider.SetIconPadding(this.m_panelContent, ((int)(resources.GetObject("m_panelContent.IconPadding"))));
			this.m_panelContent.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_panelContent.ImeMode")));
			this.m_panelContent.Location = ((System.Drawing.Point)(resources.GetObject("m_panelContent.Location")));
			this.m_panelContent.Name = "m_panelContent";
			this.m_panelContent.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_panelContent.RightToLeft")));
			this.m_panelContent.Size = ((System.Drawing.Size)(resources.GetObject("m_panelContent.Size")));
			this.m_panelContent.TabIndex = ((int)(resources.GetObject("m_panelContent.TabIndex")));
			this.m_panelContent.Text = resources.GetString("m_panelContent.Text");
			this.m_toolTip.SetToolTip(this.m_panelContent, resources.GetString("m_panelContent.ToolTip"));
			this.m_panelContent.Visible = ((bool)(resources.GetObject("m_panelContent.Visible")));
			// 
			// panel1
			// 
			this.panel1.AccessibleDescription = resources.GetString("panel1.AccessibleDescription");
			this.panel1.AccessibleName = resources.GetString("panel1.AccessibleName");
			this.panel1.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("panel1.Anchor")));
			this.panel1.AutoScroll = ((bool)(resources.GetObject("panel1.AutoScroll")));
			this.panel1.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("panel1.AutoScrollMargin")));
			this.panel1.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("panel1.AutoScrollMinSize")));
			this.panel1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("panel1.BackgroundImage")));
			this.panel1.Controls.Add(this.m_checkBoxAutoDownload);
			this.panel1.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("panel1.Dock")));
			this.panel1.DockPadding.All = 6;
			this.panel1.Enabled = ((bool)(resources.GetObject("panel1.Enabled")));
			this.m_errorProvider.SetError(this.panel1, resources.GetString("panel1.Error"));
			this.panel1.Font = ((System.Drawing.Font)(resources.GetObject("panel1.Font")));
			this.m_errorProvider.SetIconAlignment(this.panel1, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("panel1.IconAlignment"))));
			this.m_errorProvider.SetIconPadding(this.panel1, ((int)(resources.GetObject("panel1.IconPadding"))));
			this.panel1.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("panel1.ImeMode")));
			this.panel1.Location = ((System.Drawing.Point)(resources.GetObject("panel1.Location")));
			this.panel1.Name = "panel1";
			this.panel1.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("panel1.RightToLeft")));
			this.panel1.Size = ((System.Drawing.Size)(resources.GetObject("panel1.Size")));
			this.panel1.TabIndex = ((int)(resources.GetObject("panel1.TabIndex")));
			this.panel1.Text = resources.GetString("panel1.Text");
			this.m_toolTip.SetToolTip(this.panel1, resources.GetString("panel1.ToolTip"));
			this.panel1.Visible = ((bool)(resources.GetObject("panel1.Visible")));
			// 
			// m_checkBoxAutoDownload
			// 
			this.m_checkBoxAutoDownload.AccessibleDescription = resources.GetString("m_checkBoxAutoDownload.AccessibleDescription");
			this.m_checkBoxAutoDownload.AccessibleName = resources.GetString("m_checkBoxAutoDownload.AccessibleName");
			this.m_checkBoxAutoDownload.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_checkBoxAutoDownload.Anchor")));
			this.m_checkBoxAutoDownload.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("m_checkBoxAutoDownload.Appearance")));
			this.m_checkBoxAutoDownload.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_checkBoxAutoDownload.BackgroundImage")));
			this.m_checkBoxAutoDownload.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_checkBoxAutoDownload.CheckAlign")));
			this.m_checkBoxAutoDownload.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_checkBoxAutoDownload.Dock")));
			this.m_checkBoxAutoDownload.Enabled = ((bool)(resources.GetObject("m_checkBoxAutoDownload.Enabled")));
			this.m_errorProvider.SetError(this.m_checkBoxAutoDownload, resources.GetString("m_checkBoxAutoDownload.Error"));
			this.m_checkBoxAutoDownload.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("m_checkBoxAutoDownload.FlatStyle")));
			this.m_checkBoxAutoDownload.Font = ((System.Drawing.Font)(resources.GetObject("m_checkBoxAutoDownload.Font")));
			this.m_errorProvider.SetIconAlignment(this.m_checkBoxAutoDownload, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("m_checkBoxAutoDownload.IconAlignment"))));
			this.m_errorProvider.SetIconPadding(this.m_checkBoxAutoDownload, ((int)(resources.GetObject("m_checkBoxAutoDownload.IconPadding"))));
			this.m_checkBoxAutoDownload.Image = ((System.Drawing.Image)(resources.GetObject("m_checkBoxAutoDownload.Image")));
			this.m_checkBoxAutoDownload.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_checkBoxAutoDownload.ImageAlign")));
			this.m_checkBoxAutoDownload.ImageIndex = ((int)(resources.GetObject("m_checkBoxAutoDownload.ImageIndex")));
			this.m_checkBoxAutoDownload.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_checkBoxAutoDownload.ImeMode")));
			this.m_checkBoxAutoDownload.Location = ((System.Drawing.Point)(resources.GetObject("m_checkBoxAutoDownload.Location")));
			this.m_checkBoxAutoDownload.Name = "m_checkBoxAutoDownload";
			this.m_checkBoxAutoDownload.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_checkBoxAutoDownload.RightToLeft")));
			this.m_checkBoxAutoDownload.Size = ((System.Drawing.Size)(resources.GetObject("m_checkBoxAutoDownload.Size")));
			this.m_checkBoxAutoDownload.TabIndex = ((int)(resources.GetObject("m_checkBoxAutoDownload.TabIndex")));
			this.m_checkBoxAutoDownload.Text = resources.GetString("m_checkBoxAutoDownload.Text");
			this.m_checkBoxAutoDownload.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_checkBoxAutoDownload.TextAlign")));
			this.m_toolTip.SetToolTip(this.m_checkBoxAutoDownload, resources.GetString("m_checkBoxAutoDownload.ToolTip"));
			this.m_checkBoxAutoDownload.Visible = ((bool)(resources.GetObject("m_checkBoxAutoDownload.Visible")));
			// 
			// m_controlArtwork
			// 
			this.m_controlArtwork.AccessibleDescription = resources.GetString("m_controlArtwork.AccessibleDescription");
			this.m_controlArtwork.AccessibleName = resources.GetString("m_controlArtwork.AccessibleName");
			this.m_controlArtwork.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_controlArtwork.Anchor")));
			this.m_controlArtwork.AutoScroll = ((bool)(resources.GetObject("m_controlArtwork.AutoScroll")));
			this.m_controlArtwork.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("m_controlArtwork.AutoScrollMargin")));
			this.m_controlArtwork.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("m_controlArtwork.AutoScrollMinSize")));
			this.m_controlArtwork.BackColor = System.Drawing.Color.SteelBlue;
			this.m_controlArtwork.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_controlArtwork.BackgroundImage")));
			this.m_controlArtwork.Button11Visible = false;
			this.m_controlArtwork.Button12Visible = false;
			this.m_controlArtwork.Button13Visible = false;
			this.m_controlArtwork.Button21Visible = false;
			this.m_controlArtwork.Button22Visible = false;
			this.m_controlArtwork.Controls.Add(this.m_groupBoxPassword);
			this.m_controlArtwork.Controls.Add(this.m_groupboxOwnerInfo);
			this.m_controlArtwork.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_controlArtwork.Dock")));
			this.m_controlArtwork.DockPadding.Bottom = 7;
			this.m_controlArtwork.DockPadding.Left = 7;
			this.m_controlArtwork.DockPadding.Right = 7;
			this.m_controlArtwork.DockPadding.Top = 30;
			this.m_controlArtwork.Enabled = ((bool)(resources.GetObject("m_controlArtwork.Enabled")));
			this.m_errorProvider.SetError(this.m_controlArtwork, resources.GetString("m_controlArtwork.Error"));
			this.m_controlArtwork.Font = ((System.Drawing.Font)(resources.GetObject("m_controlArtwork.Font")));
			this.m_controlArtwork.GroupButton1Visible = false;
			this.m_controlArtwork.GroupButton2Visible = false;
			this.m_controlArtwork.Icon = null;
			this.m_errorProvider.SetIconAlignment(this.m_controlArtwork, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("m_controlArtwork.IconAlignment"))));
			this.m_errorProvider.SetIconPadding(this.m_controlArtwork, ((int)(resources.GetObject("m_controlArtwork.IconPadding"))));
			this.m_controlArtwork.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_controlArtwork.ImeMode")));
			this.m_controlArtwork.Location = ((System.Drawing.Point)(resources.GetObject("m_controlArtwork.Location")));
			this.m_controlArtwork.Name = "m_controlArtwork";
			this.m_controlArtwork.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_controlArtwork.RightToLeft")));
			this.m_controlArtwork.Size = ((System.Drawing.Size)(resources.GetObject("m_controlArtwork.Size")));
			this.m_controlArtwork.TabIndex = ((int)(resources.GetObject("m_controlArtwork.TabIndex")));
			this.m_controlArtwork.Title = "";
			this.m_controlArtwork.TitleFont = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
			this.m_toolTip.SetToolTip(this.m_controlArtwork, resources.GetString("m_controlArtwork.ToolTip"));
			this.m_controlArtwork.Visible = ((bool)(resources.GetObject("m_controlArtwork.Visible")));
			// 
			// m_groupBoxPassword
			// 
			this.m_groupBoxPassword.AccessibleDescription = resources.GetString("m_groupBoxPassword.AccessibleDescription");
			this.m_groupBoxPassword.AccessibleName = resources.GetString("m_groupBoxPassword.AccessibleName");
			this.m_groupBoxPassword.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_groupBoxPassword.Anchor")));
			this.m_groupBoxPassword.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(206)), ((System.Byte)(202)), ((System.Byte)(197)));
			this.m_groupBoxPassword.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_groupBoxPassword.BackgroundImage")));
			this.m_groupBoxPassword.Controls.Add(this.m_linkLabelPassword);
			this.m_groupBoxPassword.Controls.Add(this.m_checkRememberPassword);
			this.m_groupBoxPassword.Controls.Add(this.m_textBoxPassword);
			this.m_groupBoxPassword.Controls.Add(this.m_checkBoxClearPen);
			this.m_groupBoxPassword.Controls.Add(this.m_progressBarTransaction);
			this.m_groupBoxPassword.Controls.Add(this.m_linkLabelOutboxItems);
			this.m_groupBoxPassword.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_groupBoxPassword.Dock")));
			this.m_groupBoxPassword.Enabled = ((bool)(resources.GetObject("m_groupBoxPassword.Enabled")));
			this.m_errorProvider.SetError(this.m_groupBoxPassword, resources.GetString("m_groupBoxPassword.Error"));
			this.m_groupBoxPassword.Font = ((System.Drawing.Font)(resources.GetObject("m_groupBoxPassword.Font")));
			this.m_groupBoxPassword.ForeColor = System.Drawing.SystemColors.ControlText;
			this.m_errorProvider.SetIconAlignment(this.m_groupBoxPassword, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("m_groupBoxPassword.IconAlignment"))));
			this.m_errorProvider.SetIconPadding(this.m_groupBoxPassword, ((int)(resources.GetObject("m_groupBoxPassword.IconPadding"))));
			this.m_groupBoxPassword.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_groupBoxPassword.ImeMode")));
			this.m_groupBoxPassword.Location = ((System.Drawing.Point)(resources.GetObject("m_groupBoxPassword.Location")));
			this.m_groupBoxPassword.Name = "m_groupBoxPassword";
			this.m_groupBoxPassword.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_groupBoxPassword.RightToLeft")));
			this.m_groupBoxPassword.Size = ((System.Drawing.Size)(resources.GetObject("m_groupBoxPassword.Size")));
			this.m_groupBoxPassword.TabIndex = ((int)(resources.GetObject("m_groupBoxPassword.TabIndex")));
			this.m_groupBoxPassword.TabStop = false;
			this.m_groupBoxPassword.Text = resources.GetString("m_groupBoxPassword.Text");
			this.m_toolTip.SetToolTip(this.m_groupBoxPassword, resources.GetString("m_groupBoxPassword.ToolTip"));
			this.m_groupBoxPassword.Visible = ((bool)(resources.GetObject("m_groupBoxPassword.Visible")));
			// 
			// m_linkLabelPassword
			// 
			this.m_linkLabelPassword.AccessibleDescription = resources.GetString("m_linkLabelPassword.AccessibleDescription");
			this.m_linkLabelPassword.AccessibleName = resources.GetString("m_linkLabelPassword.AccessibleName");
			this.m_linkLabelPassword.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_linkLabelPassword.Anchor")));
			this.m_linkLabelPassword.AutoSize = ((bool)(resources.GetObject("m_linkLabelPassword.AutoSize")));
			this.m_linkLabelPassword.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_linkLabelPassword.Dock")));
			this.m_linkLabelPassword.Enabled = ((bool)(resources.GetObject("m_linkLabelPassword.Enabled")));
			this.m_errorProvider.SetError(this.m_linkLabelPassword, resources.GetString("m_linkLabelPassword.Error"));
			this.m_linkLabelPassword.Font = ((System.Drawing.Font)(resources.GetObject("m_linkLabelPassword.Font")));
			this.m_errorProvider.SetIconAlignment(this.m_linkLabelPassword, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("m_linkLabelPassword.IconAlignment"))));
			this.m_errorProvider.SetIconPadding(this.m_linkLabelPassword, ((int)(resources.GetObject("m_linkLabelPassword.IconPadding"))));
			this.m_linkLabelPassword.Image = ((System.Drawing.Image)(resources.GetObject("m_linkLabelPassword.Image")));
			this.m_linkLabelPassword.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_linkLabelPassword.ImageAlign")));
			this.m_linkLabelPassword.ImageIndex = ((int)(resources.GetObject("m_linkLabelPassword.ImageIndex")));
			this.m_linkLabelPassword.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_linkLabelPassword.ImeMode")));
			this.m_linkLabelPassword.LinkArea = ((System.Windows.Forms.LinkArea)(resources.GetObject("m_linkLabelPassword.LinkArea")));
			this.m_linkLabelPassword.LinkColor = System.Drawing.Color.Blue;
			this.m_linkLabelPassword.Location = ((System.Drawing.Point)(resources.GetObject("m_linkLabelPassword.Location")));
			this.m_linkLabelPassword.Name = "m_linkLabelPassword";
			this.m_linkLabelPassword.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_linkLabelPassword.RightToLeft")));
			this.m_linkLabelPassword.Size = ((System.Drawing.Size)(resources.GetObject("m_linkLabelPassword.Size")));
			this.m_linkLabelPassword.TabIndex = ((int)(resources.GetObject("m_linkLabelPassword.TabIndex")));
			this.m_linkLabelPassword.TabStop = true;
			this.m_linkLabelPassword.Text = resources.GetString("m_linkLabelPassword.Text");
			this.m_linkLabelPassword.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_linkLabelPassword.TextAlign")));
			this.m_toolTip.SetToolTip(this.m_linkLabelPassword, resources.GetString("m_linkLabelPassword.ToolTip"));
			this.m_linkLabelPassword.Visible = ((bool)(resources.GetObject("m_linkLabelPassword.Visible")));
			this.m_linkLabelPassword.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.OnPasswordLinkClicked);
			// 
			// m_checkRememberPassword
			// 
			this.m_checkRememberPassword.AccessibleDescription = resources.GetString("m_checkRememberPassword.AccessibleDescription");
			this.m_checkRememberPassword.AccessibleName = resources.GetString("m_checkRememberPassword.AccessibleName");
			this.m_checkRememberPassword.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_checkRememberPassword.Anchor")));
			this.m_checkRememberPassword.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("m_checkRememberPassword.Appearance")));
			this.m_checkRememberPassword.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_checkRememberPassword.BackgroundImage")));
			this.m_checkRememberPassword.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_checkRememberPassword.CheckAlign")));
			this.m_checkRememberPassword.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_checkRememberPassword.Dock")));
			this.m_checkRememberPassword.Enabled = ((bool)(resources.GetObject("m_checkRememberPassword.Enabled")));
			this.m_errorProvider.SetError(this.m_checkRememberPassword, resources.GetString("m_checkRememberPassword.Error"));
			this.m_checkRememberPassword.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("m_checkRememberPassword.FlatStyle")));
			this.m_checkRememberPassword.Font = ((System.Drawing.Font)(resources.GetObject("m_checkRememberPassword.Font")));
			this.m_errorProvider.SetIconAlignment(this.m_checkRememberPassword, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("m_checkRememberPassword.IconAlignment"))));
			this.m_errorProvider.SetIconPadding(this.m_checkRememberPassword, ((int)(resources.GetObject("m_checkRememberPassword.IconPadding"))));
			this.m_checkRememberPassword.Image = ((System.Drawing.Image)(resources.GetObject("m_checkRememberPassword.Image")));
			this.m_checkRememberPassword.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_checkRememberPassword.ImageAlign")));
			this.m_checkRememberPassword.ImageIndex = ((int)(resources.GetObject("m_checkRememberPassword.ImageIndex")));
			this.m_checkRememberPassword.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_checkRememberPassword.ImeMode")));
			this.m_checkRememberPassword.Location = ((System.Drawing.Point)(resources.GetObject("m_checkRememberPassword.Location")));
			this.m_checkRememberPassword.Name = "m_checkRememberPassword";
			this.m_checkRememberPassword.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_checkRememberPassword.RightToLeft")));
			this.m_checkRememberPassword.Size = ((System.Drawing.Size)(resources.GetObject("m_checkRememberPassword.Size")));
			this.m_checkRememberPassword.TabIndex = ((int)(resources.GetObject("m_checkRememberPassword.TabIndex")));
			this.m_checkRememberPassword.Text = resources.GetString("m_checkRememberPassword.Text");
			this.m_checkRememberPassword.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_checkRememberPassword.TextAlign")));
			this.m_toolTip.SetToolTip(this.m_checkRememberPassword, resources.GetString("m_checkRememberPassword.ToolTip"));
			this.m_checkRememberPassword.Visible = ((bool)(resources.GetObject("m_checkRememberPassword.Visible")));
			this.m_checkRememberPassword.CheckedChanged += new System.EventHandler(this.OnRememberPasswordChanged);
			// 
			// m_textBoxPassword
			// 
			this.m_textBoxPassword.AccessibleDescription = resources.GetString("m_textBoxPassword.AccessibleDescription");
			this.m_textBoxPassword.AccessibleName = resources.GetString("m_textBoxPassword.AccessibleName");
			this.m_textBoxPassword.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_textBoxPassword.Anchor")));
			this.m_textBoxPassword.AutoSize = ((bool)(resources.GetObject("m_textBoxPassword.AutoSize")));
			this.m_textBoxPassword.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_textBoxPassword.BackgroundImage")));
			this.m_textBoxPassword.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_textBoxPassword.Dock")));
			this.m_textBoxPassword.Enabled = ((bool)(resources.GetObject("m_textBoxPassword.Enabled")));
			this.m_errorProvider.SetError(this.m_textBoxPassword, resources.GetString("m_textBoxPassword.Error"));
			this.m_textBoxPassword.Font = ((System.Drawing.Font)(resources.GetObject("m_textBoxPassword.Font")));
			this.m_errorProvider.SetIconAlignment(this.m_textBoxPassword, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("m_textBoxPassword.IconAlignment"))));
			this.m_errorProvider.SetIconPadding(this.m_textBoxPassword, ((int)(resources.GetObject("m_textBoxPassword.IconPadding"))));
			this.m_textBoxPassword.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_textBoxPassword.ImeMode")));
			this.m_textBoxPassword.Location = ((System.Drawing.Point)(resources.GetObject("m_textBoxPassword.Location")));
			this.m_textBoxPassword.MaxLength = ((int)(resources.GetObject("m_textBoxPassword.MaxLength")));
			this.m_textBoxPassword.Multiline = ((bool)(resources.GetObject("m_textBoxPassword.Multiline")));
			this.m_textBoxPassword.Name = "m_textBoxPassword";
			this.m_textBoxPassword.PasswordChar = ((char)(resources.GetObject("m_textBoxPassword.PasswordChar")));
			this.m_textBoxPassword.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_textBoxPassword.RightToLeft")));
			this.m_textBoxPassword.ScrollBars = ((System.Windows.Forms.ScrollBars)(resources.GetObject("m_textBoxPassword.ScrollBars")));
			this.m_textBoxPassword.Size = ((System.Drawing.Size)(resources.GetObject("m_textBoxPassword.Size")));
			this.m_textBoxPassword.TabIndex = ((int)(resources.GetObject("m_textBoxPassword.TabIndex")));
			this.m_textBoxPassword.Text = resources.GetString("m_textBoxPassword.Text");
			this.m_textBoxPassword.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("m_textBoxPassword.TextAlign")));
			this.m_toolTip.SetToolTip(this.m_textBoxPassword, resources.GetString("m_textBoxPassword.ToolTip"));
			this.m_textBoxPassword.Visible = ((bool)(resources.GetObject("m_textBoxPassword.Visible")));
			this.m_textBoxPassword.WordWrap = ((bool)(resources.GetObject("m_textBoxPassword.WordWrap")));
			this.m_textBoxPassword.Validated += new System.EventHandler(this.OnPasswordValidated);
			this.m_textBoxPassword.TextChanged += new System.EventHandler(this.OnPasswordTextChanged);
			this.m_textBoxPassword.Leave += new System.EventHandler(this.OnPasswordLeave);
			this.m_textBoxPassword.Enter += new System.EventHandler(this.OnPasswordEnter);
			// 
			// m_checkBoxClearPen
			// 
			this.m_checkBoxClearPen.AccessibleDescription = resources.GetString("m_checkBoxClearPen.AccessibleDescription");
			this.m_checkBoxClearPen.AccessibleName = resources.GetString("m_checkBoxClearPen.AccessibleName");
			this.m_checkBoxClearPen.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_checkBoxClearPen.Anchor")));
			this.m_checkBoxClearPen.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("m_checkBoxClearPen.Appearance")));
			this.m_checkBoxClearPen.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_checkBoxClearPen.BackgroundImage")));
			this.m_checkBoxClearPen.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_checkBoxClearPen.CheckAlign")));
			this.m_checkBoxClearPen.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_checkBoxClearPen.Dock")));
			this.m_checkBoxClearPen.Enabled = ((bool)(resources.GetObject("m_checkBoxClearPen.Enabled")));
			this.m_errorProvider.SetError(this.m_checkBoxClearPen, resources.GetString("m_checkBoxClearPen.Error"));
			this.m_checkBoxClearPen.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("m_checkBoxClearPen.FlatStyle")));
			this.m_checkBoxClearPen.Font = ((System.Drawing.Font)(resources.GetObject("m_checkBoxClearPen.Font")));
			this.m_errorProvider.SetIconAlignment(this.m_checkBoxClearPen, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("m_checkBoxClearPen.IconAlignment"))));
			this.m_errorProvider.SetIconPadding(this.m_checkBoxClearPen, ((int)(resources.GetObject("m_checkBoxClearPen.IconPadding"))));
			this.m_checkBoxClearPen.Image = ((System.Drawing.Image)(resources.GetObject("m_checkBoxClearPen.Image")));
			this.m_checkBoxClearPen.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_checkBoxClearPen.ImageAlign")));
			this.m_checkBoxClearPen.ImageIndex = ((int)(resources.GetObject("m_checkBoxClearPen.ImageIndex")));
			this.m_checkBoxClearPen.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_checkBoxClearPen.ImeMode")));
			this.m_checkBoxClearPen.Location = ((System.Drawing.Point)(resources.GetObject("m_checkBoxClearPen.Location")));
			this.m_checkBoxClearPen.Name = "m_checkBoxClearPen";
			this.m_checkBoxClearPen.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_checkBoxClearPen.RightToLeft")));
			this.m_checkBoxClearPen.Size = ((System.Drawing.Size)(resources.GetObject("m_checkBoxClearPen.Size")));
			this.m_checkBoxClearPen.TabIndex = ((int)(resources.GetObject("m_checkBoxClearPen.TabIndex")));
			this.m_checkBoxClearPen.Text = resources.GetString("m_checkBoxClearPen.Text");
			this.m_checkBoxClearPen.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_checkBoxClearPen.TextAlign")));
			this.m_toolTip.SetToolTip(this.m_checkBoxClearPen, resources.GetString("m_checkBoxClearPen.ToolTip"));
			this.m_checkBoxClearPen.Visible = ((bool)(resources.GetObject("m_checkBoxClearPen.Visible")));
			// 
			// m_progressBarTransaction
			// 
			this.m_progressBarTransaction.AccessibleDescription = resources.GetString("m_progressBarTransaction.AccessibleDescription");
			this.m_progressBarTransaction.AccessibleName = resources.GetString("m_progressBarTransaction.AccessibleName");
			this.m_progressBarTransaction.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_progressBarTransaction.Anchor")));
			this.m_progressBarTransaction.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_progressBarTransaction.BackgroundImage")));
			this.m_progressBarTransaction.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_progressBarTransaction.Dock")));
			this.m_progressBarTransaction.Enabled = ((bool)(resources.GetObject("m_progressBarTransaction.Enabled")));
			this.m_errorProvider.SetError(this.m_progressBarTransaction, resources.GetString("m_progressBarTransaction.Error"));
			this.m_progressBarTransaction.Font = ((System.Drawing.Font)(resources.GetObject("m_progressBarTransaction.Font")));
			this.m_errorProvider.SetIconAlignment(this.m_progressBarTransaction, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("m_progressBarTransaction.IconAlignment"))));
			this.m_errorProvider.SetIconPadding(this.m_progressBarTransaction, ((int)(resources.GetObject("m_progressBarTransaction.IconPadding"))));
			this.m_progressBarTransaction.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_progressBarTransaction.ImeMode")));
			this.m_progressBarTransaction.Location = ((System.Drawing.Point)(resources.GetObject("m_progressBarTransaction.Location")));
			this.m_progressBarTransaction.Name = "m_progressBarTransaction";
			this.m_progressBarTransaction.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_progressBarTransaction.RightToLeft")));
			this.m_progressBarTransaction.Size = ((System.Drawing.Size)(resources.GetObject("m_progressBarTransaction.Size")));
			this.m_progressBarTransaction.TabIndex = ((int)(resources.GetObject("m_progressBarTransaction.TabIndex")));
			this.m_progressBarTransaction.Text = resources.GetString("m_progressBarTransaction.Text");
			this.m_toolTip.SetToolTip(this.m_progressBarTransaction, resources.GetString("m_progressBarTransaction.ToolTip"));
			this.m_progressBarTransaction.Visible = ((bool)(resources.GetObject("m_progressBarTransaction.Visible")));
			// 
			// m_linkLabelOutboxItems
			// 
			this.m_linkLabelOutboxItems.AccessibleDescription = resources.GetString("m_linkLabelOutboxItems.AccessibleDescription");
			this.m_linkLabelOutboxItems.AccessibleName = resources.GetString("m_linkLabelOutboxItems.AccessibleName");
			this.m_linkLabelOutboxItems.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_linkLabelOutboxItems.Anchor")));
			this.m_linkLabelOutboxItems.AutoSize = ((bool)(resources.GetObject("m_linkLabelOutboxItems.AutoSize")));
			this.m_linkLabelOutboxItems.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_linkLabelOutboxItems.Dock")));
			this.m_linkLabelOutboxItems.Enabled = ((bool)(resources.GetObject("m_linkLabelOutboxItems.Enabled")));
			this.m_errorProvider.SetError(this.m_linkLabelOutboxItems, resources.GetString("m_linkLabelOutboxItems.Error"));
			this.m_linkLabelOutboxItems.Font = ((System.Drawing.Font)(resources.GetObject("m_linkLabelOutboxItems.Font")));
			this.m_errorProvider.SetIconAlignment(this.m_linkLabelOutboxItems, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("m_linkLabelOutboxItems.IconAlignment"))));
			this.m_errorProvider.SetIconPadding(this.m_linkLabelOutboxItems, ((int)(resources.GetObject("m_linkLabelOutboxItems.IconPadding"))));
			this.m_linkLabelOutboxItems.Image = ((System.Drawing.Image)(resources.GetObject("m_linkLabelOutboxItems.Image")));
			this.m_linkLabelOutboxItems.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_linkLabelOutboxItems.ImageAlign")));
			this.m_linkLabelOutboxItems.ImageIndex = ((int)(resources.GetObject("m_linkLabelOutboxItems.ImageIndex")));
			this.m_linkLabelOutboxItems.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_linkLabelOutboxItems.ImeMode")));
			this.m_linkLabelOutboxItems.LinkArea = ((System.Windows.Forms.LinkArea)(resources.GetObject("m_linkLabelOutboxItems.LinkArea")));
			this.m_linkLabelOutboxItems.LinkColor = System.Drawing.Color.Blue;
			this.m_linkLabelOutboxItems.Location = ((System.Drawing.Point)(resources.GetObject("m_linkLabelOutboxItems.Location")));
			this.m_linkLabelOutboxItems.Name = "m_linkLabelOutboxItems";
			this.m_linkLabelOutboxItems.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_linkLabelOutboxItems.RightToLeft")));
			this.m_linkLabelOutboxItems.Size = ((System.Drawing.Size)(resources.GetObject("m_linkLabelOutboxItems.Size")));
			this.m_linkLabelOutboxItems.TabIndex = ((int)(resources.GetObject("m_linkLabelOutboxItems.TabIndex")));
			this.m_linkLabelOutboxItems.Text = resources.GetString("m_linkLabelOutboxItems.Text");
			this.m_linkLabelOutboxItems.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_linkLabelOutboxItems.TextAlign")));
			this.m_toolTip.SetToolTip(this.m_linkLabelOutboxItems, resources.GetString("m_linkLabelOutboxItems.ToolTip"));
			this.m_linkLabelOutboxItems.Visible = ((bool)(resources.GetObject("m_linkLabelOutboxItems.Visible")));
			this.m_linkLabelOutboxItems.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.OnOutboxItemLinkClicked);
			// 
			// m_groupboxOwnerInfo
			// 
			this.m_groupboxOwnerInfo.AccessibleDescription = resources.GetString("m_groupboxOwnerInfo.AccessibleDescription");
			this.m_groupboxOwnerInfo.AccessibleName = resources.GetString("m_groupboxOwnerInfo.AccessibleName");
			this.m_groupboxOwnerInfo.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_groupboxOwnerInfo.Anchor")));
			this.m_groupboxOwnerInfo.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(206)), ((System.Byte)(202)), ((System.Byte)(197)));
			this.m_groupboxOwnerInfo.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_groupboxOwnerInfo.BackgroundImage")));
			this.m_groupboxOwnerInfo.Controls.Add(this.m_linkLabelInfo);
			this.m_groupboxOwnerInfo.Controls.Add(this.m_textBoxOwnerInfo);
			this.m_groupboxOwnerInfo.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_groupboxOwnerInfo.Dock")));
			this.m_groupboxOwnerInfo.Enabled = ((bool)(resources.GetObject("m_groupboxOwnerInfo.Enabled")));
			this.m_errorProvider.SetError(this.m_groupboxOwnerInfo, resources.GetString("m_groupboxOwnerInfo.Error"));
			this.m_groupboxOwnerInfo.Font = ((System.Drawing.Font)(resources.GetObject("m_groupboxOwnerInfo.Font")));
			this.m_groupboxOwnerInfo.ForeColor = System.Drawing.SystemColors.ControlText;
			this.m_errorProvider.SetIconAlignment(this.m_groupboxOwnerInfo, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("m_groupboxOwnerInfo.IconAlignment"))));
			this.m_errorProvider.SetIconPadding(this.m_groupboxOwnerInfo, ((int)(resources.GetObject("m_groupboxOwnerInfo.IconPadding"))));
			this.m_groupboxOwnerInfo.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_groupboxOwnerInfo.ImeMode")));
			this.m_groupboxOwnerInfo.Location = ((System.Drawing.Point)(resources.GetObject("m_groupboxOwnerInfo.Location")));
			this.m_groupboxOwnerInfo.Name = "m_groupboxOwnerInfo";
			this.m_groupboxOwnerInfo.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_groupboxOwnerInfo.RightToLeft")));
			this.m_groupboxOwnerInfo.Size = ((System.Drawing.Size)(resources.GetObject("m_groupboxOwnerInfo.Size")));
			this.m_groupboxOwnerInfo.TabIndex = ((int)(resources.GetObject("m_groupboxOwnerInfo.TabIndex")));
			this.m_groupboxOwnerInfo.TabStop = false;
			this.m_groupboxOwnerInfo.Text = resources.GetString("m_groupboxOwnerInfo.Text");
			this.m_toolTip.SetToolTip(this.m_groupboxOwnerInfo, resources.GetString("m_groupboxOwnerInfo.ToolTip"));
			this.m_groupboxOwnerInfo.Visible = ((bool)(resources.GetObject("m_groupboxOwnerInfo.Visible")));
			// 
			// m_linkLabelInfo
			// 
			this.m_linkLabelInfo.AccessibleDescription = resources.GetString("m_linkLabelInfo.AccessibleDescription");
			this.m_linkLabelInfo.AccessibleName = resources.GetString("m_linkLabelInfo.AccessibleName");
			this.m_linkLabelInfo.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_linkLabelInfo.Anchor")));
			this.m_linkLabelInfo.AutoSize = ((bool)(resources.GetObject("m_linkLabelInfo.AutoSize")));
			this.m_linkLabelInfo.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_linkLabelInfo.Dock")));
			this.m_linkLabelInfo.Enabled = ((bool)(resources.GetObject("m_linkLabelInfo.Enabled")));
			this.m_errorProvider.SetError(this.m_linkLabelInfo, resources.GetString("m_linkLabelInfo.Error"));
			this.m_linkLabelInfo.Font = ((System.Drawing.Font)(resources.GetObject("m_linkLabelInfo.Font")));
			this.m_errorProvider.SetIconAlignment(this.m_linkLabelInfo, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("m_linkLabelInfo.IconAlignment"))));
			this.m_errorProvider.SetIconPadding(this.m_linkLabelInfo, ((int)(resources.GetObject("m_linkLabelInfo.IconPadding"))));
			this.m_linkLabelInfo.Image = ((System.Drawing.Image)(resources.GetObject("m_linkLabelInfo.Image")));
			this.m_linkLabelInfo.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_linkLabelInfo.ImageAlign")));
			this.m_linkLabelInfo.ImageIndex = ((int)(resources.GetObject("m_linkLabelInfo.ImageIndex")));
			this.m_linkLabelInfo.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_linkLabelInfo.ImeMode")));
			this.m_linkLabelInfo.LinkArea = ((System.Windows.Forms.LinkArea)(resources.GetObject("m_linkLabelInfo.LinkArea")));
			this.m_linkLabelInfo.LinkColor = System.Drawing.Color.Blue;
			this.m_linkLabelInfo.Location = ((System.Drawing.Point)(resources.GetObject("m_linkLabelInfo.Location")));
			this.m_linkLabelInfo.Name = "m_linkLabelInfo";
			this.m_linkLabelInfo.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_linkLabelInfo.RightToLeft")));
			this.m_linkLabelInfo.Size = ((System.Drawing.Size)(resources.GetObject("m_linkLabelInfo.Size")));
			this.m_linkLabelInfo.TabIndex = ((int)(resources.GetObject("m_linkLabelInfo.TabIndex")));
			this.m_linkLabelInfo.TabStop = true;
			this.m_linkLabelInfo.Text = resources.GetString("m_linkLabelInfo.Text");
			this.m_linkLabelInfo.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_linkLabelInfo.TextAlign")));
			this.m_toolTip.SetToolTip(this.m_linkLabelInfo, resources.GetString("m_linkLabelInfo.ToolTip"));
			this.m_linkLabelInfo.Visible = ((bool)(resources.GetObject("m_linkLabelInfo.Visible")));
			this.m_linkLabelInfo.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.OnAddOwnerInfo);
			// 
			// m_textBoxOwnerInfo
			// 
			this.m_textBoxOwnerInfo.AccessibleDescription = resources.GetString("m_textBoxOwnerInfo.AccessibleDescription");
			this.m_textBoxOwnerInfo.AccessibleName = resources.GetString("m_textBoxOwnerInfo.AccessibleName");
			this.m_textBoxOwnerInfo.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_textBoxOwnerInfo.Anchor")));
			this.m_textBoxOwnerInfo.AutoSize = ((bool)(resources.GetObject("m_textBoxOwnerInfo.AutoSize")));
			this.m_textBoxOwnerInfo.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(206)), ((System.Byte)(202)), ((System.Byte)(197)));
			this.m_textBoxOwnerInfo.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_textBoxOwnerInfo.BackgroundImage")));
			this.m_textBoxOwnerInfo.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.m_textBoxOwnerInfo.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_textBoxOwnerInfo.Dock")));
			this.m_textBoxOwnerInfo.Enabled = ((bool)(resources.GetObject("m_textBoxOwnerInfo.Enabled")));
			this.m_errorProvider.SetError(this.m_textBoxOwnerInfo, resources.GetString("m_textBoxOwnerInfo.Error"));
			this.m_textBoxOwnerInfo.Font = ((System.Drawing.Font)(resources.GetObject("m_textBoxOwnerInfo.Font")));
			this.m_textBoxOwnerInfo.ForeColor = System.Drawing.SystemColors.ControlText;
			this.m_errorProvider.SetIconAlignment(this.m_textBoxOwnerInfo, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("m_textBoxOwnerInfo.IconAlignment"))));
			this.m_errorProvider.SetIconPadding(this.m_textBoxOwnerInfo, ((int)(resources.GetObject("m_textBoxOwnerInfo.IconPadding"))));
			this.m_textBoxOwnerInfo.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_textBoxOwnerInfo.ImeMode")));
			this.m_textBoxOwnerInfo.Location = ((System.Drawing.Point)(resources.GetObject("m_textBoxOwnerInfo.Location")));
			this.m_textBoxOwnerInfo.MaxLength = ((int)(resources.GetObject("m_textBoxOwnerInfo.MaxLength")));
			this.m_textBoxOwnerInfo.Multiline = ((bool)(resources.GetObject("m_textBoxOwnerInfo.Multiline")));
			this.m_textBoxOwnerInfo.Name = "m_textBoxOwnerInfo";
			this.m_textBoxOwnerInfo.PasswordChar = ((char)(resources.GetObject("m_textBoxOwnerInfo.PasswordChar")));
			this.m_textBoxOwnerInfo.ReadOnly = true;
			this.m_textBoxOwnerInfo.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_textBoxOwnerInfo.RightToLeft")));
			this.m_textBoxOwnerInfo.ScrollBars = ((System.Windows.Forms.ScrollBars)(resources.GetObject("m_textBoxOwnerInfo.ScrollBars")));
			this.m_textBoxOwnerInfo.Size = ((System.Drawing.Size)(resources.GetObject("m_textBoxOwnerInfo.Size")));
			this.m_textBoxOwnerInfo.TabIndex = ((int)(resources.GetObject("m_textBoxOwnerInfo.TabIndex")));
			this.m_textBoxOwnerInfo.TabStop = false;
			this.m_textBoxOwnerInfo.Text = resources.GetString("m_textBoxOwnerInfo.Text");
			this.m_textBoxOwnerInfo.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("m_textBoxOwnerInfo.TextAlign")));
			this.m_toolTip.SetToolTip(this.m_textBoxOwnerInfo, resources.GetString("m_textBoxOwnerInfo.ToolTip"));
			this.m_textBoxOwnerInfo.Visible = ((bool)(resources.GetObject("m_textBoxOwnerInfo.Visible")));
			this.m_textBoxOwnerInfo.WordWrap = ((bool)(resources.GetObject("m_textBoxOwnerInfo.WordWrap")));
			// 
			// m_buttonStart
			// 
			this.m_buttonStart.AccessibleDescription = resources.GetString("m_buttonStart.AccessibleDescription");
			this.m_buttonStart.AccessibleName = resources.GetString("m_buttonStart.AccessibleName");
			this.m_buttonStart.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_buttonStart.Anchor")));
			this.m_buttonStart.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(206)), ((System.Byte)(202)), ((System.Byte)(197)));
			this.m_buttonStart.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_buttonStart.BackgroundImage")));
			this.m_buttonStart.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.m_buttonStart.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_buttonStart.Dock")));
			this.m_buttonStart.Enabled = ((bool)(resources.GetObject("m_buttonStart.Enabled")));
			this.m_errorProvider.SetError(this.m_buttonStart, resources.GetString("m_buttonStart.Error"));
			this.m_buttonStart.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("m_buttonStart.FlatStyle")));
			this.m_buttonStart.Font = ((System.Drawing.Font)(resources.GetObject("m_buttonStart.Font")));
			this.m_buttonStart.ForeColor = System.Drawing.SystemColors.ControlText;
			this.m_errorProvider.SetIconAlignment(this.m_buttonStart, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("m_buttonStart.IconAlignment"))));
			this.m_errorProvider.SetIconPadding(this.m_buttonStart, ((int)(resources.GetObject("m_buttonStart.IconPadding"))));
			this.m_buttonStart.Image = ((System.Drawing.Image)(resources.GetObject("m_buttonStart.Image")));
			this.m_buttonStart.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_buttonStart.ImageAlign")));
			this.m_buttonStart.ImageIndex = ((int)(resources.GetObject("m_buttonStart.ImageIndex")));
			this.m_buttonStart.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_buttonStart.ImeMode")));
			this.m_buttonStart.Location = ((System.Drawing.Point)(resources.GetObject("m_buttonStart.Location")));
			this.m_buttonStart.Name = "m_buttonStart";
			this.m_buttonStart.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_buttonStart.RightToLeft")));
			this.m_buttonStart.Size = ((System.Drawing.Size)(resources.GetObject("m_buttonStart.Size")));
			this.m_buttonStart.TabIndex = ((int)(resources.GetObject("m_buttonStart.TabIndex")));
			this.m_buttonStart.Text = resources.GetString("m_buttonStart.Text");
			this.m_buttonStart.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_buttonStart.TextAlign")));
			this.m_toolTip.SetToolTip(this.m_buttonStart, resources.GetString("m_buttonStart.ToolTip"));
			this.m_buttonStart.Visible = ((bool)(resources.GetObject("m_buttonStart.Visible")));
			this.m_buttonStart.Click += new System.EventHandler(this.OnStartDownload);
			// 
			// m_buttonClose
			// 
			this.m_buttonClose.AccessibleDescription = resources.GetString("m_buttonClose.AccessibleDescription");
			this.m_buttonClose.AccessibleName = resources.GetString("m_buttonClose.AccessibleName");
			this.m_buttonClose.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_buttonClose.Anchor")));
			this.m_buttonClose.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(206)), ((System.Byte)(202)), ((System.Byte)(197)));
			this.m_buttonClose.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_buttonClose.BackgroundImage")));
			this.m_buttonClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.m_buttonClose.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_buttonClose.Dock")));
			this.m_buttonClose.Enabled = ((bool)(resources.GetObject("m_buttonClose.Enabled")));
			this.m_errorProvider.SetError(this.m_buttonClose, resources.GetString("m_buttonClose.Error"));
			this.m_buttonClose.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("m_buttonClose.FlatStyle")));
			this.m_buttonClose.Font = ((System.Drawing.Font)(resources.GetObject("m_buttonClose.Font")));
			this.m_buttonClose.ForeColor = System.Drawing.SystemColors.ControlText;
			this.m_errorProvider.SetIconAlignment(this.m_buttonClose, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("m_buttonClose.IconAlignment"))));
			this.m_errorProvider.SetIconPadding(this.m_buttonClose, ((int)(resources.GetObject("m_buttonClose.IconPadding"))));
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
			this.m_toolTip.SetToolTip(this.m_buttonClose, resources.GetString("m_buttonClose.ToolTip"));
			this.m_buttonClose.Visible = ((bool)(resources.GetObject("m_buttonClose.Visible")));
			this.m_buttonClose.Click += new System.EventHandler(this.OnClose);
			// 
			// m_errorProvider
			// 
			this.m_errorProvider.ContainerControl = this;
			this.m_errorProvider.Icon = ((System.Drawing.Icon)(resources.GetObject("m_errorProvider.Icon")));
			// 
			// m_toolTip
			// 
			this.m_toolTip.ShowAlways = true;
			// 
			// DownloadUI
			// 
			this.AcceptButton = this.m_buttonStart;
			this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
			this.AccessibleName = resources.GetString("$this.AccessibleName");
			this.AutoScaleBaseSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScaleBaseSize")));
			this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
			this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
			this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
			this.BackColor = System.Drawing.Color.SteelBlue;
			this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
			this.CancelButton = this.m_buttonClose;
			this.ClientSize = ((System.Drawing.Size)(resources.GetObject("$this.ClientSize")));
			this.Controls.Add(this.m_panelContent);
			this.Controls.Add(this.m_panelHeading);
			this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
			this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
			this.ForeColor = System.Drawing.Color.White;
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
			this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
			this.MaximizeBox = false;
			this.MaximumSize = ((System.Drawing.Size)(resources.GetObject("$this.MaximumSize")));
			this.MinimizeBox = false;
			this.MinimumSize = ((System.Drawing.Size)(resources.GetObject("$this.MinimumSize")));
			this.Name = "DownloadUI";
			this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
			this.StartPosition = ((System.Windows.Forms.FormStartPosition)(resources.GetObject("$this.StartPosition")));
			this.Text = resources.GetString("$this.Text");
			this.m_toolTip.SetToolTip(this, resources.GetString("$this.ToolTip"));
			this.Closing += new System.ComponentModel.CancelEventHandler(this.OnClosing);
			this.m_panelHeading.ResumeLayout(false);
			this.m_panelContent.ResumeLayout(false);
			this.panel1.ResumeLayout(false);
			this.m_controlArtwork.ResumeLayout(false);
			this.m_groupBoxPassword.ResumeLayout(false);
			this.m_groupboxOwnerInfo.ResumeLayout(false);
			this.ResumeLayout(false);

		}

		// Logo related code
		private void InitializeComponentBrand()
		{
			// Must run after InitializeComponent, because it replaces the logo, title and caption
			// that the designer resources set.
			IResourceTable resources = Calbelia.Pen.Synchronizer.Resources.Manager;

			this.m_pictureboxLogo.Image = (System.Drawing.Image)resources.GetObject("DownloadUI", "m_pictureboxLogo.Image");
			m_labelTitle.Text = resources.GetString("DownloadUI", "m_labelTitle.Text");
			this.Text = resources.GetString("DownloadUI", "$this.Text");
		}
		#endregion Designer generated code

		#region Properties
		private static Engine Engine
		{
			get { return Engine.Instance; }
		}

		/// <summary>
		/// Read through m_synch on every access, so it follows the synchronization's current pen.
		/// </summary>
		private IPen Pen
		{
			get { return m_synch.Pen; }
		}

		/// <summary>
		/// Maps the pen's password state to the controls. Example: password set and remembered
		/// gives an enabled box with placeholder text, remember checked and auto download enabled.
		/// Password set but not remembered gives the italic hint. No password gives a disabled box
		/// and auto download enabled.
		/// </summary>
		private void InitData(IPen pen)
		{
			try
			{
				if (pen.HasPasswordSupport)
				{
					OwnerInfo = pen.PasswordText;

					if (pen.IsPasswordSet)
					{
						// HashPassword and PasswordEnabled come before RememberPassword because
						// its setter reads m_hashPassword and m_isEnabled.
						if (pen.RememberedPassword != null)
						{
							PasswordEnabled = true;
							HashPassword = pen.RememberedPassword;
							RememberPassword = true;
							DownloadNowEnabled = true;
						}
						else
						{
							// With m_isEnabled already true, RememberPassword false makes the box
							// show the hint text. Auto download keeps its designer state here.
							PasswordEnabled = true;
							RememberPassword = false;
						}
					}
					else
					{
						PasswordEnabled = false;
						DownloadNowEnabled = true;
					}
				}
				else
				{
					// For a pen without password support, both link labels are disabled, so
					// neither password nor owner info can be set.
					PasswordEnabled = false;
					DownloadNowEnabled = true;
					this.OwnerInfo = string.Empty;
					this.m_linkLabelInfo.Enabled = false;
					this.m_linkLabelPassword.Enabled = false;
				}
				// The open service makes auto download available even when no password is
				// remembered.
				if (pen.OpenServiceEnabled)
				{
					EnableOpenService = true;
					DownloadNowEnabled = true;
				}
				// Only the checkbox's visibility changes; TransferMode below still sets its
				// Checked state.
				if (pen.LocalServiceEnabled==false)
				{
					this.m_checkBoxClearPen.Visible = false;
				}
				// SynchronizeWhen ignores pen values other than Now and Later, so the checkbox
				// keeps its designer state for them.
				TransferMode = pen.TransferMode;
				SynchronizeWhen = pen.SynchronizeWhen;
			}
			catch (PenNotAvailableException)
			{
				// Disposes the dialog when the pen is unavailable while it is being set up.
				this.Dispose();
			}
		}
		
		/// <summary>
		/// Called when a download starts and when the dialog closes. Pen-unavailable and socket
		/// errors are swallowed, so neither path is stopped by a lost pen.
		/// </summary>
		public void UpdatePenData()
		{
			try
			{
				IPen pen = Pen;
				pen.TransferMode = TransferMode;
				// An Undefined setting on the pen is kept as it is; only a defined setting takes
				// the checkbox value, so closing the dialog never introduces a choice the pen did
				// not have.
				pen.SynchronizeWhen = pen.SynchronizeWhen == PenSynchronizeWhen.Ask ? PenSynchronizeWhen.Ask : SynchronizeWhen;
				// Only a password typed in this dialog is stored; placeholder or hint text is
				// skipped because m_isModified is still false.
				if (RememberPassword && IsPasswordModified)
					pen.RememberPassword(Password);
			}
			catch (PenNotAvailableException)
			{
			}			
			catch (System.Net.Sockets.SocketException)
			{
			}
		}

		/// <summary>
		/// Clearing the remember checkbox erases the pen's remembered password; a checked box
		/// stores a typed password only.
		/// </summary>
		public void UpdatePasswordData()
		{
			try
			{
				IPen pen = Pen;
				if (RememberPassword)
				{
					if (IsPasswordModified)
					{
						pen.RememberPassword(Password);
					}
				}
				else
				{
					pen.RememberedPassword = null;
				}
			}
			catch (PenNotAvailableException)
			{
			}
			catch (System.Net.Sockets.SocketException)
			{
			}
		}

		/// <summary>
		/// The link reads the "Change" resource when owner text exists and "Set" when it is empty,
		/// and its LinkArea covers the whole link text.
		/// </summary>
		private string OwnerInfo
		{
			get { return m_textBoxOwnerInfo.Text; }
			set
			{ 
				m_textBoxOwnerInfo.Text = value;
				m_linkLabelInfo.Text = Calbelia.Pen.Synchronizer.Resources.Manager.GetString(m_textBoxOwnerInfo.Text.Length > 0 ? "Change" : "Set");
				m_linkLabelInfo.LinkArea = new LinkArea(0, m_linkLabelInfo.Text.Length);
			}
		}

		/// <summary>
		/// Returns whatever the box holds, which can be placeholder or hint text unless the user
		/// has typed.
		/// </summary>
		private string Password
		{
			get { return m_textBoxPassword.Text; }
			set
			{ 
				m_textBoxPassword.Text = value;
			}
		}

		/// <summary>
		/// Write-only; the value is read only through m_hashPassword in the RememberPassword
		/// setter.
		/// </summary>
		private int[] HashPassword
		{
			set { m_hashPassword = value; }
		}

		private PenTransferMode TransferMode
		{
			get 
			{ 
				// A checked box maps to Move (the pen is cleared) and an unchecked one to Copy
				// (the pen keeps its data), and the setter mirrors this.
				if (m_checkBoxClearPen.Checked) 
					return PenTransferMode.Move; 
				else
					return PenTransferMode.Copy; 
			}

			set 
			{
				m_checkBoxClearPen.Checked = (value == PenTransferMode.Move);
			}
		}

		/// <summary>
		/// Pen values other than Now and Later leave the checkbox unchanged.
		/// </summary>
		private PenSynchronizeWhen SynchronizeWhen
		{
			// Checked means download on connect; unchecked means download on undock.
			get { return m_checkBoxAutoDownload.Checked ? PenSynchronizeWhen.Now : PenSynchronizeWhen.Later; }
			set 
			{
				// only settable if not undefined
				if (value == PenSynchronizeWhen.Now || value == PenSynchronizeWhen.Later)
					m_checkBoxAutoDownload.Checked = (value == PenSynchronizeWhen.Now);
			}
		}

		private bool DownloadNowEnabled
		{
			get { return m_checkBoxAutoDownload.Enabled; }	
			set {m_checkBoxAutoDownload.Enabled = value;}
		}
		
		/// <summary>
		/// Setting Checked to true raises CheckedChanged, so OnRememberPasswordChanged enables auto
		/// download as a side effect. The false branch leaves the checkbox as it is, so the getter
		/// keeps reporting the checkbox.
		/// </summary>
		private bool RememberPassword
		{
			get { return (m_checkRememberPassword.Checked); }
			set 
			{ 
				m_isRemember = value;

				if (m_isRemember) 
				{
					m_isInfoMode = false;
					m_checkRememberPassword.Enabled = true;
					m_checkRememberPassword.Checked = true;
					m_textBoxPassword.PasswordChar = 'l';
					m_textBoxPassword.Font = new Font("Wingdings", 7, FontStyle.Regular);
					// A null hash leaves whatever text the box already holds.
					if (m_hashPassword != null) {
						// Only the first element of the remembered hash is shown. It fills the
						// masked box as a placeholder, so the real password is never put into it.
						m_textBoxPassword.Text = m_hashPassword[0].ToString();
					}
					// Edit mode is set last, after the text has been changed, so this placeholder
					// text does not count as a user change in OnPasswordTextChanged.
					m_isEditMode = true;
				}
				else
				{
					// With no password enabled the box stays as it is; the hint text is shown only
					// when a password exists but is not remembered.
					if (m_isEnabled) 
					{
						m_isInfoMode = true;
						m_isEditMode = false;
						m_textBoxPassword.PasswordChar = (char)0;
						m_textBoxPassword.Font = new Font("Tahoma", 8f, FontStyle.Italic);
						// Edit mode is off while the hint is written, so the hint is not taken as
						// a typed password.
						m_textBoxPassword.Text = Calbelia.Pen.Synchronizer.Resources.Manager.GetString("InfoEnterPassword");
					}
				}
			}
		}

		/// <summary>
		/// Write-only. The link reads "Change" when a password is enabled and "Set" otherwise, and
		/// the box's enabled state follows the value.
		/// </summary>
		private bool PasswordEnabled
		{
			set 
			{	
				m_isEnabled = value;
				m_linkLabelPassword.Text = Calbelia.Pen.Synchronizer.Resources.Manager.GetString(value ? "Change" : "Set");
				m_linkLabelPassword.LinkArea = new LinkArea(0, m_linkLabelPassword.Text.Length);
				m_textBoxPassword.Enabled = value;
				// Disabling a password clears any typed or placeholder text, so an old value
				// cannot be sent later.
				if (!value) 
					m_textBoxPassword.Text = string.Empty;
			}
		}

		/// <summary>
		/// Read-only view of m_isModified.
		/// </summary>
		private bool IsPasswordModified
		{
			get { return m_isModified; }	
		}

		/// <summary>
		/// Wrappers over the progress bar; the event handlers below write the bar directly.
		/// </summary>
		private int DownloadProgressionMax
		{
			get {return m_progressBarTransaction.Maximum;}	
			set {m_progressBarTransaction.Maximum = value;}
		}

		private int DownloadProgress
		{
			get {return m_progressBarTransaction.Value;}	
			set {m_progressBarTransaction.Value = value;}
		}
		
		/// <summary>
		/// Setting false does nothing; the link keeps its current text.
		/// </summary>
		private bool EnableOpenService
		{
			set 
			{
				if (value)
				{
					// show "goto outbox item"
					string linkLabel = Calbelia.Pen.Synchronizer.Resources.Manager.GetString("OutboxItems");
					// The resource text marks the link with a pair of '#' characters. Example:
					// "see #outbox# now" gives start 4 and length 6, matching "outbox" once both
					// markers are removed. Without a marker IndexOf returns -1 and the LinkArea is
					// invalid.
					m_linkLabelOutboxItems.LinkArea = new LinkArea(linkLabel.IndexOf("#"), linkLabel.LastIndexOf("#")-linkLabel.IndexOf("#")-1);
					// The LinkArea is computed from the unstripped text before the markers are
					// removed.
					m_linkLabelOutboxItems.Text = linkLabel.Replace("#", "");
				}
			}
		}
		#endregion Properties

		#region OnSynch(from Device)EventHandling
		/// <summary>
		/// Each handler is registered with this dialog as owner, so EventReceiver.Close(this) in
		/// Dispose, and Close(synch, this) on completion, remove them.
		/// </summary>
		private void OnSynchSubscribe(object sender, EventArgs args)
		{
			ISynchronization synch = (ISynchronization)sender;
			EventReceiver er = EventReceiver.Get(synch);

			// NotifyApplication events drive the bar during the local copy phase through
			// OnSynchUploading.
			er.AddEvent((int)SynchronizationEvent.Uploading, new EventHandler(OnSynchUploading), true, this);											// ufff, weird hack, until Device is synch to trunk
			er.AddEvent((int)SynchronizationEvent.OpenServiceStarted, new EventHandler(OnSynchOpenServiceStarted), true, this);
			er.AddEvent((int)SynchronizationEvent.OpenServiceProgress, new EventHandler(OnSynchOpenServiceProgress), true, this);
			er.AddEvent((int)SynchronizationEvent.OpenServiceDone, new EventHandler(OnSynchOpenServiceDone), true, this);
			er.AddEvent((int)SynchronizationEvent.LocalServiceStarted, new EventHandler(OnSynchLocalServiceStarted), true, this);
			er.AddEvent((int)SynchronizationEvent.LocalCopyStarted, new EventHandler(OnSynchLocalCopyStarted), true, this);
			// The handler for this event reads the bytes read but does not move the bar; progress
			// during the copy comes from uploading events instead.
			er.AddEvent((int)SynchronizationEvent.LocalCopyProgress, new EventHandler(OnSynchLocalCopyProgress), true, this);
			er.AddEvent((int)SynchronizationEvent.NotifyApplicationStarted, new EventHandler(OnSynchNotifyApplicationStarted), true, this);
			er.AddEvent((int)SynchronizationEvent.Completed, new EventHandler(OnSynchCompleted), true, this);
		}

		/// <summary>
		/// Pen events keep the dialog's controls in step with changes made elsewhere, for example
		/// from a password dialog.
		/// </summary>
		private void OnPenSubscribe(object sender, EventArgs args)
		{
			IPen pen = (IPen)sender;
			EventReceiver er = EventReceiver.Get(pen);

			// events from pen
			er.AddEvent((int)PenEvent.Undocking, new EventHandler(OnPenUndocking), true, this);
			er.AddEvent((int)PenEvent.PasswordChange, new System.EventHandler(OnPenPasswordChanged),true, this);
			er.AddEvent((int)PenEvent.TransferModeChange, new System.EventHandler(OnPenTransferModeChanged), true, this);
			er.AddEvent((int)PenEvent.SynchronizeWhenChange, new System.EventHandler(OnPenSynchronizeWhenChanged), true, this);
		}

		/// <summary>Handler for a password change in the pen.</summary>
		public void OnPenPasswordChanged(object sender, EventArgs args)
		{
			try
			{
				// PasswordChangeArgs is assumed; another args type throws InvalidCastException,
				// which is not caught here.
				PasswordEnabled = ((PasswordChangeArgs)args).IsPasswordSet;
				// The order matters: PasswordEnabled sets m_isEnabled, which the RememberPassword
				// setter reads when it decides whether to show the hint.
				RememberPassword = ((IPen)sender).RememberedPassword != null;
				// Reads the checkbox, not the value just set, so auto download follows the
				// checkbox's actual state.
				this.DownloadNowEnabled = this.RememberPassword;
			}
			catch (PenNotAvailableException)
			{
				// don't bother, we're going to close anyway
			}
		}

		/// <summary>Handler for a transfer mode change in the pen.</summary>
		public void OnPenTransferModeChanged(object sender, EventArgs args)
		{
			// Goes through the TransferMode setter, so Move checks the clear-pen box and Copy
			// unchecks it.
			TransferMode = ((TransferModeChangeArgs)args).TransferMode;
		}

		/// <summary>Handler for a synchronize when change in the pen.</summary>
		public void OnPenSynchronizeWhenChanged(object sender, EventArgs args)
		{
			SynchronizeWhen = ((SynchronizeWhenChangeArgs)args).SynchronizeWhen;
		}

		/// <summary>Handler for undocking the pen from the station.</summary>
		private void OnPenUndocking(object sender, EventArgs args)
		{
			// Close raises Closing, so OnClosing writes the current settings back to the pen.
			this.Close();
		}

		/// <summary>Called during uploading to pen</summary>
		private void OnSynchUploading(object sender, EventArgs args)
		{
			// Size is unsigned and is cast to int before being written to the bar.
			uint OpenItems = ((UploadingArgs)args).Size;

			if (m_localCopyStarted)
			{
				// Setting a ProgressBar Value above Maximum throws ArgumentOutOfRangeException, so
				// Size must stay within the range set when the copy started.
				m_progressBarTransaction.Value = (int)OpenItems;
			}
		}

		/// <summary>Called at the beginning of copying open service items.</summary>
		private void OnSynchOpenServiceStarted(object sender, EventArgs args)
		{
			// Value is reset before RefreshOpenService reads both Maximum and Value into the link
			// text.
			int OpenItems = ((OpenServiceStartedArgs)args).Items.Length;

			m_progressBarTransaction.Maximum = OpenItems;
			m_progressBarTransaction.Value = 0;
			RefreshOpenService();
		}

		/// <summary>Called during copying open service items.</summary>
		private void OnSynchOpenServiceProgress(object sender, EventArgs args)
		{
			// A Processed count above the item count set at start throws
			// ArgumentOutOfRangeException from the bar.
			int Processed = ((OpenServiceProgressArgs)args).Processed;
			m_progressBarTransaction.Value = Processed;
			RefreshOpenService();
		}
		
		/// <summary>Called at the beginning of copying local items</summary>
		private void OnSynchLocalServiceStarted(object sender, EventArgs args)
		{
			// Switches the link to the local-progress text with an empty link area.
			RefreshLocalService(0, 0);
		}

		/// <summary>Called at the beginning of copying local datafiles.</summary>
		private void OnSynchLocalCopyStarted(object sender, EventArgs args)
		{
			int DataSize = ((LocalCopyStartedArgs)args).DataSize;
			// The local data size fills only half the bar; the factor of two leaves the other half
			// for page processing. Example: DataSize 100 gives Maximum 200.
			m_progressBarTransaction.Maximum = DataSize * MaximumProgressionFactor;
			// Until this flag is set, uploading events leave the progress bar alone, so they
			// cannot write into a range sized for open service items.
			m_localCopyStarted = true;
		}

		/// <summary>Called during copying local datafiles.</summary>
		private void OnSynchLocalCopyProgress(object sender, EventArgs args)
		{
			ISynchronization synch = (ISynchronization)sender;
			int readFileLength = ((LocalCopyProgressArgs)args).BytesRead;		
		}

		/// <summary>Called at the end of copying local datafiles / before notifying applications.</summary>
		private void OnSynchNotifyApplicationStarted(object sender, EventArgs args)
		{
			// Jumps the bar to the midpoint, the end of the copy phase. Example: Maximum 200 gives
			// Value 100; page creation then fills the second half.
			m_progressBarTransaction.Value = m_progressBarTransaction.Maximum/MaximumProgressionFactor;
		}

		/// <summary>Called at the end of synchronization, after notifying all applications.</summary>
		private void OnSynchCompleted(object sender, EventArgs args)
		{
			// Cleared before Close, so a later Dispose takes the Cancel path instead of treating
			// the run as active.
			m_downloading = false;
			ISynchronization synch = (ISynchronization)sender;			
			SynchCompletionStatus completionStatus = ((SynchCompletedArgs)args).Status;

			// When all messages are processed and the open service is on, the dialog stays open
			// and shows the completion link; in every other case it closes.
			if (completionStatus == SynchCompletionStatus.Success && synch.Pen.OpenServiceEnabled)
				CompletedOpenService(Calbelia.Pen.Synchronizer.Resources.Manager.GetString("OutboxCompleted"));
			else
			{
				this.Close();
			}

			// Unsubscribes from this synchronization so later events from it no longer reach the
			// dialog.
			EventReceiver.Close(synch, this);
		}

		/// <summary>Called when a page is created in the synchronizer.</summary>
		public void OnSynchOnePageCreated(int pageCount)
		{
			// Each page adds an equal share of the second half of the bar. Example: Maximum 200,
			// pageCount 4 gives 100/4 = 25 per page. Integer division drops remainders, and a
			// pageCount of zero throws DivideByZeroException.
			m_progressBarTransaction.Value += (m_progressBarTransaction.Maximum/MaximumProgressionFactor)/pageCount;
		}
		#endregion OnSynch(from Device)EventHandling

		/// <summary>
		/// Public so other code can open the log for this dialog's pen outbox.
		/// </summary>
		public void ShowTransactionLog()
		{
			IOutbox outbox = Pen.Outbox;
			// A closed log is disposed, so a new one is created instead of showing a dead form.
			if (this.m_transactionLog == null || m_transactionLog.IsDisposed)
				this.m_transactionLog = new Calbelia.Pen.Device.TransactionLog(outbox);
			
			// Owned by this dialog's owner, not by the dialog, so the log does not belong to the
			// download dialog.
			m_transactionLog.Owner = Owner;
			m_transactionLog.Show();
			m_transactionLog.Activate();
			m_transactionLog.BringToFront();
		}

		#region OnEvent
		/// <summary>
		/// Order: save settings, clear the old error, authenticate, update the remembered password,
		/// then start. A wrong password skips the last two steps.
		/// </summary>
		private void OnStartDownload(object sender, System.EventArgs e)
		{
			// update the data before downloading
			UpdatePenData();
			// clear the password error
			m_errorProvider.SetError(m_textBoxPassword, string.Empty);

			try
			{
				// Makes the outbox link act as a cancel command while the download runs.
				m_isProcessing = true;
				// These flags are set before authentication. On an invalid password the catch
				// resets them, which allows another attempt.
				m_downloading = true;
				m_buttonStart.Enabled = false;

				// authenticate the pen, if it's set
				Authenticate();

				// update password related data
				UpdatePasswordData();

				// start the controller
				DownloadController.StartDownload(m_synch);
			}
			catch (Calbelia.Pen.Device.InvalidPasswordException f)
			{
				// Restores the state from before the click and puts the error icon beside the
				// password box.
				m_isProcessing = false;
				m_downloading = false;
				m_buttonStart.Enabled = true;
				m_textBoxPassword.Focus();
				m_errorProvider.SetIconAlignment(m_textBoxPassword, ErrorIconAlignment.MiddleRight);
				m_errorProvider.SetError(m_textBoxPassword, f.Message);
			}
			// Runs whether or not authentication failed.
			m_synch.SetNoisy();
		}

		/// <summary>On click on outbox item we will open the transaction log.</summary>
		private void OnOutboxItemLinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			try
			{
				// While processing, this link acts as a cancel command; otherwise it opens the
				// log.
				if (m_isProcessing)
				{
					// Cancels the running synchronization and returns the link to opening the log
					// on the next click.
					m_synch.Cancel();
					m_isProcessing = false;
				}
				else
				{
					// authenticate the pen, if it's set
					Authenticate();
			
					// open the transaction log
					ShowTransactionLog();
				}
			}
			catch (Calbelia.Pen.Device.InvalidPasswordException f)
			{
				// Unlike OnStartDownload, this catch leaves m_isProcessing and m_downloading
				// unchanged.
				m_buttonStart.Enabled = true;
				m_textBoxPassword.Focus();
				m_errorProvider.SetIconAlignment(m_textBoxPassword, ErrorIconAlignment.MiddleRight);
				m_errorProvider.SetError(m_textBoxPassword, f.Message);
			}
		}

		/// <summary>
		/// Puts the hint back only when the box is left empty and still in info mode; typed text is
		/// kept.
		/// </summary>
		private void OnPasswordLeave(object sender, System.EventArgs e)
		{
			TextBox textbox = (TextBox)sender;
			if (m_isInfoMode)
			{
				textbox = (TextBox)sender;
				if (textbox.Text.Length == 0)
				{
					// Restores the italic hint text only when the user left the box empty while it
					// was in info mode.
					m_isEditMode = false;
					textbox.PasswordChar = (char)0;
					textbox.Font = new Font("Tahoma", 8f, FontStyle.Italic);
					textbox.Text = Calbelia.Pen.Synchronizer.Resources.Manager.GetString("InfoEnterPassword");
				}
			}
		}

		/// <summary>
		/// Clearing the text raises TextChanged while m_isEditMode is still false, so the clear
		/// does not count as a password change; edit mode is turned on only afterwards.
		/// </summary>
		private void OnPasswordEnter(object sender, System.EventArgs e)
		{
			if (m_isInfoMode)
			{
				TextBox textbox = (TextBox)sender;
				// Clears the hint text while info mode is on, so the hint never becomes part of
				// the password.
				textbox.Text = string.Empty;
				m_isEditMode = true;
				textbox.PasswordChar = 'l';
				textbox.Font = new Font( "Wingdings", 7, FontStyle.Regular);
			}
		}

		/// <summary>
		/// Runs after focus leaves a validated box; remember can be checked only when the box is
		/// not empty.
		/// </summary>
		private void OnPasswordValidated(object sender, System.EventArgs e)
		{
			if (m_isEditMode)
			{
				TextBox textbox = m_textBoxPassword;
				m_checkRememberPassword.Enabled = (textbox.Text.Length != 0);
			}
		}

		/// <summary>
		/// Raised both by user clicks and by the RememberPassword setter.
		/// </summary>
		private void OnRememberPasswordChanged(object sender, System.EventArgs e)
		{
			if (m_checkRememberPassword.Checked)
			{
				m_checkBoxAutoDownload.Enabled = true;
			}
			else
			{
				// Automatic download is turned off and locked unless the password is remembered.
				m_checkBoxAutoDownload.Checked = false;
				m_checkBoxAutoDownload.Enabled = false;
			}
		}

		/// <summary>
		/// Example: in info mode the user enters the box and types one character. The box turns
		/// edit mode on, this handler marks it modified and ends info mode, so leaving the box
		/// keeps the character instead of restoring the hint.
		/// </summary>
		private void OnPasswordTextChanged(object sender, System.EventArgs e)
		{
			if (m_isEditMode)
			{
				TextBox textbox = m_textBoxPassword;
				m_checkRememberPassword.Enabled = (textbox.Text.Length != 0);
				// Any edit marks the password as modified, so Authenticate and UpdatePasswordData
				// use the typed value from then on.
				m_isModified = true;
				m_isInfoMode = false;
			}
		}

		/// <summary>On click on password link open password dialog.</summary>
		private void OnPasswordLinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			// if no password enabled, set password
			// otherwise change password
			try
			{
				// Every exception is swallowed here; any password change made in that dialog
				// reaches the controls through the pen's PasswordChange event and
				// OnPenPasswordChanged.
				PenServices.SetOrChangePassword(Pen, this);
			}
			catch (PenNotAvailableException)
			{
				// don't bother - we'll close shortly
			}
			catch (Exception)
			{
			}
		}

		/// <summary>On click on owner link add/change password.</summary>
		private void OnAddOwnerInfo(object sender, LinkLabelLinkClickedEventArgs e)
		{
			// A wrong password is reported at the password box before the owner dialog opens.
			try
			{
				// authenticate the pen, if it's set
				Authenticate();

				// open owner info dialog
				OwnerInfoUI dialog = new OwnerInfoUI(this.Pen.PasswordText);
				// Only OK writes the new owner text to the pen; OwnerInfo then reloads it from the
				// pen, so the link text follows the stored value.
				if (dialog.ShowDialog(this) == DialogResult.OK)
				{
					this.Pen.PasswordText = dialog.OwnerInformation;
					this.OwnerInfo = this.Pen.PasswordText;				
				}
				// The dialog is disposed only when no exception is thrown before this line.
				dialog.Dispose();
			}
			catch (Calbelia.Pen.Device.InvalidPasswordException f)
			{
				m_buttonStart.Enabled = true;
				m_textBoxPassword.Focus();
				m_errorProvider.SetIconAlignment(m_textBoxPassword, ErrorIconAlignment.MiddleRight);
				m_errorProvider.SetError(m_textBoxPassword, f.Message);
			}
			catch (Exception)
			{
			}
		}
		
		/// <summary>On close button clicked close dialog.</summary>
		private void OnClose(object sender, System.EventArgs e)
		{
			// Same closing path as undocking, through OnClosing.
			this.Close();
		}

		/// <summary>On closing dialog write back transfer mode to pen.</summary>
		private void OnClosing(object sender, CancelEventArgs e)
		{
			// save the data
			UpdatePenData();
			// Runs after UpdatePenData; both swallow pen-unavailable and socket errors, so the
			// dialog closes even when the pen is lost.
			UpdatePasswordData();
		}
		#endregion OnEvent

		#region Refreshing the progress bar
		private void RefreshOpenService()
		{
			RefreshOpenService(m_progressBarTransaction.Maximum, m_progressBarTransaction.Value);
		}

		/// <summary>
		/// The resource format gets processed as argument 0 and maxItems as argument 1.
		/// </summary>
		private void RefreshOpenService(int maxItems, int processed)
		{
			string linkLabel = string.Format(Resources.Manager.GetString("OutboxProgress"), processed, maxItems);
			// Same '#' convention as the outbox link: the area is measured on the formatted text
			// before the markers are stripped, so the start index lines up with the stripped text.
			m_linkLabelOutboxItems.LinkArea = new LinkArea(linkLabel.IndexOf("#"), linkLabel.LastIndexOf("#")-linkLabel.IndexOf("#")-1);
			m_linkLabelOutboxItems.Text = linkLabel.Replace("#", "");
		}

		private void CompletedOpenService(string msgOpenServ)
		{
			// show "goto outbox item"
			m_linkLabelOutboxItems.Text = msgOpenServ.Replace("#", "");
			// The text is set before the area here, but the area is still computed from the
			// unstripped message, so both orders give the same range.
			m_linkLabelOutboxItems.LinkArea = new LinkArea(msgOpenServ.IndexOf("#"), msgOpenServ.LastIndexOf("#")-msgOpenServ.IndexOf("#")-1);
			
			// Maximum is set first because a Value of 100 above a smaller old Maximum throws
			// ArgumentOutOfRangeException.
			m_progressBarTransaction.Maximum=100;
			m_progressBarTransaction.Value = 100;
			m_isProcessing = false;
		}


		/// <summary>
		/// The arguments are not used; the link shows fixed text, and the empty area makes no part
		/// of it clickable.
		/// </summary>
		private void RefreshLocalService(int maxItems, int processed)
		{
			m_linkLabelOutboxItems.Text = Resources.Manager.GetString("LocalProgress");
			m_linkLabelOutboxItems.LinkArea = new LinkArea(0,0);
		}
		#endregion Refreshing the progress bar

		/// <summary>
		/// Does nothing when the pen has no password. InvalidPasswordException propagates to the
		/// callers, which show it beside the password box, while a pen-unavailable error is
		/// swallowed.
		/// </summary>
		public void Authenticate()
		{
			try
			{
				IPen pen = Pen;
				if (pen.IsPasswordSet)
				{
					// The remembered password is used only when the user has not typed a new one;
					// a typed password always takes precedence.
					if (pen.RememberedPassword != null && !IsPasswordModified)
						pen.Authenticate(pen.RememberedPassword);
					else 
						pen.Authenticate(Password);
				}
			}
			catch (PenNotAvailableException)
			{
				// will be handled later
			}
		}
	}
}
