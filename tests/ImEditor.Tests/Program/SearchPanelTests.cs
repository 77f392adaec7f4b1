/*
 * Covers search commands that write to the Output panel: find and replace in files, the project
 * tree with its find-in-tree dialog, and opening a file from the explorer panel. Dialogs are found
 * through Application.OpenForms, filled through their named controls and driven by their buttons.
 * Results are read back from the Output text box as tab-separated lines of path, row, column and
 * line text.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using ImEditor.FindReplace;
using ImEditor.Forms;
using ImEditor.Forms.AddOn;
using ImEditor.ProjectView;
using Xunit;

namespace ImEditor.Tests.Program
{
    public class SearchPanelTests
    {
        /// <summary>
        /// Returns the Output panel's text box; Single throws unless exactly one Output panel is
        /// open.
        /// </summary>
        private static TextBox OutputText(frmMain Main)
        {
            return TestHelper.Find<TextBox>(Main.MainPanel.Contents.OfType<Output>().Single(), "txtOutput");
        }

        [Fact]
        public void FindInFilesFillsTheFindResultsAndAResultOpensAtItsMatch()
        {
            string Folder = TestHelper.NewFolder();
            string First = TestHelper.NewFile(Folder, "a.txt", "one key", "key");
            TestHelper.NewFile(Folder, "b.txt", "none");
            frmMain Main = AppHelper.NewMain();
            try
            {
                AppHelper.Open(Main, First);
                AppHelper.Click(Main, "tsmSearchFindInFiles");
                FindInFiles Dialog = Application.OpenForms.OfType<FindInFiles>().Single();
                // The directory box starts at the active file's folder.
                Assert.Equal(Folder, TestHelper.Find<ComboBox>(Dialog, "cmbDirectory").Text);
                TestHelper.Find<ComboBox>(Dialog, "cmbFindWhat").Text = "key";
                TestHelper.Find<Button>(Dialog, "btnFind").PerformClick();
                TestHelper.Find<Button>(Dialog, "btnClose").PerformClick();

                TextBox Results = OutputText(Main);
                // Blank lines are dropped, so index 0 is the first non-empty line ahead of the
                // results and matches start at index 1.
                string[] Lines = Results.Lines.Where(Line => Line.Length > 0).ToArray();
                // Rows count from 1 and columns from 0: "key" starts at offset 4 of "one key" in
                // row 1 and at 0 in row 2; b.txt has no match and gives no line.
                Assert.Equal(First + "\t1\t4\tone key", Lines[1]);
                Assert.Equal(First + "\t2\t0\tkey", Lines[2]);
                Assert.Equal(string.Format(ResourceHelper.GetString("SFindReplaceFinished"), 2, 1, 2), Lines[3]);

                // Putting the caret on the second result's line picks that result for the Open
                // button.
                Results.Select(Results.Text.IndexOf(First + "\t2"), 0);
                TestHelper.Find<ToolStrip>(Results.Parent, "tsAction").Items["tsbOpen"].PerformClick();
                Application.DoEvents();
                ImEditor.Controls.Editor Control = ((Forms.Document.Editor)AppHelper.Active(Main)).CodeEditor;
                // The editor's caret row counts from 0, so 1 is the second line, where the match
                // is selected.
                Assert.Equal(1, Control.Caret.CurrentRow);
                Assert.Equal("key", Control.SelectedText);
            }
            finally
            {
                AppHelper.Close(Main);
            }
        }

        [Fact]
        public void ReplaceInFilesChangesTheFilesAndListsEachChange()
        {
            string Folder = TestHelper.NewFolder();
            string First = TestHelper.NewFile(Folder, "a.txt", "old old");
            frmMain Main = AppHelper.NewMain();
            try
            {
                AppHelper.Open(Main, First);
                AppHelper.Click(Main, "tsmSearchReplaceInFiles");
                ReplaceInFiles Dialog = Application.OpenForms.OfType<ReplaceInFiles>().Single();
                TestHelper.Find<ComboBox>(Dialog, "cmbFindWhat").Text = "old";
                TestHelper.Find<ComboBox>(Dialog, "cmbReplaceWith").Text = "new";
                TestHelper.Find<Button>(Dialog, "btnReplaceAll").PerformClick();
                TestHelper.Find<Button>(Dialog, "btnClose").PerformClick();

                // Trailing whitespace is trimmed so the check covers only the replaced text.
                Assert.Equal("new new", File.ReadAllText(First).TrimEnd());
                string[] Lines = OutputText(Main).Lines.Where(Line => Line.Length > 0).ToArray();
                // Each replacement gets its own line with its column and the line as it stood
                // after that change: first "new old" at 0, then "new new" at 4.
                Assert.Equal(new[] { First + "\t1\t0\tnew old", First + "\t1\t4\tnew new" }, Lines.Skip(1).Take(2));
            }
            finally
            {
                AppHelper.Close(Main);
            }
        }

        [Fact]
        public void ProjectListsAFolderAndFindInTreeSearchesIt()
        {
            string Folder = TestHelper.NewFolder();
            Directory.CreateDirectory(Path.Combine(Folder, "sub"));
            string Inner = TestHelper.NewFile(Path.Combine(Folder, "sub"), "b.txt", "key");
            string Outer = TestHelper.NewFile(Folder, "a.txt", "no");
            frmMain Main = AppHelper.NewMain();
            try
            {
                AppHelper.Click(Main, "tsmViewWindowsProject");
                Project Panel = Main.MainPanel.Contents.OfType<Project>().Single();
                // OpenProject loads the folder as the tree's root; the sub-folder is listed ahead
                // of a.txt.
                Panel.OpenProject(Folder);
                TreeView Tree = TestHelper.Find<TreeView>(Panel, "tvProject");
                Assert.Equal(new[] { "sub", "a.txt" }, Tree.Nodes[0].Nodes.Cast<TreeNode>().Select(Node => Node.Text));
                // Node tags hold the full file paths.
                Assert.Equal(Inner, Tree.Nodes[0].Nodes[0].Nodes[0].Tag);
                Assert.Equal(Outer, Tree.Nodes[0].Nodes[1].Tag);

                TestHelper.Find<ToolStrip>(Panel, "tsAction").Items["tsbFindInTree"].PerformClick();
                FindInTree Dialog = Application.OpenForms.OfType<FindInTree>().Single();
                TestHelper.Find<ComboBox>(Dialog, "cmbFindWhat").Text = "key";
                // Searching sub-nodes lets the find reach b.txt inside "sub", one level below the
                // root's direct children.
                TestHelper.Find<CheckBox>(Dialog, "ckbSearchSubNodes").Checked = true;
                TestHelper.Find<Button>(Dialog, "btnFind").PerformClick();
                Dialog.Close();
                // The match is listed with row 1 and column 0.
                Assert.Contains(Inner + "\t1\t0\tkey", OutputText(Main).Lines);
            }
            finally
            {
                AppHelper.Close(Main);
            }
        }

        [Fact]
        public void ExplorerOpensAFileInAnEditor()
        {
            string Filename = TestHelper.NewFile(TestHelper.NewFolder(), "a.txt", "a");
            frmMain Main = AppHelper.NewMain();
            try
            {
                AppHelper.Click(Main, "tsbExplorer");
                Explorer Panel = Main.MainPanel.Contents.OfType<Explorer>().Single();
                TreeView Tree = TestHelper.Find<TreeView>(Panel, "tvExplorer");
                TreeNode Node = Tree.Nodes[0];
                // The file's path is walked part by part from the tree root, ending on the file's
                // own node.
                foreach (string Part in Filename.Split('/').Where(Item => Item.Length > 0))
                {
                    Node.Expand();
                    Node = Node.Nodes.Cast<TreeNode>().First(Child => Child.Text == Part);
                }
                Tree.SelectedNode = Node;
                // Open In Editor opens the selected file, and after DoEvents it is the active
                // document.
                TestHelper.Find<ToolStrip>(Panel, "tsAction").Items["tsbOpenInEditor"].PerformClick();
                Application.DoEvents();
                Assert.Equal(Filename, ((Forms.Document.Window)AppHelper.Active(Main)).Filename);
            }
            finally
            {
                AppHelper.Close(Main);
            }
        }
    }
}
