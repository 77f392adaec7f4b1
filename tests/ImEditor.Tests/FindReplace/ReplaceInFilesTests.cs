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
            string Second = TestHelper.NewFile(Folder, "b.cs", "x", "old");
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
                Assert.Equal(3, Replaced.Count);
                Assert.Equal(new object[] { Second, 1, 0 }, new object[] { Replaced[2].Filename, Replaced[2].Row, Replaced[2].Column });
                Assert.Equal(string.Format(ResourceHelper.GetString("SFindReplaceFinished"), 3, 2, 2), Finished);
            }
            finally
            {
                Dialog.Close();
            }
        }
    }
}
