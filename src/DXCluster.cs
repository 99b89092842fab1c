/*
 * Keeps one telnet-style TCP connection to a DX cluster. Connect opens the socket and starts a
 * background reader, which answers login prompts with the given call and parses each complete
 * line. Spot lines are inserted at the front of the shared DXSpotslist under a lock on that list,
 * and then SpotsChanged fires on the reader thread. FillSpotList takes the same lock when a form
 * reads the list. Helpers turn a spot's stored frequency into kHz and then into a band name.
 */
using System;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;

namespace ZalleDor
{
    // The DX cluster client: a telnet connection whose spot lines ("DX de SPOTTER: 14074.0 K1ABC
    // comment 1234Z") go to DXSpotsListACLog.DXSpotslist, newest first.
    public static class DXCluster
    {
        private static TcpClient client;
        private static StreamWriter writer;
        /// <summary>
        /// Group 1 is the frequency, group 2 the spotted call, and group 3 everything after it,
        /// with the comment and time together.
        /// </summary>
        private static readonly Regex SpotLine = new Regex(@"^DX de\s+\S+\s+([0-9.]+)\s+(\S+)\s*(.*)$");
        // Raised on the reading thread after a spot is added.
        public static event Action SpotsChanged;

        public static bool Connected
        {
            get { return client != null && client.Connected; }
        }

        public static void Connect(string address, int port, string loginCall)
        {
            Disconnect();
            client = new TcpClient(address, port);
            // AutoFlush sends each line at once, ended with CR LF as telnet uses.
            writer = new StreamWriter(client.GetStream(), Encoding.ASCII) { AutoFlush = true, NewLine = "\r\n" };
            StreamReader reader = new StreamReader(client.GetStream(), Encoding.ASCII);
            // The thread is a background thread, so an open connection does not keep the process
            // alive at exit.
            new Thread(() => Read(reader, loginCall)) { IsBackground = true }.Start();
        }

        public static void Disconnect()
        {
            if (client != null)
            {
                client.Close();
                client = null;
            }
        }

        public static void Send(string line)
        {
            writer.WriteLine(line);
        }

        // Reads a character at a time, so a login prompt without a line end is answered too.
        private static void Read(StreamReader reader, string loginCall)
        {
            StringBuilder line = new StringBuilder();
            try
            {
                int c;
                while ((c = reader.Read()) >= 0)
                {
                    // Characters build up until a line feed. A carriage return stays in the buffer
                    // and is removed by the Trim below.
                    if (c != '\n')
                    {
                        line.Append((char)c);
                        string prompt = line.ToString().ToLower();
                        // The whole buffer is lower-cased and checked after every character, so a
                        // prompt such as "Please enter your call: " is answered as soon as its
                        // last space arrives.
                        if (prompt.EndsWith("login: ") || prompt.EndsWith("call: "))
                        {
                            Send(loginCall);
                            line.Clear();
                        }
                        continue;
                    }
                    // Example: "DX de W1XX: 14074.0 K1ABC FT8 1234Z" gives frequency 14074.0, call
                    // K1ABC and rest "FT8 1234Z".
                    Match spot = SpotLine.Match(line.ToString().Trim());
                    line.Clear();
                    if (spot.Success)
                    {
                        lock (DXSpotsListACLog.DXSpotslist)
                        {
                            // Description holds the frequency, a space, then the rest;
                            // FrequencyKHz and FillSpotList split it back apart.
                            DXSpotsListACLog.DXSpotslist.Insert(0, new VariablesWatchListRecords { Call = spot.Groups[2].Value, Description = spot.Groups[1].Value + " " + spot.Groups[3].Value });
                        }
                        SpotsChanged?.Invoke();
                    }
                }
            }
            catch (IOException)
            {
                // The connection closed.
            }
            catch (ObjectDisposedException)
            {
            }
        }

        public static double FrequencyKHz(VariablesWatchListRecords spot)
        {
            double kHz;
            // The first space-separated word is parsed with the invariant culture. If parsing
            // fails, kHz is left at 0.
            double.TryParse(spot.Description.Split(' ')[0], System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out kHz);
            return kHz;
        }

        public static string BandFromKHz(double kHz)
        {
            // Each row holds an inclusive lower and upper kHz edge. Row i returns
            // frmStatistics.Bands[i], so both must keep the same order; for example, 14074.0 falls
            // in row 3.
            double[,] edges = { { 1800, 2000 }, { 3500, 4000 }, { 7000, 7300 }, { 14000, 14350 }, { 21000, 21450 }, { 28000, 29700 }, { 50000, 54000 } };
            for (int i = 0; i < edges.GetLength(0); i++)
            {
                if (kHz >= edges[i, 0] && kHz <= edges[i, 1])
                {
                    return frmStatistics.Bands[i];
                }
            }
            // Any frequency outside every row, including 0 from a failed parse, gives "".
            return "";
        }

        // Runs fill on the form's thread after each new spot, until the form closes.
        public static void RefreshOnSpots(Form form, Action fill)
        {
            // The event arrives on the reader thread, so fill is routed through OnUiThread. The
            // IsDisposed check skips a form that is disposed before it closes.
            Action refresh = () => { if (!form.IsDisposed) FormFunctions.OnUiThread(form, fill); };
            SpotsChanged += refresh;
            // Unsubscribing on close stops the static event from holding and calling closed forms.
            form.FormClosed += (sender, e) => SpotsChanged -= refresh;
        }

        // Fills a list (Frequency, Call, Comment) with the spots, newest first; each item's Tag is its spot.
        public static void FillSpotList(ListView list, Func<VariablesWatchListRecords, bool> which)
        {
            // Repainting is held off while the list is rebuilt.
            list.BeginUpdate();
            list.Items.Clear();
            lock (DXSpotsListACLog.DXSpotslist)
            {
                foreach (VariablesWatchListRecords spot in DXSpotsListACLog.DXSpotslist.Where(which))
                {
                    // Splitting into at most two parts keeps the spaces inside the comment. A
                    // description with no space gets an empty comment.
                    string[] parts = spot.Description.Split(new[] { ' ' }, 2);
                    list.Items.Add(new ListViewItem(new[] { parts[0], spot.Call, parts.Length > 1 ? parts[1] : "" }) { Tag = spot });
                }
            }
            list.EndUpdate();
        }
    }
}
