/*
 * Keeps one list of worked multiplier values for each band in frmStatistics.Bands and mirrors them
 * in a list box. AddToList is the gate that records a value once per known band. AddSingleToList
 * shows a value only when that gate accepted it, and RefreshListboxForCurrentBand rebuilds the box
 * in sorted order. All list box changes run through FormFunctions.OnUiThread.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace ZalleDor
{
    // The worked multipliers (grids or countries) of each band.
    public static class OtherMultiplierLists
    {
        public static Dictionary<string, List<string>> Lists = frmStatistics.Bands.ToDictionary(b => b, b => new List<string>());

        public static void ClearMultiplierLists()
        {
            foreach (List<string> list in Lists.Values)
            {
                list.Clear();
            }
        }

        // Returns true when the value is new on that band.
        public static bool AddToList(string band, string value)
        {
            // A band outside Lists and a value already held both return false. For example, a
            // second "FN31" on "20" is refused.
            if (!Lists.ContainsKey(band) || Lists[band].Contains(value))
            {
                return false;
            }
            Lists[band].Add(value);
            return true;
        }

        public static void RefreshListboxForCurrentBand(Form form, ListBox listbox, string band)
        {
            FormFunctions.OnUiThread(form, () =>
            {
                listbox.Items.Clear();
                // Sorting a copy leaves the stored list in the order values were worked. A band
                // missing from Lists throws here.
                List<string> sorted = new List<string>(Lists[band]);
                sorted.Sort();
                listbox.Items.AddRange(sorted.ToArray());
            });
        }

        public static void AddSingleToList(string band, string value, Form form, ListBox listbox)
        {
            if (AddToList(band, value))
            {
                // Appended without sorting, so the box stays unsorted until the next refresh.
                FormFunctions.OnUiThread(form, () => listbox.Items.Add(value));
            }
        }
    }
}
