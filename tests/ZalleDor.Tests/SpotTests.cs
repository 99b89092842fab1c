/*
 * Tests the DX cluster link, with the test acting as the cluster server: incoming spot lines
 * reaching the spot list and lvDXSpot, taking a spot into the entry fields, and spotting the last
 * logged contact. ConnectAndLogin connects the client, sends a login prompt and checks that the
 * callsign comes back, then hands its reader to the test so it can read later commands. Each test
 * disconnects the client and stops its listener at the end.
 */
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace ZalleDor.Tests
{
    public class SpotTests
    {
        // Connects the program's cluster client to a listener and answers its login prompt.
        private static StreamReader ConnectAndLogin(TcpListener listener, out StreamWriter serverSide)
        {
            // The listener is already started, so this connection is queued and accepted on the
            // next line.
            DXCluster.Connect("127.0.0.1", ((IPEndPoint)listener.LocalEndpoint).Port, "N0CALL");
            TcpClient accepted = listener.AcceptTcpClient();
            // AutoFlush sends each write straight away; without it, the prompt would sit in the
            // buffer.
            serverSide = new StreamWriter(accepted.GetStream()) { AutoFlush = true };
            StreamReader reader = new StreamReader(accepted.GetStream());
            // The prompt has no line ending, and the client must answer it with its callsign on
            // one line.
            serverSide.Write("login: ");
            Assert.Equal("N0CALL", reader.ReadLine());
            return reader;
        }

        [Fact]
        public void SpotLineLandsInTheSpotListAndLvDXSpot()
        {
            TestForm t = new TestForm();
            DXSpotsListACLog.DXSpotslist.Clear();
            TcpListener listener = TestForm.Listen();
            ManualResetEvent arrived = new ManualResetEvent(false);
            // The handler is attached before connecting, so the first SpotsChanged is not missed.
            DXCluster.SpotsChanged += () => arrived.Set();
            StreamWriter server;
            ConnectAndLogin(listener, out server);
            // For "DX de W3LPL: 14074.0 K1ABC FT8 strong 1234Z" the expected description keeps the
            // frequency and the words after the call, "14074.0 FT8 strong 1234Z", and drops the
            // spotter and the call.
            server.Write("DX de W3LPL: 14074.0 K1ABC FT8 strong 1234Z\r\n");
            Assert.True(arrived.WaitOne(5000));
            Assert.Equal("14074.0 FT8 strong 1234Z", DXSpotsListACLog.DXSpotslist[0].Description);
            // Sub-item 1 of each row holds the spotted call.
            Assert.Equal("K1ABC", t.Get<ListView>("lvDXSpot").Items[0].SubItems[1].Text);
            DXCluster.Disconnect();
            listener.Stop();
        }

        [Fact]
        public void TakingASpotFillsTheEntryAndMakesItsBandCurrent()
        {
            TestForm t = new TestForm();
            t.Form.Show();
            DXSpotsListACLog.DXSpotslist.Clear();
            DXSpotsListACLog.DXSpotslist.Add(new VariablesWatchListRecords { Call = "G4ABC", Description = "7074.0 CQ" });
            ListView spots = t.Get<ListView>("lvDXSpot");
            // A filter that accepts everything puts every spot from the list into the view.
            DXCluster.FillSpotList(spots, s => true);
            // A click with no row selected leaves the call box empty.
            t.Call("lvDXSpot_Click", spots, System.EventArgs.Empty);
            Assert.Equal("", t.Get<TextBox>("txtEntryCall").Text);
            spots.Items[0].Selected = true;
            t.Call("lvDXSpot_Click", spots, System.EventArgs.Empty);
            Assert.Equal("G4ABC", t.Get<TextBox>("txtEntryCall").Text);
            // The test expects the frequency 7074.0 to make 40 the current band.
            Assert.Equal("40", Variables.currentBand);
            Assert.Equal("7074.0", RigInterface.strFrequency);
            t.Form.Close();
        }

        [Fact]
        public void SpotLastSendsTheNewestContact()
        {
            TestForm t = new TestForm();
            Label dialogue = t.Get<Label>("lblDialogue");
            // With no contact logged, SpotLast only writes a message to the label.
            MainWorker.SpotLast(dialogue);
            Assert.Contains("no logged contact", dialogue.Text);
            TcpListener listener = TestForm.Listen();
            StreamWriter server;
            StreamReader fromClient = ConnectAndLogin(listener, out server);
            // The frequency is entered before logging, so the contact carries 14074.0 into the
            // spot command.
            t.Get<TextBox>("txtEntryFrequency").Text = "14074.0";
            t.Log("K1ABC", "FN42");
            MainWorker.SpotLast(dialogue);
            // The command is "DX", then the frequency, then the call.
            Assert.Equal("DX 14074.0 K1ABC", fromClient.ReadLine());
            Assert.StartsWith("Spotted K1ABC", dialogue.Text);
            DXCluster.Disconnect();
            listener.Stop();
        }
    }
}
