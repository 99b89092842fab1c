using System;
using System.Windows.Forms;

namespace ZalleDor
{
    // Each method does its work on the form's UI thread, so a network thread may call it.
    public static class FormFunctions
    {
        public static void OnUiThread(Control form, Action action)
        {
            if (form.InvokeRequired)
            {
                form.Invoke(action);
            }
            else
            {
                action();
            }
        }

        public static void SetControlVisibility(Form form, Control control, bool visible)
        {
            OnUiThread(form, () => control.Visible = visible);
        }

        public static int ReadControlTextLength(Form form, Control control)
        {
            int length = 0;
            OnUiThread(form, () => length = control.Text.Length);
            return length;
        }

        public static void SetMenuItemSafe(Form form, ToolStripMenuItem menuItem, bool isChecked)
        {
            OnUiThread(form, () => menuItem.Checked = isChecked);
        }

        // maxLength: keep only that many characters of text (0 keeps all); replace: false appends.
        public static void SetTextToControl(Form form, Control control, string text, int maxLength, bool replace)
        {
            if (maxLength > 0 && text.Length > maxLength)
            {
                text = text.Substring(0, maxLength);
            }
            OnUiThread(form, () => control.Text = replace ? text : control.Text + text);
        }
    }
}
