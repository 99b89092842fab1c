/*
 * Tests of the main form's resize scaling, dark theme colours, saved column widths, the F1 CQ that
 * repeats through the keyer until Esc, and Super Check Partial matching against a MASTER.SCP
 * written to the settings folder.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Xunit;

namespace ZalleDor.Tests
{
    public class LayoutTests
    {
        [Fact]
        public void ResizeEndScalesTheControls()
        {
            TestForm t = new TestForm();
            ListView recent = t.Get<ListView>("lvRecentContacts");
            Rectangle before = recent.Bounds;
            // ResizeBegin is called first so the form records the sizes it will scale from.
            t.Call("Form1_ResizeBegin", null, EventArgs.Empty);
            t.Form.ClientSize = new Size(t.Form.ClientSize.Width * 3 / 2, t.Form.ClientSize.Height * 2);
            t.Call("Form1_ResizeEnd", null, EventArgs.Empty);
            // Bounds scale by the same factors with integer division. For example, an X of 11
            // becomes 11 * 3 / 2 = 16 and a height of 40 becomes 80.
            Assert.Equal(new Rectangle(before.X * 3 / 2, before.Y * 2, before.Width * 3 / 2, before.Height * 2), recent.Bounds);
        }

        [Fact]
        public void DarkThemeReachesTheEntryBoxesAndLeaveRestoresIt()
        {
            TestForm t = new TestForm();
            DarkMode.ResetDarkThemeColors();
            // After the dark colours are reset, the call box's background must be RGB 30,30,30.
            t.Call("AssignColors", false);
            TextBox call = t.Get<TextBox>("txtEntryCall");
            Assert.Equal(Color.FromArgb(30, 30, 30), call.BackColor);
            call.BackColor = Color.Yellow;
            // The Leave handler must put back the theme colour after the box has been recoloured,
            // as yellow here.
            t.Call("TextEntryGenericLeaveEvent", call, EventArgs.Empty);
            Assert.Equal(Color.FromArgb(30, 30, 30), call.BackColor);
            // The colours are static, so the light theme is restored for the tests that follow.
            DarkMode.ResetLightThemeColors();
        }

        [Fact]
        public void ChangedColumnWidthIsKeptButNotOneChangedByAResize()
        {
            TestForm t = new TestForm();
            t.Get<ListView>("lvRecentContacts").Columns[0].Width = 150;
            // Closing saves the changed width, and a newly opened form reads 150 back.
            t.Call("CloseForm1Routine");
            Assert.Equal(150, new TestForm.Reopen().Get<ListView>("lvRecentContacts").Columns[0].Width);
            File.Delete(MainWorker.userPathSettings + @"\MainListColumnWidth.xml");
            TestForm resized = new TestForm.Reopen();
            resized.Get<ListView>("lvRecentContacts").Columns[0].Width = 120;
            // A width followed by ResizeEnd counts as changed by the resize, so closing must not
            // write the deleted settings file again.
            resized.Call("Form1_ResizeEnd", null, EventArgs.Empty);
            resized.Call("CloseForm1Routine");
            Assert.False(File.Exists(MainWorker.userPathSettings + @"\MainListColumnWidth.xml"));
        }

        [Fact]
        public void F1RepeatsTheCQUntilEsc()
        {
            TestForm t = new TestForm();
            StringWriter keyer = new StringWriter();
            TextWriter console = Console.Out;
            // The keyer writes its text to the console, so the console is redirected to capture
            // each sent message. Zero milliseconds per character lets a send finish at once.
            Console.SetOut(keyer);
            Winkey.MillisecondsPerCharacter = 0;
            t.Call("OnKeyDown", new KeyEventArgs(Keys.F1));
            // When the status tick sees sending finished, it arms the loop timer at 2500 ms. The
            // first loop tick sends CQ again, and after EscReset the next tick sends nothing,
            // which leaves exactly two lines.
            t.Call("tmrWinkeyStatus_Tick", null, EventArgs.Empty);
            Assert.Equal(2500, t.Get<Timer>("LooptimerDelay").Interval);
            t.Call("LooptimerDelay_Tick", null, EventArgs.Empty);
            t.Call("EscReset");
            t.Call("LooptimerDelay_Tick", null, EventArgs.Empty);
            Console.SetOut(console);
            Assert.Equal("WinKeyer: CQ TEST\nWinKeyer: CQ TEST\n", keyer.ToString().Replace("\r", ""));
            // The keyer speed is static and is put back to 100 ms so later tests keep the usual
            // timing.
            Winkey.MillisecondsPerCharacter = 100;
        }

        [Fact]
        public void SuperCheckPartialMatches()
        {
            // A form is built first, before MainWorker.userPathSettings is read to place the file.
            new TestForm();
            File.WriteAllLines(MainWorker.userPathSettings + @"\MASTER.SCP", new[] { "K1ABC", "W1AW", "K1AR", "AK1AX" });
            Assert.Equal(4, SuperCheckPartial.LoadCalls());
            // Matching ignores case, finds "k1a" anywhere in a call and keeps file order. AK1AX
            // matches and W1AW does not.
            Assert.Equal(new[] { "K1ABC", "K1AR", "AK1AX" }, SuperCheckPartial.Matches("k1a"));
        }
    }
}
