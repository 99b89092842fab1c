// Stand-in for the companion logging program's API: keeps each contact of an ADDDIRECT command in
// aclog-contacts.txt, skips one it already has (same call, band and mode) when EXCLUDEDUPES is TRUE,
// and answers each command.
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text.RegularExpressions;

namespace Stubs
{
    public static class Companion
    {
        private const string LogFile = "aclog-contacts.txt";

        private static string Tag(string command, string name)
        {
            return Regex.Match(command, "<" + name + ">(.*?)</" + name + ">").Groups[1].Value;
        }

        public static void Run(int port)
        {
            TcpListener listener = new TcpListener(IPAddress.Loopback, port);
            listener.Start();
            Console.WriteLine("Companion program stand-in on 127.0.0.1:" + ((IPEndPoint)listener.LocalEndpoint).Port + ", contacts in " + Path.GetFullPath(LogFile));
            while (true)
            {
                using (TcpClient client = listener.AcceptTcpClient())
                {
                    StreamReader reader = new StreamReader(client.GetStream());
                    StreamWriter writer = new StreamWriter(client.GetStream()) { AutoFlush = true };
                    string command;
                    while ((command = reader.ReadLine()) != null)
                    {
                        if (!command.Contains("<ADDDIRECT>"))
                        {
                            continue;
                        }
                        string key = Tag(command, "fldCall") + "," + Tag(command, "fldBand") + "," + Tag(command, "fldMode");
                        bool dupe = Tag(command, "EXCLUDEDUPES") == "TRUE" && File.Exists(LogFile) && File.ReadLines(LogFile).Any(l => l.StartsWith(key + ","));
                        if (!dupe)
                        {
                            File.AppendAllText(LogFile, key + "," + command + Environment.NewLine);
                        }
                        Console.WriteLine((dupe ? "skipped dupe " : "added ") + key);
                        try
                        {
                            writer.Write("<CMD><ADDDIRECTRESPONSE><RESULT>" + (dupe ? "DUPE" : "ADDED") + "</RESULT></CMD>\r\n");
                        }
                        catch (IOException)
                        {
                            // The program sends and closes without reading the answers.
                        }
                    }
                }
            }
        }
    }
}
