/*
 * Shows the API link's on/off state, address and port from the static N3FJPAPIClient settings. It
 * writes all three back when the window closes, whether by OK or by any other way, so the dialog
 * has no cancel path.
 */
using System.Drawing;
using System.Windows.Forms;

namespace ZalleDor
{
    // The API link's settings.
    public class frmN3FJPTCP : Form
    {
        public frmN3FJPTCP()
        {
            Text = "Application Program Interface (API)";
            ClientSize = new Size(300, 120);
            StartPosition = FormStartPosition.CenterParent;
            CheckBox enabled = new CheckBox { Text = "API link on", Checked = N3FJPAPIClient.APIEnabled, Location = new Point(10, 10) };
            TextBox address = new TextBox { Text = N3FJPAPIClient.APIAddress, Location = new Point(70, 40), Width = 150 };
            // Maximum is set before Value because initializer assignments run in order. With the
            // default Maximum of 100, a saved port such as 1100 would make the Value assignment
            // throw.
            NumericUpDown port = new NumericUpDown { Maximum = 65535, Value = N3FJPAPIClient.APIPort, Location = new Point(70, 70), Width = 80 };
            Button ok = new Button { Text = "OK", DialogResult = DialogResult.OK, Location = new Point(210, 85) };
            Controls.AddRange(new Control[] { enabled, new Label { Text = "Address:", Location = new Point(10, 43), Width = 60 }, address,
                new Label { Text = "Port:", Location = new Point(10, 73), Width = 60 }, port, ok });
            AcceptButton = ok;
            // The address is trimmed on the way back, so a typed " localhost " is stored as
            // "localhost".
            FormClosed += (sender, e) =>
            {
                N3FJPAPIClient.APIEnabled = enabled.Checked;
                N3FJPAPIClient.APIAddress = address.Text.Trim();
                N3FJPAPIClient.APIPort = (int)port.Value;
            };
        }
    }
}
