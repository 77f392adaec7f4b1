/*
 * Runs the replace-in-files dialog over temporary folders and checks both the rewritten files and
 * the events it raises. The first test replaces across the files that match a mask and checks the
 * finish text. The second keeps every start and finish message in one list, two per run, and
 * checks that a click made during a run starts nothing. It also checks that each run reads the
 * files again, that a per-file error is answered with Ignore or Abort, and that a missing folder
 * gives a start error message.
 */
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using ImEditor.FindReplace;
using Xunit;

namespace ImEditor.Tests.FindReplace
{
    public class ReplaceInFilesTests
    {
        [Fact]
        public void ReplaceAllRewritesEveryMatchingFile()
        {
            string Folder = TestHelper.NewFolder();
            string First = TestHelper.NewFile(Folder, "a.cs", "old = old;");
            // The two lines put b.cs's match on row 1, column 0, which the third replace event is
            // expected to carry.
            string Second = TestHelper.NewFile(Folder, "b.cs", "x", "old");
            // c.txt falls outside the "*.cs" mask and must keep its text.
            string Other = TestHelper.NewFile(Folder, "c.txt", "old");

            ReplaceInFiles Dialog = ReplaceInFiles.ShowSingleInstance(null, "*.cs", Folder);
            try
            {
                List<FindTextInfo> Replaced = new List<FindTextInfo>();
                string Finished = null;
                Dialog.TextReplaced += (s, e) => Replaced.Add((FindTextInfo)e.Info);
                Dialog.ReplaceFinished += (s, e) => Finished = (string)e.Info;

                TestHelper.Find<ComboBox>(Dialog, "cmbFindWhat").Text = "old";
                TestHelper.Find<ComboBox>(Dialog, "cmbReplaceWith").Text = "new";
                TestHelper.Find<Button>(Dialog, "btnReplaceAll").PerformClick();

                Assert.Equal("new = new;", File.ReadAllText(First).Trim());
                Assert.Equal(new[] { "x", "new" }, File.ReadAllLines(Second));
                Assert.Equal("old", File.ReadAllText(Other).Trim());
                // Three replacements: two in a.cs and one in b.cs.
                Assert.Equal(3, Replaced.Count);
                // Rows and columns are zero-based, and a.cs is handled before b.cs, so the last
                // event is b.cs, second line, first column.
                Assert.Equal(new object[] { Second, 1, 0 }, new object[] { Replaced[2].Filename, Replaced[2].Row, Replaced[2].Column });
                // The finish text is SFindReplaceFinished formatted with 3, 2, 2 for this run; the
                // single-file run in the next test expects 1, 1, 1.
                Assert.Equal(string.Format(ResourceHelper.GetString("SFindReplaceFinished"), 3, 2, 2), Finished);
            }
            finally
            {
                Dialog.Close();
            }
        }

        [Fact]
        public void EachRunReadsEveryFileOnceAndAnErrorIsSkippedOrEndsTheRun()
        {
            string Folder = TestHelper.NewFolder();
            // The file sits two levels down and is only reached because ckbSearchSubDirectories is
            // checked.
            Directory.CreateDirectory(Path.Combine(Folder, "sub", "deeper"));
            string Filename = TestHelper.NewFile(Path.Combine(Folder, "sub", "deeper"), "a.txt", "old");

            ReplaceInFiles Dialog = ReplaceInFiles.ShowSingleInstance(null, "*.*", Folder);
            try
            {
                List<string> Messages = new List<string>();
                // Start and finish messages go into one list in order, so run n's pair sits at
                // indices 2n and 2n+1.
                Dialog.ReplaceStart += (s, e) => Messages.Add((string)e.Info);
                Dialog.ReplaceFinished += (s, e) => Messages.Add((string)e.Info);
                Button ReplaceAll = TestHelper.Find<Button>(Dialog, "btnReplaceAll");
                // A click while the run goes on is not taken.
                Dialog.TextReplaced += (s, e) => ReplaceAll.PerformClick();
                TestHelper.Find<ComboBox>(Dialog, "cmbFindWhat").Text = "old";
                TestHelper.Find<ComboBox>(Dialog, "cmbReplaceWith").Text = "new";
                TestHelper.Find<CheckBox>(Dialog, "ckbSearchSubDirectories").Checked = true;
                ReplaceAll.PerformClick();
                // The finish message counts a single replacement, although each TextReplaced event
                // clicked the button again.
                Assert.Equal(string.Format(ResourceHelper.GetString("SFindReplaceFinished"), 1, 1, 1), Messages[1]);

                // The next run reads the file again.
                File.WriteAllText(Filename, "old");
                ReplaceAll.PerformClick();
                // Trim allows for a line end the rewrite may add.
                Assert.Equal("new", File.ReadAllText(Filename).Trim());

                // A pattern that can't be read fails in each file: Ignore skips the file, Abort
                // ends the run.
                TestHelper.NewFile(Folder, "b.txt", "old");
                // "old(" has an unclosed group, so it fails as a regular expression in every file.
                TestHelper.Find<CheckBox>(Dialog, "ckbRegularExpressions").Checked = true;
                TestHelper.Find<ComboBox>(Dialog, "cmbFindWhat").Text = "old(";
                // Two files now hold "old", the deep a.txt and b.txt, and each raises its own
                // error, so two prompts are expected.
                Assert.Equal(2, AppHelper.Prompts(ReplaceAll.PerformClick, "Ignore", "Ignore", "Abort", "Abort"));
                // Abort at the first file ends the run after one prompt.
                Assert.Equal(1, AppHelper.Prompts(ReplaceAll.PerformClick, "Abort", "Abort"));
                // The four runs so far fill indices 0 to 7, so index 7 is the aborted run's finish
                // message.
                Assert.StartsWith(ResourceHelper.GetString("SFindReplaceCanceled"), Messages[7]);

                // A folder that does not exist is reported at the start.
                TestHelper.Find<ComboBox>(Dialog, "cmbDirectory").Text = Path.Combine(Folder, "none");
                ReplaceAll.PerformClick();
                // Index 8 is the first message of this fifth run.
                Assert.Equal(ResourceHelper.GetString("SFindStartErrorInfo"), Messages[8]);
            }
            finally
            {
                Dialog.Close();
            }
        }
    }
}
