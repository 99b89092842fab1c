/*
 * Tests the program's network links: the TCP logging link between a server form and a client, the
 * transfer of logged contacts to a companion program's API, and the score XML built from the
 * contact list. Each test sets static network settings, drives a Form1 through TestForm, and turns
 * its switches off again at the end. The tests share static state, so they depend on TestForm's
 * assembly attribute that runs tests one at a time.
 */
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace ZalleDor.Tests
{
    public class LinkTests
    {
        [Fact]
        public void ClientCheckGetsTheServersCountAndLast()
        {
            // Binding to port 0 makes the OS pick a free port; the listener is stopped at once so
            // the server side can bind that port itself.
            TcpListener free = TestForm.Listen();
            NetworkLogging.ServerPort = ((IPEndPoint)free.LocalEndpoint).Port;
            free.Stop();
            NetworkLogging.ServerAddress = "127.0.0.1";
            NetworkLogging.TCPNetworkLogging = true;
            // The logging switches are set before this form is built, and this test depends on
            // that order.
            TestForm server = new TestForm();
            // One logged contact gives the server the COUNT of 1 expected in the CHECK answer
            // below.
            server.Log("K1ABC", "FN42");
            // The client switch is on only while Start runs.
            NetworkLogging.TCPNetworkClient = true;
            NetworkBandAndChat client = new NetworkBandAndChat();
            client.Start();
            NetworkLogging.TCPNetworkClient = false;
            string answer = null;
            // The answer can arrive on another thread, so the test waits on this event for up to
            // five seconds instead of reading answer at once.
            ManualResetEvent answered = new ManualResetEvent(false);
            // The handler is attached before the request is sent, so an early reply is not missed.
            client.MessageReceived += m => { answer = m; answered.Set(); };
            client.SendFromClientToServer("<BOR><NTWK><CHECK>");
            Assert.True(answered.WaitOne(5000));
            Assert.Contains("<TRANSACTION>CHECK</TRANSACTION><XMLDATA><COUNT>1</COUNT><LAST>" + MainWorker.LastLoadedPrimaryKeyNumberIncrement + "</LAST>", answer);
            client.Stop();
            // CloseForm1Routine is private and is reached through reflection.
            server.Call("CloseForm1Routine");
            NetworkLogging.TCPNetworkLogging = false;
        }

        [Fact]
        public void TransferSendsOneCommandPerContact()
        {
            TestForm t = new TestForm();
            // With the API switched off, Transfer reports "off" before any contact or listener
            // exists.
            N3FJPAPIClient.APIEnabled = false;
            Assert.Contains("off", N3FJPAPIClient.Transfer("TRUE"));
            t.Log("K1ABC", "FN42");
            t.Log("G4ABC", "IO91");
            // The listener is started before Transfer, so the client's connection waits in the
            // backlog and is accepted only after Transfer has returned.
            TcpListener companion = TestForm.Listen();
            N3FJPAPIClient.APIEnabled = true;
            N3FJPAPIClient.APIAddress = "127.0.0.1";
            N3FJPAPIClient.APIPort = ((IPEndPoint)companion.LocalEndpoint).Port;
            // The two contacts logged above give the count of 2.
            Assert.StartsWith("2 contacts sent", N3FJPAPIClient.Transfer("TRUE"));
            StreamReader reader = new StreamReader(companion.AcceptTcpClient().GetStream());
            string first = reader.ReadLine();
            // The "TRUE" passed to Transfer comes back as the EXCLUDEDUPES value.
            Assert.StartsWith("<CMD><ADDDIRECT><EXCLUDEDUPES>TRUE</EXCLUDEDUPES>", first);
            Assert.Contains("<fldCall>K1ABC</fldCall>", first);
            Assert.Contains("<fldGridR>FN42</fldGridR>", first);
            Assert.Contains("<fldCall>G4ABC</fldCall>", reader.ReadLine());
            // A null read means the connection was closed after the second line, so exactly one
            // line was sent per contact.
            Assert.Null(reader.ReadLine());
            companion.Stop();
            N3FJPAPIClient.APIEnabled = false;
        }

        [Fact]
        public void ScoreXmlHoldsThePerBandFigures()
        {
            QSOList.QSOlist.Clear();
            QSOList.QSOlist.Add(new VariablesQSORecord { fldCall = "K1ABC", fldBand = "20", fldPoints = "3" });
            QSOList.QSOlist.Add(new VariablesQSORecord { fldCall = "G4ABC", fldBand = "40", fldPoints = "4" });
            // Score is 3 + 4 = 7 points, and band 20 holds one contact worth 3 points.
            var xml = System.Xml.Linq.XElement.Parse(frmWebContestUploaderOther.ScoreXml("W1AW"));
            Assert.Equal("W1AW", (string)xml.Element("call"));
            // DisableFormatting keeps the XML on one line so the band element can be matched as an
            // exact string.
            Assert.Contains("<band name=\"20\"><qsos>1</qsos><points>3</points></band>", xml.ToString(System.Xml.Linq.SaveOptions.DisableFormatting));
            Assert.Equal("7", (string)xml.Element("score"));
        }
    }
}
