/*
 * Draws a WinForms user control inside a frame built from eight images: four edges, three top
 * pieces and the bottom corners, with a title, an icon and two panels of small buttons along the
 * top. LoadImages picks the frame images for the current BorderStyle and then calls
 * InitializeSizeAndLocation. OnResize stretches the edge rectangles to the client size and then
 * runs DoLayout, which sets padding, title format, button panel placement and a minimum width.
 * OnPaint draws the images into those rectangles, then the title and icon over them. Clicks on the
 * five buttons are forwarded to the public ButtonNNClick events.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using Calbelia.Pen.Utilities.UI.ArtWork.Utilities;

namespace Calbelia.Pen.Utilities.UI.ArtWork
{
	[DesignerAttribute(typeof(FramedControlDesigner))]
	public partial class FramedControl : System.Windows.Forms.UserControl
	{
		#region "private fields"
		/// <summary>
		/// X offset where the first button panel starts; the title rectangle also starts here,
		/// shifted right by the visible width of that panel.
		/// </summary>
		private const int TB_LEFT_POINT = 35;
		private const int DISTANCE_BETWEEN_COMPONENT = 5;
		/// <summary>
		/// Gap kept between the right edge and the second button panel, and also taken off the
		/// title width.
		/// </summary>
		private const int END_EMPTY_SPACE = 25;
		/// <summary>
		/// Added to the top-middle image height to get the height of both button panels and their
		/// buttons, so they sit 5 pixels shorter than the top strip.
		/// </summary>
		private const int m_groupPanelHeightInflate = -5;

		/// <summary>
		/// Frame images; LoadImages sets them. OnPaint draws each one stretched into the matching
		/// rectangle field below.
		/// </summary>
		private Image m_lowLeft;
		private Image m_lowMidle;
		private Image m_lowRight;
		private Image m_midleLeft;
		private Image m_midleRight;
		private Image m_upLeft;
		private Image m_upMidle;
		private Image m_upRight;

		/// <summary>
		/// Target rectangles for the frame images. OnResize recomputes the parts that depend on the
		/// client size.
		/// </summary>
		private Rectangle m_rectLowLeft;
		private Rectangle m_rectLowMidle;
		private Rectangle m_rectLowRight;

		private Rectangle m_rectMidleLeft;
		private Rectangle m_rectMidleRight;

		private Rectangle m_rectUpLeft;
		private Rectangle m_rectUpMidle;
		private Rectangle m_rectUpRight;

		private string m_title;
		private Icon m_icon;

		private Font m_titleFont;

		/// <summary>
		/// Title text format, created by SetTitleProperties only when BorderStyle is Normal, which
		/// is also the only case in which RedrawTitle uses it.
		/// </summary>
		private StringFormat m_strf;

		private bool m_showTitleFrame;

		private BorderStyleEnum m_borderStyle;

		/// <summary>
		/// Subscriber lists behind the ButtonNNClick events, combined and removed by the custom
		/// accessors and invoked by the OnButtonNNClick forwarders.
		/// </summary>
		private EventHandler m_button11ClickHandler;
		private EventHandler m_button12ClickHandler;
		private EventHandler m_button13ClickHandler;
		private EventHandler m_button21ClickHandler;
		private EventHandler m_button22ClickHandler;

		private FCButton m_button12;
		private FCButton m_button13;
		private FCButton m_button11;
		private FCButton m_button21;
		private FCButton m_button22;
		private System.Windows.Forms.Panel m_group1Panel;
        private System.Windows.Forms.Panel m_group2Panel;
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;

		#endregion

		#region "Layout fields"
		private Size m_sizeLowLeft, m_sizeLowRight;
        private Size m_sizeUpLeft;
        /// <summary>
        /// Copied into m_rectUpLeft.Location on each resize.
        /// </summary>
        private Point m_locationUpLeft;
        private Point m_locationMidleLeft;
        private Size m_upRightSize;
        private Point m_locationUpMidle;
        #endregion

        #region "Event Handling Code"
        /// <summary>
        /// Raised when the Button11 is clicked.
        /// </summary> 
        [DescriptionAttribute("Raised when the Button11 is clicked.")]
        public event EventHandler Button11Click
        {
            add {
                // Delegate.Combine returns a new multicast delegate, so the field is replaced, not
                // mutated; adding null leaves it unchanged.
                this.m_button11ClickHandler = (EventHandler) Delegate.Combine(this.m_button11ClickHandler, value);
            }
            remove {
                // Removing the last subscriber sets the field back to null, which the forwarder
                // checks before invoking.
                this.m_button11ClickHandler = (EventHandler) Delegate.Remove(this.m_button11ClickHandler, value);
            }
        }

        /// <summary>
        /// Raised when the Button12 is clicked.
        /// </summary> 
        [DescriptionAttribute("Raised when the Button12 is clicked.")]
        public event EventHandler Button12Click
        {
            add
            {
                this.m_button12ClickHandler = (EventHandler) Delegate.Combine(this.m_button12ClickHandler, value);
            }
            remove
            {
                this.m_button12ClickHandler = (EventHandler) Delegate.Remove(this.m_button12ClickHandler, value);
            }
        }

        /// <summary>
        /// Raised when the Button13 is clicked.
        /// </summary> 
        [DescriptionAttribute("Raised when the Button13 is clicked.")]
        public event EventHandler Button13Click
        {
            add
            {
                this.m_button13ClickHandler = (EventHandler) Delegate.Combine(this.m_button13ClickHandler, value);
            }
            remove
            {
                this.m_button13ClickHandler = (EventHandler) Delegate.Remove(this.m_button13ClickHandler, value);
            }
        }

        /// <summary>
        /// Raised when the Button21 is clicked.
        /// </summary> 
        [DescriptionAttribute("Raised when the Button21 is clicked.")]
        public event EventHandler Button21Click
        {
            add {
                this.m_button21ClickHandler = (EventHandler) Delegate.Combine(this.m_button21ClickHandler, value);
            }
            remove {
                this.m_button21ClickHandler = (EventHandler) Delegate.Remove(this.m_button21ClickHandler, value);
            }
        }

        /// <summary>
        /// Raised when the Button22 is clicked.
        /// </summary> 
        [DescriptionAttribute("Raised when the Button22 is clicked.")]
        public event EventHandler Button22Click
        {
            add
            {
                this.m_button22ClickHandler = (EventHandler) Delegate.Combine(this.m_button22ClickHandler, value);
            }
            remove {
                this.m_button22ClickHandler = (EventHandler) Delegate.Remove(this.m_button22ClickHandler, value);
            }
        }

        #endregion // End of "Event Handling Code"

        #region "Public properties"

		/// <summary>
		/// Exposed as the base Button type; the FCButton-specific style is reachable only through
		/// Button11Style.
		/// </summary>
		public System.Windows.Forms.Button Button11
		{
			get { return m_button11; }
		}
		
		public System.Windows.Forms.Button Button12
		{
			get { return m_button12; }
		}

		public System.Windows.Forms.Button Button13
		{
			get { return m_button13; }
		}

		public System.Windows.Forms.Button Button21
		{
			get { return m_button21; }
		}

		public System.Windows.Forms.Button Button22
		{
			get { return m_button22; }
		}

		public string Title
		{
			get { return m_title; }
			// Invalidates the whole top strip (full width, top-middle height), because the title
			// rectangle is laid out across it between the button panels.
			set
			{
				m_title = value;
				Rectangle r = new Rectangle(0, 0, base.Width, m_rectUpMidle.Height);
				base.Invalidate(r);
			}
		}

		public Font TitleFont
		{
			get { return m_titleFont; }
			set
			{
				m_titleFont = value;
				Rectangle r = new Rectangle(0, 0, base.Width, m_rectUpMidle.Height);
				base.Invalidate(r);
			}
		}

		[DefaultValue(false)]
		public bool ShowTitleFrame
		{
			get { return m_showTitleFrame; }
			// Only stores the flag; the frame around the title shows or disappears at the next
			// repaint.
			set { m_showTitleFrame = value; }
		}

		public Icon Icon
		{
			get { return m_icon; }
			set
			{
				m_icon = value;
				// The icon is drawn inside the top-left image area, so only that rectangle needs
				// repainting.
				base.Invalidate(m_rectUpLeft);
			}
		}


		[DefaultValue(BorderStyleEnum.Normal)]
		public BorderStyleEnum BorderStyle
		{
			get { return m_borderStyle; }
			// A new style changes the top images and their sizes, so images are reloaded first and
			// OnResize is called to rebuild the rectangles and layout from the new sizes.
			set
			{
				m_borderStyle = value;
				LoadImages();
				OnResize(new System.EventArgs());
			}
		}

		[DefaultValue(true)]
		public bool GroupButton1Visible
		{
			get { return m_group1Panel.Visible; }
			set { m_group1Panel.Visible = value; }
		}
		
		[DefaultValue(true)]
		public bool GroupButton2Visible
		{
			get { return m_group2Panel.Visible; }
			set { m_group2Panel.Visible = value; }
		}

		[DefaultValue(true)]
		public bool Button11Visible
		{
			get { return m_button11.Visible; }
			// Hiding a button moves where the title starts or how wide it may be, so the top strip
			// is repainted.
			set
			{
				m_button11.Visible = value;
				Invalidate(m_rectUpMidle);
			}
		}
		
		[DefaultValue(true)]
		public bool Button12Visible
		{
			get { return m_button12.Visible; }
			set
			{
				m_button12.Visible = value;
				Invalidate(m_rectUpMidle);
			}
		}

		[DefaultValue(true)]
		public bool Button13Visible
		{
			get { return m_button13.Visible; }
			set
			{
				m_button13.Visible = value;
				Invalidate(m_rectUpMidle);
			}
		}

		[DefaultValue(true)]
		public bool Button21Visible
		{
			get { return m_button21.Visible; }
			set
			{
				m_button21.Visible = value;
				Invalidate(m_rectUpMidle);
			}
		}

		[DefaultValue(true)]
		public bool Button22Visible
		{
			get { return m_button22.Visible; }
			set
			{
				m_button22.Visible = value;
				Invalidate(m_rectUpMidle);
			}
		}

		[DefaultValue(true)]
		public bool Button11Enabled
		{
			get { return m_button11.Enabled; }
			set { m_button11.Enabled = value; }
		}
		
		[DefaultValue(true)]
		public bool Button12Enabled
		{
			get { return m_button12.Enabled; }
			set { m_button12.Enabled = value; }
		}

		[DefaultValue(true)]
		public bool Button13Enabled
		{
			get { return m_button13.Enabled; }
			set { m_button13.Enabled = value; }
		}

		[DefaultValue(true)]
		public bool Button21Enabled
		{
			get { return m_button21.Enabled; }
			set { m_button21.Enabled = value; }
		}

		[DefaultValue(true)]
		public bool Button22Enabled
		{
			get { return m_button22.Enabled; }
			set { m_button22.Enabled = value; }
		}

		[DefaultValue(FCButton.ButtonStyleEnum.ArrowDown)]
		public FCButton.ButtonStyleEnum Button11Style
		{
			get { return m_button11.ButtonStyle; }
			set { m_button11.ButtonStyle = value; }
		}
		
		[DefaultValue(FCButton.ButtonStyleEnum.ArrowDown)]
		public FCButton.ButtonStyleEnum Button12Style
		{
			get { return m_button12.ButtonStyle; }
			set { m_button12.ButtonStyle = value; }
		}

		[DefaultValue(FCButton.ButtonStyleEnum.ArrowDown)]
		public FCButton.ButtonStyleEnum Button13Style
		{
			get { return m_button13.ButtonStyle; }
			set { m_button13.ButtonStyle = value; }
		}

		[DefaultValue(FCButton.ButtonStyleEnum.ArrowDown)]
		public FCButton.ButtonStyleEnum Button21Style
		{
			get { return m_button21.ButtonStyle; }
			set { m_button21.ButtonStyle = value; }
		}

		[DefaultValue(FCButton.ButtonStyleEnum.ArrowDown)]
		public FCButton.ButtonStyleEnum Button22Style
		{
			get { return m_button22.ButtonStyle; }
			set { m_button22.ButtonStyle = value; }
		}

		#endregion //end of "public properties"

		#region "protected methods"
		/// <summary>
		/// Releases only the designer components container; the frame images, icon, font and string
		/// format are not disposed here.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		
		protected void LoadImages()
		{
			// The edge and bottom images are the same for every border style; only the three top
			// images depend on m_borderStyle.
			m_lowLeft = Calbelia.Pen.Utilities.UI.ArtWork.Utilities.Resources.ImageLowLeft;
			m_lowMidle = Calbelia.Pen.Utilities.UI.ArtWork.Utilities.Resources.ImageLowMidle;
			m_lowRight = Calbelia.Pen.Utilities.UI.ArtWork.Utilities.Resources.ImageLowRight;
			m_midleLeft = Calbelia.Pen.Utilities.UI.ArtWork.Utilities.Resources.ImageMidleLeft;
			m_midleRight = Calbelia.Pen.Utilities.UI.ArtWork.Utilities.Resources.ImageMidleRight;

			switch(m_borderStyle)
			{
				// SmallTop selects the small top images; every other value, including Normal,
				// falls through to the full-size set.
				case BorderStyleEnum.SmallTop:
					m_upLeft = Calbelia.Pen.Utilities.UI.ArtWork.Utilities.Resources.ImageUpLeftSmall;
					m_upMidle = Calbelia.Pen.Utilities.UI.ArtWork.Utilities.Resources.ImageUpMidleSmall;
					m_upRight = Calbelia.Pen.Utilities.UI.ArtWork.Utilities.Resources.ImageUpRightSmall;
					break;
				default:
					m_upLeft = Calbelia.Pen.Utilities.UI.ArtWork.Utilities.Resources.ImageUpLeft;
					m_upMidle = Calbelia.Pen.Utilities.UI.ArtWork.Utilities.Resources.ImageUpMidle;
					m_upRight = Calbelia.Pen.Utilities.UI.ArtWork.Utilities.Resources.ImageUpRight;
					break;

			}

			// Runs after the images are chosen, since sizes and locations are derived from them.
			InitializeSizeAndLocation();
		}

		/// <summary>
		/// Designer-style setup: creates the five buttons and two panels and reads their properties
		/// from this type's resources. Layout is suspended while they are configured. Panels get a
		/// transparent background so the frame shows behind them; the first holds buttons 11 to 13,
		/// the second holds 21 and 22.
		/// </summary>
		private void InitializeComponent() {
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager( typeof( FramedControl ) );
			this.m_button12 = new FCButton();
			this.m_button13 = new FCButton();
			this.m_button11 = new FCButton();
			this.m_button21 = new FCButton();
			this.m_button22 = new FCButton();
			this.m_group1Panel = new System.Windows.Forms.Panel();
			this.m_group2Panel = new System.Windows.Forms.Panel();
			this.m_group1Panel.SuspendLayout();
			this.m_group2Panel.SuspendLayout();
			this.SuspendLayout();
			// 
			// m_button12
			// 
			this.m_button12.AccessibleDescription = resources.GetString( "m_button12.AccessibleDescription" );
			this.m_button12.AccessibleName = resources.GetString( "m_button12.AccessibleName" );
			this.m_button12.Anchor = ( ( System.Windows.Forms.AnchorStyles )( resources.GetObject( "m_button12.Anchor" ) ) );
			this.m_button12.BackgroundImage = ( ( System.Drawing.Image )( resources.GetObject( "m_button12.BackgroundImage" ) ) );
			this.m_button12.Dock = ( ( System.Windows.Forms.DockStyle )( resources.GetObject( "m_button12.Dock" ) ) );
			this.m_button12.Enabled = ( ( bool )( resources.GetObject( "m_button12.Enabled" ) ) );
			this.m_button12.FlatStyle = ( ( System.Windows.Forms.FlatStyle )( resources.GetObject( "m_button12.FlatStyle" ) ) );
			this.m_button12.Font = ( ( System.Drawing.Font )( resources.GetObject( "m_button12.Font" ) ) );
			this.m_button12.Image = ( ( System.Drawing.Image )( resources.GetObject( "m_button12.Image" ) ) );
			this.m_button12.ImageAlign = ( ( System.Drawing.ContentAlignment )( resources.GetObject( "m_button12.ImageAlign" ) ) );
			this.m_button12.ImageIndex = ( ( int )( resources.GetObject( "m_button12.ImageIndex" ) ) );
			this.m_button12.ImeMode = ( ( System.Windows.Forms.ImeMode )( resources.GetObject( "m_button12.ImeMode" ) ) );
			this.m_button12.Location = ( ( System.Drawing.Point )( resources.GetObject( "m_button12.Location" ) ) );
			this.m_button12.Name = "m_button12";
			this.m_button12.RightToLeft = ( ( System.Windows.Forms.RightToLeft )( resources.GetObject( "m_button12.RightToLeft" ) ) );
			this.m_button12.Size = ( ( System.Drawing.Size )( resources.GetObject( "m_button12.Size" ) ) );
			this.m_button12.TabIndex = ( ( int )( resources.GetObject( "m_button12.TabIndex" ) ) );
			this.m_button12.Text = resources.GetString( "m_button12.Text" );
			this.m_button12.TextAlign = ( ( System.Drawing.ContentAlignment )( resources.GetObject( "m_button12.TextAlign" ) ) );
			this.m_button12.Visible = ( ( bool )( resources.GetObject( "m_button12.Visible" ) ) );
			this.m_button12.Click += new System.EventHandler( this.OnButton12Click );
			// 
			// m_button13
			// 
			this.m_button13.AccessibleDescription = resources.GetString( "m_button13.AccessibleDescription" );
			this.m_button13.AccessibleName = resources.GetString( "m_button13.AccessibleName" );
			this.m_button13.Anchor = ( ( System.Windows.Forms.AnchorStyles )( resources.GetObject( "m_button13.Anchor" ) ) );
			this.m_button13.BackgroundImage = ( ( System.Drawing.Image )( resources.GetObject( "m_button13.BackgroundImage" ) ) );
			this.m_button13.Dock = ( ( System.Windows.Forms.DockStyle )( resources.GetObject( "m_button13.Dock" ) ) );
			this.m_button13.Enabled = ( ( bool )( resources.GetObject( "m_button13.Enabled" ) ) );
			this.m_button13.FlatStyle = ( ( System.Windows.Forms.FlatStyle )( resources.GetObject( "m_button13.FlatStyle" ) ) );
			this.m_button13.Font = ( ( System.Drawing.Font )( resources.GetObject( "m_button13.Font" ) ) );
			this.m_button13.Image = ( ( System.Drawing.Image )( resources.GetObject( "m_button13.Image" ) ) );
			this.m_button13.ImageAlign = ( ( System.Drawing.ContentAlignment )( resources.GetObject( "m_button13.ImageAlign" ) ) );
			this.m_button13.ImageIndex = ( ( int )( resources.GetObject( "m_button13.ImageIndex" ) ) );
			this.m_button13.ImeMode = ( ( System.Windows.Forms.ImeMode )( resources.GetObject( "m_button13.ImeMode" ) ) );
			this.m_button13.Location = ( ( System.Drawing.Point )( resources.GetObject( "m_button13.Location" ) ) );
			this.m_button13.Name = "m_button13";
			this.m_button13.RightToLeft = ( ( System.Windows.Forms.RightToLeft )( resources.GetObject( "m_button13.RightToLeft" ) ) );
			this.m_button13.Size = ( ( System.Drawing.Size )( resources.GetObject( "m_button13.Size" ) ) );
			this.m_button13.TabIndex = ( ( int )( resources.GetObject( "m_button13.TabIndex" ) ) );
			this.m_button13.Text = resources.GetString( "m_button13.Text" );
			this.m_button13.TextAlign = ( ( System.Drawing.ContentAlignment )( resources.GetObject( "m_button13.TextAlign" ) ) );
			this.m_button13.Visible = ( ( bool )( resources.GetObject( "m_button13.Visible" ) ) );
			this.m_button13.Click += new System.EventHandler( this.OnButton13Click );
			// 
			// m_button11
			// 
			this.m_button11.AccessibleDescription = resources.GetString( "m_button11.AccessibleDescription" );
			this.m_button11.AccessibleName = resources.GetString( "m_button11.AccessibleName" );
			this.m_button11.Anchor = ( ( System.Windows.Forms.AnchorStyles )( resources.GetObject( "m_button11.Anchor" ) ) );
			this.m_button11.BackgroundImage = ( ( System.Drawing.Image )( resources.GetObject( "m_button11.BackgroundImage" ) ) );
			this.m_button11.Dock = ( ( System.Windows.Forms.DockStyle )( resources.GetObject( "m_button11.Dock" ) ) );
			this.m_button11.Enabled = ( ( bool )( resources.GetObject( "m_button11.Enabled" ) ) );
			this.m_button11.FlatStyle = ( ( System.Windows.Forms.FlatStyle )( resources.GetObject( "m_button11.FlatStyle" ) ) );
			this.m_button11.Font = ( ( System.Drawing.Font )( resources.GetObject( "m_button11.Font" ) ) );
			this.m_button11.Image = ( ( System.Drawing.Image )( resources.GetObject( "m_button11.Image" ) ) );
			this.m_button11.ImageAlign = ( ( System.Drawing.ContentAlignment )( resources.GetObject( "m_button11.ImageAlign" ) ) );
			this.m_button11.ImageIndex = ( ( int )( resources.GetObject( "m_button11.ImageIndex" ) ) );
			this.m_button11.ImeMode = ( ( System.Windows.Forms.ImeMode )( resources.GetObject( "m_button11.ImeMode" ) ) );
			this.m_button11.Location = ( ( System.Drawing.Point )( resources.GetObject( "m_button11.Location" ) ) );
			this.m_button11.Name = "m_button11";
			this.m_button11.RightToLeft = ( ( System.Windows.Forms.RightToLeft )( resources.GetObject( "m_button11.RightToLeft" ) ) );
			this.m_button11.Size = ( ( System.Drawing.Size )( resources.GetObject( "m_button11.Size" ) ) );
			this.m_button11.TabIndex = ( ( int )( resources.GetObject( "m_button11.TabIndex" ) ) );
			this.m_button11.Text = resources.GetString( "m_button11.Text" );
			this.m_button11.TextAlign = ( ( System.Drawing.ContentAlignment )( resources.GetObject( "m_button11.TextAlign" ) ) );
			this.m_button11.Visible = ( ( bool )( resources.GetObject( "m_button11.Visible" ) ) );
			this.m_button11.Click += new System.EventHandler( this.OnButton11Click );
			// 
			// m_button21
			// 
			this.m_button21.AccessibleDescription = resources.GetString( "m_button21.AccessibleDescription" );
			this.m_button21.AccessibleName = resources.GetString( "m_button21.AccessibleName" );
			this.m_button21.Anchor = ( ( System.Windows.Forms.AnchorStyles )( resources.GetObject( "m_button21.Anchor" ) ) );
			this.m_button21.BackgroundImage = ( ( System.Drawing.Image )( resources.GetObject( "m_button21.BackgroundImage" ) ) );
			this.m_button21.Dock = ( ( System.Windows.Forms.DockStyle )( resources.GetObject( "m_button21.Dock" ) ) );
			this.m_button21.Enabled = ( ( bool )( resources.GetObject( "m_button21.Enabled" ) ) );
			this.m_button21.FlatStyle = ( ( System.Windows.Forms.FlatStyle )( resources.GetObject( "m_button21.FlatStyle" ) ) );
			this.m_button21.Font = ( ( System.Drawing.Font )( resources.GetObject( "m_button21.Font" ) ) );
			this.m_button21.Image = ( ( System.Drawing.Image )( resources.GetObject( "m_button21.Image" ) ) );
			this.m_button21.ImageAlign = ( ( System.Drawing.ContentAlignment )( resources.GetObject( "m_button21.ImageAlign" ) ) );
			this.m_button21.ImageIndex = ( ( int )( resources.GetObject( "m_button21.ImageIndex" ) ) );
			this.m_button21.ImeMode = ( ( System.Windows.Forms.ImeMode )( resources.GetObject( "m_button21.ImeMode" ) ) );
			this.m_button21.Location = ( ( System.Drawing.Point )( resources.GetObject( "m_button21.Location" ) ) );
			this.m_button21.Name = "m_button21";
			this.m_button21.RightToLeft = ( ( System.Windows.Forms.RightToLeft )( resources.GetObject( "m_button21.RightToLeft" ) ) );
			this.m_button21.Size = ( ( System.Drawing.Size )( resources.GetObject( "m_button21.Size" ) ) );
			this.m_button21.TabIndex = ( ( int )( resources.GetObject( "m_button21.TabIndex" ) ) );
			this.m_button21.Text = resources.GetString( "m_button21.Text" );
			this.m_button21.TextAlign = ( ( System.Drawing.ContentAlignment )( resources.GetObject( "m_button21.TextAlign" ) ) );
			this.m_button21.Visible = ( ( bool )( resources.GetObject( "m_button21.Visible" ) ) );
			this.m_button21.Click += new System.EventHandler( this.OnButton21Click );
			// 
			// m_button22
			// 
			this.m_button22.AccessibleDescription = resources.GetString( "m_button22.AccessibleDescription" );
			this.m_button22.AccessibleName = resources.GetString( "m_button22.AccessibleName" );
			this.m_button22.Anchor = ( ( System.Windows.Forms.AnchorStyles )( resources.GetObject( "m_button22.Anchor" ) ) );
			this.m_button22.BackgroundImage = ( ( System.Drawing.Image )( resources.GetObject( "m_button22.BackgroundImage" ) ) );
			this.m_button22.Dock = ( ( System.Windows.Forms.DockStyle )( resources.GetObject( "m_button22.Dock" ) ) );
			this.m_button22.Enabled = ( ( bool )( resources.GetObject( "m_button22.Enabled" ) ) );
			this.m_button22.FlatStyle = ( ( System.Windows.Forms.FlatStyle )( resources.GetObject( "m_button22.FlatStyle" ) ) );
			this.m_button22.Font = ( ( System.Drawing.Font )( resources.GetObject( "m_button22.Font" ) ) );
			this.m_button22.Image = ( ( System.Drawing.Image )( resources.GetObject( "m_button22.Image" ) ) );
			this.m_button22.ImageAlign = ( ( System.Drawing.ContentAlignment )( resources.GetObject( "m_button22.ImageAlign" ) ) );
			this.m_button22.ImageIndex = ( ( int )( resources.GetObject( "m_button22.ImageIndex" ) ) );
			this.m_button22.ImeMode = ( ( System.Windows.Forms.ImeMode )( resources.GetObject( "m_button22.ImeMode" ) ) );
			this.m_button22.Location = ( ( System.Drawing.Point )( resources.GetObject( "m_button22.Location" ) ) );
			this.m_button22.Name = "m_button22";
			this.m_button22.RightToLeft = ( ( System.Windows.Forms.RightToLeft )( resources.GetObject( "m_button22.RightToLeft" ) ) );
			this.m_button22.Size = ( ( System.Drawing.Size )( resources.GetObject( "m_button22.Size" ) ) );
			this.m_button22.TabIndex = ( ( int )( resources.GetObject( "m_button22.TabIndex" ) ) );
			this.m_button22.Text = resources.GetString( "m_button22.Text" );
			this.m_button22.TextAlign = ( ( System.Drawing.ContentAlignment )( resources.GetObject( "m_button22.TextAlign" ) ) );
			this.m_button22.Visible = ( ( bool )( resources.GetObject( "m_button22.Visible" ) ) );
			this.m_button22.Click += new System.EventHandler( this.OnButton22Click );
			// 
			// m_group1Panel
			// 
			this.m_group1Panel.AccessibleDescription = resources.GetString( "m_group1Panel.AccessibleDescription" );
			this.m_group1Panel.AccessibleName = resources.GetString( "m_group1Panel.AccessibleName" );
			this.m_group1Panel.Anchor = ( ( System.Windows.Forms.AnchorStyles )( resources.GetObject( "m_group1Panel.Anchor" ) ) );
			this.m_group1Panel.AutoScroll = ( ( bool )( resources.GetObject( "m_group1Panel.AutoScroll" ) ) );
			this.m_group1Panel.AutoScrollMargin = ( ( System.Drawing.Size )( resources.GetObject( "m_group1Panel.AutoScrollMargin" ) ) );
			this.m_group1Panel.AutoScrollMinSize = ( ( System.Drawing.Size )( resources.GetObject( "m_group1Panel.AutoScrollMinSize" ) ) );
			this.m_group1Panel.BackColor = System.Drawing.Color.Transparent;
			this.m_group1Panel.BackgroundImage = ( ( System.Drawing.Image )( resources.GetObject( "m_group1Panel.BackgroundImage" ) ) );
			this.m_group1Panel.Controls.Add( this.m_button13 );
			this.m_group1Panel.Controls.Add( this.m_button12 );
			this.m_group1Panel.Controls.Add( this.m_button11 );
			this.m_group1Panel.Dock = ( ( System.Windows.Forms.DockStyle )( resources.GetObject( "m_group1Panel.Dock" ) ) );
			this.m_group1Panel.Enabled = ( ( bool )( resources.GetObject( "m_group1Panel.Enabled" ) ) );
			this.m_group1Panel.Font = ( ( System.Drawing.Font )( resources.GetObject( "m_group1Panel.Font" ) ) );
			this.m_group1Panel.ImeMode = ( ( System.Windows.Forms.ImeMode )( resources.GetObject( "m_group1Panel.ImeMode" ) ) );
			this.m_group1Panel.Location = ( ( System.Drawing.Point )( resources.GetObject( "m_group1Panel.Location" ) ) );
			this.m_group1Panel.Name = "m_group1Panel";
			this.m_group1Panel.RightToLeft = ( ( System.Windows.Forms.RightToLeft )( resources.GetObject( "m_group1Panel.RightToLeft" ) ) );
			this.m_group1Panel.Size = ( ( System.Drawing.Size )( resources.GetObject( "m_group1Panel.Size" ) ) );
			this.m_group1Panel.TabIndex = ( ( int )( resources.GetObject( "m_group1Panel.TabIndex" ) ) );
			this.m_group1Panel.Text = resources.GetString( "m_group1Panel.Text" );
			this.m_group1Panel.Visible = ( ( bool )( resources.GetObject( "m_group1Panel.Visible" ) ) );
			// 
			// m_group2Panel
			// 
			this.m_group2Panel.AccessibleDescription = resources.GetString( "m_group2Panel.AccessibleDescription" );
			this.m_group2Panel.AccessibleName = resources.GetString( "m_group2Panel.AccessibleName" );
			this.m_group2Panel.Anchor = ( ( System.Windows.Forms.AnchorStyles )( resources.GetObject( "m_group2Panel.Anchor" ) ) );
			this.m_group2Panel.AutoScroll = ( ( bool )( resources.GetObject( "m_group2Panel.AutoScroll" ) ) );
			this.m_group2Panel.AutoScrollMargin = ( ( System.Drawing.Size )( resources.GetObject( "m_group2Panel.AutoScrollMargin" ) ) );
			this.m_group2Panel.AutoScrollMinSize = ( ( System.Drawing.Size )( resources.GetObject( "m_group2Panel.AutoScrollMinSize" ) ) );
			this.m_group2Panel.BackColor = System.Drawing.Color.Transparent;
			this.m_group2Panel.BackgroundImage = ( ( System.Drawing.Image )( resources.GetObject( "m_group2Panel.BackgroundImage" ) ) );
			this.m_group2Panel.Controls.Add( this.m_button21 );
			this.m_group2Panel.Controls.Add( this.m_button22 );
			this.m_group2Panel.Dock = ( ( System.Windows.Forms.DockStyle )( resources.GetObject( "m_group2Panel.Dock" ) ) );
			this.m_group2Panel.Enabled = ( ( bool )( resources.GetObject( "m_group2Panel.Enabled" ) ) );
			this.m_group2Panel.Font = ( ( System.Drawing.Font )( resources.GetObject( "m_group2Panel.Font" ) ) );
			this.m_group2Panel.ImeMode = ( ( System.Windows.Forms.ImeMode )( resources.GetObject( "m_group2Panel.ImeMode" ) ) );
			this.m_group2Panel.Location = ( ( System.Drawing.Point )( resources.GetObject( "m_group2Panel.Location" ) ) );
			this.m_group2Panel.Name = "m_group2Panel";
			this.m_group2Panel.RightToLeft = ( ( System.Windows.Forms.RightToLeft )( resources.GetObject( "m_group2Panel.RightToLeft" ) ) );
			this.m_group2Panel.Size = ( ( System.Drawing.Size )( resources.GetObject( "m_group2Panel.Size" ) ) );
			this.m_group2Panel.TabIndex = ( ( int )( resources.GetObject( "m_group2Panel.TabIndex" ) ) );
			this.m_group2Panel.Text = resources.GetString( "m_group2Panel.Text" );
			this.m_group2Panel.Visible = ( ( bool )( resources.GetObject( "m_group2Panel.Visible" ) ) );
			// 
			// FramedControl
			// 
			this.AccessibleDescription = resources.GetString( "$this.AccessibleDescription" );
			this.AccessibleName = resources.GetString( "$this.AccessibleName" );
			this.AutoScroll = ( ( bool )( resources.GetObject( "$this.AutoScroll" ) ) );
			this.AutoScrollMargin = ( ( System.Drawing.Size )( resources.GetObject( "$this.AutoScrollMargin" ) ) );
			this.AutoScrollMinSize = ( ( System.Drawing.Size )( resources.GetObject( "$this.AutoScrollMinSize" ) ) );
			this.BackColor = System.Drawing.SystemColors.Control;
			this.BackgroundImage = ( ( System.Drawing.Image )( resources.GetObject( "$this.BackgroundImage" ) ) );
			this.Controls.Add( this.m_group2Panel );
			this.Controls.Add( this.m_group1Panel );
			this.Enabled = ( ( bool )( resources.GetObject( "$this.Enabled" ) ) );
			this.Font = ( ( System.Drawing.Font )( resources.GetObject( "$this.Font" ) ) );
			this.ImeMode = ( ( System.Windows.Forms.ImeMode )( resources.GetObject( "$this.ImeMode" ) ) );
			this.Location = ( ( System.Drawing.Point )( resources.GetObject( "$this.Location" ) ) );
			this.Name = "FramedControl";
			this.RightToLeft = ( ( System.Windows.Forms.RightToLeft )( resources.GetObject( "$this.RightToLeft" ) ) );
			this.Size = ( ( System.Drawing.Size )( resources.GetObject( "$this.Size" ) ) );
			this.m_group1Panel.ResumeLayout( false );
			this.m_group2Panel.ResumeLayout( false );
			this.ResumeLayout( false );

		}

        /// <summary>
        /// Redraw the title text.
        /// </summary>
        /// <param name="g">The Graphics that used to draw the image.</param>
        protected void RedrawTitle(System.Drawing.Graphics g)
        {
            // The title is drawn only in the Normal style; SmallTop frames have no title.
            if (this.m_borderStyle == BorderStyleEnum.Normal)
            {
                if (this.m_titleFont == null)
                {
                    // With no font set, a bold copy of the parent form's font is made once and
                    // kept; if that fails (for example with no parent form yet), DefaultFont is
                    // used.
                    try {
                        this.m_titleFont = new Font(base.ParentForm.Font.FontFamily, base.ParentForm.Font.SizeInPoints, FontStyle.Bold);
                    }
                    catch (Exception)
                    {
                        this.m_titleFont = DefaultFont;
                    }
                }
                // num is how far the title starts to the right of TB_LEFT_POINT: the panel width
                // plus a 5 px gap, less hidden buttons taken from the right end. A button counts
                // only if every button to its right is hidden as well. Example: panel 60 wide,
                // buttons 20 each, only button13 hidden gives 65 - 20 = 45; all three hidden gives
                // 65 - 60 - 5 = 0.
                int num = this.m_group1Panel.Width + 5;
                if(this.m_group1Panel.Visible)
                {
                    if(this.m_button13.Visible == false)
                    {
                        num -= this.m_button13.Width;
                        if(this.m_button12.Visible == false)
                        {
                            num -= this.m_button12.Width;
                            if(this.m_button11.Visible == false)
                            {
                                num -= this.m_button11.Width;
                                num -= 5;
                            }
                        }
                    }
                }
                else
                {
                    num = 0;
                }
                // Title width is what is left after the left offset, the first panel's share and
                // the visible second panel, less the right gap. Example: Width 300, num 65, second
                // panel 60 gives num2 = 140 and a title 115 px wide starting at x = 100.
                int num2 = ((base.Width - TB_LEFT_POINT) - num) - (this.m_group2Panel.Visible ? this.m_group2Panel.Width : 0);
                int x = num2 - END_EMPTY_SPACE;
                // Centred vertically in the top-left image height; the rectangle is 2 px taller
                // than the font so the optional frame clears the text.
                Rectangle rect = new Rectangle(TB_LEFT_POINT + num, (this.m_rectUpLeft.Height / 2) - (this.m_titleFont.Height + 4) / 2, x, this.m_titleFont.Height + 2);
                if (this.m_showTitleFrame)
                {
                    g.DrawRectangle(Pens.MediumBlue, rect);
                    // Drawn after the blue rectangle, these lines repaint its bottom and right
                    // sides in a lighter color.
                    g.DrawLines(Pens.SkyBlue, new Point[] { new Point(rect.X, rect.Y + rect.Height), new Point(rect.X + rect.Width, rect.Y + rect.Height), new Point(rect.X + rect.Width, rect.Y) });
                }
                // Text is drawn with m_strf, so it is cut off with an ellipsis when wider than the
                // rectangle and centred vertically inside it.
                g.DrawString(this.m_title, this.m_titleFont, Brushes.Black, rect, this.m_strf);
            }
        }

        /// <summary>
        /// Redraw the icon.
        /// </summary>
        /// <param name="g">The Graphics that used to draw the image.</param>
        protected void RedrawIcon(System.Drawing.Graphics g)
        {
            if (this.m_borderStyle == BorderStyleEnum.Normal)
            {
                if (this.m_icon != null)
                {
                    // Fixed 12 px from the left, centred vertically in the top-left image height,
                    // drawn at the icon's own size.
                    Rectangle destRect = new Rectangle(12, m_rectUpLeft.Height/2 - m_icon.Height/2, m_icon.Width, m_icon.Height);			
                    g.DrawIcon(m_icon,destRect);
                }
            }
        }

        /// <summary>
        /// Order matters: SetTitleProperties must run before the next paint so m_strf exists, and
        /// SetMinimumSize runs last because it reads the panel widths and may change Width.
        /// </summary>
        protected void DoLayout() {
            SuspendLayout();
            SetPadding();
            SetVisibility();
            SetTitleProperties();
            SetGroupButton1Layout();
            SetGroupButton2Layout();
            SetMinimumSize();
            ResumeLayout();
        }
		protected void SetVisibility()
		{
		}

		protected void SetPadding()
		{
			// Dock padding keeps docked child controls inside the frame edges; the top is one
			// pixel smaller than the top image.
			DockPadding.Top = m_upMidle.Height - 1;
			DockPadding.Right = m_midleRight.Width;
			DockPadding.Bottom = m_lowMidle.Height;
			DockPadding.Left = m_midleLeft.Width;
		}

        protected void SetGroupButton1Layout()
        {
            m_group1Panel.Height = m_upMidle.Height + m_groupPanelHeightInflate;
            m_button11.Height = m_upMidle.Height + m_groupPanelHeightInflate;
            m_button12.Height = m_upMidle.Height + m_groupPanelHeightInflate;
            m_button13.Height = m_upMidle.Height + m_groupPanelHeightInflate;

            // The first panel is pinned to the top at TB_LEFT_POINT; its width comes from the
            // designer resources.
            m_group1Panel.Location = new Point(TB_LEFT_POINT, 0);
        }
        
        protected void SetGroupButton2Layout()
        {
            m_group2Panel.Height = m_upMidle.Height + m_groupPanelHeightInflate;
            m_button21.Height = m_upMidle.Height + m_groupPanelHeightInflate;
            m_button22.Height = m_upMidle.Height + m_groupPanelHeightInflate;


            // Right-aligned with END_EMPTY_SPACE left over. Example: Width 300 and panel width 60
            // put the panel at x = 215.
            m_group2Panel.Location = new Point(Width - m_group2Panel.Width - END_EMPTY_SPACE, 0);
        }

        protected void SetTitleProperties()
        {
            if (m_borderStyle == BorderStyleEnum.Normal)
            {

                m_strf = new StringFormat();
                m_strf.Trimming = StringTrimming.EllipsisCharacter;
                m_strf.Alignment = StringAlignment.Near;
                m_strf.LineAlignment = StringAlignment.Center;
            }
        }

        protected void SetMinimumSize()
        {		
	        // Starts at 40 px, adds each visible panel, subtracts hidden buttons from the right
	        // end of each panel like RedrawTitle, and adds 40 more for a title.
	        int minWidth = 40;
            if(this.m_group1Panel.Visible)
            {
                minWidth += m_group1Panel.Width;
                if (this.m_button13.Visible == false)
                {
                    minWidth -= this.m_button13.Width;
                    if (this.m_button12.Visible == false)
                    {
                        minWidth -= this.m_button12.Width;
                        if (this.m_button11.Visible == false)
                        {
                            minWidth -= this.m_button11.Width;
                        }
                    }
                }
            }
            if(this.m_group2Panel.Visible)
            {
                minWidth += m_group2Panel.Width;
                if (this.m_button21.Visible == false)
                {
                    minWidth -= this.m_button21.Width;
                    if (this.m_button22.Visible == false)
                    {
                        minWidth -= this.m_button22.Width;
                    }
                }
            }
            // A null title is also unequal to "", so it adds the 40 px too; only an empty string
            // skips it.
            if (m_title != "")
            {
                minWidth += 40;
            }
            if (Width < minWidth)
            {
                // Setting Width raises a resize, which calls OnResize and DoLayout again; on that
                // pass Width already equals minWidth, so it does not grow again.
                Width = minWidth;
            }
	    }

        protected override void OnPaint( PaintEventArgs pea )
		{            
            Graphics g = pea.Graphics;
            GraphicsUnit g_unit = GraphicsUnit.Pixel;

            // Each image is scaled from its full pixel bounds into its target rectangle, so the
            // middle pieces stretch with the control size.
            g.DrawImage(m_lowLeft, m_rectLowLeft, m_lowLeft.GetBounds(ref g_unit), GraphicsUnit.Pixel);
            g.DrawImage(m_lowMidle, m_rectLowMidle, m_lowMidle.GetBounds(ref g_unit), GraphicsUnit.Pixel);
            g.DrawImage(m_lowRight, m_rectLowRight, m_lowRight.GetBounds(ref g_unit), GraphicsUnit.Pixel);
			
            g.DrawImage(m_midleLeft, m_rectMidleLeft, m_midleLeft.GetBounds(ref g_unit), GraphicsUnit.Pixel);
            g.DrawImage(m_midleRight, m_rectMidleRight, m_midleRight.GetBounds(ref g_unit), GraphicsUnit.Pixel);
            g.DrawImage(m_upMidle, m_rectUpMidle, m_upMidle.GetBounds(ref g_unit), GraphicsUnit.Pixel);
            // The top corners are drawn after the top middle, so they cover any overlap with it.
            g.DrawImage(m_upLeft, m_rectUpLeft, m_upLeft.GetBounds(ref g_unit), GraphicsUnit.Pixel);
            g.DrawImage(m_upRight, m_rectUpRight, m_upRight.GetBounds(ref g_unit), GraphicsUnit.Pixel);

            // Title and icon go on top of the frame; base.OnPaint comes last so Paint subscribers
            // draw over everything.
            RedrawTitle(g);
            RedrawIcon(g);
            base.OnPaint(pea);
		}

		protected override void OnPaintBackground( PaintEventArgs pea )
		{
			Graphics g = pea.Graphics;
			// Fills with the container's background color so any area the frame images leave
			// uncovered matches what is around the control.
			g.Clear(this.Parent.BackColor);
		}

		protected override void OnResize(System.EventArgs ea)
		{	
			// Called first so layout and Resize subscribers run before the rectangles are rebuilt.
			base.OnResize(ea);
			// Bottom corners are anchored to the client bottom and right. Example: client 300x200
			// with a 10x10 lower-left image puts it at (0, 190).
			m_rectLowLeft.Location = new Point(0, base.ClientRectangle.Height - (m_lowLeft.Height));
			m_rectLowRight.Location = new Point(base.ClientRectangle.Width - m_lowRight.Width, base.ClientRectangle.Height - (m_lowRight.Height));

			// The bottom middle fills the width between the two bottom corner rectangles.
			m_rectLowMidle.Location = new Point(m_rectLowLeft.Width, base.ClientRectangle.Height - m_lowMidle.Height);
			m_rectLowMidle.Size = new Size(base.ClientRectangle.Width - m_rectLowLeft.Width - m_rectLowRight.Width, m_lowMidle.Height);


			m_rectUpLeft.Location = m_locationUpLeft;
			// The left edge spans the height between the top-left and lower-left images.
			m_rectMidleLeft.Size = new Size(m_midleLeft.Width, base.ClientRectangle.Height - m_upLeft.Height - m_lowLeft.Height);

			m_rectUpRight.Location = new Point(base.ClientRectangle.Width - m_upRight.Width, 0);
			// The top middle fills the width between the top corner rectangles, using their stored
			// widths.
			m_rectUpMidle.Size = new Size(base.ClientRectangle.Width - m_rectUpLeft.Width - m_rectUpRight.Width, m_upMidle.Height);

			// The right edge starts below the top-right rectangle and stops above the lower-right
			// image.
			m_rectMidleRight.Location = new Point(base.ClientRectangle.Width - m_midleRight.Width, m_rectUpRight.Height);
			m_rectMidleRight.Size = new Size(m_midleRight.Width, base.ClientRectangle.Height - m_rectUpRight.Height - m_lowRight.Height);

			DoLayout();
		}

		protected override void WndProc(ref Message message)
		{
			base.WndProc(ref message);
            // After base handling, one specific window message causes a full, immediate repaint of
            // the control.
            if (message.Msg == 0x47)
            {
                this.Refresh();
            }
		}
        #endregion // end of "protected methods"
        #region "event handler"
		/// <summary>
		/// Forwards the inner button's click, passing the button as sender, to subscribers of
		/// Button11Click; nothing happens when there are none.
		/// </summary>
		private void OnButton11Click(object sender, EventArgs e)
		{
			if (this.m_button11ClickHandler != null)
			{
				this.m_button11ClickHandler(sender, e);
			}
		}
		
		private void OnButton12Click(object sender, EventArgs e)
		{
			if (this.m_button12ClickHandler != null)
			{
				this.m_button12ClickHandler(sender, e);
			}
		}

		private void OnButton13Click(object sender, EventArgs e)
		{
			if (this.m_button13ClickHandler != null)
			{
				this.m_button13ClickHandler(sender, e);
			}
		}

		private void OnButton21Click(object sender, EventArgs e)
		{
			if (this.m_button21ClickHandler != null)
			{
				this.m_button21ClickHandler(sender, e);
			}
		}

		private void OnButton22Click(object sender, EventArgs e)
		{
			if (this.m_button22ClickHandler != null)
			{
				this.m_button22ClickHandler(sender, e);
			}
		}

        #endregion // end of "event handler"
        #region "enum"
        /// <summary>
        /// Normal uses the full-size top images and draws the title and icon; SmallTop uses the
        /// small top images and draws neither.
        /// </summary>
        public enum BorderStyleEnum
		{
			Normal = 0,
			SmallTop = 1
		}
        #endregion // end of "enum"
    }
}
