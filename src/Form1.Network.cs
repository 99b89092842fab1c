/*
 * Connects the main form to the network band-and-chat link and handles the text messages it
 * receives. A bare check request makes this PC tell its TCP clients about the log. A check reply
 * is shown on a client next to its own contact count.
 */
using System.Net.Sockets;
using System.Text.RegularExpressions;

namespace ZalleDor
{
    // Network logging: the server answers a client's CHECK; a client shows the server's count.
    public partial class Form1
    {
        private void StartNetworkLogging()
        {
            NBaC = new NetworkBandAndChat();
            // The handler is attached before Start, so it is already in place once messages can
            // arrive.
            NBaC.MessageReceived += NetworkMessageReceived;
            try
            {
                NBaC.Start();
                // The check-request timer runs only on a PC set for TCP network logging as a
                // client.
                tmrTCPCheckRequest.Enabled = NetworkLogging.TCPNetworkLogging && NetworkLogging.TCPNetworkClient;
            }
            catch (SocketException ex)
            {
                lblDialogue.Text = "Network logging: " + ex.Message;
            }
        }

        private void NetworkMessageReceived(string message)
        {
            // Messages can arrive after the form has closed; returning here avoids marshalling
            // work onto a disposed form.
            if (IsDisposed)
            {
                return;
            }
            if (message == "<BOR><NTWK><CHECK>")
            {
                FormFunctions.OnUiThread(this, TellTCPClientsAboutFileChange);
            }
            // Group 1 is the sender, group 2 its contact count and group 3 its last contact.
            Match check = Regex.Match(message, "<FROM>(.*)</FROM><TRANSACTION>CHECK</TRANSACTION><XMLDATA><COUNT>(.*)</COUNT><LAST>(.*)</LAST>");
            if (check.Success && NetworkLogging.TCPNetworkClient)
            {
                FormFunctions.SetTextToControl(this, lblSmallDialogue, "Server " + check.Groups[1].Value + ": " + check.Groups[2].Value + " contacts (last " + check.Groups[3].Value + "); this PC: " + MainWorker.CCounter.ToString(), 0, true);
            }
        }
    }
}
