/*
 * Bar chart of the received DX spots counted per band, drawn by frmGraph.DrawBarChart and redrawn
 * on resize.
 */
using System.Linq;
using System.Windows.Forms;

namespace ZalleDor
{
    // Bars of the DX spots received per band.
    public class frmDXSpottingGraph2 : Form
    {
        public frmDXSpottingGraph2()
        {
            Text = "DX Spots per Band";
            ClientSize = new System.Drawing.Size(600, 320);
            DoubleBuffered = true;
            ResizeRedraw = true;
            Paint += (sender, e) =>
            {
                int[] counts;
                // The spot list is shared, so counting happens under its lock and drawing happens
                // outside it. Spots on bands outside Bands are not counted.
                lock (DXSpotsListACLog.DXSpotslist)
                {
                    counts = frmStatistics.Bands.Select(b => DXSpotsListACLog.DXSpotslist.Count(s => DXCluster.BandFromKHz(DXCluster.FrequencyKHz(s)) == b)).ToArray();
                }
                frmGraph.DrawBarChart(e.Graphics, ClientRectangle, frmStatistics.Bands.Select(b => b + " m").ToArray(), counts, "");
            };
        }
    }
}
