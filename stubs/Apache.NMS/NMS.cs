// Stand-in for Apache NMS (Apache.NMS with its STOMP provider), which NuGet does not serve here:
// only the members that QUAMEFEN's TopicSubscriber calls, over STOMP 1.0 (StompConnection.cs).
using System;

namespace Apache.NMS
{
    public delegate void ExceptionListener(Exception exception);
    public delegate void ConnectionInterruptedListener();
    public delegate void ConnectionResumedListener();
    public delegate void MessageListener(IMessage message);

    public interface IConnection
    {
        string ClientId { get; set; }
        event ExceptionListener ExceptionListener;
        event ConnectionInterruptedListener ConnectionInterruptedListener;
        event ConnectionResumedListener ConnectionResumedListener;
        void Start();
        ISession CreateSession();
    }

    public interface ISession
    {
        ITopic GetTopic(string name);
        IMessageConsumer CreateDurableConsumer(ITopic destination, string name);
    }

    public interface ITopic
    {
        string TopicName { get; }
    }

    public interface IMessageConsumer
    {
        event MessageListener Listener;
    }

    public interface IMessage
    {
    }

    public interface ITextMessage : IMessage
    {
        string Text { get; }
    }

    public class NMSException : Exception
    {
        public NMSException(string message) : base(message) { }
    }

    /// <summary>
    /// Makes connections for a provider URI. Only "stomp:failover:tcp://host:port" is served: a
    /// STOMP connection that keeps trying until the broker answers and reconnects when it drops.
    /// </summary>
    public class NMSConnectionFactory
    {
        private readonly Uri brokerUri;

        public NMSConnectionFactory(string providerURI)
        {
            brokerUri = new Uri(providerURI.Replace("stomp:", "").Replace("failover:", ""));
        }

        public IConnection CreateConnection() => new StompConnection(brokerUri.Host, brokerUri.Port);
    }
}
