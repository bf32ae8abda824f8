/*
 * Mirrors one pen's state in a window: the title comes from its friendly name, the form icon from
 * its dock and battery state, and two status-bar panels show connection and battery. The
 * constructor fills these from IPen, then asks Runtime.Remoting.EventReceiver to subscribe.
 * OnSubscribe then registers handlers that refresh parts of the UI or close the form. Dispose
 * closes the receiver for this form.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Calbelia.Pen.Device;

namespace Calbelia.Pen.TrayIcon {
	public class PenForm : System.Windows.Forms.Form {
		/// <summary>
		/// Read once, when the type is first used. Each is a lower bound that a capacity must
		/// exceed to reach the next higher icon.
		/// </summary>
		private readonly static int m_batteryFullLevel	= Pen.Configuration.BatteryFull;
		private readonly static int m_batteryHighLevel	= Pen.Configuration.BatteryHigh;
		private readonly static int m_batteryLowLevel	= Pen.Configuration.BatteryLow;

		private System.Windows.Forms.StatusBar			statusBar;
		private System.Windows.Forms.StatusBarPanel		sbpConnection;
		private System.Windows.Forms.StatusBarPanel		sbpBattery;

		// Required designer variable.
		private System.ComponentModel.IContainer		components = null;

		// Communication pen - form
		IPen											m_pen;

		public PenForm(IPen pen) {
			InitializeComponent();

			m_pen = pen;
			// The UI is filled before subscribing, so the form shows the current state before any
			// event arrives.
			UpdateUI(pen);

			Runtime.Remoting.EventReceiver.Get((Runtime.Remoting.IEventSender) pen).Subscribe(new EventHandler(OnSubscribe), true);
		}

		#region Windows Form Designer generated code.
		private void InitializeComponent() {
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(PenForm));
			this.statusBar = new System.Windows.Forms.StatusBar();
			this.sbpConnection = new System.Windows.Forms.StatusBarPanel();
			this.sbpBattery = new System.Windows.Forms.StatusBarPanel();
			((System.ComponentModel.ISupportInitialize)(this.sbpConnection)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.sbpBattery)).BeginInit();
			this.SuspendLayout();

			// statusBar
			this.statusBar.AccessibleDescription = resources.GetString("statusBar.AccessibleDescription");
			this.statusBar.AccessibleName = resources.GetString("statusBar.AccessibleName");
			this.statusBar.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("statusBar.Anchor")));
			this.statusBar.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("statusBar.BackgroundImage")));
			this.statusBar.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("statusBar.Dock")));
			this.statusBar.Enabled = ((bool)(resources.GetObject("statusBar.Enabled")));
			this.statusBar.Font = ((System.Drawing.Font)(resources.GetObject("statusBar.Font")));
			this.statusBar.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("statusBar.ImeMode")));
			this.statusBar.Location = ((System.Drawing.Point)(resources.GetObject("statusBar.Location")));
			this.statusBar.Name = "statusBar";
			this.statusBar.Panels.AddRange(new System.Windows.Forms.StatusBarPanel[] {
																						 this.sbpConnection,
																						 this.sbpBattery});
			this.statusBar.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("statusBar.RightToLeft")));
			this.statusBar.ShowPanels = true;
			this.statusBar.Size = ((System.Drawing.Size)(resources.GetObject("statusBar.Size")));
			this.statusBar.TabIndex = ((int)(resources.GetObject("statusBar.TabIndex")));
			this.statusBar.Text = resources.GetString("statusBar.Text");
			this.statusBar.Visible = ((bool)(resources.GetObject("statusBar.Visible")));

			// sbpConnection
			this.sbpConnection.Alignment = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("sbpConnection.Alignment")));
			this.sbpConnection.AutoSize = System.Windows.Forms.StatusBarPanelAutoSize.Contents;
			this.sbpConnection.Icon = ((System.Drawing.Icon)(resources.GetObject("sbpConnection.Icon")));
			this.sbpConnection.MinWidth = ((int)(resources.GetObject("sbpConnection.MinWidth")));
			this.sbpConnection.Text = resources.GetString("sbpConnection.Text");
			this.sbpConnection.ToolTipText = resources.GetString("sbpConnection.ToolTipText");
			this.sbpConnection.Width = ((int)(resources.GetObject("sbpConnection.Width")));

			// sbpBattery
			this.sbpBattery.Alignment = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("sbpBattery.Alignment")));
			this.sbpBattery.AutoSize = System.Windows.Forms.StatusBarPanelAutoSize.Contents;
			this.sbpBattery.Icon = ((System.Drawing.Icon)(resources.GetObject("sbpBattery.Icon")));
			this.sbpBattery.MinWidth = ((int)(resources.GetObject("sbpBattery.MinWidth")));
			this.sbpBattery.Text = resources.GetString("sbpBattery.Text");
			this.sbpBattery.ToolTipText = resources.GetString("sbpBattery.ToolTipText");
			this.sbpBattery.Width = ((int)(resources.GetObject("sbpBattery.Width")));

			// PenForm
			this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
			this.AccessibleName = resources.GetString("$this.AccessibleName");
			this.AutoScaleBaseSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScaleBaseSize")));
			this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
			this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
			this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
			this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
			this.ClientSize = ((System.Drawing.Size)(resources.GetObject("$this.ClientSize")));
			this.Controls.Add(this.statusBar);
			this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
			this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
			this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
			this.MaximumSize = ((System.Drawing.Size)(resources.GetObject("$this.MaximumSize")));
			this.MinimumSize = ((System.Drawing.Size)(resources.GetObject("$this.MinimumSize")));
			this.Name = "PenForm";
			this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
			this.StartPosition = ((System.Windows.Forms.FormStartPosition)(resources.GetObject("$this.StartPosition")));
			this.Text = resources.GetString("$this.Text");
			((System.ComponentModel.ISupportInitialize)(this.sbpConnection)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.sbpBattery)).EndInit();
			this.ResumeLayout(false);
		}

		#endregion

		/**
		 *	Called when the form is about to close.
		 */
		protected override void Dispose(bool disposing) {
			if (disposing) {
				if (components != null) {
					components.Dispose();
				}
			}

			// Runs whether or not disposing is true, detaching this form from the receiver.
			Runtime.Remoting.EventReceiver.Close(this);

			base.Dispose(disposing);
		}


		/**
		 * Remote events receiption
		 */

		#region Remote Events Receiption

		private void OnSubscribe(object sender, EventArgs args) {
			IPen pen = (IPen) sender;			
			Runtime.Remoting.EventReceiver receiver = Runtime.Remoting.EventReceiver.Get((Runtime.Remoting.IEventSender) pen);

			// Events
			receiver.SubscribeEvent(34, new EventHandler(OnDocked), true, this);
			receiver.SubscribeEvent(33, new EventHandler(OnUndocking), true, this);
			receiver.AddEvent(43, new EventHandler(OnFriendlyNameChanged), true, this);
			receiver.AddEvent(39, new EventHandler(OnBatteryChanged), true, this);
			receiver.AddEvent(-2, new EventHandler(OnDisposing), true, this);
		}

		private void OnDocked(object sender, EventArgs args) {
			IPen pen = (IPen) sender;

			// Reads every pen property again rather than using data carried by the event.
			UpdateUI(pen);
		}

		private void OnUndocking(object sender, EventArgs args) {
			IPen pen = (IPen) sender;

			UpdateUI(pen);
		}

		private void OnBatteryChanged(object sender, EventArgs args) {
			// Updates both icons from the capacity in the event, without checking whether the pen
			// is docked.
			byte remainingCapacity = ((BatteryChangeArgs) args).Capacity;

			this.Icon = GetPenBatteryIcon(remainingCapacity);
			sbpBattery.Icon = GetStatusBatteryIcon(remainingCapacity);
		}

		private void OnFriendlyNameChanged(object sender, EventArgs args) {
			string friendlyName = ((FriendlyNameChangeArgs) args).FriendlyName;

			this.Text = friendlyName;
		}

		private void OnDisposing(object sender, EventArgs args) {
			Close();
		}
		#endregion
		

		protected void UpdateStatusBarUI(IPen pen) {
			
			sbpConnection.ToolTipText	= GetConnectionTypeText(pen);
			sbpConnection.Icon			= GetConnectionIcon(pen);

			sbpBattery.Icon				= GetStatusBatteryIcon(pen);
		}

		protected void UpdateUI(IPen pen) {
			try {
				this.Text		= pen.FriendlyName;
				
				// An undocked pen shows NoPen.ico; a docked one shows the icon for its remaining
				// capacity.
				this.Icon		= (pen.IsDocked) ? GetPenBatteryIcon(pen.RemainingBatteryCapacity) : Resources.All.GetIcon("NoPen.ico");

				UpdateStatusBarUI(pen);
			} catch (Exception exc) {
				// Any exception, including one from reading the pen, is reported in a message box
				// with its stack trace, titled with this form's ToString().
				MessageBox.Show(exc.Message + Environment.NewLine + exc.StackTrace, ToString());
			}
		}

		private static Icon GetPenBatteryIcon(byte level) {
			// The checks run from the highest threshold down and use strict greater-than. If
			// BatteryHigh were 60, a capacity of exactly 60 would fail that test and get the 50
			// icon. Anything at or below BatteryLow gets the 25 icon.
			if (level > m_batteryFullLevel) {
				return Resources.PenBatteryFullIcon;
			} else if (level > m_batteryHighLevel) {
				return Resources.PenBattery75Icon;
			} else if (level > m_batteryLowLevel) {
				return Resources.PenBattery50Icon;
			}

			return Resources.PenBattery25Icon;
			
		}

		private static Icon GetStatusBatteryIcon(byte level) {
			if (level > m_batteryFullLevel) {
				return Resources.All.GetIcon("BatteryFull.ico");
			} else if (level > m_batteryHighLevel) {
				return Resources.All.GetIcon("Battery75.ico");
			} else if (level > m_batteryLowLevel) {
				return Resources.All.GetIcon("Battery50.ico");
			} 
			
			return Resources.All.GetIcon("Battery25.ico");
		}

		private static Icon GetStatusBatteryIcon(IPen pen) {
			try {
			    // If reading the capacity throws PenNotAvailableException, the method returns
			    // BatteryUnknown.ico instead.
			    return GetStatusBatteryIcon(pen.RemainingBatteryCapacity);
			} catch (PenNotAvailableException) {
			}
			return Resources.All.GetIcon("BatteryUnknown.ico");
		}

		private string GetConnectionModeText(IPen pen) {
			if (pen.IsInDfuMode) {
				return Resources.All.GetString("ConnectionModeDfu");
			}

			// Returns null when the pen is not in DFU mode, and GetConnectionText relies on this.
			return null;
		}

		private string GetConnectionTypeText(IPen pen) {
			if (pen.HasUsbConnection) {
				return Resources.All.GetString("ConnectionTypeUsb");
			} else if (pen.HasIrdaConnection) {
				return Resources.All.GetString("ConnectionTypeIrda");
			}
			
			return Resources.All.GetString("ConnectionTypeNone");
		}

		private string GetConnectionText(IPen pen) {
			string text;
			
			text	= GetConnectionTypeText(pen);
			string mode	= GetConnectionModeText(pen);
			
			if (mode != null) {
				// Produces, for example, the USB text followed by " - " and the DFU text.
				text += " - " + mode;
			}

			return text;
		}
		
		private Icon GetConnectionIcon(IPen pen) {
			// USB is checked first, so a pen with both connections shows the USB icon.
			if (pen.HasUsbConnection) {
				return Resources.All.GetIcon("Usb.ico");
			}

			if (pen.HasIrdaConnection) {
				return Resources.All.GetIcon("Irda.ico");
			}
			
			return Resources.All.GetIcon("NoConnection.ico");
		}
	}
}
