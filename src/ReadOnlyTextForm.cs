using System.Drawing;
using System.Windows.Forms;

namespace ZalleDor
{
    // A window that shows a fixed text; the help and information windows derive from it.
    public class ReadOnlyTextForm : Form
    {
        public ReadOnlyTextForm(string title, string text)
        {
            Text = title;
            ClientSize = new Size(560, 380);
            StartPosition = FormStartPosition.CenterParent;
            Controls.Add(new TextBox { Text = text.Replace("\n", "\r\n"), Multiline = true, ReadOnly = true, ScrollBars = ScrollBars.Both, WordWrap = false, Dock = DockStyle.Fill, Font = new Font(FontFamily.GenericMonospace, 9) });
        }
    }
}
