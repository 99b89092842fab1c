/*
 * Lists each unique country with its prefix and the bands on which logged contacts match that
 * country. BandsWorked keeps the frmStatistics.Bands order and joins with spaces, for example "40
 * 20".
 */
using System.Linq;
using System.Windows.Forms;

namespace ZalleDor
{
    // CountryList's countries, each with the bands it has been worked on.
    public class frmCountryList : Form
    {
        public static string BandsWorked(string country)
        {
            return string.Join(" ", frmStatistics.Bands.Where(b => QSOList.QSOlist.Any(q => q.fldBand == b && q.fldCountryWorked == country)));
        }

        public frmCountryList()
        {
            Text = "Country List";
            ClientSize = new System.Drawing.Size(460, 500);
            ListView list = new ListView { Dock = DockStyle.Fill, View = View.Details, FullRowSelect = true };
            list.Columns.Add("Prefix", 70);
            list.Columns.Add("Country", 200);
            list.Columns.Add("Bands Worked", 160);
            // countryCounterUnique and countryNameUnique are read as parallel lists, one index per
            // country.
            for (int i = 0; i < CountryList.countryNameUnique.Count; i++)
            {
                list.Items.Add(new ListViewItem(new[] { CountryList.countryCounterUnique[i], CountryList.countryNameUnique[i], BandsWorked(CountryList.countryNameUnique[i]) }));
            }
            Controls.Add(list);
        }
    }
}
