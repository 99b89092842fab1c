/*
 * Applies the saved colours and column layout when the form starts, records later column changes,
 * and writes them back to two XML files in the settings folder. StartLayout also binds F1 to
 * sending the CW CQ, and LooptimerDelay_Tick sends it again while the repeat stays on. All colours
 * come from Variables, which DarkMode can reset.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;

namespace ZalleDor
{
    // Colours, the recent list's columns, and the CW repeat.
    public partial class Form1
    {
        /// <summary>
        /// Set by any column reorder; SaveColumnFiles then writes the order file.
        /// </summary>
        private bool NeedToSaveColumnOrder = false;

        private void StartLayout()
        {
            AssignColors(false);
            ColorSectionsWorkedOnLoad();
            // The widths and order are applied before the change handlers below are attached, so
            // loading them marks nothing to save.
            ReadColumnFile("MainListColumnWidth.xml", (column, value) => column.Width = value);
            ReadColumnFile("MainListColumnOrder.xml", (column, value) => column.DisplayIndex = value);
            // Width changes made while LoadingForm1 is true do not set the flag, and once set it
            // stays set.
            lvRecentContacts.ColumnWidthChanged += (sender, e) => NeedToSaveColumnWidth |= !LoadingForm1;
            lvRecentContacts.ColumnReordered += (sender, e) => NeedToSaveColumnOrder = true;
            KeyDown += (sender, e) =>
            {
                if (e.KeyCode == Keys.F1)
                {
                    // With KeyPreview on, the form sees F1 first, and Handled keeps the key from
                    // the focused box.
                    e.Handled = true;
                    CW.SendCQ();
                    tmrWinkeyStatus.Enabled = true;
                }
            };
        }

        private void SaveColumnFiles()
        {
            if (NeedToSaveColumnWidth)
            {
                // Each file is a Columns element with one Column per column in collection order,
                // holding the width or the display index.
                new XElement("Columns", lvRecentContacts.Columns.Cast<ColumnHeader>().Select(c => new XElement("Column", c.Width))).Save(MainWorker.userPathSettings + @"\MainListColumnWidth.xml");
            }
            if (NeedToSaveColumnOrder)
            {
                new XElement("Columns", lvRecentContacts.Columns.Cast<ColumnHeader>().Select(c => new XElement("Column", c.DisplayIndex))).Save(MainWorker.userPathSettings + @"\MainListColumnOrder.xml");
            }
        }

        private void ReadColumnFile(string name, Action<ColumnHeader, int> apply)
        {
            string path = MainWorker.userPathSettings + @"\" + name;
            if (ApplicationPath.FileExists(path))
            {
                // Values apply by position. Extra values or extra columns are left unchanged, so a
                // file written for a different column count still loads.
                int[] values = XElement.Parse(System.IO.File.ReadAllText(path)).Elements().Select(e => (int)e).ToArray();
                for (int i = 0; i < Math.Min(values.Length, lvRecentContacts.Columns.Count); i++)
                {
                    apply(lvRecentContacts.Columns[i], values[i]);
                }
            }
        }

        private void AssignColors(bool saveSettings)
        {
            BackColor = Variables.FormBackColor;
            foreach (Control control in Controls)
            {
                // Only direct children of the form are recoloured here. Check boxes and radio
                // buttons count as ButtonBase and get the label colour, while list boxes are
                // coloured in ColorSectionsWorkedOnLoad.
                if (control is TextBox || control is ListView)
                {
                    control.BackColor = control is TextBox ? Variables.TextBoxBackColor : Variables.ListBackColor;
                    control.ForeColor = Variables.TextBoxForeColor;
                }
                else if (control is Label || control is ButtonBase)
                {
                    control.ForeColor = Variables.LabelForeColor;
                }
            }
            if (saveSettings)
            {
                MainWorker.SaveSettings();
            }
        }

        private void ColorSectionsWorkedOnLoad()
        {
            foreach (ListBox list in new[] { lstCountryWorked160, lstCountryWorked80, lstCountryWorked40, lstCountryWorked20, lstCountryWorked15, lstCountryWorked10, lstCountryWorked6 })
            {
                list.BackColor = Variables.ListBackColor;
                list.ForeColor = Variables.TextBoxForeColor;
            }
        }

        // Sends the CQ again after the repeat delay, while the repeat is on.
        private void LooptimerDelay_Tick(object sender, EventArgs e)
        {
            // The timer is switched off first, so each tick sends at most one CQ. It fires again
            // only if it is enabled again.
            LooptimerDelay.Enabled = false;
            if (CW.RepeatOn)
            {
                CW.SendCQ();
                tmrWinkeyStatus.Enabled = true;
            }
        }
    }
}
