/*
 * Links networked stations over TCP and passes text between them. Start reads the NetworkLogging
 * settings. When logging is off it does nothing; in client mode it connects to the server;
 * otherwise it listens on every interface and accepts connections on a background thread. Each
 * connection's stream joins the shared peers list and gets its own reader thread, which cuts the
 * byte flow into messages at each <BOR> and raises MessageReceived. Send writes the same bytes to
 * every peer. Every touch of peers takes its lock because several threads use it. Stop closes the
 * listener and all streams, which ends the blocked reads.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace ZalleDor
{
    // The link between networked stations: the server listens on the port, a client connects to
    // the server. Messages start with &lt;BOR&gt;, which is what tells one from the next.
    public class NetworkBandAndChat
    {
        public static string thisClientName = Environment.MachineName;
        private readonly List<NetworkStream> peers = new List<NetworkStream>();
        private TcpListener listener;
        // Raised on a network thread with each message received.
        public event Action<string> MessageReceived;

        public void Start()
        {
            if (!NetworkLogging.TCPNetworkLogging)
            {
                return;
            }
            if (NetworkLogging.TCPNetworkClient)
            {
                // The constructor connects at once, so an unreachable server throws a
                // SocketException out of Start.
                TcpClient client = new TcpClient(NetworkLogging.ServerAddress, NetworkLogging.ServerPort);
                Listen(client);
                return;
            }
            listener = new TcpListener(IPAddress.Any, NetworkLogging.ServerPort);
            listener.Start();
            new Thread(() =>
            {
                try
                {
                    while (true)
                    {
                        Listen(listener.AcceptTcpClient());
                    }
                }
                catch (SocketException)
                {
                    // The listener was stopped.
                }
            }) { IsBackground = true }.Start();
        }

        public void Stop()
        {
            if (listener != null)
            {
                listener.Stop();
            }
            lock (peers)
            {
                peers.ForEach(p => p.Close());
            }
        }

        private void Listen(TcpClient client)
        {
            NetworkStream stream = client.GetStream();
            lock (peers)
            {
                peers.Add(stream);
            }
            new Thread(() =>
            {
                StringBuilder received = new StringBuilder();
                byte[] buffer = new byte[4096];
                int count;
                try
                {
                    while ((count = stream.Read(buffer, 0, buffer.Length)) > 0)
                    {
                        received.Append(Encoding.UTF8.GetString(buffer, 0, count));
                        // A message is complete when the next one begins or nothing more is waiting.
                        string[] messages = received.ToString().Split(new[] { "<BOR>" }, StringSplitOptions.RemoveEmptyEntries);
                        // If more bytes are already waiting, the last piece may be cut short and
                        // is held back. For example, "<BOR>A<BOR>B" with data pending raises only
                        // "<BOR>A" and keeps "B".
                        int complete = stream.DataAvailable ? messages.Length - 1 : messages.Length;
                        for (int i = 0; i < complete; i++)
                        {
                            // Split removed the marker, so it is put back. Text that arrived
                            // before any <BOR> also gets the marker in front.
                            MessageReceived?.Invoke("<BOR>" + messages[i]);
                        }
                        received.Clear();
                        if (complete < messages.Length)
                        {
                            // The held-back piece regains its marker so the next Split cuts it in
                            // the same place once the rest arrives.
                            received.Append("<BOR>" + messages[messages.Length - 1]);
                        }
                    }
                }
                catch (System.IO.IOException)
                {
                }
                catch (ObjectDisposedException)
                {
                }
                // Reached when the peer closes (Read returns 0) or the stream fails or is closed,
                // so dead streams leave the list.
                lock (peers)
                {
                    peers.Remove(stream);
                }
            }) { IsBackground = true }.Start();
        }

        private void Send(string text)
        {
            byte[] bytes = Encoding.UTF8.GetBytes(text);
            lock (peers)
            {
                // A copy is iterated because a failed write removes that peer from peers inside
                // the loop.
                foreach (NetworkStream peer in peers.ToArray())
                {
                    try
                    {
                        peer.Write(bytes, 0, bytes.Length);
                    }
                    catch (System.IO.IOException)
                    {
                        peers.Remove(peer);
                    }
                }
            }
        }

        /// <summary>
        /// Send goes to every stream in peers. On a client that is the server connection; on a
        /// server it is every connected client.
        /// </summary>
        public void SendFromClientToServer(string text)
        {
            Send(text);
        }

        public void SendFromServerToClients(string text)
        {
            Send(text);
        }
    }
}
