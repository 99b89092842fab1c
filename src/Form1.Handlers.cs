/*
 * Event handlers and helpers for the main logging form: band and multiplier list clicks feed
 * values back into the entry boxes, and most handlers end by returning focus to the call entry
 * box. Menu items open dialogs, reset layout or colours, and send network check messages. A client
 * asks the server for a check on a timer, and the server broadcasts its record count and last key.
 * Resize, maximize and title-bar double-click all go through the same resize helpers and then
 * ResizeCleanup, which realigns controls. The static user form size picks how much scaling is
 * applied at each of those steps.
 */
using CefSharp;
using System;
using System.Diagnostics;
using System.Media;
using System.Runtime.InteropServices;
using System.Speech.Synthesis;
using System.Speech.Synthesis.TtsEngine;
using System.Windows.Forms;

namespace ZalleDor
{
    public partial class Form1 : Form
    {
        private void lbl15_Click(object sender, EventArgs e)
        {
            // The band is stored before mnuBandChangeActions runs, and the matching menu item is
            // checked afterwards. The 10 and 6 handlers below follow the same order.
            Variables.currentBand = @"15";
            mnuBandChangeActions();
            FormFunctions.SetMenuItemSafe(this, mnuBand15, true);
            txtEntryCall.Focus();
        }

        private void lbl10_Click(object sender, EventArgs e)
        {
            Variables.currentBand = @"10";
            mnuBandChangeActions();
            FormFunctions.SetMenuItemSafe(this, mnuBand10, true);
            txtEntryCall.Focus();
        }

        private void lbl6_Click(object sender, EventArgs e)
        {
            Variables.currentBand = @"6";
            mnuBandChangeActions();
            FormFunctions.SetMenuItemSafe(this, mnuBand6, true);
            txtEntryCall.Focus();
        }

        private void ProcessLstCountryClick(object sender)
        {
            // Shared by the seven per-band worked lists, so the sender is always one of those
            // ListBoxes and the cast holds.
            ListBox targetLB = (ListBox)sender;

            // On an empty list nothing is copied, but focus still goes back to the call box.
            // Otherwise the selected text goes into the ITU zone box and the selection is cleared,
            // so the list shows no highlight afterwards.
            if (targetLB.Items.Count > 0)
            {
                txtEntryITUz.Text = targetLB.Text;
                targetLB.ClearSelected();
            }
            txtEntryCall.Focus();
        }

        private void lstCountryWorked160_Click(object sender, EventArgs e)
        {
            ProcessLstCountryClick(sender);
        }

        private void lstCountryWorked80_Click(object sender, EventArgs e)
        {
            ProcessLstCountryClick(sender);
        }

        private void lstCountryWorked40_Click(object sender, EventArgs e)
        {
            ProcessLstCountryClick(sender);
        }

        private void lstCountryWorked20_Click(object sender, EventArgs e)
        {
            ProcessLstCountryClick(sender);
        }

        private void lstCountryWorked15_Click(object sender, EventArgs e)
        {
            ProcessLstCountryClick(sender);
        }

        private void lstCountryWorked10_Click(object sender, EventArgs e)
        {
            ProcessLstCountryClick(sender);
        }

        private void lstCountryWorked6_Click(object sender, EventArgs e)
        {
            ProcessLstCountryClick(sender);
        }

        private void lblMode_Click(object sender, EventArgs e)
        {

        }

        private void txtEntryITUz_TextChanged(object sender, EventArgs e)
        {
        }

        private void tmrTCPCheckRequest_Tick(object sender, EventArgs e)
        {
            // Both flags must hold, so the check request goes only from a networked client to its
            // server. A server or a standalone copy sends nothing on this tick.
            if (NetworkLogging.TCPNetworkLogging == false) return;
            if (NetworkLogging.TCPNetworkClient == false) return;
            NBaC.SendFromClientToServer(@"<BOR><NTWK><CHECK>");
        }

        private void TellTCPClientsAboutFileChange()
        {
            // The reverse direction: only the server, not a client, sends the count and last key
            // to its clients. The record is built by hand with the same tag markers the client
            // request uses.
            if (NetworkLogging.TCPNetworkLogging == true)
            {
                if (NetworkLogging.TCPNetworkClient == false)
                {
                    NBaC.SendFromServerToClients(@"<BOR><NTWK><FROM>" + NetworkBandAndChat.thisClientName + @"</FROM><TRANSACTION>CHECK</TRANSACTION><XMLDATA><COUNT>" + MainWorker.CCounter.ToString() + @"</COUNT><LAST>" + MainWorker.LastLoadedPrimaryKeyNumberIncrement.ToString() + @"</LAST></XMLDATA><EOR>");
                }
            }
        }

        private void donateToolStripMenuItem_Click(object sender, EventArgs e)
        {
            SystemSounds.Beep.Play();
            // Asks the user a yes/no question; the donation page opens only on Yes, and No does
            // nothing further.
            if (MessageBox.Show("In response to the often asked question, for which Jane and I are extremely grateful...\r\n\r\n'I know your upgrades are free, but I also realize how much time and effort coding enhancements and new programs takes and that your pricing policy doesn't fully reflect that. Can I send you something to show my appreciation for your continued efforts?'\r\n\r\nYes, thanks so much, your continued support in any amount is very welcome and deeply appreciated!\r\n\r\nPlease click Yes to easily donate on line, or send cash, a check or money order, payable to Telvalin Inc. to:\r\n\r\nJohn Doe, FENVIDEX\r\n100 Example Rd\r\nAnytown, ST, 00000-0000\r\n\r\nThanks so much for your continued support!", "Thanks so much for your continued support!", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.Yes)
            {
                Process.Start(@"http://www.fenvidex.example/donations.html");
            }
        }

        private void lvDXSpot_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Enter is treated as a click on the spot list. Marking the key handled stops the
            // control from processing it further.
            if (e.KeyChar == '\r')
            {
                e.Handled = true;
                lvDXSpot_Click(sender, e);
            }
        }

        private void webUploadContestStatusToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The file timer is paused only while the modal uploader dialog is open. ShowDialog
            // blocks, so it is turned back on as soon as the dialog closes.
            fileTimer.Enabled = false;
            frmWebContestUploaderOther _frmWebContestUploader = new frmWebContestUploaderOther();
            _frmWebContestUploader.ShowDialog();
            fileTimer.Enabled = true;
        }

        private void qSOsHrRateThisPCOnlyToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Flips the menu check by hand, then recomputes the time and rate labels so the new
            // choice shows at once.
            if (qSOsHrRateThisPCOnlyToolStripMenuItem.Checked == false)
            {
                qSOsHrRateThisPCOnlyToolStripMenuItem.Checked = true;
            }
            else
            {
                qSOsHrRateThisPCOnlyToolStripMenuItem.Checked = false;
            }
            UpdateTimeLabels();
        }

        private void lblFormBearing_TextChanged(object sender, EventArgs e)
        {
            try
            {
                // The label text starts with the 9-character prefix "Bearing: ", so the number is
                // read from index 9 on. Setting the text below fires this handler again. The new
                // text then holds letters, TryParse fails, and the re-entry stops. For example,
                // "Bearing: 45" becomes the compass-point text and is left alone on the second
                // pass.
                if ((Variables.BearingAsCompassPoint) && (lblFormBearing.Text.Length > 8))
                {
                    double tempBearingDouble = 0;
                    if (double.TryParse(lblFormBearing.Text.Substring(9, lblFormBearing.Text.Length - 9),out tempBearingDouble))
                    {
                        FormFunctions.SetTextToControl(this, lblFormBearing, @"Bearing: " + MiscellaneousFunctions.ConvertBearingToLetters(tempBearingDouble), 0, true);
                    }
                }
            }
            catch { }
        }

        private void superCheckPartialToolStripMenuItem_Click(object sender, EventArgs e)
        {
            frmSuperCPSettings _frmSCPSettings = new frmSuperCPSettings();
            _frmSCPSettings.ShowDialog();

            // After the settings dialog closes, a separate SCP window is opened only if none is
            // already showing. SCP must also be enabled and set to show results on its own form,
            // otherwise nothing opens.
            if (SuperCheckPartial.currentlyShowingForm == false)
            {
                if (SuperCheckPartial.SCPEnabled == true)
                {
                    if (SuperCheckPartial.showResultsOnSeperateForm == true)
                    {
                        frmSCP s = new frmSCP(txtEntryCall) { Owner = this };
                        s.Show();
                        txtEntryCall.Focus();
                    }
                }
            }
        }

        private void widthsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show("Are you sure that you want to reset your column widths to default?", "Are You Sure?", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == System.Windows.Forms.DialogResult.Yes)
            {
                // The column-width save flag is cleared before the file is deleted. The file is
                // removed only if it exists, and the default widths appear after a restart, as the
                // message tells the user.
                NeedToSaveColumnWidth = false;
                if (ApplicationPath.FileExists(MainWorker.userPathSettings + @"\MainListColumnWidth.xml"))
                {
                    ApplicationPath.DeleteFile(MainWorker.userPathSettings + @"\MainListColumnWidth.xml");
                    MessageBox.Show("Please close and restart this program to complete the default reset.", "Please Close and Restart", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);

                }
            }
        }

        private void orderToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show("Are you sure that you want to reset your column order to default?", "Are You Sure?", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == System.Windows.Forms.DialogResult.Yes)
            {
                // Same pattern as the width reset, but for the column order file. The save flag is
                // not touched here.
                if (ApplicationPath.FileExists(MainWorker.userPathSettings + @"\MainListColumnOrder.xml"))
                {
                    ApplicationPath.DeleteFile(MainWorker.userPathSettings + @"\MainListColumnOrder.xml");
                    MessageBox.Show("Please close and restart this program to complete the default reset.", "Please Close and Restart", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);

                }
            }

        }

        private void Form1_ResizeBegin(object sender, EventArgs e)
        {
            // Lets the resize helper note the start of a user drag so that ResizeEnd can apply the
            // change.
            FormResize.UserManualResizeBegin(this);
        }

        private void Form1_ResizeEnd(object sender, EventArgs e)
        {
            // At a user form size of exactly 1.0 all resize options are applied; at any other
            // scale the third (font scaling) is left off.
            if (Variables.userFormSize == 1.0)
            {
                FormResize.UserManualResizeEnd(this, true, true, true, true);
            }
            else
            {
                FormResize.UserManualResizeEnd(this, true, true, false, true);
            }
            // The controls are realigned after every resize end, and the width save flag is
            // cleared, whichever scale branch ran.
            ResizeCleanup();
            NeedToSaveColumnWidth = false;
        }

        private void btnSpotLast_Click(object sender, EventArgs e)
        {
            // The spot helper reports through the dialogue label; focus then returns to the call
            // entry.
            MainWorker.SpotLast(lblDialogue);
            txtEntryCall.Focus();
        }

        private void preContestChecklistToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                // A failure to start the browser is shown to the user instead of being thrown.
                System.Diagnostics.Process.Start(@"http://www.fenvidex.example/help/contestchecklist.html");
            }
            catch (Exception theException)
            {
                MessageBox.Show(theException.Message, "Unable to Retrieve Web Page", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }

        }

        private void applicationProgramInterfaceAPIToolStripMenuItem_Click(object sender, EventArgs e)
        {
            frmN3FJPTCP _frmN3FJPTCP = new frmN3FJPTCP();
            _frmN3FJPTCP.ShowDialog();
        }

        private void transferViaAPIToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Runs a direct add over the API client, passing the literal text "TRUE".
            N3FJPAPIClient.AddDirect(@"TRUE");
        }

        private void dXSpotsSummaryGraphToolStripMenuItem_Click(object sender, EventArgs e)
        {
            frmDXSpottingGraph2 _frmDXSpottingGraph2 = new frmDXSpottingGraph2();
            _frmDXSpottingGraph2.Show();
        }

        private void historyFileToolStripMenuItem_Click(object sender, EventArgs e)
        {
            frmHistoryFile _frmHistoryFile = new frmHistoryFile();
            _frmHistoryFile.ShowDialog();
        }

        private void lblDialogue_Click(object sender, EventArgs e)
        {
            // A contact is logged from a click on the dialogue label only when a call has been
            // typed. With an empty call box the click does nothing.
            if (txtEntryCall.TextLength > 0)
            {
                LogTheContact();
            }
        }

        private void lblFormBearing_Click(object sender, EventArgs e)
        {
            MainWorker.LabelBearingLongPath(lblFormBearing);
        }

        private void lblEntryCall_Click(object sender, EventArgs e)
        {
            try
            {
                // Builds one line from call, country, frequency, band and mode. Any clipboard
                // error, such as the clipboard being held by another process, is ignored.
                Clipboard.SetText(@"Trying: " + txtEntryCall.Text + @", " + txtEntryCountryWorked.Text + @", " + txtEntryFrequency.Text + @", " + txtEntryBand.Text + @" " + txtEntryMode.Text + @"!");
            }
            catch { }
        }

        private void lblOperatingTime_Click(object sender, EventArgs e)
        {
            // Updates the operating-time clock first, then redraws the total so the label shows
            // the new value.
            MainWorker.UpdateOpTimeClockToRobotQuestion();
            UpdateTotalOperatingTime();
            txtEntryCall.Focus();
        }

        private void n3FJPHTMLFormattedToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Runs the same handler as the web upload item, so it pauses and resumes the file
            // timer in the same way.
            webUploadContestStatusToolStripMenuItem_Click(sender, e);
        }

        private void otherOnlineScoreSitesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Same steps as the web upload handler: the timer is off for as long as the modal
            // uploader is open.
            fileTimer.Enabled = false;
            frmWebContestUploaderOther _frmWebContestUploader = new frmWebContestUploaderOther();
            _frmWebContestUploader.ShowDialog();
            fileTimer.Enabled = true;
        }

        private void spotOnEntryDisableWhenRunningAFrequencyToolStripMenuItem_Click(object sender, EventArgs e)
        {
            MainWorker.ToggleSpotStationsOnEntry(this, lblDialogue, spotOnEntryDisableWhenRunningAFrequencyToolStripMenuItem);
        }

        private void jumpToNextSpotOnEntryDisableWhenRunningAFrequencyToolStripMenuItem_Click(object sender, EventArgs e)
        {
            MainWorker.ToggleJumpToNextDXSpotOnEntry(this, lblDialogue, jumpToNextSpotOnEntryDisableWhenRunningAFrequencyToolStripMenuItem);
        }

        private void bandMapToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The band map gets the entry boxes directly, so it can read or fill them itself. The
            // form is owned by this one, and focus returns to the call box.
            frmBandMap s = new frmBandMap(txtEntryCall, txtEntryFrequency, txtEntryDate, txtEntryTimeOn, txtEntryBand, txtEntryMode, txtEntryNameR, txtEntryComments, txtEntryState, txtEntryCountyR) { Owner = this };
            s.Show();
            txtEntryCall.Focus();
        }

        private void largeDXSpotsFormToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ShowSeparateDXForm();
        }

        private void txtEntryGrid_TextChanged(object sender, EventArgs e)
        {
            // The points label is reset before the grid is checked. A grid of up to three
            // characters, or one that throws, therefore leaves the label showing no number.
            CheckForNewLabelDisplay();
            try
            {
                lblFormPoints.Text = "Points: ";
                if (txtEntryGrid.TextLength > 3)
                {
                    // A four-character grid is padded to six characters before conversion, and the
                    // user's own grid is padded the same way.
                    double TheirLatitude = GridFunctions.ConvertGridToLatitude(txtEntryGrid.Text + @"ll");
                    double TheirLongitude = GridFunctions.ConvertGridToLongitude(txtEntryGrid.Text + @"ll");
                    double MyLatitude = GridFunctions.ConvertGridToLatitude(Variables.userGrid + @"ll");
                    double MyLongitude = GridFunctions.ConvertGridToLongitude(Variables.userGrid + @"ll");

                    lblFormBearing.Text = "Bearing: " + MainWorker.CalculateBearing(MyLatitude, MyLongitude, TheirLatitude, TheirLongitude).ToString(@"N0");
                    // CalculateDistance returns miles; multiplying by 1.609344 converts to kilometres.
                    double KilometersFromLatLong = MainWorker.CalculateDistance(TheirLatitude, TheirLongitude, MyLatitude, MyLongitude) * 1.609344;
                    lblFormKilometers.Text = @"Kilometers: " + KilometersFromLatLong.ToString(@"N0");
                    // A zero distance is raised to 1 km so that the ceiling below still gives a
                    // bin. Points are 1 plus the number of started 500 km bins. For 1200 km,
                    // ceil(2.4) = 3 gives 4 points, and a zero distance gives 2 points.
                    if (KilometersFromLatLong == 0) KilometersFromLatLong = 1;
                    int points = 1 + (int)Math.Ceiling(KilometersFromLatLong / 500.0);

                    lblFormPoints.Text = @"Points: " + points.ToString();
                    // The same points value is shown in the label and written to the entry field.
                    txtEntryPoints.Text = points.ToString();

                    //Use Latitude & Longitude, and a negated version of Longitude, to plot the location
                    if (txtEntryCall.TextLength > 0)
                    {
                        // The map is plotted only when a call is entered, and any exception in
                        // this handler is swallowed.
                        MiscellaneousFunctions.PlotLocationOnWorldMap(TheirLatitude, (TheirLongitude * -1), txtEntryCall.Text, true, 900000, false, false, false, @"red-pin.png", RigInterface.strFrequency, Variables.currentBand, Variables.currentMode);
                    }
                }
            }
            catch { }

        }

        private static int ScoreOnDistance(string GridR, string GridS)
        {
            // Either grid under four characters scores 0. Longer grids are cut to their first four
            // characters and padded to six characters, so the centre of each square is used.
            if (GridR.Length < 4 || GridS.Length < 4)
            {
                return 0;
            }
            GridR = GridR.Substring(0, 4);
            GridS = GridS.Substring(0, 4);
            double point = 0;
            try
            {
                if (GridR.Length == 4 && GridS.Length == 4)
                {
                    double TheirLatitude = GridFunctions.ConvertSixDigitGridToLatCenter(GridR + @"aa");
                    double TheirLongitude = GridFunctions.ConvertSixDigitGridToLongCenter(GridR + @"aa");
                    double MyLatitude = GridFunctions.ConvertSixDigitGridToLatCenter(GridS + @"aa");
                    double MyLongitude = GridFunctions.ConvertSixDigitGridToLongCenter(GridS + @"aa");
                    double MilesFromLatLong = MainWorker.CalculateDistance(TheirLatitude, TheirLongitude, MyLatitude, MyLongitude);
                    MilesFromLatLong *= 1.609344;   //miles to km
                    // NaN, infinity and zero are all set to 0 km, so each of them falls in the
                    // first bin and scores 1 point.
                    if (MilesFromLatLong == 0 || double.IsNaN(MilesFromLatLong) || double.IsInfinity(MilesFromLatLong)) 
                    //prevents NaN or infinity, result is zero
                    {
                        MilesFromLatLong = 0;
                    }
                    // Points are 1 plus the number of whole 3000 km bins. For 4500 km, floor(1.5)
                    // = 1 gives 2 points, and 2999 km gives 1 point. Any exception in the
                    // conversion returns 1.
                    MilesFromLatLong = Math.Floor(MilesFromLatLong / 3000); // here you can set the bin size
                    point = 1 + MilesFromLatLong;
                }

                return (int)point;
            }
            catch
            {
                return 1;
            }
        }

        private void shortcutListToolStripMenuItem_Click(object sender, EventArgs e)
        {
            MainWorker.DisplayShortcutListForm(this);
        }

        private void Form1_Resize(object sender, EventArgs e)
        {
            // Skipped while the form is still loading. Afterwards the maximize helper gets the
            // current mouse buttons, with full scaling options only at a form size of 1.0.
            if (LoadingForm1 == false)
            {
                if (Variables.userFormSize == 1.0)
                {
                    FormResize.FormMaximizeButtonEvent(this, Control.MouseButtons, true, true, true);
                }
                else
                {
                    FormResize.FormMaximizeButtonEvent(this, Control.MouseButtons, true, false, false);
                }
                //position and format tweaks
                ResizeCleanup();
            }
        }
        /// <summary>
        /// This is the most important code to handle the special case of form maximized and double-click on upper border
        /// </summary>
        /// <param name="m"></param>
        protected override void WndProc(ref Message m)
        {
            //Detect double click on upper border while maximized
            if (m.Msg == WM_NCLBUTTONDBLCLK)
            {
                // At a form size of 1.0 the helper gets true, and at any other scale it gets
                // false. The same rule is used on resize and at resize end.
                if (Variables.userFormSize == 1.0)
                {
                    FormResize.FormDoubleClickEvent(this, true);
                }
                else
                {
                    FormResize.FormDoubleClickEvent(this, false);
                }
                // The message is handled here and not passed on. Windows therefore does not run
                // its own maximize/restore for the double-click; the resize helper has already
                // done that work.
                ResizeCleanup();
                //Set the message.Result property to zero (to indicate the message was processed)
                //Do not pass the message to the internal WndProc function
                m.Result = IntPtr.Zero;
                return;
            }
            //For any other message not handled here, pass it to the internal WndProc function
            base.WndProc(ref m);
            return;
        }

        private bool CheckFormWidthAndHeight()
        {
            // Returns true at once when the form already matches the primary screen's working
            // area. Otherwise the user is asked to resize, and declining gives false.
            if (this.Width != Screen.PrimaryScreen.WorkingArea.Width || this.Height != Screen.PrimaryScreen.WorkingArea.Height)
            {
                if (MessageBox.Show("The height and width of the form must match the height and width of your primary screen's working area.\r\n\r\n" +
                    "Form Height = " + this.Height.ToString() + "\r\n" +
                    "Screen Height = " + Screen.PrimaryScreen.WorkingArea.Height.ToString() + "\r\n" +
                    "\r\n" +
                    "Form Width = " + this.Width.ToString() + "\r\n" +
                    "Screen Width = " + Screen.PrimaryScreen.WorkingArea.Width.ToString() + "\r\n" +
                    "\r\n" +
                    "Do you wish to set AC Log to your screen dimensions now?"
                    , "Correct Dimensions", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.Yes)
                {
                    //user wants to proceed, fill the dimensions of the working area
                    object sender = new object();
                    // Placeholder sender and arguments, made only to call the resize handlers
                    // directly.
                    EventArgs e = new EventArgs();

                    // The form is moved to the working area's corner before resizing. The size
                    // change is wrapped in the same begin and end calls that a user drag gets, so
                    // scaling and cleanup run as usual.
                    this.Left = Screen.PrimaryScreen.WorkingArea.Left;
                    this.Top = Screen.PrimaryScreen.WorkingArea.Top;

                    Form1_ResizeBegin(sender, e);
                    this.Width = Screen.PrimaryScreen.WorkingArea.Width;
                    this.Height = Screen.PrimaryScreen.WorkingArea.Height;
                    Form1_ResizeEnd(sender, e);
                    // Lets pending paint messages run so the user can see the new size before the
                    // second question.
                    Application.DoEvents();

                    if (MessageBox.Show("Form size updated.  Do you wish to proceed?\r\n\r\n" +
                        "If the form is accurately filling your monitor, please click Yes to continue.  Otherwise, your customizations may not display properly after you close and restart AC Log.",
                        "Proceed?",
                        MessageBoxButtons.YesNo, MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.Yes)
                    {
                        //Need to save the main form size, because this information is used on every startup.
                        MainWorker.SaveSettings();
                        // True only after the user confirms and settings are saved. A No at this
                        // point returns false, and the new size stays on screen without being
                        // saved.
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }
                else
                {
                    //user does not want to proceed
                    return false;
                }
            }
            else
            {
                return true;
            }
        }

        /// <summary>
        /// Redraw remaining controls and apply any scaling factor
        /// </summary>
        private void ResizeCleanup()
        {
            // Keeps the menu at the top, then lines up the recent-contact options and the DX spot
            // checkbox with the rows of their labels. The Find button gets a 2-pixel offset and a
            // false last argument, unlike the others.
            menuStrip1.Top = 0;
            FormResize.PositionControlOnControlVerticalOffset(radioButtonLast20, lblRecentContacts, 0, true);
            FormResize.PositionControlOnControlVerticalOffset(radioButtonAll, lblRecentContacts, 0, true);
            FormResize.PositionControlOnControlVerticalOffset(chkThisBand, lblRecentContacts, 0, true);
            FormResize.PositionControlOnControlVerticalOffset(btnFind, lblRecentContacts, 2, false);
            FormResize.PositionControlOnControlVerticalOffset(chkAnyPortionOfCall, lblDXSpots, 0, true);

            if (Variables.userFormSize == 1.0)
            {
                // Menu fonts are scaled down only at a form size of 1.0, the same condition the
                // resize handlers use for full scaling.
                FormResize.ScaleDownFontToControlSize(menuStrip1);
            }
        }

        private void resetColorsToLightThemeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Nothing changes unless the user confirms. After the light palette is reset, colours
            // are reapplied and the worked boxes are recoloured. The dark-theme handler below does
            // the same with the dark palette.
            if (DarkMode.VerifyResetMessage(lblDialogue) == true)
            {
                DarkMode.ResetLightThemeColors();
                AssignColors(false);

                ColorSectionsWorkedOnLoad(); //group of functions that reset colors in the worked boxes
            }
        }

        private void resetColorsToDarkThemeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (DarkMode.VerifyResetMessage(lblDialogue) == true)
            {
                DarkMode.ResetDarkThemeColors();
                AssignColors(false);

                ColorSectionsWorkedOnLoad(); //group of functions that reset colors in the worked boxes
            }
        }

        private void grayLineMapToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Each of these three items only builds its form with this form as argument; the new
            // object is not kept in a field.
            new SolarTerminatorForm(this);
        }

        private void askJulietChatbotToolStripMenuItem_Click(object sender, EventArgs e)
        {
            new Juliet(this);
        }

        private void thirdPartyAcknowledgementsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            new ThirdPartyAcknowledgementsForm(this);
        }

        private void btnCountriesGrids_Click(object sender, EventArgs e)
        {
            // The button text serves as the display state. Any text other than "Countries
            // Displayed", including the starting text, switches to the countries label. The
            // multiplier lists are then reloaded.
            if (btnCountriesGrids.Text == "Countries Displayed")
            {
                btnCountriesGrids.Text = "Grids Displayed";
            }
            else
            {
                btnCountriesGrids.Text = "Countries Displayed";
            }
            UpdateMultiplierListsOnLoad();
            txtEntryCall.Focus();
        }

        protected override void Dispose(bool disposing)
        {
            // Disposes the designer's component container only when disposing from code and the
            // container exists, then hands off to the base form.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
