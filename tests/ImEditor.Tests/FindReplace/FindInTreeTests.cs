/*
 * Runs the find-in-tree dialog over a small node tree whose Tags hold file paths, and records the
 * Filename of every TextFound event in order. With sub-nodes searched, each match in the child and
 * the grandchild is reported as its own event; without them, only the root's direct child is
 * reported, and a repeat click gives the same list. A node for a file held open with no sharing is
 * then put first, and the dialogs it raises are answered through AppHelper.Prompts.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using ImEditor.FindReplace;
using Xunit;

namespace ImEditor.Tests.FindReplace
{
    public class FindInTreeTests
    {
        [Fact]
        public void FindSearchesTheTaggedFilesWithAndWithoutSubNodes()
        {
            string Folder = TestHelper.NewFolder();
            TreeNode Root = new TreeNode("root");
            TreeNode Child = Root.Nodes.Add("a.txt");
            Child.Tag = TestHelper.NewFile(Folder, "a.txt", "key");
            TreeNode Grandchild = Child.Nodes.Add("b.txt");
            // "key key" holds two matches, so Grandchild's path is expected twice in the sub-node
            // run.
            Grandchild.Tag = TestHelper.NewFile(Folder, "b.txt", "key key");

            // The dialog is given no owner and Root as the tree to search.
            FindInTree Dialog = FindInTree.ShowSingleInstance(null, Root);
            try
            {
                List<string> Found = new List<string>();
                Dialog.TextFound += (s, e) => Found.Add(((FindTextInfo)e.Info).Filename);
                TestHelper.Find<ComboBox>(Dialog, "cmbFindWhat").Text = "key";

                TestHelper.Find<CheckBox>(Dialog, "ckbSearchSubNodes").Checked = true;
                TestHelper.Find<Button>(Dialog, "btnFind").PerformClick();
                // The order shows a parent is searched before its children: Child's one match,
                // then Grandchild's two.
                Assert.Equal(new[] { (string)Child.Tag, (string)Grandchild.Tag, (string)Grandchild.Tag }, Found);

                Found.Clear();
                TestHelper.Find<CheckBox>(Dialog, "ckbSearchSubNodes").Checked = false;
                TestHelper.Find<Button>(Dialog, "btnFind").PerformClick();
                Assert.Equal(new[] { (string)Child.Tag }, Found);
                Found.Clear();
                // A second click with unchanged settings must report the same single file, so
                // nothing from the earlier run carries over.
                TestHelper.Find<Button>(Dialog, "btnFind").PerformClick();
                Assert.Equal(new[] { (string)Child.Tag }, Found);

                // A file that another program holds is asked about, and Ignore goes on with the
                // next one.
                string Locked = TestHelper.NewFile(Folder, "locked.txt", "key");
                // Inserted at index 0, so the locked file is reached before Child.
                Root.Nodes.Insert(0, "locked.txt").Tag = Locked;
                Found.Clear();
                // FileShare.None keeps the file open with no sharing for the whole click, so the
                // dialog cannot read it.
                using (new System.IO.FileStream(Locked, System.IO.FileMode.Open, System.IO.FileAccess.ReadWrite, System.IO.FileShare.None))
                {
                    Assert.Equal(1, AppHelper.Prompts(TestHelper.Find<Button>(Dialog, "btnFind").PerformClick, "Ignore", "Abort", "Abort"));
                }
                // The locked file adds nothing, and Child is still found after the prompt is
                // answered.
                Assert.Equal(new[] { (string)Child.Tag }, Found);
            }
            finally
            {
                // Runs in finally, so the dialog is closed even when an assertion fails.
                Dialog.Close();
            }
        }
    }
}
