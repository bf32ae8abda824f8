using System;
using System.Drawing;
using System.Windows.Forms;

namespace Calbelia.Pen.TrayIcon {

	public partial class MessengerWindow {
		/// <summary>
		/// Signature of <see cref="PopUp"/>, which is invoked on the window's thread.
		/// </summary>
		public delegate void AsynchShow(Device.IPen pen, string text);

		private const int TimeToShow = 500;
		private const int TimeToStay = 10000;
		private const int TimeToHide = 500;

		/// <summary>
		/// Sets the strip of the close button's three frames (normal, hover, pressed) and where it
		/// is drawn; pixels of <paramref name="transparencyColor"/> are not drawn.
		/// </summary>
		public void SetCloseBitmap(Image image, Color transparencyColor, Point position) {
			this.CloseBitmap = new Bitmap(image);
			this.CloseBitmap.MakeTransparent(transparencyColor);
			this.CloseBitmapSize = new Size(this.CloseBitmap.Width / 3, this.CloseBitmap.Height);
			this.CloseBitmapLocation = position;
		}

		/// <summary>
		/// Shows the text of a pen in the sliding window.
		/// </summary>
		public void PopUp(Device.IPen pen, string text) {
			m_content.Text = text;
			Show(TimeToShow, TimeToStay, TimeToHide);
		}

		/// <summary>
		/// Ends the stay of a shown window, so that it starts hiding.
		/// </summary>
		public void HurryUp() {
			BeginInvoke(new MethodInvoker(DoHurryUp));
		}

		private void DoHurryUp() {
			if (this.taskbarState == TaskbarStates.visible) {
				this.m_timer.Interval = 1;
			}
		}
	}
}
