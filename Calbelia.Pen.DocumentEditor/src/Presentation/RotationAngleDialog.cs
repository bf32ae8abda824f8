/*
 * Builds a fixed-size modal dialog holding a labelled spinner for an angle and OK and Cancel
 * buttons, laid out at fixed pixel positions. Angle reads the spinner's current value each time it
 * is asked.
 */
using System.Drawing;
using System.Windows.Forms;

namespace Calbelia.Pen.Extensions
{
    /// <summary>
    /// Modal dialog asking the angle, in degrees, by which the selection is rotated (positive to
    /// the right).
    /// </summary>
    public class RotationAngleDialog : Form
    {
        private NumericUpDown m_angleUpDown;

        public RotationAngleDialog()
        {
            Label label = new Label();
            label.Text = "Angle (degrees):";
            label.Location = new Point( 12, 15 );
            label.AutoSize = true;

            m_angleUpDown = new NumericUpDown();
            // The range covers a full turn either way, and the spinner starts at 0, which lies
            // inside it, so an untouched dialog gives an angle of 0.
            m_angleUpDown.Minimum = -360;
            m_angleUpDown.Maximum = 360;
            m_angleUpDown.Location = new Point( 120, 12 );
            m_angleUpDown.Width = 80;

            Button okButton = new Button();
            okButton.Text = "OK";
            // A button with a DialogResult closes a modal form with that result when clicked, so
            // neither button needs a Click handler.
            okButton.DialogResult = DialogResult.OK;
            okButton.Location = new Point( 44, 48 );

            Button cancelButton = new Button();
            cancelButton.Text = "Cancel";
            cancelButton.DialogResult = DialogResult.Cancel;
            cancelButton.Location = new Point( 125, 48 );

            Text = "Rotate selection";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size( 212, 84 );
            // Enter acts as OK and Escape as Cancel.
            AcceptButton = okButton;
            CancelButton = cancelButton;
            Controls.AddRange( new Control[] { label, m_angleUpDown, okButton, cancelButton } );
        }

        /// <summary>
        /// The angle entered, in degrees.
        /// </summary>
        public int Angle
        {
            get
            {
                // Casting the decimal to int drops any fractional part toward zero, e.g. 45.7
                // gives 45 and -45.7 gives -45.
                return (int)m_angleUpDown.Value;
            }
        }
    }
}
