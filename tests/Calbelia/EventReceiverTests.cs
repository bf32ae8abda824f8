using Xunit;
using Calbelia.Runtime.Remoting;

namespace Calbelia.Tests
{
    public class EventReceiverTests
    {
        private class Sender : EventSender
        {
            protected override string DoFormatEvent(int eventId) { return eventId.ToString(); }
        }

        // A second proxy of the same remote sender: another object, with the sender's remote hash
        // code and the sender behind GetRemoteThis, as a proxy that arrives in an event is.
        private class SecondProxy : IEventSender
        {
            private readonly Sender m_sender;
            public SecondProxy(Sender sender) { m_sender = sender; }
            public object GetRemoteThis() { return m_sender; }
            public int GetRemoteHashCode() { return m_sender.GetRemoteHashCode(); }
            public void AddEvent(int id, RemoteEventHandler handler) { m_sender.AddEvent(id, handler); }
            public void RemoveEvent(int id, RemoteEventHandler handler) { m_sender.RemoveEvent(id, handler); }
            public string FormatEvent(int id) { return m_sender.FormatEvent(id); }
            public void Subscribe(RemoteEventHandler handler) { m_sender.Subscribe(handler); }
            public void SubscribeEvent(int id, RemoteEventHandler handler) { m_sender.SubscribeEvent(id, handler); }
        }

        [Fact]
        public void TwoProxiesOfOneSenderShareOneReceiver()
        {
            Sender sender = new Sender();
            Assert.Same(EventReceiver.Get(sender), EventReceiver.Get(new SecondProxy(sender)));
        }
    }
}
