/*
 * Event data that carries one outbox item, set once by the constructor and exposed read-only
 * through Item; the class is marked Serializable.
 */
using System;

namespace Calbelia.Pen.Device
{
    #region OpenServiceItemStartedArgs	
    [Serializable]
    public class OpenServiceItemStartedArgs : EventArgs
    {
        public OpenServiceItemStartedArgs(IOutboxItem item)
        {
            m_item = item;
        }

        public IOutboxItem Item
        {
            get { return m_item; }
        }

        private IOutboxItem m_item;
    }

    #endregion OpenServiceItemStartedArgs
}
