/*
 * Tests of contact entry on the main form. They cover logging a call with a grid, refusing an
 * empty call, the 30-contact limit while unregistered, per-band dupes, RST defaults with
 * leap-over, shaping of grid keys, and mode categories.
 */
using System.Windows.Forms;
using Xunit;

namespace ZalleDor.Tests
{
    public class EntryTests
    {
        [Fact]
        public void CallSpaceGridEnterLogsTheContact()
        {
            TestForm t = new TestForm();
            // One logged contact must give one record with its grid and country, the call at the
            // top of the recent list, an empty call box and a rate of 1 per hour.
            t.Log("K1ABC", "FN42");
            Assert.Single(QSOList.QSOlist);
            Assert.Equal("FN42", QSOList.QSOlist[0].fldGridR);
            Assert.Equal("United States", QSOList.QSOlist[0].fldCountryWorked);
            Assert.Equal("K1ABC", t.Get<ListView>("lvRecentContacts").Items[0].Text);
            Assert.Equal("", t.Get<TextBox>("txtEntryCall").Text);
            Assert.Equal("QSOs/hr: 1", t.Get<Label>("lblQSOsHr").Text);
        }

        [Fact]
        public void EnterWithEmptyCallLogsNothing()
        {
            TestForm t = new TestForm();
            // A carriage return is typed as Enter with nothing in the call box.
            t.Type("txtEntryCall", "ThisFormTxtEntryKeypressGeneric", "\r");
            Assert.Empty(QSOList.QSOlist);
            Assert.Contains("call sign", t.Get<Label>("lblDialogue").Text);
        }

        [Fact]
        public void ThirtyFirstContactIsRefusedWhileUnregistered()
        {
            TestForm t = new TestForm();
            // Thirty records are added to the log directly, without the form, to reach the limit.
            // The 31st, logged through the form, must be refused and the count stays at 30.
            for (int i = 0; i < 30; i++)
            {
                QSOList.QSOlist.Add(new VariablesQSORecord { fldCall = "W" + i });
            }
            t.Log("K1ABC", "FN42");
            Assert.Equal(30, QSOList.QSOlist.Count);
            Assert.Contains("30 contacts", t.Get<Label>("lblDialogue").Text);
        }

        [Fact]
        public void SecondContactOnTheBandIsADupe()
        {
            TestForm t = new TestForm();
            t.Log("K1ABC", "FN42");
            t.Type("txtEntryCall", "ThisFormTxtEntryKeypressGeneric", "K1ABC");
            // Entering the received-RST box is what runs the dupe check against the earlier K1ABC
            // on this band.
            t.Call("txtEntryRSTR_Enter", t.Get<TextBox>("txtEntryRSTR"), System.EventArgs.Empty);
            Assert.StartsWith("Dupe!", t.Get<Label>("lblDialogue").Text);
            Assert.Equal("K1ABC", t.Get<Label>("lblPossibleDuplicates").Text);
        }

        [Fact]
        public void EnteringRSTRFillsTheModeDefaultsAndLeapOverSkipsAFilledBox()
        {
            TestForm t = new TestForm();
            TextBox rstr = t.Get<TextBox>("txtEntryRSTR"), rsts = t.Get<TextBox>("txtEntryRSTS");
            t.Get<TextBox>("txtEntryMode").Text = "SSB";
            // For SSB, entering the received box fills both RST boxes with 59.
            t.Call("txtEntryRSTR_Enter", rstr, System.EventArgs.Empty);
            Assert.Equal("59", rstr.Text);
            Assert.Equal("59", rsts.Text);
            rsts.Clear();
            Variables.LeapOverRSTFields = true;
            // With leap-over on and the received box already holding 59, entering it again leaves
            // the cleared sent box empty.
            t.Call("txtEntryRSTR_Enter", rstr, System.EventArgs.Empty);
            Assert.Equal("", rsts.Text);
        }

        [Fact]
        public void GridBoxShapesTheKeys()
        {
            TestForm t = new TestForm();
            // The first four grid characters come out upper case and the subsquare pair lower
            // case, so "fn42HX" becomes "FN42hx".
            t.Type("txtEntryGrid", "txtEntryGrid_KeyPress", "fn42HX");
            Assert.Equal("FN42hx", t.Get<TextBox>("txtEntryGrid").Text);
        }

        [Fact]
        public void ModeCategories()
        {
            // Case does not matter, and a mode outside CW, phone and digital, such as SSTV, gives
            // an empty category.
            Assert.Equal("CW", RigInterface.PH_CWorDig("cw"));
            Assert.Equal("PH", RigInterface.PH_CWorDig("usb"));
            Assert.Equal("DIG", RigInterface.PH_CWorDig("RTTY"));
            Assert.Equal("", RigInterface.PH_CWorDig("SSTV"));
        }
    }
}
