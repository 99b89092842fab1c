/*
 * Holds two colour themes as five colour values written into the Variables settings, and each
 * reset overwrites all five at once. VerifyResetMessage asks the user first; on No, it writes a
 * note into the given label and returns false.
 */
using System.Drawing;
using System.Windows.Forms;

namespace ZalleDor
{
    // The light and dark colour themes, kept in Variables' colour settings.
    public static class DarkMode
    {
        public static bool VerifyResetMessage(Label label)
        {
            if (MessageBox.Show("Reset all colors to this theme?", "Reset Colors", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                return true;
            }
            label.Text = "Colors not changed";
            return false;
        }

        /// <summary>
        /// The five arguments go, in order, to form back, text box back, text box fore, label fore
        /// and list back.
        /// </summary>
        private static void Set(Color form, Color boxBack, Color boxFore, Color labelFore, Color listBack)
        {
            Variables.FormBackColor = form;
            Variables.TextBoxBackColor = boxBack;
            Variables.TextBoxForeColor = boxFore;
            Variables.LabelForeColor = labelFore;
            Variables.ListBackColor = listBack;
        }

        public static void ResetLightThemeColors()
        {
            Set(SystemColors.Control, SystemColors.Window, SystemColors.WindowText, SystemColors.ControlText, SystemColors.Window);
        }

        public static void ResetDarkThemeColors()
        {
            Set(Color.FromArgb(45, 45, 48), Color.FromArgb(30, 30, 30), Color.Gainsboro, Color.Gainsboro, Color.FromArgb(37, 37, 38));
        }
    }
}
