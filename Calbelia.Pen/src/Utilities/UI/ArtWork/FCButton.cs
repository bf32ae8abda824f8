using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Calbelia.Pen;

namespace Calbelia.Pen.Utilities.UI.ArtWork {
	/// <summary>
	/// Summary description for FCButton.
	/// </summary>
	public class FCButton : System.Windows.Forms.Button	{

		
		/// <summary>
		/// Construct default FCButton
		/// </summary>
		public FCButton() {
			// Index 0 is the normal image; the style set next loads the list this index points
			// into.
			ImageIndex = 0;
			ButtonStyle = ButtonStyleEnum.ArrowDown;
		}

        private ButtonStyleEnum m_buttonStyle = ButtonStyleEnum.ArrowDown;
		[DefaultValue(ButtonStyleEnum.ArrowDown)]
		public ButtonStyleEnum ButtonStyle {
			get {
                return m_buttonStyle;
			}
			set {
				m_buttonStyle = value;
				// Setting the style rebuilds the image list at once, replacing the button's
				// ImageList.
				LoadImages();
			}
		}
        
		// this is for the image list
	    private ImageList		m_imageList;
        
		//\ <summary>
		//\ This method loads the 4 image for the button style.
		//\ </summary>
		protected void LoadImages() {
			// Each style loads exactly four images in this order: 0 normal, 1 hover, 2 pressed, 3
			// disabled. The ImageIndex values set in the mouse and enabled handlers depend on this
			// order.
			switch (m_buttonStyle) {
				case ButtonStyleEnum.ArrowDown: {
					m_imageList = new ImageList();
					m_imageList.Images.Add (Utilities.Resources.ImageBtnDownNormal);
					m_imageList.Images.Add (Utilities.Resources.ImageBtnDownOn);
					m_imageList.Images.Add (Utilities.Resources.ImageBtnDownClick);
					m_imageList.Images.Add (Utilities.Resources.ImageBtnDownDisabled);
					ImageList = m_imageList;
					break;
				}
				case ButtonStyleEnum.ArrowUp: {
					m_imageList = new ImageList();
					m_imageList.Images.Add (Utilities.Resources.ImageBtnUpNormal);
					m_imageList.Images.Add (Utilities.Resources.ImageBtnUpOn);
					m_imageList.Images.Add (Utilities.Resources.ImageBtnUpClick);
					m_imageList.Images.Add (Utilities.Resources.ImageBtnUpDisabled);
					ImageList = m_imageList;
					break;
				}
				case ButtonStyleEnum.Close: {
					m_imageList = new ImageList();
					m_imageList.Images.Add (Utilities.Resources.ImageBtnCloseNormal);
					m_imageList.Images.Add (Utilities.Resources.ImageBtnCloseOn);
					m_imageList.Images.Add (Utilities.Resources.ImageBtnCloseClick);
					m_imageList.Images.Add (Utilities.Resources.ImageBtnCloseDisabled);
					ImageList = m_imageList;
					break;
				}
				// Any unknown style falls back to the down-arrow images.
				default: {
					m_imageList = new ImageList();
					m_imageList.Images.Add (Utilities.Resources.ImageBtnDownNormal);
					m_imageList.Images.Add (Utilities.Resources.ImageBtnDownOn);
					m_imageList.Images.Add (Utilities.Resources.ImageBtnDownClick);
					m_imageList.Images.Add (Utilities.Resources.ImageBtnDownDisabled);
					ImageList = m_imageList;
					break;
				}
			}
		}

        /// <summary>
		/// Override OnPaint so that we don't draw the text
		/// </summary>
		/// <param name="e"></param>
		protected override void OnPaint(PaintEventArgs e) {
			// Only the current image is drawn, stretched to fill the client area; button text and
			// the standard button face are never painted.
			Graphics g = e.Graphics;
			GraphicsUnit units = GraphicsUnit.Pixel;
			// With no image set, the button paints nothing.
			if (Image != null) {
				g.DrawImage(Image, ClientRectangle, Image.GetBounds(ref units), GraphicsUnit.Pixel);
			}
		}

        //
        // Update the appropriate State based on the keyboard and mouse state  
		//
		/// <summary>
		/// When on mouse down, change button state to pressed state
		/// </summary>
		/// <param name="e"></param>
		protected override void OnMouseDown(MouseEventArgs e) {
			// Refresh repaints at once so the pressed image shows before any click handling runs.
			ImageIndex = 2;
			Refresh();
			base.OnMouseDown(e);
		}

		/// <summary>
		/// When on mouse up, change button state to hover state
		/// </summary>
		/// <param name="e"></param>
		protected override void OnMouseUp(MouseEventArgs e) {
			// On release the pointer is still over the button, so the hover image is shown.
			ImageIndex = 1;
			Refresh();
			base.OnMouseUp(e);
		}

		/// <summary>
		/// When mouse enter the button, change button state to hover state
		/// </summary>
		/// <param name="e"></param>
		protected override void OnMouseEnter(EventArgs e) {
			ImageIndex = 1;
			Refresh();
			base.OnMouseEnter(e);
		}

		/// <summary>
		/// When mouse leave button, back to base state
		/// </summary>
		/// <param name="e"></param>
		protected override void OnMouseLeave(EventArgs e) {
			ImageIndex = 0;
			Refresh();
			base.OnMouseLeave(e);
		}
		/// <summary>
		/// When button is disabled, paint it in grey
		/// </summary>
		/// <param name="e"></param>
		protected override void OnEnabledChanged(EventArgs e) {
			// Re-enabling returns to the normal image, not hover, even if the pointer is over the
			// button.
			if (!Enabled) {
                ImageIndex = 3;
			}
			else {
				ImageIndex = 0;
			}
			Refresh();
			base.OnEnabledChanged (e);
		}

        public enum ButtonStyleEnum {
			ArrowDown,
			ArrowUp,
			Close
		}
	}
}
