/*
 * Opens a non-modal chat window. Each typed question goes to JulietChatService, and the question
 * and its answer are added to a read-only transcript.
 */
using System.Drawing;
using System.Windows.Forms;

namespace ZalleDor
{
    // A chat window; the answers come from the chatbot service (a stand-in in stubs/).
    public class Juliet : Form
    {
        public Juliet(Form owner)
        {
            Text = "Ask Juliet";
            ClientSize = new Size(480, 360);
            TextBox transcript = new TextBox { Multiline = true, ReadOnly = true, ScrollBars = ScrollBars.Vertical, Location = new Point(10, 10), Size = new Size(460, 300) };
            TextBox question = new TextBox { Location = new Point(10, 325), Width = 375 };
            Button ask = new Button { Text = "Ask", Location = new Point(395, 323) };
            ask.Click += (sender, e) =>
            {
                // Blank questions are not sent.
                if (question.Text.Trim().Length == 0)
                {
                    return;
                }
                // The service is called inside the click handler on the UI thread, so the window
                // waits for the answer.
                transcript.AppendText("You: " + question.Text + "\r\nJuliet: " + JulietChatService.Ask(question.Text) + "\r\n\r\n");
                question.Clear();
            };
            Controls.AddRange(new Control[] { transcript, question, ask });
            // Enter in the question box presses Ask.
            AcceptButton = ask;
            Show(owner);
        }
    }
}
