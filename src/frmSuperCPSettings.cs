/*
 * Super Check Partial settings. The two check boxes write SuperCheckPartial.SCPEnabled and
 * showResultsOnSeperateForm at once on every change, with no OK or Cancel. Building the form
 * reloads the call list and reports the result.
 */
using System.Drawing;
using System.Windows.Forms;

namespace ZalleDor
{
    public class frmSuperCPSettings : Form
    {
        public frmSuperCPSettings()
        {
            Text = "Super Check Partial";
            ClientSize = new Size(340, 110);
            StartPosition = FormStartPosition.CenterParent;
            CheckBox enabled = new CheckBox { Text = "Super Check Partial on", Checked = SuperCheckPartial.SCPEnabled, Location = new Point(10, 10), Width = 300 };
            enabled.CheckedChanged += (sender, e) => SuperCheckPartial.SCPEnabled = enabled.Checked;
            CheckBox separate = new CheckBox { Text = "Show the results in a separate window", Checked = SuperCheckPartial.showResultsOnSeperateForm, Location = new Point(10, 35), Width = 300 };
            separate.CheckedChanged += (sender, e) => SuperCheckPartial.showResultsOnSeperateForm = separate.Checked;
            // LoadCalls runs each time this dialog is built. Any negative count is shown as
            // MASTER.SCP missing from the settings folder, and zero or more as a count of calls
            // read.
            int count = SuperCheckPartial.LoadCalls();
            Label state = new Label { Text = count < 0 ? "MASTER.SCP is missing from " + MainWorker.userPathSettings : count + " calls read from MASTER.SCP.", Location = new Point(10, 65), Size = new Size(320, 40) };
            Controls.AddRange(new Control[] { enabled, separate, state });
        }
    }
}
