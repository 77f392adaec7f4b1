/*
 * Exercises the main window's menu and toolbar commands on opened documents through AppHelper,
 * which clicks items by name and reads fields and calls methods by name. The tests cover clipboard
 * copies, edits across a multi-line selection with undo and redo, repeated find, view toggles, the
 * encoding a save writes, status bar text, the command bar's command types and showing a document
 * in a browser. Each test builds its own frmMain and closes it in finally.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using ImEditor.Forms;
using ImEditor.Forms.Document;
using Xunit;

namespace ImEditor.Tests.Program
{
    public class EditCommandTests
    {
        /// <summary>
        /// Opens a new temporary file and returns the code editor control inside its document
        /// window.
        /// </summary>
        private static ImEditor.Controls.Editor OpenEditor(frmMain Main, params string[] Lines)
        {
            return ((Forms.Document.Editor)AppHelper.Open(Main, TestHelper.NewFile(TestHelper.NewFolder(), "a.txt", Lines))).CodeEditor;
        }

        [Fact]
        public void CustomCopyPutsTheFileNamesAndTheFileOnTheClipboard()
        {
            frmMain Main = AppHelper.NewMain();
            try
            {
                // The name is taken from the opened document, so the clipboard is compared with
                // the path as the window holds it.
                string Filename = AppHelper.Open(Main, TestHelper.NewFile(TestHelper.NewFolder(), "a.txt", "a")).Filename;
                AppHelper.Click(Main, "tsmEditCustomCopyFilename");
                Assert.Equal(Filename, Clipboard.GetText());
                AppHelper.Click(Main, "tsmEditCustomCopyFilePath");
                Assert.Equal(Path.GetDirectoryName(Filename), Clipboard.GetText());
                AppHelper.Click(Main, "tsmEditCustomCopyDateTime");
                // Only closeness to now is checked, since the exact copied time cannot be known;
                // the text must parse as a date.
                Assert.True(DateTime.Now - DateTime.Parse(Clipboard.GetText()) < TimeSpan.FromMinutes(1));
                AppHelper.Click(Main, "tsmEditCustomCopyFile");
                // The file itself goes onto the clipboard as a one-entry file drop list.
                Assert.Equal(new[] { Filename }, Clipboard.GetFileDropList().Cast<string>());
            }
            finally
            {
                AppHelper.Close(Main);
            }
        }

        [Fact]
        public void EditsTakeASelectionAcrossLinesAndUndoTakesThemBack()
        {
            frmMain Main = AppHelper.NewMain();
            try
            {
                ImEditor.Controls.Editor Control = OpenEditor(Main, "alpha beta", "    gamma delta", "epsilon alpha");
                // Kept so each undo can be compared with the starting text.
                string Text = Control.Text;
                ToolStripItemCollection Menu = Control.ContextMenuStrip.Items;
                ToolStripStatusLabel Position = AppHelper.Field<ToolStripStatusLabel>(Main, "tsslPosition");
                // The main menu's items follow the document when the menu opens.
                Action<string> Click = Name => { AppHelper.Call(Main, "UpdateCommandState"); AppHelper.Click(Main, Name); };
                // "beta" through "ga", across a line break.
                Control.Select(6, 11);
                // Offset 6 is the "b" of "beta", and 11 characters run to "beta\n    ga" (4 + 1 +
                // 4 + 2), so deleting leaves "alpha mma delta".
                Click("tsmEditDelete");
                Assert.Equal("alpha mma delta\nepsilon alpha\n", Control.Text);
                Click("tsmEditUndo");
                Assert.Equal(Text, Control.Text);

                // The same 11 characters are uppercased through the editor's context menu, not the
                // main menu.
                Control.Select(6, 11);
                ((ToolStripMenuItem)Menu["tsmFormat"]).DropDownItems["tsmUppercase"].PerformClick();
                Assert.Equal("alpha BETA\n    GAmma delta\nepsilon alpha\n", Control.Text);
                Click("tsmEditUndo");
                Assert.Equal(Text, Control.Text);
                Click("tsmEditRedo");
                Assert.Equal("alpha BETA\n    GAmma delta\nepsilon alpha\n", Control.Text);
                // Back to the starting text before the next step.
                Click("tsmEditUndo");

                // "alpha beta\n" is 11 characters and "    ga" 6 more, so the caret stands just
                // before "mma".
                Control.Select(17, 0);
                ((ToolStripMenuItem)Menu["tsmDelete"]).DropDownItems["tsmDeleteToBOF"].PerformClick();
                Assert.Equal("mma delta\nepsilon alpha\n", Control.Text);
                Click("tsmEditSelectAll");
                // After select all on "mma delta\nepsilon alpha\n", the caret is past the last
                // line end: row 3, column 1, both one-based.
                Assert.Equal(string.Format(ResourceHelper.GetString("SPosition"), 3, 1), Position.Text);
                Click("tsmEditClearAll");
                Assert.Equal(string.Empty, Control.Text);
                // An empty text puts the caret at row 1, column 1.
                Assert.Equal(string.Format(ResourceHelper.GetString("SPosition"), 1, 1), Position.Text);
            }
            finally
            {
                AppHelper.Close(Main);
            }
        }

        [Fact]
        public void FindNextAndPreviousRepeatTheLastFind()
        {
            frmMain Main = AppHelper.NewMain();
            try
            {
                ImEditor.Controls.Editor Control = OpenEditor(Main, "two", "one", "two", "two");
                AppHelper.Click(Main, "tsmSearchFind");
                // The find dialog is taken as the last form opened.
                Form Dialog = Application.OpenForms.Cast<Form>().Last();
                TestHelper.Find<TextBox>(Dialog, "txtFindWhat").Text = "two";
                TestHelper.Find<Button>(Dialog, "btnFindNext").PerformClick();
                Dialog.Close();
                Assert.Equal(0, Control.Caret.CurrentRow);
                AppHelper.Click(Main, "tsmSearchFindNext");
                AppHelper.Click(Main, "tsmSearchFindNext");
                // The first find selected row 0, and the two repeats step to rows 2 and 3.
                Assert.Equal(3, Control.Caret.CurrentRow);
                AppHelper.Click(Main, "tsmSearchFindPrevious");
                // Previous steps back from row 3 to row 2 and selects the match there.
                Assert.Equal(2, Control.Caret.CurrentRow);
                Assert.Equal("two", Control.SelectedText);
            }
            finally
            {
                AppHelper.Close(Main);
            }
        }

        [Fact]
        public void ViewTogglesShowAndHideTheBars()
        {
            frmMain Main = AppHelper.NewMain();
            try
            {
                AppHelper.Click(Main, "tsmViewToolbar");
                // The toggle hides the bar and clears its menu check.
                Assert.False(AppHelper.Field<ToolStrip>(Main, "tsTools").Visible);
                Assert.False(AppHelper.Field<ToolStripMenuItem>(Main, "tsmViewToolbar").Checked);
                AppHelper.Click(Main, "tsmViewStatusBar");
                Assert.False(AppHelper.Field<StatusStrip>(Main, "ssStatus").Visible);
                AppHelper.Click(Main, "tsmViewToolbar");
                // A second click shows the bar again.
                Assert.True(AppHelper.Field<ToolStrip>(Main, "tsTools").Visible);
                AppHelper.Click(Main, "tsmViewAlwaysOnTop");
                Assert.True(Main.TopMost);
            }
            finally
            {
                AppHelper.Close(Main);
            }
        }

        [Fact]
        public void TheChosenEncodingIsTheOneASaveWrites()
        {
            string Filename = Path.Combine(TestHelper.NewFolder(), "a.txt");
            // Written as UTF-8 with a byte order mark, with no line end.
            File.WriteAllText(Filename, "é", new UTF8Encoding(true));
            frmMain Main = AppHelper.NewMain();
            try
            {
                AppHelper.Open(Main, Filename);
                // The status bar names the encoding found when the file was read.
                Assert.Equal(Encoding.UTF8.EncodingName, AppHelper.Field<ToolStripDropDownButton>(Main, "tsddbEncoding").Text);
                AppHelper.Click(Main, "tsmUnicode");
                AppHelper.Click(Main, "tsbSave");
                // After choosing Unicode, the save writes UTF-16 little-endian: the FF FE mark,
                // then "é" as E9 00.
                Assert.Equal(new byte[] { 0xFF, 0xFE, 0xE9, 0x00 }, File.ReadAllBytes(Filename));
            }
            finally
            {
                AppHelper.Close(Main);
            }
        }

        [Fact]
        public void TheStatusBarShowsTheCaretPlaceAndTheModifiedState()
        {
            frmMain Main = AppHelper.NewMain();
            try
            {
                ImEditor.Controls.Editor Control = OpenEditor(Main, "one", "two");
                Control.Select(6, 0);
                // "one\n" is 4 characters, so offset 6 is row 1, column 2 counted from zero, shown
                // one-based as 2 and 3.
                Assert.Equal(string.Format(ResourceHelper.GetString("SPosition"), 2, 3), AppHelper.Field<ToolStripStatusLabel>(Main, "tsslPosition").Text);
                Control.Document.Append("x");
                // Appending text changes the modified label.
                Assert.Equal(ResourceHelper.GetString("SModified"), AppHelper.Field<ToolStripStatusLabel>(Main, "tsslModified").Text);
            }
            finally
            {
                AppHelper.Close(Main);
            }
        }

        [Fact]
        public void TheCommandBarRunsTheTextByItsType()
        {
            frmMain Main = AppHelper.NewMain();
            try
            {
                // At the window's normal size the tool buttons show their images alone, so the bar stands on the strip.
                Assert.DoesNotContain(new[] { "tscbCommand", "tsbGo", "tsdbCommandType" }, Name => AppHelper.Field<ToolStripItem>(Main, Name).IsOnOverflow);
                ImEditor.Controls.Editor Control = OpenEditor(Main, "one", "find me");
                // The quick-find type selects "find" in "find me" on row 1.
                ToolStripComboBox Box = AppHelper.Field<ToolStripComboBox>(Main, "tscbCommand");
                Box.Text = "find";
                AppHelper.Click(Main, "tsmQuickFind");
                AppHelper.Click(Main, "tsbGo");
                Assert.Equal(1, Control.Caret.CurrentRow);
                Assert.Equal("find", Control.SelectedText);

                Box.Text = "echo from the bar";
                AppHelper.Click(Main, "tsmRunCommand");
                AppHelper.Click(Main, "tsbGo");
                // The run-command output is looked for in the cpCommand text box, with echo's text
                // on a new line.
                Assert.Contains(Environment.NewLine + "from the bar", AppHelper.Controls<TextBox>(Main).First(Item => Item.Name == "cpCommand").Text);

                Box.Text = "a b";
                AppHelper.Click(Main, "tsmSearchOnline");
                AppHelper.Click(Main, "tsbGo");
                // The search query is encoded, with the space as %20.
                Assert.Equal("https://www.bing.com/search?q=a%20b", Main.MdiChildren.OfType<Browser>().Last().URL);
                AppHelper.Click(Main, "tsmShowDictionary");
                AppHelper.Click(Main, "tsbGo");
                Assert.Equal("https://www.bing.com/dict/search?q=a%20b", Main.MdiChildren.OfType<Browser>().Last().URL);

                Box.Text = "http://localhost/";
                AppHelper.Click(Main, "tsmOpenURL");
                AppHelper.Click(Main, "tsbGo");
                Assert.Equal("http://localhost/", Main.MdiChildren.OfType<Browser>().Last().URL);
                // Four distinct texts ran, and "a b", run twice, is counted once in the history.
                Assert.Equal(4, Box.Items.Count);

                int Count = Main.MdiChildren.Length;
                Box.Text = " ";
                AppHelper.Click(Main, "tsbGo");
                // A text of only a space opens no new window.
                Assert.Equal(Count, Main.MdiChildren.Length);
            }
            finally
            {
                AppHelper.Close(Main);
            }
        }

        [Fact]
        public void ShowInBrowserOpensTheFileOrTheText()
        {
            frmMain Main = AppHelper.NewMain();
            try
            {
                Window Document = AppHelper.Open(Main, TestHelper.NewFile(TestHelper.NewFolder(), "a.htm", "<b>a</b>"));
                AppHelper.Click(Main, "tsbShowInBrowser");
                // A document with a file opens that file in the browser.
                Assert.Equal(Document.Filename, ((Browser)AppHelper.Active(Main)).URL);
                Document.Activate();
                // DoEvents lets the activation be handled, so the next command acts on the editor
                // and not on the browser.
                Application.DoEvents();
                AppHelper.Click(Main, "tsbShowTextInBrowser");
                // The text variant shows the editor's text, with its line end, as the page.
                Assert.Equal("<b>a</b>\n", ((Browser)AppHelper.Active(Main)).PageText);
            }
            finally
            {
                AppHelper.Close(Main);
            }
        }
    }
}
