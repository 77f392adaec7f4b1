/*
 * Drives the find-in-files dialog by setting its named controls and clicking its find button, and
 * records the TextFound, FindStart and FindFinished events to check matches, totals and how
 * failing files are handled. Each test builds its own folder through TestHelper, takes the dialog
 * from FindInFiles.ShowSingleInstance with a *.txt filter, and closes it in finally so that the
 * static single instance is cleared for the next test. The asserts right after each click expect
 * the search to be over when PerformClick returns.
 */
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using ImEditor.Common;
using ImEditor.FindReplace;
using Xunit;

namespace ImEditor.Tests.FindReplace
{
    public class FindInFilesTests
    {
        [Fact]
        public void FindReportsEachMatchAndTheTotals()
        {
            string Folder = TestHelper.NewFolder();
            // Three .txt files exist, two at the top and one in sub, while d.log lies outside the
            // filter; so key should match a.txt three times and sub/c.txt once, and never d.log.
            string First = TestHelper.NewFile(Folder, "a.txt", "one key", "key key");
            TestHelper.NewFile(Folder, "b.txt", "nothing");
            Directory.CreateDirectory(Path.Combine(Folder, "sub"));
            string Third = TestHelper.NewFile(Path.Combine(Folder, "sub"), "c.txt", "the key");
            TestHelper.NewFile(Folder, "d.log", "key");

            FindInFiles Dialog = FindInFiles.ShowSingleInstance(null, "*.txt", Folder);
            try
            {
                List<FindTextInfo> Found = new List<FindTextInfo>();
                List<string> Messages = new List<string>();
                Dialog.TextFound += (s, e) => Found.Add((FindTextInfo)e.Info);
                Dialog.FindStart += (s, e) => Messages.Add((string)e.Info);
                Dialog.FindFinished += (s, e) => Messages.Add((string)e.Info);

                TestHelper.Find<ComboBox>(Dialog, "cmbFindWhat").Text = "key";
                TestHelper.Find<Button>(Dialog, "btnFind").PerformClick();

                // The four matches are a.txt row 0 column 4, row 1 columns 0 and 4, then
                // sub/c.txt. So Found[1] is row 1 column 0, and the subfolder's file comes after
                // the top folder's.
                Assert.Equal(4, Found.Count);
                Assert.Equal(new object[] { First, 0, 4, "one key" }, new object[] { Found[0].Filename, Found[0].Row, Found[0].Column, Found[0].Text });
                Assert.Equal(new object[] { First, 1, 4, "key key" }, new object[] { Found[2].Filename, Found[2].Row, Found[2].Column, Found[2].Text });
                Assert.Equal(Third, Found[3].Filename);
                Assert.Equal(2, Messages.Count);
                // Messages hold the start text and then the finish text. The arguments 4, 2 and 3
                // fit the 4 matches, the 2 files with a match and the 3 .txt files read.
                Assert.Equal(string.Format(ResourceHelper.GetString("SFindReplaceFinished"), 4, 2, 3), Messages[1]);

                Messages.Clear();
                // With nothing to find, neither FindStart nor FindFinished is raised.
                TestHelper.Find<ComboBox>(Dialog, "cmbFindWhat").Text = string.Empty;
                TestHelper.Find<Button>(Dialog, "btnFind").PerformClick();
                Assert.Empty(Messages);
            }
            finally
            {
                Dialog.Close();
            }
        }

        [Fact]
        public void FindAgainStartsOverAndAnErrorIsSkippedOrEndsTheSearch()
        {
            string Folder = TestHelper.NewFolder();
            TestHelper.NewFile(Folder, "a.txt", "key");
            FindInFiles Dialog = FindInFiles.ShowSingleInstance(null, "*.txt", Folder);
            try
            {
                List<string> Messages = new List<string>();
                Dialog.FindStart += (s, e) => Messages.Add((string)e.Info);
                Dialog.FindFinished += (s, e) => Messages.Add((string)e.Info);
                Button Find = TestHelper.Find<Button>(Dialog, "btnFind");
                TestHelper.Find<ComboBox>(Dialog, "cmbFindWhat").Text = "key";
                Find.PerformClick();
                Find.PerformClick();
                // Messages[3] is the second run's finish text. Its 1, 1, 1 rather than 2 shows
                // that the counts start over with each click.
                Assert.Equal(string.Format(ResourceHelper.GetString("SFindReplaceFinished"), 1, 1, 1), Messages[3]);

                // A pattern that can't be read fails in each file: Ignore skips the file, Abort
                // ends the search.
                TestHelper.NewFile(Folder, "b.txt", "key");
                TestHelper.Find<CheckBox>(Dialog, "ckbRegularExpressions").Checked = true;
                TestHelper.Find<ComboBox>(Dialog, "cmbFindWhat").Text = "key(";
                // Each of the two files raises one message box and Ignore answers both. The two
                // spare Abort answers are never handed a dialog, so only two boxes are counted.
                Assert.Equal(2, AppHelper.Prompts(Find.PerformClick, "Ignore", "Ignore", "Abort", "Abort"));
                // With both files skipped, the totals are 0 matches, 0 files with a match and 2
                // files read.
                Assert.Equal(string.Format(ResourceHelper.GetString("SFindReplaceFinished"), 0, 0, 2), Messages[5]);
                // Abort on the first box ends the search, so the second file raises no box and the
                // run's last message, Messages[7], begins with the cancel text.
                Assert.Equal(1, AppHelper.Prompts(Find.PerformClick, "Abort", "Abort"));
                Assert.StartsWith(ResourceHelper.GetString("SFindReplaceCanceled"), Messages[7]);

                // A folder that does not exist is reported at the start.
                TestHelper.Find<ComboBox>(Dialog, "cmbDirectory").Text = Path.Combine(Folder, "none");
                Find.PerformClick();
                // This run adds a single message, at index 8, and it is the start error.
                Assert.Equal(ResourceHelper.GetString("SFindStartErrorInfo"), Messages[8]);
            }
            finally
            {
                Dialog.Close();
            }
        }
    }
}
