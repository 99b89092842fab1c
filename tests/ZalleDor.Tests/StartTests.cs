/*
 * Checks the program at start-up: the main window's title, band counter and menu; reading the
 * watch list from the companion folder; and a setting saved on close being read back by the next
 * Form1.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace ZalleDor.Tests
{
    public class StartTests
    {
        [Fact]
        public void MainWindowIsComplete()
        {
            TestForm t = new TestForm();
            Assert.StartsWith(Form1.ProgramName, t.Form.Text);
            // A fresh log shows zero contacts on 160.
            Assert.Equal("160 = 0", t.Get<Label>("lbl160").Text);
            MenuStrip menu = t.Get<MenuStrip>("menuStrip1");
            Assert.Equal(new[] { "Settings", "View", "Band", "Web", "Help" }, menu.Items.Cast<ToolStripItem>().Select(i => i.Text));
        }

        [Fact]
        public void WatchListIsReadFromTheCompanionFolder()
        {
            new TestForm();
            // The companion folder is the settings path with TELRELOR-DIGITAL replaced by ACLog;
            // TestForm's folder ends with that name.
            string companion = MainWorker.userPathSettings.Replace("TELRELOR-DIGITAL", "ACLog");
            Directory.CreateDirectory(companion);
            // The quoted remark has a comma that must stay inside it, and the trailing empty line
            // must be skipped.
            File.WriteAllLines(companion + @"\WatchList.txt", new[] { "K1ABC,\"Old friend, Boston\"", "" });
            WatchList.OpenWatchListFile();
            Assert.True(WatchList.SearchWatchListBool("K1ABC"));
            Assert.Equal("Old friend, Boston", WatchList.SearchWatchList("K1ABC"));
            Assert.False(WatchList.SearchWatchListBool("W2XYZ"));
            Assert.Equal("", WatchList.SearchWatchList("W2XYZ"));
        }

        [Fact]
        public void SavedSettingIsReadAtTheNextStart()
        {
            TestForm t = new TestForm();
            t.Form.Show();
            Variables.RSTDefaultCW = "579";
            t.Form.Close();
            // Resetting the value in memory means the assert can pass only if the new Form1 reads
            // back what closing saved.
            Variables.RSTDefaultCW = "599";
            new Form1();
            Assert.Equal("579", Variables.RSTDefaultCW);
            // The default is restored for later tests that share this static.
            Variables.RSTDefaultCW = "599";
        }
    }
}
