/*
 * Builds Form1 the way the program starts it, but on a fresh temporary settings folder, after
 * setting the static log, counters, band, mode and grid to known values. Get and Call reach
 * Form1's private fields and methods by name through reflection, Type passes keys through a box's
 * KeyPress handler, and Log uses Type to enter a call and grid. Because the program keeps its
 * state in statics, the assembly attribute runs the tests one at a time.
 */
using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ZalleDor.Tests
{
    // Builds Form1 as Program does, on a fresh settings folder and log, and reaches its private parts.
    public class TestForm
    {
        public readonly Form1 Form;

        // Starts the program again on the same settings folder.
        public class Reopen : TestForm
        {
            /// <summary>
            /// Passing the current settings folder lets the new form read what the previous one
            /// saved.
            /// </summary>
            public Reopen() : base(MainWorker.userPathSettings)
            {
            }
        }

        /// <summary>
        /// The GUID in "N" format makes a unique folder for each form, and its last part,
        /// TELRELOR-DIGITAL, is the name StartTests replaces.
        /// </summary>
        public TestForm() : this(Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"), "TELRELOR-DIGITAL"))
        {
        }

        private TestForm(string settingsFolder)
        {
            // The folder is set before Form1 is constructed.
            MainWorker.userPathSettings = settingsFolder;
            QSOList.QSOlist.Clear();
            MainWorker.CCounter = 0;
            OtherMultiplierLists.ClearMultiplierLists();
            Variables.currentBand = "20";
            Variables.currentMode = "FT8";
            Variables.userGrid = "FN42";
            Variables.LeapOverRSTFields = false;
            Form = new Form1();
        }

        public static System.Net.Sockets.TcpListener Listen()
        {
            // Port 0 lets the OS pick a free port, and listening on loopback keeps the tests
            // local.
            System.Net.Sockets.TcpListener listener = new System.Net.Sockets.TcpListener(System.Net.IPAddress.Loopback, 0);
            listener.Start();
            return listener;
        }

        public T Get<T>(string field)
        {
            // A wrong field name makes GetField return null and the cast or call fails; a wrong
            // type throws InvalidCastException.
            return (T)typeof(Form1).GetField(field, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(Form);
        }

        public object Call(string method, params object[] args)
        {
            // An exception thrown by the invoked method comes back wrapped in
            // TargetInvocationException.
            return typeof(Form1).GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(Form, args);
        }

        // Sends each key through the box's KeyPress handler and types what it lets through.
        public void Type(string box, string handler, string keys)
        {
            TextBox target = Get<TextBox>(box);
            foreach (char key in keys)
            {
                KeyPressEventArgs e = new KeyPressEventArgs(key);
                Call(handler, target, e);
                // A key is typed only if the handler did not mark it handled and it is not a
                // control character, so "\r" reaches the handler but never the box.
                if (!e.Handled && !char.IsControl(e.KeyChar))
                {
                    // SelectedText replaces the selection, or inserts at the caret if nothing is
                    // selected.
                    target.SelectedText = e.KeyChar.ToString();
                }
            }
        }

        public void Log(string call, string grid)
        {
            Type("txtEntryCall", "ThisFormTxtEntryKeypressGeneric", call + " ");
            // The tests count on Enter in the grid box to log the contact.
            Type("txtEntryGrid", "txtEntryGrid_KeyPress", grid + "\r");
        }
    }
}
