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
        private static TcpListener Listen()
        {
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            return listener;
        }

        private static TestForm Station(bool client, int port)
        {
            NetworkLogging.TCPNetworkLogging = true;
            NetworkLogging.TCPNetworkClient = client;
            NetworkLogging.ServerAddress = "127.0.0.1";
            NetworkLogging.ServerPort = port;
            return new TestForm();
        }

        [Fact]
        public void ClientCheckGetsTheServersCountAndLast()
        {
            TcpListener server = Listen();
            TestForm t = Station(true, ((IPEndPoint)server.LocalEndpoint).Port);
            NetworkStream stream = server.AcceptTcpClient().GetStream();
            ManualResetEvent answered = new ManualResetEvent(false);
            t.Get<NetworkBandAndChat>("NBaC").MessageReceived += m => answered.Set();
            t.Call("tmrTCPCheckRequest_Tick", null, System.EventArgs.Empty);
            byte[] buffer = new byte[100];
            Assert.Equal("<BOR><NTWK><CHECK>", System.Text.Encoding.UTF8.GetString(buffer, 0, stream.Read(buffer, 0, 100)));
            byte[] reply = System.Text.Encoding.UTF8.GetBytes("<BOR><NTWK><FROM>SERVER</FROM><TRANSACTION>CHECK</TRANSACTION><XMLDATA><COUNT>5</COUNT><LAST>7</LAST></XMLDATA><EOR>");
            stream.Write(reply, 0, reply.Length);
            Assert.True(answered.WaitOne(5000));
            Assert.Equal("Server SERVER: 5 contacts (last 7); this PC: 0", t.Get<Label>("lblSmallDialogue").Text);
            t.Call("CloseForm1Routine");
            server.Stop();
            NetworkLogging.TCPNetworkLogging = false;
        }

        [Fact]
        public void ServerAnswersACheckWithItsCountAndLast()
        {
            TcpListener free = Listen();
            int port = ((IPEndPoint)free.LocalEndpoint).Port;
            free.Stop();
            TestForm t = Station(false, port);
            t.Log("K1ABC", "FN42");
            using (TcpClient client = new TcpClient("127.0.0.1", port))
            {
                NetworkStream stream = client.GetStream();
                byte[] check = System.Text.Encoding.UTF8.GetBytes("<BOR><NTWK><CHECK>");
                stream.Write(check, 0, check.Length);
                byte[] buffer = new byte[300];
                string answer = System.Text.Encoding.UTF8.GetString(buffer, 0, stream.Read(buffer, 0, 300));
                Assert.Contains("<TRANSACTION>CHECK</TRANSACTION><XMLDATA><COUNT>1</COUNT><LAST>" + MainWorker.LastLoadedPrimaryKeyNumberIncrement + "</LAST>", answer);
            }
            t.Call("CloseForm1Routine");
            NetworkLogging.TCPNetworkLogging = false;
        }

        [Fact]
        public void TransferSendsOneCommandPerContact()
        {
            TestForm t = new TestForm();
            N3FJPAPIClient.APIEnabled = false;
            Assert.Contains("off", N3FJPAPIClient.Transfer("TRUE"));
            t.Log("K1ABC", "FN42");
            t.Log("G4ABC", "IO91");
            TcpListener companion = Listen();
            N3FJPAPIClient.APIEnabled = true;
            N3FJPAPIClient.APIAddress = "127.0.0.1";
            N3FJPAPIClient.APIPort = ((IPEndPoint)companion.LocalEndpoint).Port;
            Assert.StartsWith("2 contacts sent", N3FJPAPIClient.Transfer("TRUE"));
            StreamReader reader = new StreamReader(companion.AcceptTcpClient().GetStream());
            string first = reader.ReadLine();
            Assert.StartsWith("<CMD><ADDDIRECT><EXCLUDEDUPES>TRUE</EXCLUDEDUPES>", first);
            Assert.Contains("<fldCall>K1ABC</fldCall>", first);
            Assert.Contains("<fldGridR>FN42</fldGridR>", first);
            Assert.Contains("<fldCall>G4ABC</fldCall>", reader.ReadLine());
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
            var xml = System.Xml.Linq.XElement.Parse(frmWebContestUploaderOther.ScoreXml("W1AW"));
            Assert.Equal("W1AW", (string)xml.Element("call"));
            Assert.Contains("<band name=\"20\"><qsos>1</qsos><points>3</points></band>", xml.ToString(System.Xml.Linq.SaveOptions.DisableFormatting));
            Assert.Equal("7", (string)xml.Element("score"));
        }
    }
}
