/*
 * A small dialog for the history file's path and on/off switch, plus HistoryLine for looking up a
 * call. Edits go straight into Variables as they happen, with no OK step.
 */
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace ZalleDor
{
    // The history file: call, name, grid ... a line, comma-separated.
    public class frmHistoryFile : Form
    {
        // The history line of the call, or "" when the file is off, missing or lacks the call.
        public static string HistoryLine(string call)
        {
            if (!Variables.UseHistoryFile || !ApplicationPath.FileExists(Variables.HistoryFilePath))
            {
                return "";
            }
            // The file is read on every call. Only the file's side is trimmed and upper-cased, so
            // "k1abc , Bob" matches only when call is "K1ABC". Blank lines still yield one field,
            // so [0] exists.
            return FileFunctions.ReadAsciiFile(Variables.HistoryFilePath, true).FirstOrDefault(l => StringFunctions.ParseCommaDelimitedData(l)[0].Trim().ToUpper() == call) ?? "";
        }

        public frmHistoryFile()
        {
            Text = "History File";
            ClientSize = new Size(420, 90);
            StartPosition = FormStartPosition.CenterParent;
            TextBox path = new TextBox { Text = Variables.HistoryFilePath, Location = new Point(10, 10), Width = 310 };
            path.TextChanged += (sender, e) => Variables.HistoryFilePath = path.Text;
            Button browse = new Button { Text = "Browse...", Location = new Point(330, 8) };
            browse.Click += (sender, e) =>
            {
                OpenFileDialog dialog = new OpenFileDialog { Filter = "History files (*.txt;*.csv)|*.txt;*.csv|All files|*.*" };
                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    path.Text = dialog.FileName;
                }
            };
            CheckBox use = new CheckBox { Text = "Use the history file", Checked = Variables.UseHistoryFile, Location = new Point(10, 45), Width = 200 };
            use.CheckedChanged += (sender, e) => Variables.UseHistoryFile = use.Checked;
            Controls.AddRange(new Control[] { path, browse, use });
        }
    }
}
