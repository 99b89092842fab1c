// Stand-in for a DX cluster (a telnet server elsewhere): asks each connection for a login call and
// broadcasts each "DX frequency call comment" line it receives to every connection as
// "DX de LOGIN: frequency call comment HHMMZ".
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;

namespace Stubs
{
    public static class Cluster
    {
        private static readonly List<StreamWriter> Connections = new List<StreamWriter>();

        public static void Run(int port)
        {
            TcpListener listener = new TcpListener(IPAddress.Loopback, port);
            listener.Start();
            Console.WriteLine("DX cluster stand-in on 127.0.0.1:" + ((IPEndPoint)listener.LocalEndpoint).Port);
            while (true)
            {
                TcpClient client = listener.AcceptTcpClient();
                new Thread(() => Serve(client)) { IsBackground = true }.Start();
            }
        }

        private static void Serve(TcpClient client)
        {
            StreamReader reader = new StreamReader(client.GetStream());
            StreamWriter writer = new StreamWriter(client.GetStream()) { AutoFlush = true, NewLine = "\r\n" };
            try
            {
                writer.Write("login: ");
                string login = (reader.ReadLine() ?? "").Trim().ToUpper();
                writer.WriteLine("Hello " + login + ", this is the DX cluster stand-in.");
                lock (Connections)
                {
                    Connections.Add(writer);
                }
                string line;
                while ((line = reader.ReadLine()) != null)
                {
                    string[] parts = line.Trim().Split(new[] { ' ' }, 4);
                    if (parts.Length < 3 || !parts[0].Equals("DX", StringComparison.OrdinalIgnoreCase))
                    {
                        continue;
                    }
                    // Here the fields are joined by single spaces, unlike a real DX cluster, which
                    // pads the frequency, call and comment into fixed columns.
                    string spot = "DX de " + login + ": " + parts[1] + " " + parts[2].ToUpper() + " " + (parts.Length > 3 ? parts[3] + " " : "") + DateTime.UtcNow.ToString("HHmm") + "Z";
                    lock (Connections)
                    {
                        Connections.ForEach(c => { try { c.WriteLine(spot); } catch (IOException) { } });
                    }
                }
            }
            catch (IOException)
            {
            }
            lock (Connections)
            {
                Connections.Remove(writer);
            }
            client.Close();
        }
    }
}
