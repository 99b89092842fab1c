/*
 * Holds one speech synthesizer shared by the whole program. Say speaks through it only while
 * Variables.VoiceNavigation is on. The dialog toggles that flag, and its Test button speaks
 * regardless of the flag.
 */
using System.Drawing;
using System.Speech.Synthesis;
using System.Windows.Forms;

namespace ZalleDor
{
    public class frmVoiceNavigation : Form
    {
        private static readonly SpeechSynthesizer Synthesizer = new SpeechSynthesizer();

        // Speaks only while voice navigation is on.
        public static void Say(string text)
        {
            if (Variables.VoiceNavigation)
            {
                // SpeakAsync returns at once and queues the text, so the UI is not held up and
                // successive calls are spoken in order.
                Synthesizer.SpeakAsync(text);
            }
        }

        public frmVoiceNavigation()
        {
            Text = "Voice Navigation";
            ClientSize = new Size(300, 90);
            StartPosition = FormStartPosition.CenterParent;
            CheckBox enabled = new CheckBox { Text = "Speak the entry boxes and logged calls", Checked = Variables.VoiceNavigation, Location = new Point(10, 10), Width = 280 };
            enabled.CheckedChanged += (sender, e) => Variables.VoiceNavigation = enabled.Checked;
            Button test = new Button { Text = "Test", Location = new Point(10, 45) };
            // The flag is bypassed here, so the voice can be heard before navigation is switched
            // on.
            test.Click += (sender, e) => Synthesizer.SpeakAsync("Voice navigation is working.");
            Controls.AddRange(new Control[] { enabled, test });
        }
    }
}
