/*
 * Lists the current band's DX spots by frequency and fills the entry boxes from a double-clicked
 * spot. Fill lets DXCluster fill the list with spots whose band matches Variables.currentBand,
 * then reorders the rows by frequency. It runs at construction, on each activation and whenever
 * DXCluster signals new spots.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace ZalleDor
{
    // The current band's spots sorted by frequency; a double-click puts a spot into the entry boxes.
    public class frmBandMap : Form
    {
        private readonly ListView list = new ListView { Dock = DockStyle.Fill, View = View.Details, FullRowSelect = true, MultiSelect = false };

        public frmBandMap(TextBox callBox, TextBox frequencyBox, TextBox dateBox, TextBox timeOnBox, TextBox bandBox, TextBox modeBox, TextBox nameBox, TextBox commentsBox, TextBox stateBox, TextBox countyBox)
        {
            Text = "Band Map";
            ClientSize = new Size(380, 500);
            list.Columns.Add("Frequency", 90);
            list.Columns.Add("Call", 100);
            list.Columns.Add("Comment", 170);
            list.DoubleClick += (sender, e) =>
            {
                if (list.SelectedItems.Count == 0)
                {
                    return;
                }
                // The row's Tag holds the spot record put there when the list was filled.
                VariablesWatchListRecords spot = (VariablesWatchListRecords)list.SelectedItems[0].Tag;
                bandBox.Text = DXCluster.BandFromKHz(DXCluster.FrequencyKHz(spot));
                modeBox.Text = Variables.currentMode;
                callBox.Text = spot.Call;
                // The frequency box gets the first space-separated word of the spot's Description.
                frequencyBox.Text = spot.Description.Split(' ')[0];
                // The date and time are the current UTC values, in the formats yyyy-MM-dd and
                // HHmm.
                dateBox.Text = DateTime.UtcNow.ToString("yyyy-MM-dd");
                timeOnBox.Text = DateTime.UtcNow.ToString("HHmm");
                // Fields left over from an earlier contact are cleared so they do not go with the
                // new call.
                nameBox.Clear();
                commentsBox.Clear();
                stateBox.Clear();
                countyBox.Clear();
            };
            DXCluster.RefreshOnSpots(this, Fill);
            Activated += (sender, e) => Fill();
            Controls.Add(list);
            Fill();
        }

        private void Fill()
        {
            DXCluster.FillSpotList(list, s => DXCluster.BandFromKHz(DXCluster.FrequencyKHz(s)) == Variables.currentBand);
            // The rows are re-added in ascending kHz order, because FillSpotList adds them in its
            // own order.
            ListViewItem[] sorted = list.Items.Cast<ListViewItem>().OrderBy(i => DXCluster.FrequencyKHz((VariablesWatchListRecords)i.Tag)).ToArray();
            list.Items.Clear();
            list.Items.AddRange(sorted);
        }
    }
}
