/*
 * Checks that file and help commands in the main window pass their targets to the desktop.
 * Pointing IMEDITOR_DESKTOP_LOG at a log file makes each such command write one line there, and
 * Recorded waits for each line. The homepage command is checked apart, since it opens a Browser
 * document in the window instead.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading;
using ImEditor.Forms;
using ImEditor.Forms.Document;
using Xunit;

namespace ImEditor.Tests.Program
{
    public class DesktopTests
    {
        /// <summary>
        /// The lines that the desktop stand-ins recorded, once there are Count of them.
        /// </summary>
        private static string[] Recorded(string Log, int Count)
        {
            // Polls every 50 ms for up to 10 seconds; on timeout it returns whatever lines exist,
            // so the caller's index fails instead of waiting on.
            DateTime Until = DateTime.Now.AddSeconds(10);
            while ((!File.Exists(Log) || File.ReadAllLines(Log).Length < Count) && DateTime.Now < Until)
            {
                Thread.Sleep(50);
            }
            return File.ReadAllLines(Log);
        }

        [Fact]
        public void FileActionsAndHelpLinksGoToTheDesktop()
        {
            string Log = Path.Combine(TestHelper.NewFolder(), "desktop.log");
            // Set before the main window is built and cleared in finally, so other tests do not
            // write to this log.
            Environment.SetEnvironmentVariable("IMEDITOR_DESKTOP_LOG", Log);
            // The space in the name shows up as %20 in the mail subject.
            string Filename = TestHelper.NewFile(TestHelper.NewFolder(), "a b.txt", "body");
            frmMain Main = AppHelper.NewMain();
            try
            {
                AppHelper.Open(Main, Filename);
                AppHelper.Click(Main, "tsmLocate");
                Assert.Equal("Explorer.exe /Select," + Filename, Recorded(Log, 1)[0]);
                AppHelper.Click(Main, "tsbDefaultOpen");
                Assert.Equal("open " + Filename, Recorded(Log, 2)[1]);
                AppHelper.Click(Main, "tsmFileActionSendMail");
                // The subject is the file name, and the body is the text with its line end encoded
                // as %0A.
                Assert.Equal("open mailto:?subject=a%20b.txt&body=body%0A", Recorded(Log, 3)[2]);
                AppHelper.Click(Main, "tsmHelpContactAuthor");
                Assert.Equal("open mailto:" + ResourceHelper.GetString("AAuthorEmail"), Recorded(Log, 4)[3]);

                AppHelper.Click(Main, "tsmHelpVisitHomepage");
                // The homepage opens as a Browser document and adds no log line.
                Assert.Equal(ResourceHelper.GetString("AHomePage"), ((Browser)AppHelper.Active(Main)).URL);
            }
            finally
            {
                AppHelper.Close(Main);
                Environment.SetEnvironmentVariable("IMEDITOR_DESKTOP_LOG", null);
            }
        }
    }
}
