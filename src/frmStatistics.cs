/*
 * Builds per-band contact counts and QSO-point sums from QSOList.QSOlist, ending with a Total row.
 * The same figures feed this form's table and the web score upload. The table adds a final Score
 * row that repeats the total points.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace ZalleDor
{
    public class frmStatistics : Form
    {
        /// <summary>
        /// A QSO whose fldBand is not one of these strings, for example "2", counts in no band row
        /// and so not in Total either.
        /// </summary>
        public static readonly string[] Bands = { "160", "80", "40", "20", "15", "10", "6" };

        public class BandFigure
        {
            public string Band;
            public int Contacts;
            public int Points;
        }

        // Contacts and QSO points per band, then a "Total" row. The contest has no multipliers, so
        // the score is the total of the QSO points.
        public static List<BandFigure> ScoreFigures()
        {
            // Each band scans the whole log twice. For example, two 20 m QSOs with fldPoints "2"
            // and "x" give Contacts 2 and Points 2.
            List<BandFigure> figures = Bands.Select(b => new BandFigure { Band = b, Contacts = QSOList.QSOlist.Count(q => q.fldBand == b), Points = QSOList.QSOlist.Where(q => q.fldBand == b).Sum(q => Points(q)) }).ToList();
            // Total is summed from the band rows and is always appended last, which is why callers
            // read it with Last().
            figures.Add(new BandFigure { Band = "Total", Contacts = figures.Sum(f => f.Contacts), Points = figures.Sum(f => f.Points) });
            return figures;
        }

        private static int Points(VariablesQSORecord qso)
        {
            int points;
            // An empty or non-numeric fldPoints counts as 0 points rather than throwing.
            return int.TryParse(qso.fldPoints, out points) ? points : 0;
        }

        public frmStatistics()
        {
            Text = "Statistics";
            ClientSize = new System.Drawing.Size(360, 260);
            StartPosition = FormStartPosition.CenterParent;
            ListView list = new ListView { Dock = DockStyle.Fill, View = View.Details, GridLines = true };
            list.Columns.Add("Band", 100);
            list.Columns.Add("Contacts", 100);
            list.Columns.Add("QSO Points", 100);
            List<BandFigure> figures = ScoreFigures();
            foreach (BandFigure f in figures)
            {
                list.Items.Add(new ListViewItem(new[] { f.Band, f.Contacts.ToString(), f.Points.ToString() }));
            }
            list.Items.Add(new ListViewItem(new[] { "Score", "", figures.Last().Points.ToString() }));
            Controls.Add(list);
        }
    }
}
