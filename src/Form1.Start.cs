/*
 * Builds the main form and runs its entry and logging cycle. The constructor loads the settings
 * and watch list, asks for a missing grid and makes the saved band current. It then starts the DX
 * cluster, network logging and layout; closing saves the settings and stops both links. Keys in
 * the entry boxes log a contact, move between boxes or clear them. Logging builds a record from
 * the boxes, adds it to the shared contact list, updates counters and labels, and tells network
 * clients; it can also spot the contact or take the next DX spot. A timer adds operating time
 * while tracking is on.
 */
using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace ZalleDor
{
    // Start, close, and the entry and logging routines of the main form.
    public partial class Form1
    {
        public const string ProgramName = "ARRL International Digital Contest Log";
        private const int WM_NCLBUTTONDBLCLK = 0xA3;
        /// <summary>
        /// True while the constructor runs; cleared as its last step.
        /// </summary>
        private bool LoadingForm1 = true;
        private int SoftwareRegisterIterationCounter = 0;
        private bool TrackOperatingTime = false;
        private bool NeedToSaveColumnWidth = false;
        private NetworkBandAndChat NBaC;
        /// <summary>
        /// UTC time of the previous timer tick, so elapsed time is measured from tick to tick.
        /// </summary>
        private DateTime lastOperatingTimeTick = DateTime.UtcNow;
        // Boxes whose text goes to a fld* member of the record; the rest are kept by name.
        private static readonly string[] RecordFieldBoxes = { "txtEntryCall", "txtEntryBand", "txtEntryMode", "txtEntryFrequency", "txtEntryDate", "txtEntryTimeOn", "txtEntryRSTS", "txtEntryRSTR", "txtEntryGrid", "txtEntryCountryWorked", "txtEntryPoints", "txtEntryNameR", "txtEntryComments" };

        public Form1()
        {
            InitializeComponent();
            LoadingForm1 = true;
            // With no folder set, the default is a folder under the user's application data; it is
            // created before LoadSettings reads from it.
            if (string.IsNullOrEmpty(MainWorker.userPathSettings))
            {
                MainWorker.userPathSettings = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + @"\TELRELOR-DIGITAL";
            }
            Directory.CreateDirectory(MainWorker.userPathSettings);
            // Settings must be loaded before any Variables value below is read.
            MainWorker.LoadSettings();
            WatchList.OpenWatchListFile();
            if (Variables.userGrid.Length == 0)
            {
                string grid = "";
                // Cancel or a blank answer leaves the grid empty, so the question is asked again
                // at the next start.
                InputBox.Display("Your Grid?", "Please enter your station's grid square (for example FN42).", ref grid);
                Variables.userGrid = grid.Trim();
            }
            txtEntryMode.Text = Variables.currentMode;
            recordRSTToolStripMenuItem.Checked = Variables.RecordRST;
            leapOverRSTFieldToolStripMenuItem.Checked = Variables.LeapOverRSTFields;
            leapOverRSTFieldToolStripMenuItem.Enabled = Variables.RecordRST;
            // A saved band with no header still has its text shown and the band menu checks
            // cleared.
            if (!ClickBandLabel(Variables.currentBand))
            {
                mnuBandChangeActions();
            }
            StartDXCluster();
            StartNetworkLogging();
            StartLayout();
            UpdateTitleBar();
            UpdateTotalOperatingTime();
            UpdateTimeLabels();
            ActiveControl = txtEntryCall;
            // Cleared only after every start-up step above has run.
            LoadingForm1 = false;
        }

        private void CloseForm1Routine()
        {
            // Settings are saved before the cluster and network links are closed.
            MainWorker.SaveSettings();
            SaveColumnFiles();
            DXCluster.Disconnect();
            NBaC.Stop();
        }

        private void fileTimer_Tick(object sender, EventArgs e)
        {
            DateTime now = DateTime.UtcNow;
            if (TrackOperatingTime)
            {
                // The real time between ticks is added, so ticks 30 seconds apart add 0.5 minutes.
                Variables.TotalOperatingMinutes += (now - lastOperatingTimeTick).TotalMinutes;
                UpdateTotalOperatingTime();
            }
            // Updated on every tick, tracking or not, so time that passed with tracking off is
            // never counted later.
            lastOperatingTimeTick = now;
        }

        // Makes a band current through the same steps as a click on its header.
        private bool ClickBandLabel(string band)
        {
            // Bands are given as the metre number without a unit; any other text, such as "2" or
            // "", returns false and leaves the band as it was.
            switch (band)
            {
                case "160": lbl160_Click(this, EventArgs.Empty); return true;
                case "80": lbl80_Click(this, EventArgs.Empty); return true;
                case "40": lbl40_Click(this, EventArgs.Empty); return true;
                case "20": lbl20_Click(this, EventArgs.Empty); return true;
                case "15": lbl15_Click(this, EventArgs.Empty); return true;
                case "10": lbl10_Click(this, EventArgs.Empty); return true;
                case "6": lbl6_Click(this, EventArgs.Empty); return true;
            }
            return false;
        }

        private void mnuBandChangeActions()
        {
            // Every item in the menu that holds mnuBand160 is unchecked.
            foreach (ToolStripMenuItem item in mnuBand160.Owner.Items)
            {
                item.Checked = false;
            }
            // Writing the band box raises txtEntryBand_TextChanged, which does nothing because the
            // text now equals the current band.
            FormFunctions.SetTextToControl(this, txtEntryBand, Variables.currentBand, 0, true);
            ColorDXLabelHeadersForCurrentBand();
            CheckForNewLabelDisplay();
        }

        private void txtEntryBand_TextChanged(object sender, EventArgs e)
        {
            // This check stops a band set from code from being clicked again; partly typed text
            // such as "1" matches no band and is ignored.
            if (txtEntryBand.Text != Variables.currentBand)
            {
                ClickBandLabel(txtEntryBand.Text);
            }
        }

        private void txtEntryMode_TextChanged(object sender, EventArgs e)
        {
            // Clearing the mode box keeps the last mode.
            if (txtEntryMode.TextLength > 0)
            {
                Variables.currentMode = txtEntryMode.Text;
            }
        }

        private void ThisFormTxtEntryKeypressGeneric(object sender, KeyPressEventArgs e)
        {
            switch (e.KeyChar)
            {
                case '\r':
                    e.Handled = true;
                    LogTheContact();
                    break;
                case ' ':
                    // A space is typed as usual in the comments box; in other boxes it moves to
                    // the next tab stop, wrapping from the last box to the first.
                    if (sender != txtEntryComments)
                    {
                        e.Handled = true;
                        SelectNextControl((Control)sender, true, true, false, true);
                    }
                    break;
                // Character 27 is Escape.
                case (char)27:
                    e.Handled = true;
                    EscReset();
                    break;
            }
        }

        private System.Collections.Generic.IEnumerable<TextBox> EntryBoxes()
        {
            // Only direct children of the form whose names begin with txtEntry are found; boxes
            // inside other containers are not.
            return Controls.OfType<TextBox>().Where(b => b.Name.StartsWith("txtEntry"));
        }

        private void LogTheContact()
        {
            string call = txtEntryCall.Text.Trim();
            if (call.Length == 0)
            {
                lblDialogue.Text = "Please enter a call sign to log a contact.";
                txtEntryCall.Focus();
                return;
            }
            // Unless the registration status equals the same value that UpdateTitleBar tests, no
            // more than 30 contacts can be logged.
            if (Variables.userPasswordStatus != "12.5" && QSOList.QSOlist.Count >= 30)
            {
                lblDialogue.Text = "This unregistered copy is limited to 30 contacts. Please register (Help > Register) to log more.";
                return;
            }
            DateTime now = DateTime.UtcNow;
            // Empty date and time boxes default to the current UTC date and time; an empty country
            // box defaults to the country looked up from the call. The primary key is one more
            // than the last one used.
            VariablesQSORecord qso = new VariablesQSORecord
            {
                fldCall = call,
                fldBand = Variables.currentBand,
                fldMode = Variables.currentMode,
                fldFrequency = txtEntryFrequency.Text,
                fldDateStr = txtEntryDate.TextLength > 0 ? txtEntryDate.Text : now.ToString("yyyy-MM-dd"),
                fldTimeOnStr = txtEntryTimeOn.TextLength > 0 ? txtEntryTimeOn.Text : now.ToString("HHmm"),
                fldRSTS = txtEntryRSTS.Text,
                fldRSTR = txtEntryRSTR.Text,
                fldGridR = txtEntryGrid.Text,
                fldCountryWorked = txtEntryCountryWorked.TextLength > 0 ? txtEntryCountryWorked.Text : CountryList.Lookup(call),
                fldPoints = txtEntryPoints.Text,
                fldNameR = txtEntryNameR.Text,
                fldComments = txtEntryComments.Text,
                fldComputerName = NetworkBandAndChat.thisClientName,
                PrimaryKey = MainWorker.LastLoadedPrimaryKeyNumberIncrement + 1
            };
            // Other entry boxes that hold text, such as txtEntryClass, are kept in OtherFields
            // under the box's name.
            foreach (TextBox box in EntryBoxes().Where(b => b.TextLength > 0 && !RecordFieldBoxes.Contains(b.Name)))
            {
                qso.OtherFields[box.Name] = box.Text;
            }
            QSOList.QSOlist.Add(qso);
            // CCounter is the count that a client shows next to the server's count in a check
            // reply.
            MainWorker.CCounter = QSOList.QSOlist.Count;
            MainWorker.LastLoadedPrimaryKeyNumberIncrement = qso.PrimaryKey;
            UpdateMultiplierListsSingle(qso);
            // The newest contact goes to the top of the recent list.
            lvRecentContacts.Items.Insert(0, new ListViewItem(new[] { qso.fldCall, qso.fldBand, qso.fldMode, qso.fldDateStr, qso.fldTimeOnStr, qso.fldGridR, qso.fldCountryWorked, qso.fldPoints }));
            UpdateTimeLabels();
            TellTCPClientsAboutFileChange();
            frmVoiceNavigation.Say("Logged " + qso.fldCall);
            // The entry is cleared before the message is set, because EscReset leaves lblDialogue
            // alone and puts the focus back in the call box.
            EscReset();
            lblDialogue.Text = "Logged " + qso.fldCall + " on " + qso.fldBand + " m " + qso.fldMode + " at " + qso.fldTimeOnStr + ".";
            if (Variables.SpotStationsOnEntry)
            {
                // SpotLast spots the newest record, which is the one just added.
                MainWorker.SpotLast(lblDialogue);
            }
            if (Variables.JumpToNextDXSpotOnEntry)
            {
                // Runs after the clear, so the next spot fills the freshly cleared call box.
                TakeNextSpot();
            }
        }

        private void EscReset()
        {
            // Band, mode and frequency stay for the next contact.
            foreach (TextBox box in EntryBoxes().Where(b => b != txtEntryBand && b != txtEntryMode && b != txtEntryFrequency))
            {
                box.Clear();
            }
            lblNew.Visible = false;
            lblFormBearing.Text = "Bearing: ";
            lblFormKilometers.Text = "Kilometers: ";
            lblFormPoints.Text = "Points: ";
            lblPossibleDuplicates.Text = "";
            lblSmallDialogue.Text = "";
            CW.RepeatOn = false;
            txtEntryCall.Focus();
        }

        private void CheckClass()
        {
            // For example, "2a" becomes "2A" and passes; "2G" or "A2" only show the message, and
            // the text is left as typed.
            txtEntryClass.Text = txtEntryClass.Text.ToUpper();
            if (!Regex.IsMatch(txtEntryClass.Text, @"^[0-9]+[A-F]$"))
            {
                lblDialogue.Text = "The class should be a number followed by one letter A to F, as 2A or 12F.";
            }
        }

        private void UpdateTitleBar()
        {
            Text = ProgramName + " - " + (Variables.userPasswordStatus == "12.5" ? Variables.userCall : "Unregistered (30 contact limit)");
        }

        private void UpdateTotalOperatingTime()
        {
            // For example, 125.7 minutes shows "Op Time: 2:05"; part minutes are dropped.
            int minutes = (int)Variables.TotalOperatingMinutes;
            lblOperatingTime.Text = "Op Time: " + (minutes / 60).ToString() + ":" + (minutes % 60).ToString("00");
        }

        // Contacts logged in the last 60 minutes, from this PC only while the menu item is checked.
        private void UpdateTimeLabels()
        {
            DateTime since = DateTime.UtcNow.AddMinutes(-60);
            // Date and time join as yyyy-MM-ddHHmm and are read as UTC, and a record that does not
            // parse is not counted. At 1506 a same-day contact at 1405 is outside the hour and one
            // at 1406 is inside.
            int count = QSOList.QSOlist.Count(q =>
                (!qSOsHrRateThisPCOnlyToolStripMenuItem.Checked || q.fldComputerName == NetworkBandAndChat.thisClientName) &&
                DateTime.TryParseExact(q.fldDateStr + q.fldTimeOnStr, "yyyy-MM-ddHHmm", null, System.Globalization.DateTimeStyles.AssumeUniversal | System.Globalization.DateTimeStyles.AdjustToUniversal, out DateTime logged) &&
                logged >= since);
            lblQSOsHr.Text = "QSOs/hr: " + count.ToString();
        }
    }
}
