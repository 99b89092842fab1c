/*
 * Charts contacts per UTC hour. HourBins truncates each record's date and start time to the hour,
 * skipping any that do not parse. It then makes one bin for every hour from the earliest to the
 * latest, so quiet hours show as zero. DrawBarChart scales bars to the tallest value and also
 * serves the spots graph. The bins are rebuilt on every paint.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;

namespace ZalleDor
{
    // Contacts per UTC hour, from the first logged hour to the last.
    public class frmGraph : Form
    {
        public frmGraph()
        {
            Text = "Contacts per Hour (UTC)";
            ClientSize = new Size(700, 360);
            DoubleBuffered = true;
            ResizeRedraw = true;
            Paint += (sender, e) =>
            {
                List<KeyValuePair<string, int>> bins = HourBins();
                DrawBarChart(e.Graphics, ClientRectangle, bins.Select(b => b.Key).ToArray(), bins.Select(b => b.Value).ToArray(), "No contacts logged yet.");
            };
        }

        public static List<KeyValuePair<string, int>> HourBins()
        {
            List<DateTime> hours = new List<DateTime>();
            foreach (VariablesQSORecord q in QSOList.QSOlist)
            {
                DateTime logged;
                // The time is padded to four digits and only the hour is kept: "930" becomes
                // "0930", giving hour 09. A record that does not parse is left out.
                if (DateTime.TryParseExact(q.fldDateStr + q.fldTimeOnStr.PadLeft(4, '0').Substring(0, 2), "yyyy-MM-ddHH", CultureInfo.InvariantCulture, DateTimeStyles.None, out logged))
                {
                    hours.Add(logged);
                }
            }
            List<KeyValuePair<string, int>> bins = new List<KeyValuePair<string, int>>();
            if (hours.Count > 0)
            {
                // All hours fall on whole hours, so stepping by one and testing equality counts
                // each bin exactly. The label for day 07, 09 UTC is "07 09z".
                for (DateTime hour = hours.Min(); hour <= hours.Max(); hour = hour.AddHours(1))
                {
                    bins.Add(new KeyValuePair<string, int>(hour.ToString("dd HH") + "z", hours.Count(h => h == hour)));
                }
            }
            return bins;
        }

        // Draws one bar a label, scaled to the largest value; with no labels it writes emptyText.
        public static void DrawBarChart(Graphics g, Rectangle area, string[] labels, int[] values, string emptyText)
        {
            g.Clear(Color.White);
            Font font = SystemFonts.DefaultFont;
            // The margins are 40 px on the left for the scale, 20 px on the top and right, and 40
            // px below for the labels.
            Rectangle plot = new Rectangle(area.Left + 40, area.Top + 20, area.Width - 60, area.Height - 60);
            g.DrawLine(Pens.Black, plot.Left, plot.Bottom, plot.Right, plot.Bottom);
            g.DrawLine(Pens.Black, plot.Left, plot.Top, plot.Left, plot.Bottom);
            if (labels.Length == 0)
            {
                g.DrawString(emptyText, font, Brushes.Black, plot.Left + 10, plot.Top + 10);
                return;
            }
            // A floor of 1 prevents division by zero when every value is 0. values must be as long
            // as labels.
            int max = Math.Max(1, values.Max());
            // For example, a plot 640 px wide with 10 labels gets 64 px per slot. Each bar is 51.2
            // px wide and starts 6.4 px into its slot.
            float width = (float)plot.Width / labels.Length;
            g.DrawString(max.ToString(), font, Brushes.Black, area.Left + 5, plot.Top);
            for (int i = 0; i < labels.Length; i++)
            {
                float height = (float)plot.Height * values[i] / max;
                g.FillRectangle(Brushes.SteelBlue, plot.Left + i * width + width * 0.1f, plot.Bottom - height, width * 0.8f, height);
                g.DrawString(values[i].ToString(), font, Brushes.Black, plot.Left + i * width + width * 0.3f, plot.Bottom - height - 14);
                g.DrawString(labels[i], font, Brushes.Black, plot.Left + i * width, plot.Bottom + 4);
            }
        }
    }
}
