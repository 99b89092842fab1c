/*
 * Turns the band figures from frmStatistics.ScoreFigures into an XML report and posts it by HTTP
 * to the address typed in the form. The answer label shows the response's status code and body, or
 * the innermost exception message if sending fails. The address is saved to
 * Variables.ScoreSiteAddress on every Send, even when the call is missing and nothing is sent.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;
using System.Windows.Forms;
using System.Xml.Linq;

namespace ZalleDor
{
    // Posts the score (frmStatistics.ScoreFigures) to an online score site as XML.
    public class frmWebContestUploaderOther : Form
    {
        /// <summary>
        /// The report has a dynamicresults root holding contest, call and timestamp, one band
        /// element per band row, and then totalqsos and score taken from the Total row.
        /// </summary>
        public static string ScoreXml(string call)
        {
            var figures = frmStatistics.ScoreFigures();
            return new XElement("dynamicresults",
                new XElement("contest", "ARRL International Digital Contest"),
                new XElement("call", call),
                new XElement("timestamp", DateTime.UtcNow.ToString("yyyy-MM-dd HH:mm:ss") + "Z"),
                new XElement("breakdown", figures.Take(figures.Count - 1).Select(f => new XElement("band", new XAttribute("name", f.Band), new XElement("qsos", f.Contacts), new XElement("points", f.Points)))),
                new XElement("totalqsos", figures.Last().Contacts),
                new XElement("score", figures.Last().Points)).ToString();
        }

        public frmWebContestUploaderOther()
        {
            Text = "Web Upload Contest Status";
            ClientSize = new Size(420, 150);
            StartPosition = FormStartPosition.CenterParent;
            TextBox address = new TextBox { Text = Variables.ScoreSiteAddress, Location = new Point(80, 10), Width = 330 };
            TextBox call = new TextBox { Text = Variables.userCall, Location = new Point(80, 40), Width = 120, CharacterCasing = CharacterCasing.Upper };
            Label answer = new Label { Location = new Point(10, 100), Size = new Size(400, 45) };
            Button send = new Button { Text = "Send", Location = new Point(210, 38) };
            send.Click += (sender, e) =>
            {
                Variables.ScoreSiteAddress = address.Text.Trim();
                if (call.Text.Trim().Length == 0)
                {
                    answer.Text = "Please enter your call sign.";
                    return;
                }
                try
                {
                    using (HttpClient client = new HttpClient())
                    {
                        // PostAsync runs on the thread pool so that blocking on Result here does
                        // not deadlock waiting for the UI thread. The window is still frozen until
                        // the answer arrives.
                        HttpResponseMessage response = Task.Run(() => client.PostAsync(Variables.ScoreSiteAddress, new StringContent(ScoreXml(call.Text.Trim()), Encoding.UTF8, "text/xml"))).Result;
                        // A non-success status does not throw, so a refusal is shown as its
                        // numeric code followed by the body.
                        answer.Text = (int)response.StatusCode + " " + response.Content.ReadAsStringAsync().Result;
                    }
                }
                catch (Exception ex)
                {
                    // Failures reach here wrapped in an AggregateException by Result, and
                    // GetBaseException unwraps it to the underlying message. An empty or malformed
                    // address also ends here.
                    answer.Text = "Not sent: " + ex.GetBaseException().Message;
                }
            };
            Controls.AddRange(new Control[] { new Label { Text = "Score site:", Location = new Point(10, 13), Width = 70 }, address,
                new Label { Text = "Call:", Location = new Point(10, 43), Width = 70 }, call, send, answer });
        }
    }
}
