using System.Drawing;
using System.Windows.Forms;

namespace ZalleDor
{
    public partial class Form1
    {
        private System.ComponentModel.IContainer components = null;
        private int entryCount = 0;
        private Label lastCaption;

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            SuspendLayout();
            ClientSize = new Size(1180, 770);
            StartPosition = FormStartPosition.CenterScreen;
            KeyPreview = true;

            // Entry boxes, in tab order: call, the two reports and the grid come first.
            txtEntryCall = Entry("Call", ThisFormTxtEntryKeypressGeneric);
            txtEntryCall.CharacterCasing = CharacterCasing.Upper;
            lblEntryCall = lastCaption;
            lblEntryCall.Click += lblEntryCall_Click;
            txtEntryRSTR = Entry("RSTR", "RST Rcvd", txtEntryRSTR_KeyPress);
            txtEntryRSTR.Enter += txtEntryRSTR_Enter;
            txtEntryRSTS = Entry("RSTS", "RST Sent", txtEntryRSTS_KeyPress);
            txtEntryRSTS.Enter += txtEntryRSTS_Enter;
            txtEntryGrid = Entry("Grid", txtEntryGrid_KeyPress);
            txtEntryGrid.TextChanged += txtEntryGrid_TextChanged;
            txtEntryNameR = Entry("NameR", "Name", txtEntryNameR_KeyPress);
            txtEntryFrequency = Entry("Frequency", txtEntryFrequency_KeyPress);
            txtEntryBand = Entry("Band", txtEntryBand_KeyPress);
            txtEntryBand.TextChanged += txtEntryBand_TextChanged;
            txtEntryMode = Entry("Mode", txtEntryMode_KeyPress);
            txtEntryMode.CharacterCasing = CharacterCasing.Upper;
            txtEntryMode.TextChanged += txtEntryMode_TextChanged;
            txtEntryDate = Entry("Date", ThisFormTxtEntryKeypressGeneric);
            txtEntryTimeOn = Entry("TimeOn", "Time On", ThisFormTxtEntryKeypressGeneric);
            txtEntryTimeOff = Entry("TimeOff", "Time Off", txtEntryTimeOff_KeyPress);
            txtEntryPoints = Entry("Points", txtEntryPoints_KeyPress);
            txtEntryCountryWorked = Entry("CountryWorked", "Country", ThisFormTxtEntryKeypressGeneric);
            txtEntryPrefix = Entry("Prefix", txtEntryPrefix_KeyPress);
            txtEntryContinent = Entry("Continent", txtEntryContinent_KeyPress);
            txtEntryState = Entry("State", txtEntryState_KeyPress);
            txtEntryCountyR = Entry("CountyR", "County", txtEntryCountyR_KeyPress);
            txtEntryCQZone = Entry("CQZone", "CQ Zone", txtEntryCQZone_KeyPress);
            txtEntryITUz = Entry("ITUz", "ITU Zone", txtEntryITUz_KeyPress);
            txtEntryIARUzone = Entry("IARUzone", "IARU Zone", txtEntryIARUzone_KeyPress);
            txtEntryClass = Entry("Class", ThisFormTxtEntryKeypressGeneric);
            txtEntryClass.Leave += txtEntryClass_Leave;
            txtEntryCategory = Entry("Category", txtEntryCategory_KeyPress);
            txtEntryCheck = Entry("Check", txtEntryCheck_KeyPress);
            txtEntryPrecedence = Entry("Precedence", txtEntryPrecedence_KeyPress);
            txtEntrySerialNoR = Entry("SerialNoR", "Serial No", txtEntrySerialNoR_KeyPress);
            txtEntrySPC = Entry("SPC", txtEntrySPC_KeyPress);
            txtEntrySpcNum = Entry("SpcNum", "SPC Num", txtEntrySpcNum_KeyPress);
            txtEntryAge = Entry("Age", txtEntryAge_KeyPress);
            txtEntryPower = Entry("Power", txtEntryPower_KeyPress);
            txtEntryARCI = Entry("ARCI", txtEntryARCI_KeyPress);
            txtEntryFists = Entry("Fists", "FISTS", txtEntryFists_KeyPress);
            txtEntry1010 = Entry("1010", "10-10", txtEntry1010_KeyPress);
            txtEntryIOTA = Entry("IOTA", txtEntryIOTA_KeyPress);
            txtEntryLightHouse = Entry("LightHouse", "Lighthouse", txtEntryLightHouse_KeyPress);
            txtEntryQTHGroup = Entry("QTHGroup", "QTH Group", txtEntryQTHGroup_KeyPress);
            txtEntryPropMode = Entry("PropMode", "Prop Mode", txtEntryPropMode_KeyPress);
            txtEntrySatName = Entry("SatName", "Sat Name", txtEntrySatName_KeyPress);
            txtEntryQSLS = Entry("QSLS", "QSL Sent", txtEntryQSLS_KeyPress);
            txtEntryQSLR = Entry("QSLR", "QSL Rcvd", txtEntryQSLR_KeyPress);
            txtEntryQSLConfByS = Entry("QSLConfByS", "QSL Conf S", txtEntryQSLConfByS_KeyPress);
            txtEntryQSLConfByR = Entry("QSLConfByR", "QSL Conf R", txtEntryQSLConfByR_KeyPress);
            txtEntryOther1 = Entry("Other1", "Other 1", txtEntryOther1_KeyPress);
            txtEntryOther2 = Entry("Other2", "Other 2", txtEntryOther2_KeyPress);
            txtEntryOther3 = Entry("Other3", "Other 3", txtEntryOther3_KeyPress);
            txtEntryOther4 = Entry("Other4", "Other 4", txtEntryOther4_KeyPress);
            txtEntryOther5 = Entry("Other5", "Other 5", txtEntryOther5_KeyPress);
            txtEntryOther6 = Entry("Other6", "Other 6", txtEntryOther6_KeyPress);
            txtEntryOther7 = Entry("Other7", "Other 7", txtEntryOther7_KeyPress);
            txtEntryOther8 = Entry("Other8", "Other 8", txtEntryOther8_KeyPress);
            txtEntryComments = Entry("Comments", txtEntryComments_KeyPress);

            lblDialogue = Add(new Label { Location = new Point(10, 195), Size = new Size(560, 60), BorderStyle = BorderStyle.FixedSingle });
            lblDialogue.Click += lblDialogue_Click;
            lblSmallDialogue = Add(new Label { Location = new Point(580, 195), Size = new Size(590, 30), BorderStyle = BorderStyle.FixedSingle });
            lblPossibleDuplicates = Add(new Label { Location = new Point(580, 228), Size = new Size(590, 27), BorderStyle = BorderStyle.FixedSingle });
            lblNew = Add(new Label { Text = "New", Location = new Point(10, 262), Size = new Size(40, 20), ForeColor = Color.Crimson, Font = new Font(Font, FontStyle.Bold), Visible = false });
            lblFormBearing = Add(new Label { Text = "Bearing: ", Location = new Point(60, 262), Size = new Size(110, 20) });
            lblFormBearing.TextChanged += lblFormBearing_TextChanged;
            lblFormBearing.Click += lblFormBearing_Click;
            lblFormKilometers = Add(new Label { Text = "Kilometers: ", Location = new Point(175, 262), Size = new Size(130, 20) });
            lblFormPoints = Add(new Label { Text = "Points: ", Location = new Point(310, 262), Size = new Size(80, 20) });
            lblOperatingTime = Add(new Label { Text = "Op Time: 0:00", Location = new Point(400, 262), Size = new Size(120, 20) });
            lblOperatingTime.Click += lblOperatingTime_Click;
            lblQSOsHr = Add(new Label { Text = "QSOs/hr: 0", Location = new Point(530, 262), Size = new Size(120, 20) });

            btnClear = Add(new Button { Text = "Clear", Location = new Point(10, 290), Size = new Size(90, 26) });
            btnClear.Click += btnClear_Click;
            btnOpTime = Add(new Button { Text = "Start tracking op time", Location = new Point(105, 290), Size = new Size(150, 26) });
            btnOpTime.Click += btnOpTime_Click;
            btnSpotLast = Add(new Button { Text = "Spot Last", Location = new Point(260, 290), Size = new Size(90, 26) });
            btnSpotLast.Click += btnSpotLast_Click;
            btnCountriesGrids = Add(new Button { Text = "Grids Displayed", Location = new Point(355, 290), Size = new Size(130, 26) });
            btnCountriesGrids.Click += btnCountriesGrids_Click;

            BandColumn(0, "160", lbl160_Click, lstCountryWorked160_Click, out lbl160, out lstCountryWorked160);
            BandColumn(1, "80", lbl80_Click, lstCountryWorked80_Click, out lbl80, out lstCountryWorked80);
            BandColumn(2, "40", lbl40_Click, lstCountryWorked40_Click, out lbl40, out lstCountryWorked40);
            BandColumn(3, "20", lbl20_Click, lstCountryWorked20_Click, out lbl20, out lstCountryWorked20);
            BandColumn(4, "15", lbl15_Click, lstCountryWorked15_Click, out lbl15, out lstCountryWorked15);
            BandColumn(5, "10", lbl10_Click, lstCountryWorked10_Click, out lbl10, out lstCountryWorked10);
            BandColumn(6, "6", lbl6_Click, lstCountryWorked6_Click, out lbl6, out lstCountryWorked6);

            lblRecentContacts = Add(new Label { Text = "Recent Contacts", Location = new Point(10, 480), Size = new Size(110, 20) });
            radioButtonLast20 = Add(new RadioButton { Text = "Last 20", Location = new Point(125, 480), Size = new Size(70, 20), Checked = true });
            radioButtonAll = Add(new RadioButton { Text = "All", Location = new Point(200, 480), Size = new Size(50, 20) });
            chkThisBand = Add(new CheckBox { Text = "This band", Location = new Point(255, 480), Size = new Size(90, 20) });
            btnFind = Add(new Button { Text = "Find", Location = new Point(350, 478), Size = new Size(60, 24) });
            lvRecentContacts = Add(new ListView { Location = new Point(10, 505), Size = new Size(760, 255), View = View.Details, FullRowSelect = true, GridLines = true, AllowColumnReorder = true });
            foreach (string column in new[] { "Call", "Band", "Mode", "Date", "Time", "Grid", "Country", "Points" })
            {
                lvRecentContacts.Columns.Add(column, 90);
            }
            lblDXSpots = Add(new Label { Text = "DX Spots", Location = new Point(780, 480), Size = new Size(80, 20) });
            chkAnyPortionOfCall = Add(new CheckBox { Text = "Any portion of call", Location = new Point(870, 480), Size = new Size(150, 20) });
            lvDXSpot = Add(new ListView { Location = new Point(780, 505), Size = new Size(390, 255), View = View.Details, FullRowSelect = true, MultiSelect = false });
            lvDXSpot.Columns.Add("Frequency", 80);
            lvDXSpot.Columns.Add("Call", 90);
            lvDXSpot.Columns.Add("Comment", 200);
            lvDXSpot.KeyPress += lvDXSpot_KeyPress;

            fileTimer = new System.Windows.Forms.Timer(components) { Interval = 1000, Enabled = true };
            fileTimer.Tick += fileTimer_Tick;
            tmrWinkeyStatus = new System.Windows.Forms.Timer(components) { Interval = 200 };
            tmrWinkeyStatus.Tick += tmrWinkeyStatus_Tick;
            LooptimerDelay = new System.Windows.Forms.Timer(components) { Interval = 2500 };
            LooptimerDelay.Tick += LooptimerDelay_Tick;
            tmrTCPCheckRequest = new System.Windows.Forms.Timer(components) { Interval = 5000 };
            tmrTCPCheckRequest.Tick += tmrTCPCheckRequest_Tick;

            menuStrip1 = new MenuStrip();
            ToolStripMenuItem settings = AddMenuItem(menuStrip1.Items, "Settings", null);
            ToolStripMenuItem rstDefaults = AddMenuItem(settings.DropDownItems, "RST Defaults", null);
            AddMenuItem(rstDefaults.DropDownItems, "CW", cWToolStripMenuItem_Click);
            AddMenuItem(rstDefaults.DropDownItems, "Phone", phoneToolStripMenuItem_Click);
            AddMenuItem(rstDefaults.DropDownItems, "Digital", digitalToolStripMenuItem_Click);
            recordRSTToolStripMenuItem = AddMenuItem(settings.DropDownItems, "Record RST", recordRSTToolStripMenuItem_Click);
            recordRSTToolStripMenuItem.Checked = true;
            leapOverRSTFieldToolStripMenuItem = AddMenuItem(settings.DropDownItems, "Leap Over RST Field", leapOverRSTFieldToolStripMenuItem_Click);
            AddMenuItem(settings.DropDownItems, "Super Check Partial", superCheckPartialToolStripMenuItem_Click);
            AddMenuItem(settings.DropDownItems, "Voice Navigation", voiceNavigationToolStripMenuItem_Click);
            AddMenuItem(settings.DropDownItems, "History File", historyFileToolStripMenuItem_Click);
            AddMenuItem(settings.DropDownItems, "Application Program Interface (API)", applicationProgramInterfaceAPIToolStripMenuItem_Click);
            spotOnEntryDisableWhenRunningAFrequencyToolStripMenuItem = AddMenuItem(settings.DropDownItems, "Spot On Entry (Disable When Running a Frequency)", spotOnEntryDisableWhenRunningAFrequencyToolStripMenuItem_Click);
            jumpToNextSpotOnEntryDisableWhenRunningAFrequencyToolStripMenuItem = AddMenuItem(settings.DropDownItems, "Jump To Next Spot On Entry (Disable When Running a Frequency)", jumpToNextSpotOnEntryDisableWhenRunningAFrequencyToolStripMenuItem_Click);
            qSOsHrRateThisPCOnlyToolStripMenuItem = AddMenuItem(settings.DropDownItems, "QSOs/Hr Rate This PC Only", qSOsHrRateThisPCOnlyToolStripMenuItem_Click);
            ToolStripMenuItem resetColumn = AddMenuItem(settings.DropDownItems, "Reset Column", null);
            AddMenuItem(resetColumn.DropDownItems, "Widths", widthsToolStripMenuItem_Click);
            AddMenuItem(resetColumn.DropDownItems, "Order", orderToolStripMenuItem_Click);
            ToolStripMenuItem colors = AddMenuItem(settings.DropDownItems, "Colors", null);
            AddMenuItem(colors.DropDownItems, "Reset Colors To Light Theme", resetColorsToLightThemeToolStripMenuItem_Click);
            AddMenuItem(colors.DropDownItems, "Reset Colors To Dark Theme", resetColorsToDarkThemeToolStripMenuItem_Click);

            ToolStripMenuItem view = AddMenuItem(menuStrip1.Items, "View", null);
            AddMenuItem(view.DropDownItems, "Statistics", statisticsToolStripMenuItem_Click);
            AddMenuItem(view.DropDownItems, "Graph", graphToolStripMenuItem1_Click);
            AddMenuItem(view.DropDownItems, "Country List", countryListToolStripMenuItem_Click);
            AddMenuItem(view.DropDownItems, "Frequency Privileges", frequencyPrivilegesToolStripMenuItem_Click);
            AddMenuItem(view.DropDownItems, "Band Map", bandMapToolStripMenuItem_Click);
            AddMenuItem(view.DropDownItems, "Large DX Spots Form", largeDXSpotsFormToolStripMenuItem_Click);
            AddMenuItem(view.DropDownItems, "DX Spots Summary Graph", dXSpotsSummaryGraphToolStripMenuItem_Click);
            AddMenuItem(view.DropDownItems, "Gray Line Map", grayLineMapToolStripMenuItem_Click);

            ToolStripMenuItem band = AddMenuItem(menuStrip1.Items, "Band", null);
            mnuBand160 = AddMenuItem(band.DropDownItems, "160", lbl160_Click);
            mnuBand80 = AddMenuItem(band.DropDownItems, "80", lbl80_Click);
            mnuBand40 = AddMenuItem(band.DropDownItems, "40", lbl40_Click);
            mnuBand20 = AddMenuItem(band.DropDownItems, "20", lbl20_Click);
            mnuBand15 = AddMenuItem(band.DropDownItems, "15", lbl15_Click);
            mnuBand10 = AddMenuItem(band.DropDownItems, "10", lbl10_Click);
            mnuBand6 = AddMenuItem(band.DropDownItems, "6", lbl6_Click);

            ToolStripMenuItem web = AddMenuItem(menuStrip1.Items, "Web", null);
            AddMenuItem(web.DropDownItems, "Web Upload Contest Status", webUploadContestStatusToolStripMenuItem_Click);
            AddMenuItem(web.DropDownItems, "HTML Formatted", n3FJPHTMLFormattedToolStripMenuItem_Click);
            AddMenuItem(web.DropDownItems, "Other Online Score Sites", otherOnlineScoreSitesToolStripMenuItem_Click);
            AddMenuItem(web.DropDownItems, "Transfer Via API", transferViaAPIToolStripMenuItem_Click);

            ToolStripMenuItem help = AddMenuItem(menuStrip1.Items, "Help", null);
            AddMenuItem(help.DropDownItems, "About", aboutToolStripMenuItem_Click);
            AddMenuItem(help.DropDownItems, "View Online Help", viewOnlineHelpToolStripMenuItem_Click);
            AddMenuItem(help.DropDownItems, "Pre-Contest Checklist", preContestChecklistToolStripMenuItem_Click);
            AddMenuItem(help.DropDownItems, "Shortcut List", shortcutListToolStripMenuItem_Click);
            AddMenuItem(help.DropDownItems, "Register", registerToolStripMenuItem_Click);
            AddMenuItem(help.DropDownItems, "Donate", donateToolStripMenuItem_Click);
            AddMenuItem(help.DropDownItems, "Ask Juliet Chatbot", askJulietChatbotToolStripMenuItem_Click);
            AddMenuItem(help.DropDownItems, "Third Party Acknowledgements", thirdPartyAcknowledgementsToolStripMenuItem_Click);
            Controls.Add(menuStrip1);
            MainMenuStrip = menuStrip1;

            Resize += Form1_Resize;
            ResizeBegin += Form1_ResizeBegin;
            ResizeEnd += Form1_ResizeEnd;
            FormClosing += (sender, e) => CloseForm1Routine();
            ResumeLayout(false);
            PerformLayout();
        }

        private T Add<T>(T control) where T : Control
        {
            Controls.Add(control);
            return control;
        }

        // An entry box with its caption above it, thirteen to a row; the caption also goes in Tag.
        private TextBox Entry(string name, KeyPressEventHandler keyPress)
        {
            return Entry(name, name, keyPress);
        }

        private TextBox Entry(string name, string caption, KeyPressEventHandler keyPress)
        {
            Point place = new Point(10 + (entryCount % 13) * 90, 30 + (entryCount / 13) * 40);
            lastCaption = Add(new Label { Text = caption, Location = place, Size = new Size(86, 14) });
            TextBox box = Add(new TextBox { Name = "txtEntry" + name, Tag = caption, Location = new Point(place.X, place.Y + 14), Size = new Size(86, 20), TabIndex = entryCount++ });
            box.KeyPress += keyPress;
            box.Leave += TextEntryGenericLeaveEvent;
            box.Enter += (sender, e) => frmVoiceNavigation.Say(caption);
            return box;
        }

        private void BandColumn(int index, string band, System.EventHandler headerClick, System.EventHandler listClick, out Label header, out ListBox list)
        {
            header = Add(new Label { Text = band + " = 0", Location = new Point(10 + index * 166, 325), Size = new Size(160, 20), TextAlign = ContentAlignment.MiddleCenter, BorderStyle = BorderStyle.FixedSingle });
            header.Click += headerClick;
            list = Add(new ListBox { Location = new Point(10 + index * 166, 347), Size = new Size(160, 125), Sorted = true });
            list.Click += listClick;
        }

        private ToolStripMenuItem AddMenuItem(ToolStripItemCollection parent, string text, System.EventHandler click)
        {
            ToolStripMenuItem item = new ToolStripMenuItem(text);
            if (click != null)
            {
                item.Click += click;
            }
            parent.Add(item);
            return item;
        }

        private TextBox txtEntryAge, txtEntryARCI, txtEntryBand, txtEntryCall, txtEntryCategory, txtEntryCheck, txtEntryClass, txtEntryComments;
        private TextBox txtEntryContinent, txtEntryCountryWorked, txtEntryCountyR, txtEntryCQZone, txtEntryDate, txtEntryFists, txtEntryFrequency, txtEntryGrid;
        private TextBox txtEntryIARUzone, txtEntryIOTA, txtEntryITUz, txtEntryLightHouse, txtEntryMode, txtEntryNameR, txtEntryOther1, txtEntryOther2;
        private TextBox txtEntryOther3, txtEntryOther4, txtEntryOther5, txtEntryOther6, txtEntryOther7, txtEntryOther8, txtEntryPoints, txtEntryPower;
        private TextBox txtEntryPrecedence, txtEntryPrefix, txtEntryPropMode, txtEntryQSLConfByR, txtEntryQSLConfByS, txtEntryQSLR, txtEntryQSLS, txtEntryQTHGroup;
        private TextBox txtEntryRSTR, txtEntryRSTS, txtEntrySatName, txtEntrySerialNoR, txtEntrySPC, txtEntrySpcNum, txtEntryState, txtEntryTimeOff, txtEntryTimeOn, txtEntry1010;
        private Label lblDialogue, lblSmallDialogue, lblPossibleDuplicates, lblNew, lblFormBearing, lblFormKilometers, lblFormPoints, lblRecentContacts, lblDXSpots, lblEntryCall, lblOperatingTime, lblQSOsHr;
        private Label lbl160, lbl80, lbl40, lbl20, lbl15, lbl10, lbl6;
        private ListBox lstCountryWorked160, lstCountryWorked80, lstCountryWorked40, lstCountryWorked20, lstCountryWorked15, lstCountryWorked10, lstCountryWorked6;
        private ListView lvRecentContacts, lvDXSpot;
        private Button btnClear, btnOpTime, btnSpotLast, btnCountriesGrids, btnFind;
        private RadioButton radioButtonLast20, radioButtonAll;
        private CheckBox chkThisBand, chkAnyPortionOfCall;
        private System.Windows.Forms.Timer fileTimer, tmrWinkeyStatus, LooptimerDelay, tmrTCPCheckRequest;
        private MenuStrip menuStrip1;
        private ToolStripMenuItem recordRSTToolStripMenuItem, leapOverRSTFieldToolStripMenuItem, qSOsHrRateThisPCOnlyToolStripMenuItem;
        private ToolStripMenuItem spotOnEntryDisableWhenRunningAFrequencyToolStripMenuItem, jumpToNextSpotOnEntryDisableWhenRunningAFrequencyToolStripMenuItem;
        private ToolStripMenuItem mnuBand160, mnuBand80, mnuBand40, mnuBand20, mnuBand15, mnuBand10, mnuBand6;
    }
}
