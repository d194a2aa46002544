// Stand-in for the STOMP provider of Apache NMS, which NuGet does not serve here: a STOMP 1.0
// client over TCP with failover, holding only what QUAMEFEN's TopicSubscriber calls.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace Apache.NMS
{
    /// <summary>
    /// Start waits until the broker accepts the connection. A reader thread then hands each
    /// MESSAGE frame to its consumer and each ERROR frame to ExceptionListener. When the connection
    /// drops, it raises ConnectionInterruptedListener, reconnects, subscribes again and raises
    /// ConnectionResumedListener.
    /// </summary>
    internal class StompConnection : IConnection
    {
        private static readonly TimeSpan RetryDelay = TimeSpan.FromSeconds(1);
        private readonly string host;
        private readonly int port;
        private readonly object sync = new object();
        private readonly Dictionary<string, StompConsumer> consumers = new Dictionary<string, StompConsumer>();
        private TcpClient client;
        private Stream input;

        public StompConnection(string host, int port)
        {
            this.host = host;
            this.port = port;
        }

        public string ClientId { get; set; }
        public event ExceptionListener ExceptionListener;
        public event ConnectionInterruptedListener ConnectionInterruptedListener;
        public event ConnectionResumedListener ConnectionResumedListener;

        public void Start()
        {
            Connect();
            new Thread(Receive) { IsBackground = true }.Start();
        }

        public ISession CreateSession() => new StompSession(this);

        internal IMessageConsumer Subscribe(string destination, string subscriptionName)
        {
            var consumer = new StompConsumer(destination, subscriptionName);
            lock (sync)
            {
                consumers[subscriptionName] = consumer;
                Send(consumer.SubscribeFrame);
            }
            return consumer;
        }

        internal static string Frame(string command, params string[] headers)
            => command + "\n" + string.Concat(headers.Select(header => header + "\n")) + "\n\0";

        private void Connect()
        {
            while (true)
            {
                TcpClient tcp = null;
                try
                {
                    tcp = new TcpClient(host, port);
                    Stream stream = new BufferedStream(tcp.GetStream());
                    byte[] connect = Encoding.UTF8.GetBytes(Frame("CONNECT", "client-id:" + ClientId));
                    tcp.GetStream().Write(connect, 0, connect.Length);
                    StompFrame reply = ReadFrame(stream);
                    if (reply.Command == "CONNECTED")
                    {
                        lock (sync)
                        {
                            client = tcp;
                            input = stream;
                            foreach (StompConsumer consumer in consumers.Values)
                            {
                                Send(consumer.SubscribeFrame);
                            }
                        }
                        return;
                    }
                    tcp.Close();
                    OnError(reply);
                }
                catch (Exception e) when (e is IOException || e is SocketException)
                {
                    tcp?.Close();
                }
                Thread.Sleep(RetryDelay);
            }
        }

        /// <summary>
        /// A write to a connection that has just dropped is lost; the reader thread notices the
        /// drop and subscribes again after reconnecting.
        /// </summary>
        private void Send(string frame)
        {
            byte[] bytes = Encoding.UTF8.GetBytes(frame);
            try
            {
                client.GetStream().Write(bytes, 0, bytes.Length);
            }
            catch (IOException)
            {
            }
        }

        private void Receive()
        {
            while (true)
            {
                StompFrame frame;
                try
                {
                    frame = ReadFrame(input);
                }
                catch (IOException)
                {
                    client.Close();
                    ConnectionInterruptedListener?.Invoke();
                    Connect();
                    ConnectionResumedListener?.Invoke();
                    continue;
                }
                if (frame.Command == "MESSAGE")
                {
                    Deliver(frame);
                }
                else if (frame.Command == "ERROR")
                {
                    OnError(frame);
                }
            }
        }

        private void Deliver(StompFrame frame)
        {
            StompConsumer consumer;
            lock (sync)
            {
                consumers.TryGetValue(frame.Headers["subscription"], out consumer);
            }
            try
            {
                consumer?.Deliver(new StompTextMessage(frame.Body));
            }
            catch (Exception e)
            {
                ExceptionListener?.Invoke(e);
            }
        }

        private void OnError(StompFrame frame)
        {
            frame.Headers.TryGetValue("message", out string message);
            ExceptionListener?.Invoke(new NMSException(message + Environment.NewLine + frame.Body));
        }

        private static StompFrame ReadFrame(Stream stream)
        {
            var frame = new StompFrame();
            do
            {
                frame.Command = ReadLine(stream);
            }
            while (frame.Command == "");
            for (string line; (line = ReadLine(stream)) != "";)
            {
                int colon = line.IndexOf(':');
                frame.Headers[line.Substring(0, colon)] = line.Substring(colon + 1);
            }
            // The body runs to the first NUL byte and a content-length header is not read; the
            // STOMP provider of Apache NMS reads that many bytes when the header is present, so a
            // body holding a NUL is cut short here and not there.
            frame.Body = Encoding.UTF8.GetString(ReadUntil(stream, 0));
            return frame;
        }

        private static string ReadLine(Stream stream)
            => Encoding.UTF8.GetString(ReadUntil(stream, (byte)'\n')).TrimEnd('\r');

        private static byte[] ReadUntil(Stream stream, byte end)
        {
            var bytes = new MemoryStream();
            for (int b = stream.ReadByte(); b != end; b = stream.ReadByte())
            {
                if (b < 0)
                {
                    throw new IOException("The broker closed the connection.");
                }
                bytes.WriteByte((byte)b);
            }
            return bytes.ToArray();
        }

        private class StompFrame
        {
            public string Command;
            public readonly Dictionary<string, string> Headers = new Dictionary<string, string>();
            public string Body;
        }
    }

    internal class StompSession : ISession
    {
        private readonly StompConnection connection;

        public StompSession(StompConnection connection) => this.connection = connection;

        public ITopic GetTopic(string name) => new StompTopic(name);

        /// <summary>
        /// The broker keeps a durable subscription by client id and subscription name, and holds
        /// the topic's messages for it while the client is away.
        /// </summary>
        public IMessageConsumer CreateDurableConsumer(ITopic destination, string name)
            => connection.Subscribe("/topic/" + destination.TopicName, name);
    }

    internal class StompTopic : ITopic
    {
        public StompTopic(string name) => TopicName = name;

        public string TopicName { get; }
    }

    internal class StompConsumer : IMessageConsumer
    {
        public StompConsumer(string destination, string name)
            => SubscribeFrame = StompConnection.Frame("SUBSCRIBE", "destination:" + destination, "id:" + name, "activemq.subscriptionName:" + name);

        public string SubscribeFrame { get; }

        public event MessageListener Listener;

        public void Deliver(IMessage message) => Listener?.Invoke(message);
    }

    internal class StompTextMessage : ITextMessage
    {
        public StompTextMessage(string text) => Text = text;

        public string Text { get; }
    }
}
