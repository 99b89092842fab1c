/*
 * xUnit tests that drive the main form through a TestForm helper, which is given handler and
 * control names. They check band selection, the per-band worked lists, the New marker, grid-based
 * bearing, distance and points, and two bearing helpers.
 */
using System.Drawing;
using System.Windows.Forms;
using Xunit;

namespace ZalleDor.Tests
{
    public class BandTests
    {
        [Fact]
        public void BandHeaderClickMakesTheBandCurrent()
        {
            TestForm t = new TestForm();
            // Clicking the 40 header makes 40 current, checks only its menu item and colours only
            // its label crimson.
            t.Call("lbl40_Click", null, System.EventArgs.Empty);
            Assert.Equal("40", Variables.currentBand);
            Assert.True(t.Get<ToolStripMenuItem>("mnuBand40").Checked);
            Assert.False(t.Get<ToolStripMenuItem>("mnuBand20").Checked);
            Assert.Equal(Color.Crimson, t.Get<Label>("lbl40").BackColor);
            Assert.NotEqual(Color.Crimson, t.Get<Label>("lbl20").BackColor);
        }

        [Fact]
        public void LoggedGridGoesToTheBandListAndTheSwitchRebuilds()
        {
            TestForm t = new TestForm();
            t.Log("ZZ9ZZ", "FN31");
            // The label shows the count for the current band, 20, after one logged grid.
            Assert.Equal("20 = 1", t.Get<Label>("lbl20").Text);
            Assert.Equal("FN31", t.Get<ListBox>("lstCountryWorked20").Items[0]);
            t.Log("K1ABC", "FN42");
            // After the switch, the list is rebuilt from both logged contacts and holds one entry,
            // United States, while the count stays at 1.
            t.Call("btnCountriesGrids_Click", null, System.EventArgs.Empty);
            Assert.Equal("20 = 1", t.Get<Label>("lbl20").Text);
            Assert.Equal("United States", t.Get<ListBox>("lstCountryWorked20").Items[0]);
        }

        [Fact]
        public void NewShowsForAnUnworkedGridField()
        {
            TestForm t = new TestForm();
            // The form must be shown, because a control's Visible reads false while its form is
            // hidden, whatever the code sets.
            t.Form.Show();
            Label lblNew = t.Get<Label>("lblNew");
            t.Type("txtEntryGrid", "txtEntryGrid_KeyPress", "JO");
            Assert.True(lblNew.Visible);
            t.Log("G4ABC", "01");
            // The same JO entry that showed New before the contact was logged no longer shows it
            // afterwards.
            t.Type("txtEntryGrid", "txtEntryGrid_KeyPress", "JO");
            Assert.False(lblNew.Visible);
            t.Form.Close();
        }

        [Fact]
        public void GridGivesBearingDistanceAndPoints()
        {
            TestForm t = new TestForm();
            t.Type("txtEntryCall", "ThisFormTxtEntryKeypressGeneric", "K1ABC");
            t.Type("txtEntryGrid", "txtEntryGrid_KeyPress", "FN31");
            double km = double.Parse(t.Get<Label>("lblFormKilometers").Text.Replace("Kilometers: ", ""));
            double bearing = double.Parse(t.Get<Label>("lblFormBearing").Text.Replace("Bearing: ", ""));
            // The distance and bearing are checked as ranges rather than exact values, so small
            // rounding changes in the calculation still pass.
            Assert.InRange(km, 150, 250);
            Assert.InRange(bearing, 220, 250);
            Assert.Equal("Points: 2", t.Get<Label>("lblFormPoints").Text);
            Assert.Equal("2", t.Get<TextBox>("txtEntryPoints").Text);
        }

        [Fact]
        public void CompassLettersAtTheBoundaries()
        {
            // With sixteen 22.5° sectors, N spans from 348.75 (360 − 11.25) up to 11.25. So 348.7
            // is still NNW, 11.25 is already NNE, and 360 wraps to N.
            Assert.Equal("N", MiscellaneousFunctions.ConvertBearingToLetters(348.75));
            Assert.Equal("NNW", MiscellaneousFunctions.ConvertBearingToLetters(348.7));
            Assert.Equal("NNE", MiscellaneousFunctions.ConvertBearingToLetters(11.25));
            Assert.Equal("N", MiscellaneousFunctions.ConvertBearingToLetters(360));
        }

        [Fact]
        public void BearingClickFlipsToTheLongPath()
        {
            Label label = new Label { Text = "Bearing: 270" };
            // The long path adds 180° modulo 360, so 270 becomes 90. A compass-letter bearing
            // flips to the opposite point, so NE becomes SW.
            MainWorker.LabelBearingLongPath(label);
            Assert.Equal("Bearing: 90", label.Text);
            label.Text = "Bearing: NE";
            MainWorker.LabelBearingLongPath(label);
            Assert.Equal("Bearing: SW", label.Text);
        }
    }
}
