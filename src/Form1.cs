/*
 * Handles part of the main contest-log form: per-field key filtering for the entry text boxes,
 * menu commands, RST report defaults, the per-band multiplier lists and the highlighting of the
 * current band. Each entry box's KeyPress handler first forwards to
 * ThisFormTxtEntryKeypressGeneric and may then pass the key to a StringFunctions filter chosen by
 * the caret position. Band-dependent code keys off the string in Variables.currentBand, one of
 * "160", "80", "40", "20", "15", "10" or "6", each matched to its own listbox and count label.
 * Whether multipliers are countries or grids is decided by comparing btnCountriesGrids.Text with
 * "Countries Displayed". Several menu handlers disable fileTimer before opening a modal dialog or
 * prompt and re-enable it only after the dialog returns.
 */
using System;
using System.Windows.Forms;
using System.Speech.Synthesis;
using System.IO;
using System.Drawing;
using System.Diagnostics;
using System.Linq;                      //for Single entry Element functions like "FirstOrDefault()"
using System.Collections;               //for Hashtable
using CefSharp;                         //for Panels that use Chrome
using CefSharp.WinForms;                //for Panels that use Chrome
using System.Threading;                 //for Timer()
using System.Xml.XPath;
using FlexLib;
using CefSharp.Handler;
using System.Media;
using System.Data.Linq.Mapping;
using System.Data.Linq;
using System.Net.Http;
namespace ZalleDor
{
    public partial class Form1 : System.Windows.Forms.Form
    {
        /// <summary>
        /// Puts a text box's background back to Variables.TextBoxBackColor when focus leaves it.
        /// The sender is cast straight to TextBox, so wiring this to any other control type throws
        /// InvalidCastException.
        /// </summary>
        private void TextEntryGenericLeaveEvent(Object sender, EventArgs e)
        {
            TextBox UpdateControl = (TextBox)sender;
            // The colour is written only when it differs, so a box already showing the normal
            // colour is left untouched.
            if (UpdateControl.BackColor != Variables.TextBoxBackColor)
            {
                UpdateControl.BackColor = Variables.TextBoxBackColor;
            }
        }
        /// <summary>
        /// This and the other one-line KeyPress handlers below only forward the sender and event
        /// args to ThisFormTxtEntryKeypressGeneric. Handlers that add their own filtering always
        /// call that shared routine first, then apply their field rule to the same event.
        /// </summary>
        private void txtEntryAge_KeyPress(object sender, KeyPressEventArgs e)
        {
            ThisFormTxtEntryKeypressGeneric(sender, e);
        }

        private void txtEntryARCI_KeyPress(object sender, KeyPressEventArgs e)
        {
            ThisFormTxtEntryKeypressGeneric(sender, e);
        }

        private void txtEntryBand_KeyPress(object sender, KeyPressEventArgs e)
        {
            ThisFormTxtEntryKeypressGeneric(sender, e);
        }

        private void txtEntryCheck_KeyPress(object sender, KeyPressEventArgs e)
        {
            ThisFormTxtEntryKeypressGeneric(sender, e);
        }

        private void txtEntryComments_KeyPress(object sender, KeyPressEventArgs e)
        {
            ThisFormTxtEntryKeypressGeneric(sender, e);
        }

        private void txtEntryContinent_KeyPress(object sender, KeyPressEventArgs e)
        {
            ThisFormTxtEntryKeypressGeneric(sender, e);
        }

        private void txtEntryCountyR_KeyPress(object sender, KeyPressEventArgs e)
        {
            ThisFormTxtEntryKeypressGeneric(sender, e);
        }

        private void txtEntryCQZone_KeyPress(object sender, KeyPressEventArgs e)
        {
            ThisFormTxtEntryKeypressGeneric(sender, e);
        }

        private void txtEntryFists_KeyPress(object sender, KeyPressEventArgs e)
        {
            ThisFormTxtEntryKeypressGeneric(sender, e);
        }

        private void txtEntryFrequency_KeyPress(object sender, KeyPressEventArgs e)
        {
            ThisFormTxtEntryKeypressGeneric(sender, e);
        }

        /// <summary>
        /// Filters grid keys by where the caret sits when the key arrives, because SelectionStart
        /// is the insertion index before the character is added. Typing FN42ab into an empty box
        /// sends F and N (indexes 0 and 1) to CapitalForceLettersOnly, 4 and 2 (indexes 2 and 3) to
        /// NumberForce, and a and b (indexes 4 and 5) to LowerCaseForce.
        /// </summary>
        private void txtEntryGrid_KeyPress(object sender, KeyPressEventArgs e)
        {
            ThisFormTxtEntryKeypressGeneric(sender, e);

            TextBox TextEntry = (TextBox)sender;

            // The three index ranges below 2, 2 to 3, and above 3 do not overlap, so exactly one
            // filter sees each key.
            if (TextEntry.SelectionStart < 2)       //allow only letters through for the first two entries
            {
                StringFunctions.CapitalForceLettersOnly(e, true);
            }
            if ((TextEntry.SelectionStart > 1) && (TextEntry.SelectionStart < 4)) //allow only numbers through for the 3rd and 4th entries
            {
                StringFunctions.NumberForce(e, true, false);
            }
            // The test has no upper bound, so a seventh or later character is also sent to
            // LowerCaseForce.
            if (TextEntry.SelectionStart > 3)       //force lower case entries for the 5th and 6th entries
            {
                StringFunctions.LowerCaseForce(e);
            }
        }

        private void txtEntryIARUzone_KeyPress(object sender, KeyPressEventArgs e)
        {
            ThisFormTxtEntryKeypressGeneric(sender, e);
        }

        private void txtEntryIOTA_KeyPress(object sender, KeyPressEventArgs e)
        {
            ThisFormTxtEntryKeypressGeneric(sender, e);
        }

        /// <summary>
        /// Unlike the name field, every key in this box goes to CapitalForce, whatever the caret
        /// position.
        /// </summary>
        private void txtEntryITUz_KeyPress(object sender, KeyPressEventArgs e)
        {
            ThisFormTxtEntryKeypressGeneric(sender, e);
            StringFunctions.CapitalForce(e);
        }

        private void txtEntryLightHouse_KeyPress(object sender, KeyPressEventArgs e)
        {
            ThisFormTxtEntryKeypressGeneric(sender, e);
        }

        private void txtEntryMode_KeyPress(object sender, KeyPressEventArgs e)
        {
            ThisFormTxtEntryKeypressGeneric(sender, e);
        }

        /// <summary>
        /// Only a key typed at caret index 0 goes to CapitalForce. Moving the caret back to the
        /// start and typing again is handled like the first character, while keys at any later
        /// index pass through unchanged after the generic handler.
        /// </summary>
        private void txtEntryNameR_KeyPress(object sender, KeyPressEventArgs e)
        {
            ThisFormTxtEntryKeypressGeneric(sender, e);
            TextBox TextEntry = (TextBox)sender;
            if (TextEntry.SelectionStart == 0)       //force capital entries for the first entry only
            {
                StringFunctions.CapitalForce(e);
            }

        }

        private void txtEntryOther1_KeyPress(object sender, KeyPressEventArgs e)
        {
            ThisFormTxtEntryKeypressGeneric(sender, e);
        }

        private void txtEntryOther2_KeyPress(object sender, KeyPressEventArgs e)
        {
            ThisFormTxtEntryKeypressGeneric(sender, e);
        }

        private void txtEntryOther3_KeyPress(object sender, KeyPressEventArgs e)
        {
            ThisFormTxtEntryKeypressGeneric(sender, e);
        }

        private void txtEntryOther4_KeyPress(object sender, KeyPressEventArgs e)
        {
            ThisFormTxtEntryKeypressGeneric(sender, e);
        }

        private void txtEntryOther5_KeyPress(object sender, KeyPressEventArgs e)
        {
            ThisFormTxtEntryKeypressGeneric(sender, e);
        }

        private void txtEntryOther6_KeyPress(object sender, KeyPressEventArgs e)
        {
            ThisFormTxtEntryKeypressGeneric(sender, e);
        }

        private void txtEntryOther7_KeyPress(object sender, KeyPressEventArgs e)
        {
            ThisFormTxtEntryKeypressGeneric(sender, e);
        }

        private void txtEntryOther8_KeyPress(object sender, KeyPressEventArgs e)
        {
            ThisFormTxtEntryKeypressGeneric(sender, e);
        }

        private void txtEntryPoints_KeyPress(object sender, KeyPressEventArgs e)
        {
            ThisFormTxtEntryKeypressGeneric(sender, e);
        }

        /// <summary>
        /// Every key in the power box goes through NumberForce after the generic handler, with both
        /// flags false, unlike the grid box, which passes true for the first flag.
        /// </summary>
        private void txtEntryPower_KeyPress(object sender, KeyPressEventArgs e)
        {
            ThisFormTxtEntryKeypressGeneric(sender, e);
            StringFunctions.NumberForce(e, false, false);
        }

        private void txtEntryPrecedence_KeyPress(object sender, KeyPressEventArgs e)
        {
            ThisFormTxtEntryKeypressGeneric(sender, e);
        }

        private void txtEntryPrefix_KeyPress(object sender, KeyPressEventArgs e)
        {
            ThisFormTxtEntryKeypressGeneric(sender, e);
        }

        private void txtEntryPropMode_KeyPress(object sender, KeyPressEventArgs e)
        {
            ThisFormTxtEntryKeypressGeneric(sender, e);
        }

        private void txtEntryQSLConfByR_KeyPress(object sender, KeyPressEventArgs e)
        {
            ThisFormTxtEntryKeypressGeneric(sender, e);
        }

        private void txtEntryQSLConfByS_KeyPress(object sender, KeyPressEventArgs e)
        {
            ThisFormTxtEntryKeypressGeneric(sender, e);
        }

        private void txtEntryQSLR_KeyPress(object sender, KeyPressEventArgs e)
        {
            ThisFormTxtEntryKeypressGeneric(sender, e);
        }

        private void txtEntryQSLS_KeyPress(object sender, KeyPressEventArgs e)
        {
            ThisFormTxtEntryKeypressGeneric(sender, e);
        }

        private void txtEntryQTHGroup_KeyPress(object sender, KeyPressEventArgs e)
        {
            ThisFormTxtEntryKeypressGeneric(sender, e);
        }

        /// <summary>
        /// Both RST report boxes pass every key to CapitalForce after the generic handler.
        /// </summary>
        private void txtEntryRSTR_KeyPress(object sender, KeyPressEventArgs e)
        {
            ThisFormTxtEntryKeypressGeneric(sender, e);
            StringFunctions.CapitalForce(e);
        }

        private void txtEntryRSTS_KeyPress(object sender, KeyPressEventArgs e)
        {
            ThisFormTxtEntryKeypressGeneric(sender, e);
            StringFunctions.CapitalForce(e);
        }

        private void txtEntrySatName_KeyPress(object sender, KeyPressEventArgs e)
        {
            ThisFormTxtEntryKeypressGeneric(sender, e);
        }

        private void txtEntrySerialNoR_KeyPress(object sender, KeyPressEventArgs e)
        {
            ThisFormTxtEntryKeypressGeneric(sender, e);
        }

        private void txtEntrySPC_KeyPress(object sender, KeyPressEventArgs e)
        {
            ThisFormTxtEntryKeypressGeneric(sender, e);
        }

        /// <summary>
        /// The first three caret positions only go through CapitalForce. From index 3 onward the
        /// key is handed to InStringKeyPressLookup together with the CountryList unique-name and
        /// counter collections. That call names txtEntrySpcNum itself rather than the sender.
        /// </summary>
        private void txtEntrySpcNum_KeyPress(object sender, KeyPressEventArgs e)
        {
            ThisFormTxtEntryKeypressGeneric(sender, e);
            if (((TextBox)sender).SelectionStart < 3)                                                                      //force capitals for the first three entries
            {
                StringFunctions.CapitalForce(e);
                // Returning here means the country lookup never runs for a key typed at index 0, 1
                // or 2.
                return;
            }
            StringFunctions.InStringKeyPressLookup(e, this.txtEntrySpcNum, CountryList.countryNameUnique, CountryList.countryCounterUnique);
        }

        private void txtEntry1010_TextChanged(object sender, EventArgs e)
        {

        }

        private void txtEntry1010_KeyPress(object sender, KeyPressEventArgs e)
        {
            ThisFormTxtEntryKeypressGeneric(sender, e);
        }

        private void txtEntryState_TextChanged(object sender, EventArgs e)
        {

        }

        private void txtEntryState_KeyPress(object sender, KeyPressEventArgs e)
        {
            ThisFormTxtEntryKeypressGeneric(sender, e);
        }

        private void txtEntryTimeOff_KeyPress(object sender, KeyPressEventArgs e)
        {
            ThisFormTxtEntryKeypressGeneric(sender, e);
        }

        private void txtEntryCategory_KeyPress(object sender, KeyPressEventArgs e)
        {
            ThisFormTxtEntryKeypressGeneric(sender, e);
        }

        /// <summary>
        /// fileTimer stays disabled for the whole time the voice navigation dialog is open, because
        /// ShowDialog does not return until that dialog closes. Only then is the timer switched
        /// back on.
        /// </summary>
        private void voiceNavigationToolStripMenuItem_Click(object sender, EventArgs e)
        {
            fileTimer.Enabled = false;
            frmVoiceNavigation frmVoiceNavigation = new frmVoiceNavigation();
            frmVoiceNavigation.ShowDialog();
            fileTimer.Enabled = true;
        }

        /// <summary>
        /// Same pause pattern as voice navigation: fileTimer is off while the modal statistics
        /// dialog is shown.
        /// </summary>
        private void statisticsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            fileTimer.Enabled = false;
            frmStatistics frmStatistics = new frmStatistics();
            frmStatistics.ShowDialog();
            fileTimer.Enabled = true;
        }

        /// <summary>
        /// The frequency privileges window opens modelessly with Show, so this handler returns at
        /// once and leaves fileTimer running, unlike the modal handlers.
        /// </summary>
        private void frequencyPrivilegesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            frmFrequencyPrivileges frmFrequencyPrivileges = new frmFrequencyPrivileges();
            frmFrequencyPrivileges.Show();
        }

        private void txtEntryCountryWorked_TextChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// The country list and graph windows are also opened modelessly, and a new instance is
        /// created on every click.
        /// </summary>
        private void countryListToolStripMenuItem_Click(object sender, EventArgs e)
        {
            frmCountryList FormCountryList = new frmCountryList();
            FormCountryList.Show();
        }

        private void graphToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            frmGraph frmGraph = new frmGraph();
            frmGraph.Show();
        }

        private void mapToolStripMenuItem1_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// SoftwareRegisterIterationCounter goes up on every click and is reset only when
        /// Variables.userPasswordStatus ends up as "12.5". If the status differs from "12.5" when
        /// clicked, frmSplash opens straight away. If it already equals "12.5", the user must first
        /// confirm a warning. Example: three clicks that each leave the status different from
        /// "12.5" bring the counter to 3, and the third click shuts the program down.
        /// </summary>
        private void registerToolStripMenuItem_Click(object sender, EventArgs e)
        {
            fileTimer.Enabled = false;
            SoftwareRegisterIterationCounter++;
            if (Variables.userPasswordStatus != "12.5")
            {
                frmSplash newform = new frmSplash();
                newform.ShowDialog();
                UpdateTitleBar();
            }
            else
            {
                // Button2 is the default, so pressing Enter on this prompt answers No and leaves
                // the registration as it is.
                if (  MessageBox.Show("This software is already registered.  If you would like to update the software for a new callsign, please click Yes.  Otherwise, click No.\r\n\r\n" +
                                   "Proceeding will temporarily place this program in an unregistered status until you enter your new callsign and a new, valid password for the callsign you wish to register!\r\n\r\n" +
                                   "Please be sure you have already received a NEW password for the callsign you wish to register from us before continuing.  Otherwise, you will revert to the 30 contact limit.\r\n\r\n" +
                                   "Only click Yes if you are sure you wish to proceed!", "Software Already Registered!", MessageBoxButtons.YesNo, MessageBoxIcon.Information,MessageBoxDefaultButton.Button2) == DialogResult.Yes)
                {
                    frmSplash newform = new frmSplash();
                    newform.ShowDialog();
                UpdateTitleBar();
                }
            }
            // This test runs after any frmSplash dialog has closed, so it sees the status as that
            // dialog left it. The first two failing clicks give counter values 1 and 2 and do not
            // trigger it.
            if (SoftwareRegisterIterationCounter > 2 && Variables.userPasswordStatus != "12.5")
            {
                MessageBox.Show("There were too many invalid attempts.  Please restart this program to try again.", "Please Resart to Try Again", MessageBoxButtons.OK, MessageBoxIcon.Information);
                // The form's own close routine runs before the form is disposed and the
                // application is asked to exit.
                CloseForm1Routine();
                Dispose();
                System.Windows.Forms.Application.Exit();
            }
            // Reaching "12.5" by any path through this handler, including answering No while
            // already at "12.5", clears the attempt count.
            if (Variables.userPasswordStatus == "12.5")
            {
                SoftwareRegisterIterationCounter = 0;
            }
            fileTimer.Enabled = true;
        }

        private void menuStrip1_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {

        }

        /// <summary>
        /// CheckClass runs only when the class box holds text, so tabbing through an empty class
        /// field skips the check.
        /// </summary>
        private void txtEntryClass_Leave(object sender, EventArgs e)
        {
            if (txtEntryClass.TextLength > 0)
            {
                CheckClass();
            }
        }

        private void lvRecentContacts_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Toggles TrackOperatingTime, and the button text always names the action the next click
        /// will take. Stopping shows the date and time-on of the contact at the end of
        /// QSOList.QSOlist. That is the last one in list order, so it is the latest by time only if
        /// the list is kept in time order. Starting clears lblDialogue.
        /// </summary>
        private void btnOpTime_Click(object sender, EventArgs e)
        {
            if (TrackOperatingTime == true)
            {
                TrackOperatingTime = false;
                btnOpTime.Text = "Start tracking op time";
                //if any QSOs are logged, display the date and time of the last one
                if (QSOList.QSOlist.Count > 0)
                {
                    // Reading index Count - 1 is safe only because of the Count > 0 test above,
                    // and with an empty log lblDialogue keeps whatever it already showed.
                    lblDialogue.Text = "Last QSO Logged:\r\n" + QSOList.QSOlist[QSOList.QSOlist.Count - 1].fldDateStr + "\r\n" + QSOList.QSOlist[QSOList.QSOlist.Count - 1].fldTimeOnStr;
                }
            }
            else
            {
                TrackOperatingTime = true;
                btnOpTime.Text = "Stop tracking op time";
                lblDialogue.Text = "";      //clear the last entry start message since we are taking a new OpTime measurement
            }
            // In both branches focus returns to the call sign box, so the operator can keep typing
            // without clicking.
            txtEntryCall.Focus();


        }

        private void aboutToolStripMenuItem_Click(object sender, EventArgs e)
        {
            MiscellaneousFunctions.DisplayHelpAbout();
        }

        // The help topics; the Juliet chatbot's stand-in answers from them too.
        public const string OnlineHelpText = "If you are just getting started with FENVIDEX's ARRL International Digital Contest Log and you need additional help, you'll find the online help resources useful, but please don’t begin there!\r\n\r\n" +
                "First, please enter some test contacts, try some of the settings and see what happens.\r\n\r\n" +
                "After using FENVIDEX's ARRL International Digital Contest Log for just a few minutes, I hope that you will find the basic features very easy and intuitive.\r\n\r\n" +
                "The best way to learn is by experience.  Once you get the feel of the software, you'll likely find that you won't need any additional help at all!\r\n\r\n" +
                "To enter a contact, just type the data in the appropriate fields and press enter.\r\n\r\nYou can move from one field to the next by pressing space bar or tab.\r\n\r\nTo edit or delete a contact, just click on it and then click the appropriate command button that appears.\r\n\r\n"+
                "To clear all the fields at once, press Esc.\r\n\r\n"+
                "After the contest, to submit your entry, just click File > Write Cabrillo (Contest Submittal) from the menu options, complete the form that appears and e-mail the file that is created.\r\n\r\n"+
                "After experimenting, to clear your test data and start a new contest, click File > New.\r\n\r\n" +
                "If you would like to proceed to the online help page now for lots more details, please click Yes.";

        private void viewOnlineHelpToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Only a Yes answer opens the help page. Process.Start with an address hands it to the
            // shell, which opens it in the default browser.
            if (MessageBox.Show(OnlineHelpText, "Proceed To Online Help?  Much of what you need to know is right here!", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                Process.Start("http://www.fenvidex.example/help");
            }
        }
        /// <summary>
        /// Mode is judged per contact by the exact text "Countries Displayed". Any other button
        /// text means grid mode. Each contact goes into the list for its own fldBand, unlike
        /// UpdateMultiplierListsSingle, which uses the current band. A country needs at least one
        /// character and a grid more than three: FN42 is added, FN4 is skipped.
        /// </summary>
        private void UpdateMultiplierListsOnLoad()
        {
            //This routine is called immediately upon loading a file or after all the contacts have been deleted. It clears the
            //multiplier lists and rebuilds them from every contact in the log, then refreshes the listbox and count label for each band.
            MainWorker.DeductedPoints = 0;

            // Clearing before the loop means the lists hold only what the current QSOlist yields,
            // not leftovers from an earlier file or from deleted contacts.
            OtherMultiplierLists.ClearMultiplierLists();
            //Now look at every contact in the list and add it to the multiplier list for its band (countries or grids, depending on the display setting).
            for (int i = 0; i < QSOList.QSOlist.Count; i++)
            {
                if (btnCountriesGrids.Text == "Countries Displayed")
                {   //If we are displaying the multipliers in countries, check for valid dxcc
                    if (QSOList.QSOlist[i].fldCountryWorked.Length > 0)
                    {
                        OtherMultiplierLists.AddToList(QSOList.QSOlist[i].fldBand, QSOList.QSOlist[i].fldCountryWorked);
                    }
                }
                else
                {   //multipliers displayed in grids.  check for valid grids.
                    // Only the grid is null-checked. fldCountryWorked is read through .Length in
                    // country mode.
                    if ((QSOList.QSOlist[i].fldGridR != null) && (QSOList.QSOlist[i].fldGridR.Length > 3))
                    {
                        OtherMultiplierLists.AddToList(QSOList.QSOlist[i].fldBand, QSOList.QSOlist[i].fldGridR);
                    }
                }
            }
            // Listboxes are refreshed once, after every contact has been added, and only for these
            // seven band keys.
            OtherMultiplierLists.RefreshListboxForCurrentBand(this, this.lstCountryWorked160, "160");
            OtherMultiplierLists.RefreshListboxForCurrentBand(this, this.lstCountryWorked80, "80");
            OtherMultiplierLists.RefreshListboxForCurrentBand(this, this.lstCountryWorked40, "40");
            OtherMultiplierLists.RefreshListboxForCurrentBand(this, this.lstCountryWorked20, "20");
            OtherMultiplierLists.RefreshListboxForCurrentBand(this, this.lstCountryWorked15, "15");
            OtherMultiplierLists.RefreshListboxForCurrentBand(this, this.lstCountryWorked10, "10");
            OtherMultiplierLists.RefreshListboxForCurrentBand(this, this.lstCountryWorked6, "6");

            // Each label is built from its listbox's item count after the refresh. A 20 m list
            // with 12 entries reads "20 = 12".
            FormFunctions.SetTextToControl(this, lbl160, "160 = " + lstCountryWorked160.Items.Count.ToString(), 0, true);
            FormFunctions.SetTextToControl(this, lbl80, "80 = " + lstCountryWorked80.Items.Count.ToString(), 0, true);
            FormFunctions.SetTextToControl(this, lbl40, "40 = " + lstCountryWorked40.Items.Count.ToString(), 0, true);
            FormFunctions.SetTextToControl(this, lbl20, "20 = " + lstCountryWorked20.Items.Count.ToString(), 0, true);
            FormFunctions.SetTextToControl(this, lbl15, "15 = " + lstCountryWorked15.Items.Count.ToString(), 0, true);
            FormFunctions.SetTextToControl(this, lbl10, "10 = " + lstCountryWorked10.Items.Count.ToString(), 0, true);
            FormFunctions.SetTextToControl(this, lbl6, "6 = " + lstCountryWorked6.Items.Count.ToString(), 0, true);
        }
        /// <summary>
        /// Adds the multiplier from one newly logged contact to the list of the current band, not
        /// to the band stored on the contact. Country mode needs a country and grid mode a grid of
        /// more than three characters. A band outside the seven listed is ignored.
        /// </summary>
        private void UpdateMultiplierListsSingle(VariablesQSORecord qso)
        {
            // The ternary applies the same validity rules as the load routine, a non-empty country
            // or a grid longer than three characters, but tests only the field the current display
            // mode needs.
            if (btnCountriesGrids.Text == "Countries Displayed" ? qso.fldCountryWorked.Length > 0 : (qso.fldGridR != null && qso.fldGridR.Length > 3))
            {//the entry the display mode needs is there, so this is a valid multiplier
                // The seven band tests compare one string against different literals, so at most
                // one block runs for a given contact. It then updates that band's list and count
                // label.
                if (Variables.currentBand == "160")
                {                                  
                    if (btnCountriesGrids.Text == "Countries Displayed")
                    {   //if the band is valid AND if countries are displayed
                        // AddSingleToList is given the listbox as well, so the display is updated
                        // in the same call and no separate refresh step is needed here.
                        OtherMultiplierLists.AddSingleToList(Variables.currentBand, qso.fldCountryWorked, this, lstCountryWorked160);
                    }
                    else
                    {                                      
                        OtherMultiplierLists.AddSingleToList(Variables.currentBand, qso.fldGridR, this, lstCountryWorked160);      //the band is valid, so add to that list
                    }
                    FormFunctions.SetTextToControl(this, lbl160, "160 = " + lstCountryWorked160.Items.Count.ToString(), 0, true);
                }
                if (Variables.currentBand == "80")
                {
                    if (btnCountriesGrids.Text == "Countries Displayed")
                    {                                       
                        OtherMultiplierLists.AddSingleToList(Variables.currentBand, qso.fldCountryWorked, this, lstCountryWorked80);   
                    }
                    else
                    {                                        
                        OtherMultiplierLists.AddSingleToList(Variables.currentBand, qso.fldGridR, this, lstCountryWorked80);         
                    }
                    FormFunctions.SetTextToControl(this, lbl80, "80 = " + lstCountryWorked80.Items.Count.ToString(), 0, true); 
                }
                if (Variables.currentBand == "40")
                {   
                    if (btnCountriesGrids.Text == "Countries Displayed")
                    {                                        
                        OtherMultiplierLists.AddSingleToList(Variables.currentBand, qso.fldCountryWorked, this, lstCountryWorked40);  
                    }
                    else
                    { 
                        OtherMultiplierLists.AddSingleToList(Variables.currentBand, qso.fldGridR, this, lstCountryWorked40);          
                    }
                    FormFunctions.SetTextToControl(this, lbl40, "40 = " + lstCountryWorked40.Items.Count.ToString(), 0, true); 
                }
                if (Variables.currentBand == "20")
                {                                  
                    if (btnCountriesGrids.Text == "Countries Displayed")
                    {    
                        OtherMultiplierLists.AddSingleToList(Variables.currentBand, qso.fldCountryWorked, this, lstCountryWorked20);
                    }
                    else
                    { 
                        OtherMultiplierLists.AddSingleToList(Variables.currentBand, qso.fldGridR, this, lstCountryWorked20);        
                    }
                    FormFunctions.SetTextToControl(this, lbl20, "20 = " + lstCountryWorked20.Items.Count.ToString(), 0, true); 
                }
                if (Variables.currentBand == "15")
                {   
                    if (btnCountriesGrids.Text == "Countries Displayed")
                    {                                       
                        OtherMultiplierLists.AddSingleToList(Variables.currentBand, qso.fldCountryWorked, this, lstCountryWorked15);   
                    }
                    else
                    {
                        OtherMultiplierLists.AddSingleToList(Variables.currentBand, qso.fldGridR, this, lstCountryWorked15);        
                    }

                    FormFunctions.SetTextToControl(this, lbl15, "15 = " + lstCountryWorked15.Items.Count.ToString(), 0, true);
                }
                if (Variables.currentBand == "10")
                {                                  
                    if (btnCountriesGrids.Text == "Countries Displayed")
                    {                                         
                        OtherMultiplierLists.AddSingleToList(Variables.currentBand, qso.fldCountryWorked, this, lstCountryWorked10); 
                    }
                    else
                    {
                        OtherMultiplierLists.AddSingleToList(Variables.currentBand, qso.fldGridR, this, lstCountryWorked10);           
                    }
                    FormFunctions.SetTextToControl(this, lbl10, "10 = " + lstCountryWorked10.Items.Count.ToString(), 0, true);
                }
                if (Variables.currentBand == "6")
                {                                   
                    if (btnCountriesGrids.Text == "Countries Displayed")
                    {                                          
                        OtherMultiplierLists.AddSingleToList(Variables.currentBand, qso.fldCountryWorked, this, lstCountryWorked6);   
                    }
                    else
                    {                                         
                        OtherMultiplierLists.AddSingleToList(Variables.currentBand, qso.fldGridR, this, lstCountryWorked6);           
                    }
                    FormFunctions.SetTextToControl(this, lbl6, "6 = " + lstCountryWorked6.Items.Count.ToString(), 0, true);
                }
            }

        }

        /// <summary>
        /// temp is seeded with the current CW default and passed by ref to InputBox.Display.
        /// fileTimer is paused around the prompt, and a beep plays before it opens.
        /// </summary>
        private void cWToolStripMenuItem_Click(object sender, EventArgs e)
        {
            fileTimer.Enabled = false;
            String temp = Variables.RSTDefaultCW;
            SystemSounds.Beep.Play();
            InputBox.Display("CW RST Default?", "Please enter the RST default you would like to use for CW.", ref temp);   
            // An empty reply leaves Variables.RSTDefaultCW unchanged, so clearing the prompt can
            // never store an empty default. The phone and digital handlers below apply the same
            // rule.
            if (temp.Length > 0)
            {
                Variables.RSTDefaultCW = temp;
            }
            fileTimer.Enabled = true;
        }

        private void phoneToolStripMenuItem_Click(object sender, EventArgs e)
        {
            fileTimer.Enabled = false;
            String temp = Variables.RSTDefaultPH;
            SystemSounds.Beep.Play();
            InputBox.Display("Phone RS Default?", "Please enter the RS default you would like to use for Phone.", ref temp);   
            if (temp.Length > 0)
            {
                Variables.RSTDefaultPH = temp;
            }
            fileTimer.Enabled = true;
        }

        private void digitalToolStripMenuItem_Click(object sender, EventArgs e)
        {
            fileTimer.Enabled = false;
            String temp = Variables.RSTDefaultDIG;
            SystemSounds.Beep.Play();
            InputBox.Display("Digital RST Default?", "Please enter the RST default you would like to use for Digital.", ref temp);   
            if (temp.Length > 0)
            {
                Variables.RSTDefaultDIG = temp;
            }
            fileTimer.Enabled = true;
        }

        /// <summary>
        /// SecondFieldEntry runs first, before any skip decision, so it runs every time the
        /// received RST box gains focus.
        /// </summary>
        private void txtEntryRSTR_Enter(object sender, EventArgs e)
        {
            MainWorker.SecondFieldEntry(this, txtEntryCall, lblDialogue, lblPossibleDuplicates, lblSmallDialogue);

            // The boolean | and & operators evaluate both sides, which is harmless here. The field
            // is skipped with a tab when RST recording is off, or when it already holds text and
            // leaping is on.
            if (Variables.RecordRST == false | ((txtEntryRSTR.Text.Length > 0) & Variables.LeapOverRSTFields))
            {
                System.Windows.Forms.SendKeys.Send("{tab}");
            }
            else
            {
                if (txtEntryRSTR.Text.Length == 0)
                {
                    // The mode category comes from RigInterface.PH_CWorDig. A category other than
                    // CW, PH or DIG leaves the field empty. Example: in CW with both boxes empty,
                    // the received box gets Variables.RSTDefaultCW.
                    if (RigInterface.PH_CWorDig(Variables.currentMode) == "CW")
                    {
                        txtEntryRSTR.Text = Variables.RSTDefaultCW;
                    }
                    if (RigInterface.PH_CWorDig(Variables.currentMode) == "PH")
                    {
                        txtEntryRSTR.Text = Variables.RSTDefaultPH;
                    }
                    if (RigInterface.PH_CWorDig(Variables.currentMode) == "DIG")
                    {
                        txtEntryRSTR.Text = Variables.RSTDefaultDIG;
                    }

                    // A tab is sent only after a default was filled in here and leaping is
                    // enabled. With leaping off the operator stays in the field with the default
                    // ready to edit.
                    if (Variables.LeapOverRSTFields)
                    {
                        System.Windows.Forms.SendKeys.Send("{tab}");
                    }
                }
                // The sent RST box is prefilled here too, whether or not leaping is on. Entering
                // the received field therefore gives both reports their defaults in one step.
                if (txtEntryRSTS.TextLength == 0)
                {
                    if (RigInterface.PH_CWorDig(Variables.currentMode) == "CW")
                    {
                        txtEntryRSTS.Text = Variables.RSTDefaultCW;
                    }
                    if (RigInterface.PH_CWorDig(Variables.currentMode) == "PH")
                    {
                        txtEntryRSTS.Text = Variables.RSTDefaultPH;
                    }
                    if (RigInterface.PH_CWorDig(Variables.currentMode) == "DIG")
                    {
                        txtEntryRSTS.Text = Variables.RSTDefaultDIG;
                    }
                }
            }

        }

        /// <summary>
        /// Mirrors the received-field handler for the sent RST box. It does not call
        /// SecondFieldEntry or touch the received box.
        /// </summary>
        private void txtEntryRSTS_Enter(object sender, EventArgs e)
        {
            //if "Record RST" is disabled then always leap over the RSTS entry
            //if the RST entry is filled in, don't apply defaults and bypass this field if that option is set
            //otherwise, apply any needed defaults

            if (Variables.RecordRST == false | ((txtEntryRSTS.Text.Length > 0) & Variables.LeapOverRSTFields))
            {
                System.Windows.Forms.SendKeys.Send("{tab}");
            }
            else
            {
                if (txtEntryRSTS.Text.Length == 0)
                {
                    if (RigInterface.PH_CWorDig(Variables.currentMode) == "CW")
                    {
                        txtEntryRSTS.Text = Variables.RSTDefaultCW;
                    }
                    if (RigInterface.PH_CWorDig(Variables.currentMode) == "PH")
                    {
                        txtEntryRSTS.Text = Variables.RSTDefaultPH;
                    }
                    if (RigInterface.PH_CWorDig(Variables.currentMode) == "DIG")
                    {
                        txtEntryRSTS.Text = Variables.RSTDefaultDIG;
                    }
                    if (Variables.LeapOverRSTFields)
                    {
                        System.Windows.Forms.SendKeys.Send("{tab}");
                    }
                }
            }
           
        }

        private void leapOverRSTFieldToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The menu check mark and Variables.LeapOverRSTFields are always set together, so the
            // check mark reflects the setting the RST Enter handlers read.
            if (Variables.LeapOverRSTFields == true)
            {
                leapOverRSTFieldToolStripMenuItem.Checked = false;
                Variables.LeapOverRSTFields = false;
            }
            else
            {
                leapOverRSTFieldToolStripMenuItem.Checked = true;
                Variables.LeapOverRSTFields = true;
            }
        }

        /// <summary>
        /// Turning RST recording off also turns leaping off and disables its menu item. Turning
        /// recording back on re-enables that item but leaves leaping off, so the operator must
        /// check it again.
        /// </summary>
        private void recordRSTToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (Variables.RecordRST == true)
            {
                Variables.RecordRST = false;
                recordRSTToolStripMenuItem.Checked = false;
                leapOverRSTFieldToolStripMenuItem.Checked = false;
                Variables.LeapOverRSTFields = false;
                leapOverRSTFieldToolStripMenuItem.Enabled = false;
            }
            else
            {
                Variables.RecordRST = true;
                recordRSTToolStripMenuItem.Checked = true;
                leapOverRSTFieldToolStripMenuItem.Enabled = true;
                
            }

        }

        private void lstCountryWorked_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

        private void txtEntrySpcNum_TextChanged(object sender, EventArgs e)
        {

        }
        /// <summary>
        /// Decides whether lblNew is shown for the grid being entered. The label is hidden first
        /// and shown only when at least two grid characters exist and the current band's list has
        /// no entry starting with them. ListBox.FindString matches an item prefix and ignores case,
        /// so FN42 on a band whose list holds FN31 finds a match and New stays hidden.
        /// </summary>
        private void CheckForNewLabelDisplay()
        {
            FormFunctions.SetControlVisibility(this, lblNew, false);   //start by default assumption that "New" will not be visible
            // -1 is the value ListBox.FindString returns when no item matches.
            int tempInt = -1;  //if the search string fails to find an entry, it will return -1 so we need to be able to catch that
            bool tempBool = false;

            //First verify enough of the grid is entered to search the lists
            if (FormFunctions.ReadControlTextLength(this, txtEntryGrid) > 1)
            {
                // tempBool records that the grid was long enough to search. A one-character or
                // empty grid therefore never shows New.
                tempBool = true;
                //Search the current band's list for the first two characters of the grid.
                //Finding the string match will return either -1 if not found or the index of the match (0 is the top item in the list)
                //if a match is found then NEW will not be displayed
                //if the value is -1 AND the grid text is valid, then NEW will be displayed
                if (Variables.currentBand == "160")
                {
                    // Only the first two characters, the grid field, are searched, so any worked
                    // grid in the same field counts as already worked.
                    tempInt = lstCountryWorked160.FindString(txtEntryGrid.Text.Substring(0, 2));
                }
                if (Variables.currentBand == "80")
                {
                    tempInt = lstCountryWorked80.FindString(txtEntryGrid.Text.Substring(0, 2));
                }
                if (Variables.currentBand == "40")
                {
                    tempInt = lstCountryWorked40.FindString(txtEntryGrid.Text.Substring(0, 2));
                }
                if (Variables.currentBand == "20")
                {
                    tempInt = lstCountryWorked20.FindString(txtEntryGrid.Text.Substring(0, 2));
                }
                if (Variables.currentBand == "15")
                {
                    tempInt = lstCountryWorked15.FindString(txtEntryGrid.Text.Substring(0, 2));
                }
                if (Variables.currentBand == "10")
                {
                    tempInt = lstCountryWorked10.FindString(txtEntryGrid.Text.Substring(0, 2));
                }
                if (Variables.currentBand == "6")
                {
                    tempInt = lstCountryWorked6.FindString(txtEntryGrid.Text.Substring(0, 2));
                }
            }

            // A non-negative index means some item on this band starts with the same two
            // characters.
            if (tempInt > -1)
            {
                return;  //don't display NEW since this is not a new grid
            }
            // If Variables.currentBand is none of the seven bands, tempInt stays -1 while tempBool
            // is true, so New is shown.
            if (tempBool)
            {
                FormFunctions.SetControlVisibility(this, lblNew, true);  //only display NEW if the grid is not found in the current band's list
            }

        }

        private void btnClear_Click(object sender, EventArgs e)
        {
            // The Clear button and EscReset share one reset path.
            EscReset();

        }

        /// <summary>
        /// Polls the keyer while CW repeat is on. The interval is forced to 50 ms, so the first
        /// tick may arrive at whatever interval the timer started with. A zero Winkey.WKStatus
        /// stops this timer and starts LooptimerDelay. Any exception in the tick is caught and
        /// discarded, leaving both timers as they were at that point.
        /// </summary>
        private void tmrWinkeyStatus_Tick(object sender, EventArgs e)
        {
            try
	        {	        
            if (tmrWinkeyStatus.Interval != 50)
            {
                tmrWinkeyStatus.Interval = 50;
            }
            // Turning CW.RepeatOn off stops the polling at the next tick without starting the
            // delay timer.
            if (CW.RepeatOn == false)
            {
                tmrWinkeyStatus.Enabled = false;
                return;
            }
            if (Winkey.WKStatus == 0)
            {
                tmrWinkeyStatus.Enabled = false;
                // CW.RepeatDelay is in seconds and the timer interval in milliseconds. A delay of
                // 2.5 gives 2500.
                LooptimerDelay.Interval = Convert.ToInt32(CW.RepeatDelay * 1000);
                LooptimerDelay.Enabled = true;
            }
	        }
	        catch
	        {		
	        }
            
        }

        private void lstCountryWorked160_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

        private void txtEntryNameR_TextChanged(object sender, EventArgs e)
        {

        }

        private void lblBand_Click(object sender, EventArgs e)
        {

        }
        /// <summary>
        /// All seven band headers are reset to lblRecentContacts' colour before one is turned
        /// crimson. This way the previous band loses its highlight, and a band outside the seven
        /// leaves every header plain.
        /// </summary>
        private void ColorDXLabelHeadersForCurrentBand()
        {
            /*If the current band is valid, then turn the band heading background red.
             * Also, be sure to turn all the other heading band colors back to default!
            */
            lbl160.BackColor = lblRecentContacts.BackColor;
            lbl80.BackColor = lblRecentContacts.BackColor;
            lbl40.BackColor = lblRecentContacts.BackColor;
            lbl20.BackColor = lblRecentContacts.BackColor;
            lbl15.BackColor = lblRecentContacts.BackColor;
            lbl10.BackColor = lblRecentContacts.BackColor;
            lbl6.BackColor = lblRecentContacts.BackColor;

            if (Variables.currentBand == "160")
            {
                lbl160.BackColor = System.Drawing.Color.Crimson;
            }
            if (Variables.currentBand == "80")
            {
                lbl80.BackColor = System.Drawing.Color.Crimson;
            }
            if (Variables.currentBand == "40")
            {
                lbl40.BackColor = System.Drawing.Color.Crimson;
            }
            if (Variables.currentBand == "20")
            {
                lbl20.BackColor = System.Drawing.Color.Crimson;
            }
            if (Variables.currentBand == "15")
            {
                lbl15.BackColor = System.Drawing.Color.Crimson;
            }
            if (Variables.currentBand == "10")
            {
                lbl10.BackColor = System.Drawing.Color.Crimson;
            }
            if (Variables.currentBand == "6")
            {
                lbl6.BackColor = System.Drawing.Color.Crimson;
            }
        }

        /// <summary>
        /// Variables.currentBand is set before mnuBandChangeActions runs. The matching menu item is
        /// then set through SetMenuItemSafe, and focus goes back to the call box. The 80, 40 and 20
        /// label handlers follow the same order.
        /// </summary>
        private void lbl160_Click(object sender, EventArgs e)
        {
            Variables.currentBand = "160";
            mnuBandChangeActions();
            FormFunctions.SetMenuItemSafe(this, mnuBand160, true);
            txtEntryCall.Focus();
        }

        private void lbl80_Click(object sender, EventArgs e)
        {
            Variables.currentBand = "80";
            mnuBandChangeActions();
            FormFunctions.SetMenuItemSafe(this, mnuBand80, true);
            txtEntryCall.Focus();
        }

        private void lbl40_Click(object sender, EventArgs e)
        {
            Variables.currentBand = "40";
            mnuBandChangeActions();
            FormFunctions.SetMenuItemSafe(this, mnuBand40, true);
            txtEntryCall.Focus();
        }

        private void lbl20_Click(object sender, EventArgs e)
        {
            Variables.currentBand = "20";
            mnuBandChangeActions();
            FormFunctions.SetMenuItemSafe(this, mnuBand20, true);
            txtEntryCall.Focus();
        }

    }
}
