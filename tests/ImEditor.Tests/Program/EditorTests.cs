/*
 * Checks document windows made through WindowFactory on a fresh frmMain. Text files open into the
 * code editor with a language picked by extension, and saving, renaming, export, find, comment
 * markers and the text jobs are checked. An outside change to a file is reloaded, and other file
 * kinds open as their own document types, with a difference view that marks changed lines.
 * TestHelper.NewFile ends every line with "\n", which the expected texts show.
 */
using System.IO;
using System.Linq;
using ImEditor.Controls;
using ImEditor.Forms;
using ImEditor.Forms.Document;
using Xunit;

namespace ImEditor.Tests.Program
{
    public class EditorTests
    {
        /// <summary>
        /// Fails the test unless NewWindow reports success, then takes the active MDI child as the
        /// editor.
        /// </summary>
        private static Forms.Document.Editor Open(frmMain Main, string Filename)
        {
            Assert.True(new WindowFactory(Main).NewWindow(Filename));
            return (Forms.Document.Editor)AppHelper.Active(Main);
        }

        [Fact]
        public void OpenedFileShowsItsTextAndLanguageAndSaves()
        {
            string Filename = TestHelper.NewFile(TestHelper.NewFolder(), "a.cs", "int a;");
            frmMain Main = AppHelper.NewMain();
            try
            {
                Forms.Document.Editor Document = Open(Main, Filename);
                Assert.Equal("int a;\n", Document.CodeEditor.Document.Text);
                Assert.Equal("C#", Document.CodeEditor.Document.Parser.Language.Name);
                Assert.Equal("a.cs", Document.TabText);

                Document.CodeEditor.Document.Append("int b;");
                Assert.True(new WindowFactory(Main).Save(Document));
                // "int b;" follows the file's last line end, and the save adds none after it.
                Assert.Equal("int a;\nint b;", File.ReadAllText(Filename));
                // A successful save clears Modified.
                Assert.False(Document.CodeEditor.Modified);

                int Count = Main.MdiChildren.Length;
                new WindowFactory(Main).NewEditor();
                Assert.Same(Document, AppHelper.Open(Main, Filename));
                // Opening the same file again returns the window already open, so only the
                // untitled editor adds to the count.
                Assert.Equal(Count + 1, Main.MdiChildren.Length);
            }
            finally
            {
                AppHelper.Close(Main);
            }
        }

        [Fact]
        public void SaveAsDocumentTypeWritesHtmlRtfAndPdf()
        {
            string Folder = TestHelper.NewFolder();
            frmMain Main = AppHelper.NewMain();
            try
            {
                Forms.Document.Editor Document = Open(Main, TestHelper.NewFile(Folder, "a.txt", "a < b", "second"));
                string[] Targets = { Path.Combine(Folder, "a.html"), Path.Combine(Folder, "a.rtf"), Path.Combine(Folder, "a.pdf") };
                // Answer runs the save and fills the file dialog it shows with the target name.
                AppHelper.Answer(() => Document.SaveAs(DocumentType.HTML), AppHelper.FileName(Targets[0]));
                AppHelper.Answer(() => Document.SaveAs(DocumentType.RTF), AppHelper.FileName(Targets[1]));
                AppHelper.Answer(() => Document.SaveAs(DocumentType.PDF), AppHelper.FileName(Targets[2]));

                // The HTML export escapes "<" as "&lt;".
                Assert.Contains("a &lt; b", File.ReadAllText(Targets[0]));
                Assert.StartsWith("{\\rtf", File.ReadAllText(Targets[1]));
                string Pdf = File.ReadAllText(Targets[2]);
                Assert.StartsWith("%PDF", Pdf);
                // The second line appears as a PDF string shown with the ' operator, which moves
                // to the next line.
                Assert.Contains("(second) '", Pdf);
            }
            finally
            {
                AppHelper.Close(Main);
            }
        }

        [Fact]
        public void RenameMovesTheFileAndRefusesAnExistingTarget()
        {
            string Folder = TestHelper.NewFolder();
            string Existing = TestHelper.NewFile(Folder, "b.txt", "b");
            frmMain Main = AppHelper.NewMain();
            try
            {
                Forms.Document.Editor Document = Open(Main, TestHelper.NewFile(Folder, "a.txt", "a"));
                bool Renamed = true;
                // Renaming onto an existing name shows a message, answered OK, and returns false.
                AppHelper.Answer(() => Renamed = new WindowFactory(Main).Rename(Document, "b.txt"), AppHelper.Button("OK"));
                Assert.False(Renamed);
                // The existing file keeps its text.
                Assert.Equal("b\n", File.ReadAllText(Existing));

                Assert.True(new WindowFactory(Main).Rename(Document, "c.txt"));
                // The document takes the new path and tab text, and the old file is gone.
                Assert.Equal(Path.Combine(Folder, "c.txt"), Document.Filename);
                Assert.Equal("c.txt", Document.TabText);
                Assert.False(File.Exists(Path.Combine(Folder, "a.txt")));
            }
            finally
            {
                AppHelper.Close(Main);
            }
        }

        [Fact]
        public void FindNextWithANewKeywordRestartsFromTheTop()
        {
            frmMain Main = AppHelper.NewMain();
            try
            {
                ImEditor.Controls.Editor Control = Open(Main, TestHelper.NewFile(TestHelper.NewFolder(), "a.txt", "key one", "two", "key three", "two")).CodeEditor;
                Control.FindNext("two");
                Control.FindNext("two");
                // Two finds for "two" reach rows 1 and 3.
                Assert.Equal(3, Control.Caret.CurrentRow);
                Control.FindNext("key");
                Assert.Equal(0, Control.Caret.CurrentRow);
                // A different keyword starts again from the top, so row 0 is found, not row 2.
                Assert.Equal("key", Control.SelectedText);
            }
            finally
            {
                AppHelper.Close(Main);
            }
        }

        [Fact]
        public void CommentAndUncommentUseTheLanguageMarker()
        {
            frmMain Main = AppHelper.NewMain();
            try
            {
                ImEditor.Controls.Editor Control = Open(Main, TestHelper.NewFile(TestHelper.NewFolder(), "a.sql", "select 1", "from t")).CodeEditor;
                Control.Select(0, Control.TextLength);
                Control.AddComment();
                // SQL's "--" marker is put at the start of each selected line.
                Assert.Equal("--select 1\n--from t\n", Control.Text);
                Control.CancelComment();
                Assert.Equal("select 1\nfrom t\n", Control.Text);

                Control.SetHighlighting("None");
                Control.AddComment();
                // The "None" highlighting has no marker, so commenting leaves the text as it was.
                Assert.Equal("select 1\nfrom t\n", Control.Text);
            }
            finally
            {
                AppHelper.Close(Main);
            }
        }

        [Fact]
        public void TextJobsChangeTheTextAsNamed()
        {
            frmMain Main = AppHelper.NewMain();
            try
            {
                ImEditor.Controls.Editor Control = Open(Main, TestHelper.NewFile(TestHelper.NewFolder(), "a.txt", "  hello world  ", "\tTAB")).CodeEditor;
                Control.TrimEOLSpaces();
                Control.TrimBOLSpaces();
                // Trailing spaces go first, then leading spaces and the tab.
                Assert.Equal("hello world\nTAB\n", Control.Text);
                Control.Titlecase();
                // Title case also lowercases the rest of each word, so "TAB" becomes "Tab".
                Assert.Equal("Hello World\nTab\n", Control.Text);
                Control.Select(0, 5);
                Control.Uppercase();
                // Offset 0 and length 5 cover "Hello" only.
                Assert.Equal("HELLO World\nTab\n", Control.Text);
                Control.Select(0, Control.TextLength);
                Control.Lowercase();
                Control.Select(0, Control.TextLength);
                Control.Indent();
                // Indent adds one tab to each selected line.
                Assert.Equal("\thello world\n\ttab\n", Control.Text);
                Control.TabToSpaces();
                // Each tab becomes four spaces here.
                Assert.Equal("    hello world\n    tab\n", Control.Text);
                Control.SpacesToTab();
                Control.Select(0, Control.TextLength);
                Control.Outdent();
                // The spaces go back to a tab, and the outdent removes it.
                Assert.Equal("hello world\ntab\n", Control.Text);
                Control.Select(13, 0);
                // "hello world\n" is 12 characters, so offset 13 is inside "tab", and the whole
                // word is selected.
                Control.SelectWord();
                Assert.Equal("tab", Control.SelectedText);
            }
            finally
            {
                AppHelper.Close(Main);
            }
        }

        [Fact]
        public void AFileChangedOutsideIsReloadedAndATextThatCannotBeReadIsKept()
        {
            string Filename = TestHelper.NewFile(TestHelper.NewFolder(), "a.txt", "one");
            frmMain Main = AppHelper.NewMain();
            try
            {
                Forms.Document.Editor Document = Open(Main, Filename);
                File.WriteAllText(Filename, "two");
                // The Activated handler is called by name, and its reload prompt is answered OK.
                AppHelper.Answer(() => AppHelper.Call(Document, "Editor_Activated", Document, System.EventArgs.Empty), AppHelper.Button("OK"));
                Assert.Equal("two", Document.CodeEditor.Document.Text);

                File.WriteAllText(Filename, "three");
                // The file is deleted while the prompt is open, so the reload it asks for cannot
                // read the file.
                AppHelper.Answer(() => AppHelper.Call(Document, "Editor_Activated", Document, System.EventArgs.Empty), Dialog =>
                {
                    File.Delete(Filename);
                    AppHelper.Button("OK")(Dialog);
                });
                // The text from the last good read is kept.
                Assert.Equal("two", Document.CodeEditor.Document.Text);
            }
            finally
            {
                AppHelper.Close(Main);
            }
        }

        [Fact]
        public void OtherFilesOpenAsTheirDocumentsAndDifferenceMarksChangedLines()
        {
            string Folder = TestHelper.NewFolder();
            string Left = TestHelper.NewFile(Folder, "left.txt", "a", "b", "c");
            string Right = TestHelper.NewFile(Folder, "right.txt", "a", "x", "c", "d");
            File.WriteAllText(Path.Combine(Folder, "a.rtf"), @"{\rtf1\ansi hello}");
            // A 4-pixel-wide image, so the Photo document's width can be checked.
            new System.Drawing.Bitmap(4, 4).Save(Path.Combine(Folder, "a.png"));
            File.WriteAllText(Path.Combine(Folder, "a.swf"), "swf");
            frmMain Main = AppHelper.NewMain();
            try
            {
                WindowFactory Factory = new WindowFactory(Main);
                Factory.NewWindow(Path.Combine(Folder, "a.rtf"));
                Assert.Equal("hello", ((RTFEditor)AppHelper.Active(Main)).TextEditor.Text.Trim());
                Factory.NewWindow(Path.Combine(Folder, "a.png"));
                Assert.Equal(4, ((Photo)AppHelper.Active(Main)).Image.Width);
                Factory.NewWindow(Path.Combine(Folder, "a.swf"));
                Assert.Equal(Path.Combine(Folder, "a.swf"), ((Browser)AppHelper.Active(Main)).URL);
                // A damaged file is reported as not opened.
                int Count = Main.MdiChildren.Length;
                // The \'zz escape is not valid hex, so the RTF cannot be read and no window is
                // added.
                Assert.False(Factory.NewWindow(TestHelper.NewFile(Folder, "b.rtf", @"{\rtf1 \'zz}")));
                Assert.Equal(Count, Main.MdiChildren.Length);

                Assert.True(Factory.NewDifference(Left, Right));
                Difference Document = (Difference)AppHelper.Active(Main);
                var Rows = TestHelper.Find<ScrollListView>(Document, "lvLeft").Items.Cast<System.Windows.Forms.ListViewItem>()
                    .Select(Item => Item.SubItems[1].Text + ((bool)Item.Tag ? "!" : string.Empty)).ToArray();
                // Five left rows for three lines: "b" is marked as changed, and two empty marked
                // rows pad the left side where the right file has other lines.
                Assert.Equal(new[] { "a", "b!", "!", "c", "!" }, Rows);
                // The difference view's list of open files includes the RTF opened earlier.
                Assert.Contains(Path.Combine(Folder, "a.rtf"), Document.AllOpenFiles);
            }
            finally
            {
                AppHelper.Close(Main);
            }
        }
    }
}
