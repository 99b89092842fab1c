/*
 * Registration dialog. TryRegister refuses an empty call or password, then asks
 * RegistrationCheck.IsValid. Only when both pass does it store the call and a fixed status string
 * in Variables, after which the Register button closes the form. A refusal writes its reason to
 * the status label and leaves Variables as they were. The second button closes the form with
 * Cancel and changes nothing.
 */
using System.Drawing;
using System.Windows.Forms;

namespace ZalleDor
{
    // Registration: the password goes to the registration check; a refusal leaves the status unregistered.
    public class frmSplash : Form
    {
        /// <summary>
        /// Upper casing means the call handed to TryRegister is already in capitals.
        /// </summary>
        private readonly TextBox txtCall = new TextBox { Location = new Point(110, 40), Width = 180, CharacterCasing = CharacterCasing.Upper };
        private readonly TextBox txtPassword = new TextBox { Location = new Point(110, 70), Width = 180 };
        private readonly Label lblStatus = new Label { Location = new Point(10, 140), Size = new Size(300, 40) };

        public frmSplash()
        {
            Text = "Register " + Form1.ProgramName;
            ClientSize = new Size(320, 190);
            StartPosition = FormStartPosition.CenterParent;
            Button register = new Button { Text = "Register", Location = new Point(110, 105), Width = 85 };
            register.Click += (sender, e) =>
            {
                // Both values are trimmed first, so a field holding only spaces counts as empty.
                if (TryRegister(txtCall.Text.Trim(), txtPassword.Text.Trim()))
                {
                    // Close leaves DialogResult unset here, so a caller learns of success from
                    // Variables rather than from an OK result.
                    Close();
                }
            };
            Button unregistered = new Button { Text = "Continue Unregistered", Location = new Point(200, 105), Width = 110, DialogResult = DialogResult.Cancel };
            Controls.AddRange(new Control[] { new Label { Text = "Unregistered copies log up to 30 contacts.", Location = new Point(10, 10), Width = 300 },
                new Label { Text = "Call sign:", Location = new Point(10, 43), Width = 95 }, txtCall,
                new Label { Text = "Password:", Location = new Point(10, 73), Width = 95 }, txtPassword, register, unregistered, lblStatus });
            AcceptButton = register;
            CancelButton = unregistered;
        }

        /// <summary>
        /// It is public so it can run without clicking. The caller does the trimming, because this
        /// method only checks the lengths it is given.
        /// </summary>
        public bool TryRegister(string call, string password)
        {
            if (call.Length == 0 || password.Length == 0)
            {
                lblStatus.Text = "Please enter both your call sign and your password.";
                return false;
            }
            if (!RegistrationCheck.IsValid(call, password))
            {
                lblStatus.Text = "This password is not valid for " + call + ".";
                return false;
            }
            // This is the only place in the dialog that writes Variables, and it is reached only
            // after both checks pass.
            Variables.userCall = call;
            Variables.userPasswordStatus = "12.5";
            return true;
        }
    }
}
