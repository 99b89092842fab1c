/*
 * Holds shared counters and helpers for the main form. Settings are saved and loaded by reflection
 * over the public static fields of a fixed set of classes, kept as culture-independent text in an
 * XML file in the settings folder. Other methods check a typed call against the log, the SCP list,
 * the watch list and the history. They also compute great-circle distance and bearing, spot the
 * newest contact on the DX cluster, toggle entry options, and flip a bearing label between the
 * short and long path.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml.Linq;

namespace ZalleDor
{
    public static class MainWorker
    {
        public static string userPathSettings;
        /// <summary>
        /// This PC's contact count, set by LogTheContact and shown next to a server's count.
        /// </summary>
        public static int CCounter = 0;
        /// <summary>
        /// The highest primary key used so far; a new record takes the next number.
        /// </summary>
        public static int LastLoadedPrimaryKeyNumberIncrement = 0;
        public static int DeductedPoints = 0;
        private const double EarthRadiusMiles = 3958.8;
        // The classes whose public static fields are settings (those marked [NonSerialized] are not).
        private static readonly Type[] SettingClasses = { typeof(Variables), typeof(NetworkLogging), typeof(NetworkBandAndChat), typeof(N3FJPAPIClient), typeof(CW), typeof(SuperCheckPartial) };

        private static System.Collections.Generic.IEnumerable<FieldInfo> SettingFields()
        {
            // Readonly and constant fields are skipped because LoadSettings could not set them
            // back.
            return SettingClasses.SelectMany(t => t.GetFields(BindingFlags.Public | BindingFlags.Static))
                .Where(f => !f.IsInitOnly && !f.IsLiteral && !f.IsNotSerialized);
        }

        public static void SaveSettings()
        {
            XElement root = new XElement("Settings");
            foreach (FieldInfo field in SettingFields())
            {
                object value = field.GetValue(null);
                // A colour is stored as its ARGB integer and read back with Color.FromArgb. Every
                // other value is written as invariant-culture text, so a double such as 90.5 keeps
                // its point on any locale.
                string text = value is Color ? ((Color)value).ToArgb().ToString() : Convert.ToString(value, System.Globalization.CultureInfo.InvariantCulture);
                // Each element is named type.field, such as "Variables.userGrid", so fields with
                // the same name in different classes do not clash.
                root.Add(new XElement(field.DeclaringType.Name + "." + field.Name, text));
            }
            root.Save(userPathSettings + @"\Settings.xml");
        }

        public static void LoadSettings()
        {
            string path = userPathSettings + @"\Settings.xml";
            // With no file, every setting keeps its default.
            if (!ApplicationPath.FileExists(path))
            {
                return;
            }
            XElement root = XElement.Parse(System.IO.File.ReadAllText(path));
            foreach (FieldInfo field in SettingFields())
            {
                XElement element = root.Element(field.DeclaringType.Name + "." + field.Name);
                // A field with no element in the file keeps its default.
                if (element == null)
                {
                    continue;
                }
                try
                {
                    // The reverse of the conversion in SaveSettings.
                    field.SetValue(null, field.FieldType == typeof(Color) ? Color.FromArgb(int.Parse(element.Value)) : Convert.ChangeType(element.Value, field.FieldType, System.Globalization.CultureInfo.InvariantCulture));
                }
                catch (FormatException)
                {
                    // An unreadable value keeps the default.
                }
            }
        }

        public static void SecondFieldEntry(Form form, TextBox callBox, Label lblDialogue, Label lblPossibleDuplicates, Label lblSmallDialogue)
        {
            string call = callBox.Text.Trim();
            if (call.Length == 0)
            {
                return;
            }
            // Only the newest contact with the same call on the current band counts as a dupe; the
            // same call on another band is not one.
            VariablesQSORecord dupe = QSOList.QSOlist.LastOrDefault(q => q.fldCall == call && q.fldBand == Variables.currentBand);
            FormFunctions.SetTextToControl(form, lblDialogue, dupe == null ? "" : "Dupe! " + call + " was already worked on " + dupe.fldBand + " m on " + dupe.fldDateStr + " at " + dupe.fldTimeOnStr + ".", 0, true);
            // Lists every distinct logged call that contains the typed text, separated by spaces;
            // "K1A" matches both "K1ABC" and "WK1A".
            string possible = string.Join(" ", QSOList.QSOlist.Select(q => q.fldCall).Where(c => c.Contains(call)).Distinct());
            if (SuperCheckPartial.SCPEnabled && !SuperCheckPartial.showResultsOnSeperateForm)
            {
                // SCP matches join the same label only when SCP results are not shown on a
                // separate form.
                possible += "   SCP: " + string.Join(" ", SuperCheckPartial.Matches(call));
            }
            FormFunctions.SetTextToControl(form, lblPossibleDuplicates, possible, 0, true);
            // The country, then any watch-list entry and any history line, share the small label.
            string small = CountryList.Lookup(call);
            if (WatchList.SearchWatchListBool(call))
            {
                small += "   Watch list: " + WatchList.SearchWatchList(call);
            }
            string history = frmHistoryFile.HistoryLine(call);
            if (history.Length > 0)
            {
                small += "   History: " + history;
            }
            FormFunctions.SetTextToControl(form, lblSmallDialogue, small, 0, true);
        }

        // Asks for the total operating time in minutes; an empty or invalid answer keeps the clock.
        public static void UpdateOpTimeClockToRobotQuestion()
        {
            // The box opens with the current whole minutes; a negative number is refused just like
            // an invalid one.
            string answer = ((int)Variables.TotalOperatingMinutes).ToString();
            InputBox.Display("Operating Time", "Please enter your total operating time in minutes.", ref answer);
            double minutes;
            if (double.TryParse(answer, out minutes) && minutes >= 0)
            {
                Variables.TotalOperatingMinutes = minutes;
            }
        }

        // Great-circle distance in statute miles. Longitudes may be either sign convention as long
        // as both points use the same one.
        public static double CalculateDistance(double lat1, double lon1, double lat2, double lon2)
        {
            double dLat = ToRadians(lat2 - lat1);
            double dLon = ToRadians(lon2 - lon1);
            // Haversine formula, where a is the squared half-chord; one degree of latitude along a
            // meridian gives about 69.1 miles.
            double a = Math.Sin(dLat / 2) * Math.Sin(dLat / 2) + Math.Cos(ToRadians(lat1)) * Math.Cos(ToRadians(lat2)) * Math.Sin(dLon / 2) * Math.Sin(dLon / 2);
            return EarthRadiusMiles * 2 * Math.Atan2(Math.Sqrt(a), Math.Sqrt(1 - a));
        }

        // Initial bearing from point 1 to point 2, 0 to 360 degrees; longitudes positive to the west.
        public static double CalculateBearing(double lat1, double lon1, double lat2, double lon2)
        {
            // Longitudes are positive to the west, so lon1 − lon2 is the eastward difference. From
            // 0,0 to 0,−10, which lies 10° east, y is positive and x is 0, giving 90.
            double dLonEast = ToRadians(lon1 - lon2);
            double y = Math.Sin(dLonEast) * Math.Cos(ToRadians(lat2));
            double x = Math.Cos(ToRadians(lat1)) * Math.Sin(ToRadians(lat2)) - Math.Sin(ToRadians(lat1)) * Math.Cos(ToRadians(lat2)) * Math.Cos(dLonEast);
            // Atan2 returns −180 to 180; adding 360 and taking the remainder maps that into 0 to
            // 360, so −90 becomes 270.
            return (Math.Atan2(y, x) * 180 / Math.PI + 360) % 360;
        }

        private static double ToRadians(double degrees)
        {
            return degrees * Math.PI / 180;
        }

        public static void DisplayShortcutListForm(Form owner)
        {
            new ReadOnlyTextForm("Shortcut List",
                "Enter   Log the contact\n" +
                "Esc     Clear the entry (and stop a CW repeat)\n" +
                "Space   Move to the next entry box (typed as usual in Comments)\n" +
                "Tab     Move to the next entry box\n" +
                "F1      Send the CQ message on the keyer and repeat it\n").Show(owner);
        }
        // Spots the newest logged contact on the DX cluster.
        public static void SpotLast(Label lblDialogue)
        {
            // The newest contact is the last one in the list; an empty log gives null.
            VariablesQSORecord last = QSOList.QSOlist.LastOrDefault();
            string said;
            if (last == null)
            {
                said = "There is no logged contact to spot.";
            }
            else if (!DXCluster.Connected)
            {
                said = "Not connected to a DX cluster: connect from View > Large DX Spots Form.";
            }
            else
            {
                // Sends the cluster's DX command, frequency first and then call.
                DXCluster.Send("DX " + last.fldFrequency + " " + last.fldCall);
                said = "Spotted " + last.fldCall + " on " + last.fldFrequency + ".";
            }
            lblDialogue.Text = said;
        }

        public static void ToggleSpotStationsOnEntry(Form form, Label lblDialogue, ToolStripMenuItem menuItem)
        {
            Variables.SpotStationsOnEntry = Toggle(form, lblDialogue, menuItem, Variables.SpotStationsOnEntry, "Spot on entry");
        }

        public static void ToggleJumpToNextDXSpotOnEntry(Form form, Label lblDialogue, ToolStripMenuItem menuItem)
        {
            Variables.JumpToNextDXSpotOnEntry = Toggle(form, lblDialogue, menuItem, Variables.JumpToNextDXSpotOnEntry, "Jump to next spot on entry");
        }

        /// <summary>
        /// Sets the menu check and the message to the new state and returns that state for the
        /// caller to store; with wasOn true, the item is unchecked and the message says the option
        /// is off.
        /// </summary>
        private static bool Toggle(Form form, Label lblDialogue, ToolStripMenuItem menuItem, bool wasOn, string name)
        {
            FormFunctions.SetMenuItemSafe(form, menuItem, !wasOn);
            FormFunctions.SetTextToControl(form, lblDialogue, name + " is " + (wasOn ? "off." : "on."), 0, true);
            return !wasOn;
        }

        // Flips "Bearing: N" between the short and the long path, for degrees or compass letters.
        public static void LabelBearingLongPath(Label label)
        {
            string shown = label.Text.Replace("Bearing:", "").Trim();
            double degrees;
            // A number is tried first, so "Bearing: 30" becomes 210 and 350 becomes 170.
            int point = Array.IndexOf(MiscellaneousFunctions.CompassPoints, shown);
            if (double.TryParse(shown, out degrees))
            {
                label.Text = "Bearing: " + ((degrees + 180) % 360).ToString("N0");
            }
            else if (point >= 0)
            {
                // A compass point is replaced by the one eight places further on in the array,
                // wrapping at its end; text that matches neither a number nor a compass point
                // stays as it is.
                label.Text = "Bearing: " + MiscellaneousFunctions.CompassPoints[(point + 8) % MiscellaneousFunctions.CompassPoints.Length];
            }
        }
    }
}
