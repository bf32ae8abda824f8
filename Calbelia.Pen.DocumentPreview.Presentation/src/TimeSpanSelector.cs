/*
 * Implements a two-cursor range slider: a horizontal bar with one picture-box cursor for a start
 * value (ValueC1) and one for an end value (ValueC2) between Minimum and Maximum, plus small tick
 * marks at each layer's first stroke id. Each paint recomputes the slider rectangle and m_Ratio,
 * the pixels per value unit, and every conversion between cursor X positions and values goes
 * through them. The property setters turn values into cursor positions. Mouse drags and arrow keys
 * turn cursor moves back into values. Changes are reported through the Scroll notification, which
 * fires only when the value pair differs from the last pair sent.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using Calbelia.Notifications;
using Calbelia.CommandManagement;
using Calbelia.Pen.DocumentPreview.Applicative;
using Calbelia.CommandManagement.Executors;

namespace Calbelia.Pen.DocumentPreview.Presentation
{
	/// <summary>
	/// Controller of LayerStroke Interval.
	/// </summary>
	public class TimeSpanSelector : UserControl, ITimeSpanSelector
	{
		/// <summary>
		/// Value range of the bar. Positions are computed as value times m_Ratio from the slider's
		/// left edge, and Minimum is not subtracted.
		/// </summary>
		protected int m_Minimum = 0;
		protected int m_Maximum = 60;
		/// <summary>
		/// The setters keep Minimum &lt;= ValueC1 &lt;= ValueC2 &lt;= Maximum, but mouse drags
		/// write these two fields directly.
		/// </summary>
		protected int m_ValueCursor1 = 0;
		protected int m_ValueCursor2 = 0;
		protected int m_SliderHeight = 4;
		/// <summary>
		/// Value positions where ticks are drawn and where Ctrl+arrow jumps stop; null or empty
		/// means no ticks are drawn.
		/// </summary>
		protected int[] m_FirstStrokeIdOfEachLayer = null;
		protected Brush m_brushTicker = new SolidBrush(Color.Black);
		protected Brush m_brushTickerHilight = new SolidBrush(Color.PowderBlue);
		protected System.Drawing.Pen m_penSlider = new System.Drawing.Pen(new SolidBrush(Color.Black));
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Horizontal inset, in pixels, of the slider bar from each side of the control.
		/// </summary>
		protected int m_slideOffset = 1;
		/// <summary>
		/// Reassigned from DrawSlider on every paint; holds the bar's left, right and width for
		/// every value/pixel conversion.
		/// </summary>
		protected Rectangle m_rectSlider;
		/// <summary>
		/// Copied from the cursor's ClientRectangle on each paint, so it has the cursor's size at
		/// origin (0,0); the mouse-down hit test uses it.
		/// </summary>
		protected Rectangle m_rectCursor1;
		protected Rectangle m_rectCursor2;

		private Point m_MouseDownCursor1;
		private Point m_MouseDownCursor2;

		private PictureBox m_Cursor2;
		private PictureBox m_Cursor1;
		/// <summary>
		/// True until the first paint places both cursors at the slider's left end; later paints
		/// leave the cursors where they are.
		/// </summary>
		private bool m_bCursLocation = true;

		/// <summary>
		/// Screen point captured on a cursor's mouse down; drag deltas are measured from it.
		/// </summary>
		private Point m_StartPoint;
		/// <summary>
		/// Pixels per value unit, width / (|Minimum| + |Maximum|). Example: width 120, range 0..60
		/// gives 2.
		/// </summary>
		private float m_Ratio = 0.0f;

		/// <summary>
		/// Property for the height of the slider bar (the black bar in the middle of
		///	the control).
		/// </summary>
		public int SliderHeight
		{
			get
			{
				return m_SliderHeight;
			}
			set
			{
				m_SliderHeight = value;
			}
		}

		/// <summary>
		/// Property for the brush used for drawing the strokes tickers.
		/// </summary>
		public Brush BrushTicker
		{
			get
			{
				return m_brushTicker;
			}
			set
			{
				m_brushTicker = value;
			}
		}

		/// <summary>
		/// Property for the brush used for drawing the hilighted strokes tickers.
		/// </summary>
		public Brush BrushTickerHilight
		{
			get
			{
				return m_brushTickerHilight;
			}
			set
			{
				m_brushTickerHilight = value;
			}
		}


		/// <summary>
		/// Property for the pen used for drawing the slider bar contour.
		/// </summary>
		public System.Drawing.Pen PenSlider
		{
			get
			{
				return m_penSlider;
			}

			set
			{
				m_penSlider = value;
			}
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Only the designer container is disposed here; the base class handles the child
			// cursors.
			if (disposing)
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);

		}
        		
		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(TimeSpanSelector));
			this.m_Cursor2 = new PictureBox();
			this.m_Cursor1 = new PictureBox();
			this.SuspendLayout();
						
			//curseur2
			//
			this.m_Cursor2.AccessibleDescription = ((string)(resources.GetObject("m_Cursor2.AccessibleDescription")));
			this.m_Cursor2.AccessibleName = ((string)(resources.GetObject("m_Cursor2.AccessibleName")));
			this.m_Cursor2.Anchor = ((AnchorStyles)(resources.GetObject("m_Cursor2.Anchor")));
			
			this.m_Cursor2.BackColor = Color.Transparent;
			this.m_Cursor2.BackgroundImage = ((Image)(resources.GetObject("m_Cursor2.BackgroundImage")));
			this.m_Cursor2.Dock = ((DockStyle)(resources.GetObject("m_Cursor2.Dock")));
			this.m_Cursor2.Enabled = ((bool)(resources.GetObject("m_Cursor2.Enabled")));
			this.m_Cursor2.Font = ((Font)(resources.GetObject("m_Cursor2.Font")));
			this.m_Cursor2.Image = ((Image)(resources.GetObject("m_Cursor2.Image")));
			this.m_Cursor2.ImeMode = ((ImeMode)(resources.GetObject("m_Cursor2.ImeMode")));
			this.m_Cursor2.Location = ((System.Drawing.Point)(resources.GetObject("m_Cursor2.Location")));
			this.m_Cursor2.Name = "m_Cursor2";
			this.m_Cursor2.RightToLeft = ((RightToLeft)(resources.GetObject("m_Cursor2.RightToLeft")));
			this.m_Cursor2.Size = ((Size)(resources.GetObject("m_Cursor2.Size")));
			this.m_Cursor2.SizeMode = ((PictureBoxSizeMode)(resources.GetObject("m_Cursor2.SizeMode")));
			this.m_Cursor2.TabIndex = ((int)(resources.GetObject("m_Cursor2.TabIndex")));
			this.m_Cursor2.TabStop = false;
			this.m_Cursor2.Text = ((string)(resources.GetObject("m_Cursor2.Text")));
			this.m_Cursor2.Visible = ((bool)(resources.GetObject("m_Cursor2.Visible")));
			
			this.m_Cursor2.LocationChanged += new EventHandler(this.m_Cursor2_LocationChanged);
			this.m_Cursor2.MouseUp += new MouseEventHandler(this.m_Cursor2_MouseUp);
			this.m_Cursor2.MouseMove += new MouseEventHandler(this.m_Cursor2_MouseMove);
			this.m_Cursor2.MouseDown += new MouseEventHandler(this.m_Cursor2_MouseDown);
			
			
			//curseur1
			//
			this.m_Cursor1.AccessibleDescription = ((string)(resources.GetObject("m_Cursor1.AccessibleDescription")));
			this.m_Cursor1.AccessibleName = ((string)(resources.GetObject("m_Cursor1.AccessibleName")));
			this.m_Cursor1.Anchor = ((AnchorStyles)(resources.GetObject("m_Cursor1.Anchor")));
			this.m_Cursor1.BackColor = Color.Transparent;
			this.m_Cursor1.BackgroundImage = ((Image)(resources.GetObject("m_Cursor1.BackgroundImage")));
			this.m_Cursor1.Dock = ((DockStyle)(resources.GetObject("m_Cursor1.Dock")));
			this.m_Cursor1.Enabled = ((bool)(resources.GetObject("m_Cursor1.Enabled")));
			this.m_Cursor1.Font = ((Font)(resources.GetObject("m_Cursor1.Font")));
			this.m_Cursor1.Image = ((Image)(resources.GetObject("m_Cursor1.Image")));
			this.m_Cursor1.ImeMode = ((ImeMode)(resources.GetObject("m_Cursor1.ImeMode")));
			this.m_Cursor1.Location = ((System.Drawing.Point)(resources.GetObject("m_Cursor1.Location")));
			this.m_Cursor1.Name = "m_Cursor1";
			this.m_Cursor1.RightToLeft = ((RightToLeft)(resources.GetObject("m_Cursor1.RightToLeft")));
			this.m_Cursor1.Size = ((Size)(resources.GetObject("m_Cursor1.Size")));
			this.m_Cursor1.SizeMode = ((PictureBoxSizeMode)(resources.GetObject("m_Cursor1.SizeMode")));
			this.m_Cursor1.TabIndex = ((int)(resources.GetObject("m_Cursor1.TabIndex")));
			this.m_Cursor1.TabStop = false;
			this.m_Cursor1.Text = ((string)(resources.GetObject("m_Cursor1.Text")));
			this.m_Cursor1.Visible = ((bool)(resources.GetObject("m_Cursor1.Visible")));

			this.m_Cursor1.LocationChanged += new EventHandler(this.m_Cursor1_LocationChanged);
			this.m_Cursor1.MouseUp += new MouseEventHandler(this.m_Cursor1_MouseUp);
			this.m_Cursor1.MouseMove += new MouseEventHandler(this.m_Cursor1_MouseMove);
			this.m_Cursor1.MouseDown += new MouseEventHandler(this.m_Cursor1_MouseDown);
			
				
			// TimeSpanSelector
			//
			this.AccessibleDescription = ((string)(resources.GetObject("$this.AccessibleDescription")));
			this.AccessibleName = ((string)(resources.GetObject("$this.AccessibleName")));
			this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
			this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
			this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
			this.BackgroundImage = ((Image)(resources.GetObject("$this.BackgroundImage")));
			this.Controls.Add(this.m_Cursor1);
			this.Controls.Add(this.m_Cursor2);
			this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
			this.Font = ((Font)(resources.GetObject("$this.Font")));
			this.ImeMode = ((ImeMode)(resources.GetObject("$this.ImeMode")));
			this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
			this.Name = "TimeSpanSelector";
			this.RightToLeft = ((RightToLeft)(resources.GetObject("$this.RightToLeft")));
			this.Size = ((Size)(resources.GetObject("$this.Size")));
			this.SizeChanged += new EventHandler(this.LTrackBar_SizeChanged);
			this.Enter += new EventHandler(this.LTrackBar_Enter);
			this.MouseUp += new MouseEventHandler(this.LTrackBar_MouseUp);
			this.KeyUp += new KeyEventHandler(this.LTrackBar_KeyUp);
			this.KeyDown += new KeyEventHandler(this.OnKeyDown);
			this.Leave += new EventHandler(this.LTrackBar_Leave);
			this.MouseDown += new MouseEventHandler(this.LTrackBar_MouseDown);
			this.ResumeLayout(false);

		}
		#endregion
        
        #region Constructor
		static TimeSpanSelector()
		{
			// Runs once, before the first instance is created, and registers the command executor
			// for this control type with the shared CommandManager.
			CommandManager.Instance.RegisterCommandExecutor(typeof(TimeSpanSelector), new TimeSpanSelectorCommandExecutor());
		}

		public TimeSpanSelector()
		{
			InitializeComponent();
		}
        #endregion


		#region Properties
		public int Minimum
		{
			get
			{
				return m_Minimum;
			}

			set
			{
				// Minimum may equal Maximum but not exceed it. The cursors are not moved and
				// nothing is repainted here.
				if(value>m_Maximum)
					throw new ArgumentOutOfRangeException("Minimum", value, "Minimum is higher than maximum");
				
				m_Minimum = value;
				// Uses the slider width from the last paint; before any paint that width is 0, so
				// the ratio is 0 until OnPaint recomputes it.
				m_Ratio = (float)m_rectSlider.Width/(System.Math.Abs(m_Minimum)+System.Math.Abs(m_Maximum));
			}
		}

		public int Maximum
		{
			get
			{
				return m_Maximum;
			}

			set
			{
				// A Maximum of 0 becomes 1, so with Minimum 0 the ratio's divisor |0| + |1| is
				// never zero.
				if (value==0)
				{
					value=1;
				}
				
				if(value<m_Minimum)
					throw new ArgumentOutOfRangeException("Maximum",value,"Maximum is smaller than minimum");

				m_Maximum = value;

				// Going through the ValueC2 setter also moves cursor 2 back onto the bar when the
				// range shrinks.
				if(ValueC2>m_Maximum)
					ValueC2=m_Maximum;

				// Recomputes the ratio, but the cursors keep their old pixel positions until the
				// values are set again or the size changes.
				m_Ratio = (float)m_rectSlider.Width/(System.Math.Abs(m_Minimum)+System.Math.Abs(m_Maximum));
                
				Invalidate();
			}
		}

		public int ValueC1 // start
		{
				get
				{
					return m_ValueCursor1;
				}

				set
				{
					// Clamps to [Minimum, ValueC2]. Example: with ValueC2 20, setting 35 stores 20
					// and setting -3 (Minimum 0) stores 0.
					if(value<m_Minimum)
						m_ValueCursor1=m_Minimum;
					else if(value>m_ValueCursor2)
						m_ValueCursor1=m_ValueCursor2;
					else
						m_ValueCursor1=value;

					
					// This check stands apart from the chain below, which can still move the
					// cursor. For example, when the value equals both Minimum and ValueC2, the
					// cursor ends at cursor 2's X.
					if(m_ValueCursor1==m_Minimum)
						m_Cursor1.Location = new Point((int)(m_rectSlider.Left - (m_Cursor1.Width / 2.0f)), m_Cursor1.Location.Y);
					// The cursor is centred on the value by subtracting half its width. Example:
					// left 1, ratio 2, value 15, width 10 gives X = 1 + 30 - 5 = 26.
					if(m_ValueCursor1==m_Maximum)
						m_Cursor1.Location = new Point((int)(m_rectSlider.Right - (m_Cursor1.Width / 2.0f)), m_Cursor1.Location.Y);
					else if(m_ValueCursor1==m_ValueCursor2)
						m_Cursor1.Location = new Point(m_Cursor2.Location.X,m_Cursor1.Location.Y);
					else 
						m_Cursor1.Location = new Point((int)(m_rectSlider.Left + m_ValueCursor1*m_Ratio - (m_Cursor1.Width / 2.0f)), m_Cursor1.Location.Y);
					
                    Invalidate();
				}
		}

		public int ValueC2  // End
		{
				get
				{
					return m_ValueCursor2;
				}

				set
				{
					// Clamps to [ValueC1, Maximum], the mirror of ValueC1's clamp.
					if(value<m_ValueCursor1)
						m_ValueCursor2=m_ValueCursor1;
					else if(value>Maximum)
						m_ValueCursor2=Maximum;
					else
						m_ValueCursor2 = value;

					// The end points snap to the bar's ends, and equality with ValueC1 aligns the
					// two cursors exactly, so rounding never puts cursor 2 left of cursor 1.
					if(m_ValueCursor2==m_Maximum)
						m_Cursor2.Location = new Point((int)(m_rectSlider.Right - (m_Cursor2.Width / 2.0f)), m_Cursor2.Location.Y);
					else if(m_ValueCursor2==m_Minimum)
						m_Cursor2.Location = new Point((int)(m_rectSlider.Left - (m_Cursor2.Width / 2.0f)), m_Cursor2.Location.Y);
					else if(m_ValueCursor2==m_ValueCursor1)
						m_Cursor2.Location = new Point(m_Cursor1.Location.X,m_Cursor2.Location.Y);
					else
						m_Cursor2.Location = new Point((int)(m_rectSlider.Left + m_ValueCursor2*m_Ratio - (m_Cursor2.Width / 2.0f)),m_Cursor2.Location.Y);
					
                    Invalidate();
				}
		}

		public int [] FirstStrokeIdOfEachLayer
		{
                get
                {
                    return m_FirstStrokeIdOfEachLayer;
                }
				set
				{
					// Invalidate is needed so the ticks are redrawn at the new positions.
					m_FirstStrokeIdOfEachLayer = value;
					Invalidate();
				}
		}
		#endregion

		#region Events
		public event NotificationHandler Scroll
		{
			add
			{
				// Handlers live in the control's EventHandlerList under the SCROLL_EVENT key,
				// which RaiseScrollEvent reads back.
				Events.AddHandler(SCROLL_EVENT,value);
			}
			remove
			{
				Events.RemoveHandler(SCROLL_EVENT,value);
			}
		}
		#endregion

		#region Overrides
		protected override void OnPaint(PaintEventArgs e)
		{
			Graphics dc = e.Graphics;

			// Draw the control's background
			//
			DrawFrame(dc);

			// Draw the control's slider bar
			//
			m_rectSlider=DrawSlider(dc);

			// Update ratio
			//
			m_Ratio = (float)m_rectSlider.Width/(float)(System.Math.Abs(m_Minimum)+System.Math.Abs(m_Maximum));
			// The ratio computed just above must come before the ticks, because DrawTickers places
			// each tick with it.
			if (m_FirstStrokeIdOfEachLayer != null  && m_FirstStrokeIdOfEachLayer.Length > 0)
				DrawTickers(dc);
			
			// Redim the cursors position if necessary
			//
			if (m_bCursLocation)
			{
				// Cursor 1 sits above the bar, overlapping it by one pixel. Cursor 2 starts 5
				// pixels above the bar's bottom. Both are centred on the bar's left end.
				m_Cursor1.Location = new Point(m_rectSlider.Left-m_Cursor1.Width/2,m_rectSlider.Top-m_Cursor1.Height+1);
				m_Cursor2.Location = new Point(m_rectSlider.Left-m_Cursor2.Width/2,m_rectSlider.Bottom-5);
				m_bCursLocation = false;
			}

			// These rectangles are taken after the placement so they match the cursors' current
			// sizes.
			m_rectCursor1 = m_Cursor1.ClientRectangle;
			m_rectCursor2 = m_Cursor2.ClientRectangle;
			base.OnPaint(e);
		}
      #endregion

		#region Methods
		#region DrawFrame
		protected virtual void DrawFrame(Graphics dc)
		{
			Rectangle rectangle=ClientRectangle ;
			// Shrinking by one pixel keeps the right and bottom frame lines inside the client
			// area.
			rectangle.Width-=1;
			rectangle.Height-=1;
			// The frame is drawn only while the control has focus; the Enter and Leave handlers
			// repaint so it appears and disappears.
			RoundedRectangle (dc, this.Focused, rectangle, new Size(5,5));
		}
		#endregion

		#region DrawSlider
		/// <summary>
		/// Draws the slider in the passed Rectangle
		/// </summary>
		/// <param name="dc">Device Context</param>
		/// <returns>
		/// Rectangle in which the slider was drawn in.
		/// </returns>
		protected virtual Rectangle DrawSlider(Graphics dc)
		{
			// The drawn bar starts 3 pixels above the vertical middle, while the returned
			// rectangle starts at the middle. Conversions and ticks therefore use a rectangle 3
			// pixels lower than the painted one.
			Rectangle rectSlider = new Rectangle(m_slideOffset,
												 Size.Height/2-3,
												 Size.Width - 2*m_slideOffset,
												 m_SliderHeight);
			
			//create gradient effect background to slider
			LinearGradientBrush lgbPlay =  new LinearGradientBrush(rectSlider, Color.White, Color.LightGray, 270);
			//Draw background
			dc.DrawRectangle(m_penSlider, rectSlider);
			dc.FillRectangle(lgbPlay, rectSlider);
			//Draw Lighting on rect
			dc.DrawLine(Pens.White, rectSlider.X, rectSlider.Y+rectSlider.Height,
									rectSlider.X+rectSlider.Width-1,rectSlider.Y+rectSlider.Height); //bas
			dc.DrawLine(Pens.White, rectSlider.X, rectSlider.Y,
									rectSlider.X,rectSlider.Y+rectSlider.Height); //gauche
			dc.DrawLine(Pens.Gray, rectSlider.X, rectSlider.Y,
								   rectSlider.X+rectSlider.Width,rectSlider.Y); //haut
			// Only the returned rectangle, not the drawn one, becomes m_rectSlider.
			return new Rectangle(m_slideOffset,
							Size.Height/2,
							Size.Width - 2*m_slideOffset,
							m_SliderHeight);
	}
#endregion

		#region DrawTickers
		/// <summary>
		/// Draws the strokes tickers.
		/// Highlights the tickers when they are under the cursors.
		/// </summary>
		/// <param name="dc">Device Context</param>
		protected virtual void DrawTickers(Graphics dc)
		{
			float leftX, topY, width, height;

			for (int i=0; i<m_FirstStrokeIdOfEachLayer.Length;i++)
			{
				// A tick is 2 pixels wide and centred on the value. Example: slider X 1, ratio 2,
				// layer start 10 gives leftX = 1 + 20 - 1 = 20.
				leftX = m_rectSlider.X + m_FirstStrokeIdOfEachLayer[i]*m_Ratio - 1;
				topY = m_rectSlider.Y - 1;
				width = 2;
				height = 4;
                
				// A tick is highlighted when either cursor value equals that layer start exactly.
				if (m_ValueCursor1 == m_FirstStrokeIdOfEachLayer[i]
					|| m_ValueCursor2 == m_FirstStrokeIdOfEachLayer[i])
				{
					dc.FillRectangle( m_brushTickerHilight, leftX, topY, width, height);
				}
				else
				{
					dc.FillRectangle( m_brushTicker, leftX, topY, width, height);
				}
								
			}

		}
        #endregion

		#region RoundedRectangle
		/// <summary>
		/// Draws an etched rounded border with 5x5 corner arcs: a white outline offset one pixel
		/// inward, then a gray outline on the edge. Nothing is drawn when focus is false.
		/// </summary>
		private void RoundedRectangle (Graphics grfx, bool focus,
			Rectangle rect, Size size)
		{
			// Choose the colors we need.
			System.Drawing.Pen lightPen = Pens.Gray;
			System.Drawing.Pen darkPen = Pens.White;
			
			if (focus)
			{
				// Top.
				grfx.DrawLine (darkPen, rect.Left + 1 + size.Width / 2,
							   rect.Top + 1,
							   rect.Right - 1 - size.Width / 2, rect.Top + 1);
				grfx.DrawArc (darkPen, rect.Right - size.Width, rect.Top + 1,
							  size.Width, size.Height, 270, 90);
				
				// Right.
				grfx.DrawLine (darkPen, rect.Right,
							   rect.Top + size.Height / 2,
							   rect.Right, rect.Bottom - size.Height / 2);
				grfx.DrawArc (darkPen, rect.Right - size.Width,
							  rect.Bottom - size.Height,
							  size.Width, size.Height, 0, 90);
				
				// Bottom.
				grfx.DrawLine (darkPen, rect.Right - size.Width / 2, rect.Bottom,
							   rect.Left + 1 + size.Width / 2, rect.Bottom);
				grfx.DrawArc (darkPen, rect.Left + 1, rect.Bottom - size.Height,
							  size.Width, size.Height, 90, 90);
				
				// Left.
				grfx.DrawLine (darkPen, rect.Left + 1, rect.Bottom - size.Height / 2,
							   rect.Left + 1, rect.Top + 1 + size.Height / 2);
				grfx.DrawArc (darkPen, rect.Left + 1, rect.Top + 1,
							  size.Width, size.Height, 180, 90);
				
				// Top.
				grfx.DrawLine (lightPen, rect.Left + size.Width / 2, rect.Top,
							   rect.Right - 1 - size.Width / 2, rect.Top);
				grfx.DrawArc (lightPen, rect.Right - 1 - size.Width, rect.Top,
							  size.Width, size.Height, 270, 90);

				// Right.
				grfx.DrawLine (lightPen, rect.Right - 1, rect.Top + size.Height / 2,
							   rect.Right - 1, rect.Bottom - size.Height / 2);
				grfx.DrawArc (lightPen, rect.Right - 1 - size.Width,
							  rect.Bottom - 1 - size.Height,
							  size.Width, size.Height, 0, 90);
				
				// Bottom.
				grfx.DrawLine (lightPen, rect.Right - size.Width / 2,
							   rect.Bottom - 1,
							   rect.Left + 1 + size.Width / 2, rect.Bottom - 1);
				grfx.DrawArc (lightPen, rect.Left, rect.Bottom - 1 - size.Height,
							  size.Width, size.Height, 90, 90);
				
				// Left.
				grfx.DrawLine (lightPen, rect.Left, rect.Bottom - 2 - size.Height / 2,
							   rect.Left, rect.Top + size.Height / 2);
				grfx.DrawArc (lightPen, rect.Left, rect.Top,
							  size.Width, size.Height, 180, 90);
			}
		}


        #endregion
		
		#region Handler
		private void LTrackBar_MouseDown(object sender, MouseEventArgs e)
		{
			Point p = new Point(e.X,e.Y);
			p = PointToScreen(p);

			if(e.Button == MouseButtons.Left)
			{
				// Both tests use rectangles at origin (0,0), so they match clicks in the control's
				// top-left corner area.
				if ( m_rectCursor1.Contains(e.X,e.Y) ) 
				{
					m_MouseDownCursor1.X=e.X;
					m_MouseDownCursor1.Y=e.Y;
					return;
				}


				if ( m_rectCursor2.Contains(e.X,e.Y) ) 
				{
					m_MouseDownCursor2.X=e.X;
					m_MouseDownCursor2.Y=e.Y;
					return;
				}
			}
		}
        
		private void LTrackBar_MouseUp(object sender, MouseEventArgs e)
		{
			if(e.Button==MouseButtons.Left)
			{    
			}
		}

    
		private void m_Cursor1_MouseMove(object sender, MouseEventArgs e)
		{
			if(e.Button == MouseButtons.Left)
			{
				int deltaX=0;

				Point p = new Point(e.X,e.Y);
				p = PointToScreen(p);
			
				// Both points pass through this control's PointToScreen. The delta is measured
				// from the mouse-down point, not from the previous move.
				deltaX = p.X - m_StartPoint.X;
				if (deltaX > 0)
				{
					// Dragging right is capped at cursor 2's X, so the start cursor never passes
					// the end cursor. Dragging left is capped where the cursor centre meets the
					// bar's left edge.
					if (m_Cursor1.Location.X + deltaX> m_Cursor2.Location.X)
						m_Cursor1.Location = new Point(m_Cursor2.Location.X,m_Cursor1.Location.Y) ;
					else
						m_Cursor1.Location = new Point(m_Cursor1.Location.X + deltaX,m_Cursor1.Location.Y);

				}
				else if( m_Cursor1.Location.X + deltaX< m_rectSlider.Left-m_Cursor1.Width/2)
					m_Cursor1.Location = new Point(m_rectSlider.Left-m_Cursor1.Width/2,m_Cursor1.Location.Y);
				else
					m_Cursor1.Location = new Point(m_Cursor1.Location.X + deltaX,m_Cursor1.Location.Y);

				// Converts the cursor centre back to a value and truncates it. Example: X 95,
				// width 10, left 1, ratio 2 gives (95 + 5 - 1) / 2 = 49.5, stored as 49.
				m_ValueCursor1=(int)(((m_Cursor1.Location.X+m_Cursor1.Width/2.0f - m_rectSlider.Left )/m_Ratio));
            
				// Calls the base Control.OnMouseMove, which raises this control's MouseMove event,
				// before the scroll notification.
				OnMouseMove(e);
				RaiseScrollEvent(ValueC1, ValueC2);
			}
		}

		/// <summary>
		/// Records the drag origin in screen coordinates for the following MouseMove events.
		/// </summary>
		private void m_Cursor1_MouseDown(object sender, MouseEventArgs e)
		{
			Point p = new Point(e.X,e.Y);
			m_StartPoint = PointToScreen(p);
		}


		private void m_Cursor2_MouseMove(object sender, MouseEventArgs e)
		{
			if(e.Button == MouseButtons.Left)
			{
				int deltaX=0;
				Point p = new Point(e.X,e.Y);
				p = PointToScreen(p);

				deltaX = p.X - m_StartPoint.X;

			
				if (deltaX > 0)
				{
					// Dragging right stops with the cursor centre at the bar's right edge plus one
					// pixel. Dragging left stops at cursor 1's X.
					if (m_Cursor2.Location.X + deltaX> m_rectSlider.Right-m_Cursor1.Width/2)
						m_Cursor2.Location = new Point(m_rectSlider.Right+1-m_Cursor2.Width/2,m_Cursor2.Location.Y);

					else
						m_Cursor2.Location = new Point(m_Cursor2.Location.X + deltaX,m_Cursor2.Location.Y);
				}
				else if(m_Cursor2.Location.X + deltaX < m_Cursor1.Location.X)
					m_Cursor2.Location = new Point(m_Cursor1.Location.X,m_Cursor2.Location.Y);
				else
					m_Cursor2.Location = new Point(m_Cursor2.Location.X + deltaX,m_Cursor2.Location.Y);

				// Same conversion as cursor 1, so cursor 2's value comes from its centre X.
				m_ValueCursor2=(int)(((m_Cursor2.Location.X+m_Cursor2.Width/2.0f - m_rectSlider.Left)/m_Ratio));
            
				OnMouseMove(e);
				RaiseScrollEvent(ValueC1, ValueC2);
			}
		}

		private void m_Cursor2_MouseDown(object sender, MouseEventArgs e)
		{
			Point p = new Point(e.X,e.Y);
			m_StartPoint = PointToScreen(p);
		}

		public enum NearLayerEnum
		{
			Back = 0,
			Forward = 1
		}
        
		/// <summary>
		/// Returns the layer start just before or just after currentPosition, using Maximum as a
		/// final boundary. Example: layer starts {0, 10, 25}, Maximum 40: Forward from 12 gives 25,
		/// Back from 12 gives 10, Forward from 25 gives 40. If nothing qualifies, currentPosition
		/// is returned unchanged. The array must be sorted ascending; before the layer starts are
		/// set (null), Maximum is the only boundary.
		/// </summary>
		private int GetFirstStrokeIdNearLayer(NearLayerEnum nle, int currentPosition)
                    {
			int deplace=currentPosition;
			// A null array is treated as empty, so Maximum alone is the boundary.
			ArrayList temp = new ArrayList(m_FirstStrokeIdOfEachLayer != null ? m_FirstStrokeIdOfEachLayer : new int[0]);
			// Appending Maximum gives Forward a final stop even past the last layer start.
			temp.Add(Maximum);
			for(int i=0;i<temp.Count;i++)
			{
				// With Back, a position below the first layer start has no earlier start, so it
				// stays where it is.
				if ((int)temp[i]>currentPosition)
				{
					if (nle==NearLayerEnum.Back)
						deplace=i>0 ? (int)temp[i-1] : currentPosition;
					else
						deplace=(int)temp[i];

					break;
				}
				else if ((int)temp[i]==currentPosition)
				{
					// An exact match moves to the neighbour. Example: {0, 10, 25, 40} Back from 10
					// gives 0; Back from 0 stays at 0.
					if (nle==NearLayerEnum.Back)
					{
						if (i>0)
							deplace=(int)temp[i-1];
						else
							break;
					}
					else
					{
						// Forward from the last entry, Maximum, stays put because there is nothing
						// beyond it.
						if (i<temp.Count-1)
							deplace=(int)temp[i+1];
						else
							break;
					}

					break;
				}
			}
			return deplace;
		}

            
		protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
		{
			int deplace=0;

			// Only key-down messages are examined; every other message goes straight to the base
			// class.
			const int WM_KEYDOWN=0x100;
			switch (msg.Msg)
			{ 

				case WM_KEYDOWN:
					// Keys are compared exactly, so only the plain and Ctrl variants of the four
					// arrows act. Left and Right move the start cursor; Down and Up move the end
					// cursor.
					if (keyData == Keys.Left)
					{    
						deplace = (int)ValueC1;
						deplace--;

						if (deplace>=Minimum)
						{
							ValueC1 = deplace;
							m_Cursor1.Refresh();
						}

						// Calls Control.OnKeyDown, which raises KeyDown; the handler wired in
						// InitializeComponent then raises the scroll notification.
						OnKeyDown(new KeyEventArgs(keyData));

					}
					else if(keyData == (Keys.Left	| Keys.Control ))
					{
						// Jumps to the previous layer start. When no earlier start exists, the
						// value is returned unchanged and reassigned as is.
						deplace = GetFirstStrokeIdNearLayer(NearLayerEnum.Back, ValueC1);
						
						if (deplace>=Minimum)
						{
							ValueC1 = deplace;
							m_Cursor1.Refresh();
						}

						OnKeyDown(new KeyEventArgs(keyData));

					}
					else if (keyData == Keys.Right)
					{
						deplace = (int)ValueC1;
						deplace++;

						if (deplace<=ValueC2)
						{
							ValueC1 = deplace;
							m_Cursor1.Refresh();
						}

						OnKeyDown(new KeyEventArgs(keyData));

					}
					else if (keyData == (Keys.Right	| Keys.Control ))
					{
						// Example: starts {0, 10, 25}, Maximum 40, ValueC1 12, ValueC2 20. The
						// jump target 25 is past ValueC2, so cursor 1 does not move.
						deplace = GetFirstStrokeIdNearLayer(NearLayerEnum.Forward, ValueC1);
						
						if (deplace<=ValueC2)
						{
							ValueC1 = deplace;
							m_Cursor1.Refresh();
						}
						OnKeyDown(new KeyEventArgs(keyData));

					}
					else if (keyData == Keys.Down)
					{
						// Down shrinks the end value by one but never below ValueC1.
						deplace = (int)ValueC2;
						deplace--;

						if (deplace>=ValueC1)
						{						
							ValueC2 = deplace;
							m_Cursor2.Refresh();
						}

						OnKeyDown(new KeyEventArgs(keyData));

					}
					else if(keyData == (Keys.Down	| Keys.Control ))
					{
						deplace = GetFirstStrokeIdNearLayer(NearLayerEnum.Back, ValueC2);
						
						if (deplace>=ValueC1)
						{
							ValueC2 = deplace;
							m_Cursor2.Refresh();
						}

						OnKeyDown(new KeyEventArgs(keyData));

					}
					else if (keyData == Keys.Up)
					{
						deplace = (int)ValueC2;
						deplace++;

						if (deplace<=Maximum)
						{
							ValueC2 = deplace;
							m_Cursor2.Refresh();
						}

						OnKeyDown(new KeyEventArgs(keyData));

					}
					else if (keyData == (Keys.Up	| Keys.Control ))
					{
						// Forward never goes past Maximum because Maximum is the last candidate.
						// The check below guards the plain case too.
						deplace = GetFirstStrokeIdNearLayer(NearLayerEnum.Forward, ValueC2);
						if (deplace<=Maximum)
						{
							ValueC2 = deplace;
							m_Cursor2.Refresh();
						}

						OnKeyDown(new KeyEventArgs(keyData));

					}
					break;

			}
			// The key is always passed on, and the base class's return value decides whether it
			// counts as handled.
			return base.ProcessCmdKey (ref msg, keyData);
		}


		private void m_Cursor1_LocationChanged(object sender, EventArgs e)
		{
			// Invalidates a cursor-sized area at the control's origin, because ClientRectangle is
			// not offset by the cursor's location.
			Invalidate(m_Cursor1.ClientRectangle);
		}

		private void m_Cursor2_LocationChanged(object sender, EventArgs e)
		{
			Invalidate(m_Cursor2.ClientRectangle);
		}


		private void m_Cursor1_MouseUp(object sender, MouseEventArgs e)
		{
			// A full repaint after a drag redraws the tick highlights for the final values.
			Invalidate();
		}

		private void m_Cursor2_MouseUp(object sender, MouseEventArgs e)
		{
			Invalidate();
		}

		private void LTrackBar_Enter(object sender, EventArgs e)
		{
			// Entering or leaving changes Focused, which decides whether DrawFrame draws the
			// border.
			Invalidate();
		}

		private void LTrackBar_Leave(object sender, EventArgs e)
		{
			Invalidate();
		}

		private void LTrackBar_SizeChanged(object sender, EventArgs e)
		{
			// The synchronous repaint must come first so m_rectSlider and m_Ratio match the new
			// width.
			Refresh();
			// Self-assignment runs the setters, which place the cursors with the freshly computed
			// ratio.
			ValueC1=ValueC1;
			ValueC2=ValueC2;
		}

		private void LTrackBar_KeyUp(object sender, KeyEventArgs e)
		{
			Refresh();
		}
		#endregion
		#endregion

		#region Public methods
		public void UpdateData(int nbMaxStoke, int []firstStrokeIdOfEachLayer)
		{
			// Maximum is set first so ValueC2 is clamped to the new range before the ticks change.
			Maximum = nbMaxStoke;
			FirstStrokeIdOfEachLayer = firstStrokeIdOfEachLayer;
            
			Refresh();
		}
		#endregion
        
		#region Private Methods
		private void OnMouseMove(object sender, MouseEventArgs e)
            {
			RaiseScrollEvent(ValueC1, ValueC2);
		}


		/// <summary>
		/// Wired to KeyDown in InitializeComponent; this is how ProcessCmdKey's key handling
		/// reaches the Scroll notification.
		/// </summary>
		private void OnKeyDown(object sender, KeyEventArgs e)
		{
			RaiseScrollEvent(ValueC1, ValueC2);
		}
		#endregion

		#region Protected Methods
		protected void RaiseScrollEvent(int valueC1, int valueC2)
                     {
			// Returns null when no handler is subscribed.
			NotificationHandler scrollHandler = (NotificationHandler)Events[SCROLL_EVENT];
			// Only a changed pair fires, so repeated moves that keep both values do not notify
			// twice.
			if(scrollHandler != null	&&
				(valueC1 != m_previousC1  ||
				valueC2 != m_previousC2))
			{
				scrollHandler(this, new TimeSpanSelectorEventArgs(new int[]{valueC1, valueC2}));
				m_previousC1 = valueC1;
				m_previousC2 = valueC2;
			}
			// Repaints even when nothing was raised, so cursor moves are always shown.
			Refresh();
        }


		private static readonly object SCROLL_EVENT = new object() ;
		/// <summary>
		/// -1 marks "nothing sent yet", so the first pair with non-negative values fires. These are
		/// only updated when a handler exists.
		/// </summary>
		protected int m_previousC1 = -1;
		protected int m_previousC2 = -1;
		#endregion

		#region ITimeSpanSelector Membres

		/// <summary>
		/// Explicit interface member that forwards to the control's own Visible property.
		/// </summary>
		bool ITimeSpanSelector.Visible
		{
			get
			{
				return Visible;
			}
			set
			{
				Visible = value;
			}
		}
        

		#endregion
	}
}
