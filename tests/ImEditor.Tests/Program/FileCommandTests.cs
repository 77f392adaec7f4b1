/*
 * Drives the main window's file and window commands as a user would, through AppHelper clicks on
 * named toolbar and menu items, and checks the documents, files on disk and menus that result.
 * Each test builds its own main window with AppHelper.NewMain and closes it in a finally block, so
 * a failed assertion still tears the window down. Files come from TestHelper.NewFile in fresh
 * folders. Dialogs raised by a command are answered by the handler passed to AppHelper.Answer
 * together with the click.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using ImEditor.Forms;
using ImEditor.Forms.Document;
using Xunit;

namespace ImEditor.Tests.Program
{
    public class FileCommandTests
    {
        [Fact]
        public void NewCreatesEachKindOfDocument()
        {
            frmMain Main = AppHelper.NewMain();
            try
            {
                // Each create command is checked right after its click through the active child,
                // so each assertion sees the window that command just made.
                AppHelper.Click(Main, "tsbNew");
                Assert.IsType<Forms.Document.Editor>(AppHelper.Active(Main));
                AppHelper.Click(Main, "tsmFileNewRTFEditor");
                Assert.IsType<RTFEditor>(AppHelper.Active(Main));
                AppHelper.Click(Main, "tsbCapture");
                // The capture command is expected to produce a Photo document that already holds
                // an image.
                Assert.NotNull(((Photo)AppHelper.Active(Main)).Image);
                AppHelper.Click(Main, "tsmFileNewBrowser");
                // For the browser the check is that the open-URL item becomes checked, not the
                // type of the active window.
                Assert.True(AppHelper.Field<ToolStripMenuItem>(Main, "tsmOpenURL").Checked);
                Assert.Equal(4, Main.MdiChildren.Length);
            }
            finally
            {
                AppHelper.Close(Main);
            }
        }

        [Fact]
        public void SaveAllCloseAllAndClosedFilesReopen()
        {
            string Folder = TestHelper.NewFolder();
            string First = TestHelper.NewFile(Folder, "a.txt", "a");
            string Second = TestHelper.NewFile(Folder, "b.txt", "b");
            frmMain Main = AppHelper.NewMain();
            try
            {
                // Closing the document the window starts with leaves only the two opened files,
                // which the closed-files checks below rely on.
                AppHelper.Click(Main, "tsmFileClose");
                ((Forms.Document.Editor)AppHelper.Open(Main, First)).CodeEditor.Document.Append("1");
                ((Forms.Document.Editor)AppHelper.Open(Main, Second)).CodeEditor.Document.Append("2");
                // Save All writes both modified documents; the expected text shows each appended
                // character landing after the file's original line break, e.g. "a", a newline,
                // then "1".
                AppHelper.Click(Main, "tsbSaveAll");
                Assert.Equal("a\n1", File.ReadAllText(First));
                Assert.Equal("b\n2", File.ReadAllText(Second));

                AppHelper.Click(Main, "tsmWindowCloseAll");
                Assert.Empty(Main.MdiChildren);
                ToolStripMenuItem ClosedFiles = AppHelper.Field<ToolStripMenuItem>(Main, "tsmFileClosedFiles");
                // The closed-files menu lists the later-opened Second ahead of First, so its first
                // two entries read Second, First.
                Assert.Equal(new[] { Second, First }, ClosedFiles.DropDownItems.Cast<ToolStripItem>().Take(2).Select(Item => Item.Text));

                // By that order, entry index 1 is First, and reopening it must make that file the
                // active document.
                ClosedFiles.DropDownItems[1].PerformClick();
                Assert.Equal(First, ((Window)AppHelper.Active(Main)).Filename);
                // Open All brings back the other closed file too, giving two children.
                AppHelper.Click(Main, "tsmFileClosedFilesOpenAll");
                Assert.Equal(2, Main.MdiChildren.Length);
            }
            finally
            {
                AppHelper.Close(Main);
            }
        }

        [Fact]
        public void CloseAllButThisKeepsTheActiveDocument()
        {
            frmMain Main = AppHelper.NewMain();
            try
            {
                // The starting document, the new one and the opened file make three children, and
                // the opened file is active when the command runs.
                AppHelper.Click(Main, "tsmFileNew");
                Window Kept = AppHelper.Open(Main, TestHelper.NewFile(TestHelper.NewFolder(), "a.txt", "a"));
                AppHelper.Click(Main, "tsmCloseAllButThis");
                Assert.Equal(new Form[] { Kept }, Main.MdiChildren);
            }
            finally
            {
                AppHelper.Close(Main);
            }
        }

        [Fact]
        public void RenameAsksTheNewNameAndTheTitleFollows()
        {
            string Folder = TestHelper.NewFolder();
            frmMain Main = AppHelper.NewMain();
            try
            {
                Window Document = AppHelper.Open(Main, TestHelper.NewFile(Folder, "a.txt", "a"));
                // The rename dialog is answered by typing the new name into its first text box and
                // pressing the button whose text is the localized OK string.
                AppHelper.Answer(() => AppHelper.Click(Main, "tsmRename"), Dialog =>
                {
                    AppHelper.Controls<TextBox>(Dialog).First().Text = "renamed.txt";
                    AppHelper.Button(ResourceHelper.GetString("FOK"))(Dialog);
                });
                // The file keeps its folder and only its name changes; the tab text follows the
                // new name.
                Assert.Equal(Path.Combine(Folder, "renamed.txt"), Document.Filename);
                Assert.Equal("renamed.txt", Document.TabText);
            }
            finally
            {
                AppHelper.Close(Main);
            }
        }

        [Fact]
        public void CopyMoveAndDeleteTheActiveFile()
        {
            string Folder = TestHelper.NewFolder();
            string Target = TestHelper.NewFolder();
            string Filename = TestHelper.NewFile(Folder, "a.txt", "a");
            frmMain Main = AppHelper.NewMain();
            try
            {
                AppHelper.Open(Main, Filename);
                // CopyFileTo is called by name with the target folder and false for a copy; it
                // returns true and both the source and the copy exist.
                Assert.True((bool)AppHelper.Call(Main, "CopyFileTo", Target, false));
                Assert.True(File.Exists(Path.Combine(Target, "a.txt")) && File.Exists(Filename));
                bool Moved = true;
                // Moving into a folder that already holds a.txt raises a message, answered with
                // OK, and the call returns false. Moved starts as true, so the assertion proves
                // the call ran and returned false.
                AppHelper.Answer(() => Moved = (bool)AppHelper.Call(Main, "CopyFileTo", Target, true), AppHelper.Button("OK"));
                Assert.False(Moved);

                File.Delete(Path.Combine(Target, "a.txt"));
                Assert.True((bool)AppHelper.Call(Main, "CopyFileTo", Target, true));
                // DoEvents lets pending UI messages run before the document's filename is checked
                // against the moved path.
                Application.DoEvents();
                Assert.False(File.Exists(Filename));
                Assert.Equal(Path.Combine(Target, "a.txt"), ((Window)AppHelper.Active(Main)).Filename);

                // Deleting is confirmed with Yes; the file, any window on it and its closed-files
                // entry must all be gone.
                AppHelper.Answer(() => AppHelper.Click(Main, "tsmDeleteFile"), AppHelper.Button("Yes"));
                Assert.False(File.Exists(Path.Combine(Target, "a.txt")));
                Assert.DoesNotContain(Main.MdiChildren, Document => ((Window)Document).Filename == Path.Combine(Target, "a.txt"));
                Assert.DoesNotContain(AppHelper.Field<ToolStripMenuItem>(Main, "tsmFileClosedFiles").DropDownItems.Cast<ToolStripItem>(), Item => Item.Text == Path.Combine(Target, "a.txt"));
            }
            finally
            {
                AppHelper.Close(Main);
            }
        }

        [Fact]
        public void InsertAsTextPutsAFileAtTheCaret()
        {
            string Folder = TestHelper.NewFolder();
            string Inserted = TestHelper.NewFile(Folder, "b.txt", "inserted");
            frmMain Main = AppHelper.NewMain();
            try
            {
                ImEditor.Controls.Editor Control = ((Forms.Document.Editor)AppHelper.Open(Main, TestHelper.NewFile(Folder, "a.txt", "one", "two"))).CodeEditor;
                // Offset 4 is just past "one" and its line break, so the caret sits at the start
                // of "two".
                Control.Select(4, 0);
                // The open-file prompt is answered with the path of b.txt, and that file's text is
                // inserted at the caret, before "two".
                AppHelper.Answer(() => AppHelper.Click(Main, "tsmFileActionInsertAsText"), AppHelper.FileName(Inserted));
                Assert.Equal("one\ninserted\ntwo\n", Control.Text);
            }
            finally
            {
                AppHelper.Close(Main);
            }
        }

        [Fact]
        public void ToggleReadOnlySetsTheFileAndTheEditor()
        {
            string Filename = TestHelper.NewFile(TestHelper.NewFolder(), "a.txt", "a");
            frmMain Main = AppHelper.NewMain();
            try
            {
                Forms.Document.Editor Document = (Forms.Document.Editor)AppHelper.Open(Main, Filename);
                // The command sets the read-only attribute on disk, makes the editor read-only and
                // checks the menu item; the menu item's own click then reverses both.
                AppHelper.Click(Main, "tsmToggleReadOnly");
                Assert.True((File.GetAttributes(Filename) & FileAttributes.ReadOnly) != 0);
                Assert.True(Document.CodeEditor.ReadOnly);
                Assert.True(AppHelper.Field<ToolStripMenuItem>(Main, "tsmFileActionToggleReadOnly").Checked);
                AppHelper.Click(Main, "tsmFileActionToggleReadOnly");
                Assert.False(Document.CodeEditor.ReadOnly);
                Assert.True((File.GetAttributes(Filename) & FileAttributes.ReadOnly) == 0);
            }
            finally
            {
                AppHelper.Close(Main);
            }
        }

        [Fact]
        public void NextAndPreviousActivateTheNeighbours()
        {
            frmMain Main = AppHelper.NewMain();
            try
            {
                // Two new windows plus the starting document make three children, and the last one
                // created is active.
                AppHelper.Click(Main, "tsmWindowNew");
                AppHelper.Click(Main, "tsmWindowNew");
                Form[] Documents = Main.MdiChildren;
                Assert.Same(Documents[2], AppHelper.Active(Main));
                // Next from the last child wraps to index 0; two Previous steps then go 0 to 2 to
                // 1, so Previous wraps as well.
                AppHelper.Click(Main, "tsmWindowNext");
                Assert.Same(Documents[0], AppHelper.Active(Main));
                AppHelper.Click(Main, "tsmWindowPrevious");
                AppHelper.Click(Main, "tsmWindowPrevious");
                Assert.Same(Documents[1], AppHelper.Active(Main));
            }
            finally
            {
                AppHelper.Close(Main);
            }
        }

        [Fact]
        public void CompareFilesAsksForTwoFiles()
        {
            string Folder = TestHelper.NewFolder();
            string Left = TestHelper.NewFile(Folder, "left.txt", "a");
            string Right = TestHelper.NewFile(Folder, "right.txt", "b");
            frmMain Main = AppHelper.NewMain();
            try
            {
                // The two open-file prompts are answered in order, left then right, and the
                // Difference tab names both files joined by " - ".
                AppHelper.Answer(() => AppHelper.Click(Main, "tsbCompareFiles"), AppHelper.FileName(Left), AppHelper.FileName(Right));
                Assert.Equal("left.txt - right.txt", ((Difference)AppHelper.Active(Main)).TabText);
            }
            finally
            {
                AppHelper.Close(Main);
            }
        }

        [Fact]
        public void ExitIsKeptByACancelInTheSavePrompt()
        {
            frmMain Main = AppHelper.NewMain();
            try
            {
                ((Forms.Document.Editor)AppHelper.Active(Main)).CodeEditor.Document.Append("changed");
                // Exiting with an unsaved change raises the save prompt; Cancel must leave the
                // main window visible and its one document open.
                AppHelper.Answer(() => AppHelper.Click(Main, "tsmFileExit"), AppHelper.Button("Cancel"));
                Assert.True(Main.Visible);
                Assert.Single(Main.MdiChildren);
            }
            finally
            {
                AppHelper.Close(Main);
            }
        }
    }
}
