using Apache.NMS;
using System;
using System.Windows.Forms;

namespace QUAMEFEN
{
    /// <summary>
    /// Durable subscriber to the status topic. The constructor returns once the broker has
    /// accepted the connection; the broker holds the messages sent while the program was closed
    /// and delivers them when it subscribes again under the same client and consumer id.
    /// </summary>
    public class TopicSubscriber
    {
        public IConnection connection;
        private readonly ISession session;
        private readonly ITopic topic;
        private readonly string consumerId;

        public TopicSubscriber(string topicName, string brokerUri, string clientId, string consumerId, NotifyIcon notifyIcon)
        {
            connection = new NMSConnectionFactory(brokerUri).CreateConnection();
            connection.ClientId = clientId;
            connection.Start();
            session = connection.CreateSession();
            topic = session.GetTopic(topicName);
            this.consumerId = consumerId;
        }

        /// <summary>
        /// Attaching the handler subscribes, so that the messages held for the program reach it
        /// rather than arriving before it is attached. The program never detaches it.
        /// </summary>
        public event Action<string> OnMessageReceived
        {
            add { session.CreateDurableConsumer(topic, consumerId).Listener += message => value(((ITextMessage)message).Text); }
            remove { }
        }
    }
}
