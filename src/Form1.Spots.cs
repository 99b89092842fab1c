/*
 * Shows DX cluster spots in the main form's list and in a larger separate window, and turns a
 * chosen spot into the entry's band, call and frequency. At start-up the connection runs off the
 * UI thread, and its status text is marshalled back to a label. The last spot taken is remembered,
 * so the next spot in the shared spot list can be taken after a contact is logged.
 */
using System;
using System.Drawing;
using System.Net.Sockets;
using System.Windows.Forms;

namespace ZalleDor
{
    // DX spots on the main form and the large spot window.
    public partial class Form1
    {
        /// <summary>
        /// Set by TakeSpot; TakeNextSpot finds its position in the shared spot list.
        /// </summary>
        private VariablesWatchListRecords lastTakenSpot;

        private void StartDXCluster()
        {
            // The filter s => true keeps every spot.
            DXCluster.RefreshOnSpots(this, () => DXCluster.FillSpotList(lvDXSpot, s => true));
            spotOnEntryDisableWhenRunningAFrequencyToolStripMenuItem.Checked = Variables.SpotStationsOnEntry;
            jumpToNextSpotOnEntryDisableWhenRunningAFrequencyToolStripMenuItem.Checked = Variables.JumpToNextDXSpotOnEntry;
            // An empty address means no cluster is set, so no connection is tried.
            if (Variables.ClusterAddress.Length > 0)
            {
                // The connect runs on a pool thread so the form's constructor is not held up;
                // SetTextToControl carries the status back to the UI thread.
                System.Threading.ThreadPool.QueueUserWorkItem(state => ConnectDXCluster(lblDialogue));
            }
        }

        /// <summary>
        /// Only a SocketException is caught and reported; status is the main form's label at
        /// start-up, or the large window's own label.
        /// </summary>
        private void ConnectDXCluster(Label status)
        {
            try
            {
                DXCluster.Connect(Variables.ClusterAddress, Variables.ClusterPort, Variables.ClusterLoginCall);
                FormFunctions.SetTextToControl(this, status, "Connected to the DX cluster at " + Variables.ClusterAddress + ".", 0, true);
            }
            catch (SocketException ex)
            {
                FormFunctions.SetTextToControl(this, status, "DX cluster: " + ex.Message, 0, true);
            }
        }

        // Takes the selected spot of the list clicked (lvDXSpot or the large spot window's list).
        private void lvDXSpot_Click(object sender, EventArgs e)
        {
            // With nothing selected nothing happens; a sender that is not a ListView falls back to
            // lvDXSpot.
            ListView list = sender as ListView ?? lvDXSpot;
            if (list.SelectedItems.Count > 0)
            {
                TakeSpot((VariablesWatchListRecords)list.SelectedItems[0].Tag);
            }
        }

        private void TakeSpot(VariablesWatchListRecords spot)
        {
            lastTakenSpot = spot;
            // The frequency is the first word of the description, so a description "14074.0 FT8"
            // gives "14074.0"; Split always returns at least one piece.
            string frequency = spot.Description.Split(' ')[0];
            // The band is worked out from the spot and made current by the same path as a header
            // click; a band with no header changes nothing.
            ClickBandLabel(DXCluster.BandFromKHz(DXCluster.FrequencyKHz(spot)));
            txtEntryCall.Text = spot.Call;
            txtEntryFrequency.Text = frequency;
            // The rig interface gets the same frequency text as the entry box.
            RigInterface.strFrequency = frequency;
            txtEntryCall.Focus();
        }

        private void TakeNextSpot()
        {
            lock (DXSpotsListACLog.DXSpotslist)
            {
                // If the last taken spot is no longer in the list, or it was the last entry,
                // nothing is taken; the lock covers both the lookup and the read of the next
                // entry.
                int index = DXSpotsListACLog.DXSpotslist.IndexOf(lastTakenSpot);
                if (index >= 0 && index + 1 < DXSpotsListACLog.DXSpotslist.Count)
                {
                    TakeSpot(DXSpotsListACLog.DXSpotslist[index + 1]);
                }
            }
        }

        private void ShowSeparateDXForm()
        {
            Form form = new Form { Text = "DX Spots", ClientSize = new Size(560, 600), Owner = this };
            TextBox address = new TextBox { Text = Variables.ClusterAddress, Location = new Point(60, 10), Width = 150 };
            TextBox port = new TextBox { Text = Variables.ClusterPort.ToString(), Location = new Point(250, 10), Width = 60 };
            TextBox login = new TextBox { Text = Variables.ClusterLoginCall, Location = new Point(360, 10), Width = 90, CharacterCasing = CharacterCasing.Upper };
            Button connect = new Button { Text = "Connect", Location = new Point(460, 8) };
            Label status = new Label { Location = new Point(10, 40), Width = 540 };
            ListView list = new ListView { Location = new Point(10, 65), Size = new Size(540, 525), View = View.Details, FullRowSelect = true, MultiSelect = false, Font = new Font(Font.FontFamily, 11) };
            list.Columns.Add("Frequency", 100);
            list.Columns.Add("Call", 120);
            list.Columns.Add("Comment", 300);
            connect.Click += (sender, e) =>
            {
                int number;
                Variables.ClusterAddress = address.Text.Trim();
                // Port text that does not parse keeps the previous port.
                Variables.ClusterPort = int.TryParse(port.Text, out number) ? number : Variables.ClusterPort;
                Variables.ClusterLoginCall = login.Text.Trim();
                // The typed values are stored in the settings first, so they are saved with them
                // and used by the connect at the next start-up.
                ConnectDXCluster(status);
            };
            list.DoubleClick += lvDXSpot_Click;
            list.KeyPress += lvDXSpot_KeyPress;
            DXCluster.RefreshOnSpots(form, () => DXCluster.FillSpotList(list, s => true));
            form.Controls.AddRange(new Control[] { new Label { Text = "Cluster:", Location = new Point(10, 13), Width = 50 }, address,
                new Label { Text = "Port:", Location = new Point(215, 13), Width = 35 }, port,
                new Label { Text = "Login:", Location = new Point(315, 13), Width = 45 }, login, connect, status, list });
            // Fills the list once as the window opens.
            DXCluster.FillSpotList(list, s => true);
            form.Show();
        }
    }
}
