/*
 * Turns Page Down/Page Up keys and mouse wheel movement into a signed vertical scroll amount for a
 * command. Activated decides whether the event fires the command and stores the amount;
 * CommandArgs returns it, so it only holds a fresh value after Activated returns true.
 */
using System;
using Calbelia.CommandManagement;
using Calbelia.CommandManagement.Events;
using System.Windows.Forms;

namespace Calbelia.Pen.DocumentPreview.Presentation
{
    public class CommandVLargeScrollPageInvocationContext : DefaultCommandInvocationContext
    {
        /// <summary>
        /// Last accepted amount: 1 for Page Down, -1 for Page Up, or a fraction from the wheel.
        /// </summary>
        private float m_vScroll;
        public CommandVLargeScrollPageInvocationContext(object control, ControlEvents eventType) : base(control, eventType) { }

        public override bool Activated(object control, System.EventArgs e)
        {
            if (e is KeyEventArgs)
            {
                KeyEventArgs keyEventArgs = e as KeyEventArgs;
                switch (keyEventArgs.KeyCode)
                {
                    case Keys.Next:
                        m_vScroll = 1f;
                        return true;
                    case Keys.Prior:
                        m_vScroll = -1f;
                        return true;
                    default:
                        return false;
                }
            }
            if (e is MouseEventArgs)
            {
                MouseEventArgs me = e as MouseEventArgs;
                // A zero delta, such as a plain click, falls through and returns false.
                if (me.Delta != 0)
                {
                    // Negated so wheel-up matches Page Up's sign; a delta of 120 gives -120/360 ≈
                    // -0.333.
                    m_vScroll = -(float)me.Delta / 360f;
                    return true;
                }
            }
            return false;
        }

        public override object CommandArgs
        {
            get
            {
                return m_vScroll;
            }
        }
        
    }
}
