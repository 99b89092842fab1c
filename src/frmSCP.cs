/*
 * Keeps a list of Super Check Partial matches in step with a call box that belongs to another
 * form. Each text change reruns SuperCheckPartial.Matches, and a click copies the chosen match
 * into the box. SuperCheckPartial.currentlyShowingForm is true from construction until the window
 * closes.
 */
using System.Drawing;
using System.Windows.Forms;

namespace ZalleDor
{
    // Lists the Super Check Partial matches as the call box changes; a click takes the match.
    public class frmSCP : Form
    {
        public frmSCP(TextBox callBox)
        {
            Text = "Super Check Partial";
            ClientSize = new Size(200, 400);
            ListBox list = new ListBox { Dock = DockStyle.Fill };
            // The list is only filled by this handler, so it stays empty until the call box text
            // first changes.
            System.EventHandler refresh = (sender, e) =>
            {
                list.Items.Clear();
                list.Items.AddRange(SuperCheckPartial.Matches(callBox.Text).ToArray());
            };
            callBox.TextChanged += refresh;
            list.Click += (sender, e) =>
            {
                if (list.SelectedItem != null)
                {
                    // Setting Text raises TextChanged, so the list refreshes for the call just
                    // taken.
                    callBox.Text = (string)list.SelectedItem;
                }
            };
            FormClosed += (sender, e) =>
            {
                // The call box outlives this window, so the handler must be detached here or the
                // box would keep filling this closed form's list.
                callBox.TextChanged -= refresh;
                SuperCheckPartial.currentlyShowingForm = false;
            };
            SuperCheckPartial.currentlyShowingForm = true;
            Controls.Add(list);
        }
    }
}
