/*
 * Shows a modal dialog that asks for one line of text and passes the answer back through a ref
 * string.
 */
using System.Windows.Forms;

namespace ZalleDor
{
    public static class InputBox
    {
        // OK hands back the text; Cancel hands back "" so the caller keeps its default.
        public static void Display(string title, string prompt, ref string value)
        {
            Form form = new Form { Text = title, ClientSize = new System.Drawing.Size(380, 130), FormBorderStyle = FormBorderStyle.FixedDialog, StartPosition = FormStartPosition.CenterParent, MinimizeBox = false, MaximizeBox = false };
            Label label = new Label { Text = prompt, Left = 10, Top = 10, Width = 360, Height = 40 };
            TextBox box = new TextBox { Text = value, Left = 10, Top = 55, Width = 360 };
            Button ok = new Button { Text = "OK", DialogResult = DialogResult.OK, Left = 210, Top = 90 };
            Button cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Left = 295, Top = 90 };
            form.Controls.AddRange(new Control[] { label, box, ok, cancel });
            form.AcceptButton = ok;
            form.CancelButton = cancel;
            // ShowDialog blocks until a button closes the form; through AcceptButton and
            // CancelButton, Enter presses OK and Escape presses Cancel.
            value = form.ShowDialog() == DialogResult.OK ? box.Text : "";
            // A form shown with ShowDialog is not disposed when it closes, so it is disposed here
            // after its text has been read.
            form.Dispose();
        }
    }
}
