/*
 * Exercises the side panels: the SQL server panel against a database file opened through the
 * Mono.Data.Sqlite provider, the command prompt panel and the shell explorer panel. The SQL tests
 * register a server node, run statements through the panel or through the tree's context menu, and
 * read results from out parameters, the Output panel or an exported script. RightClick stands in
 * for a mouse click so that menu items whose state depends on the node under the mouse can be
 * checked. Each test owns a main window and closes it in a finally block.
 */
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using ImEditor.Forms;
using ImEditor.Forms.AddOn;
using ImEditor.SQLServer;
using Xunit;

namespace ImEditor.Tests.Program
{
    public class PanelTests
    {
        /// <summary>
        /// Opens the tree's menu with the mouse on the node, as a right click does, and closes it again.
        /// </summary>
        private static ContextMenuStrip RightClick(SQLTreeView Tree, TreeNode Node)
        {
            // The point is two pixels into the node's bounds and halfway down, e.g. bounds at X
            // 20, Y 16 with height 18 give (22, 25), so it lies on the node's row.
            System.Drawing.Point At = new System.Drawing.Point(Node.Bounds.X + 2, Node.Bounds.Y + Node.Bounds.Height / 2);
            // The real cursor is moved there and messages are pumped before Show, so the menu
            // opens with the mouse over that node, as in a right click.
            Cursor.Position = Tree.PointToScreen(At);
            Application.DoEvents();
            Tree.ContextMenuStrip.Show(Tree, At);
            // The menu is closed at once; its items keep the state set when it opened, and it is
            // returned for the caller to inspect or click.
            Tree.ContextMenuStrip.Close();
            return Tree.ContextMenuStrip;
        }

        [Fact]
        public void SQLServerListsTablesRunsSQLAndExportsScripts()
        {
            string Database = Path.Combine(TestHelper.NewFolder(), "test.db");
            frmMain Main = AppHelper.NewMain();
            try
            {
                Forms.AddOn.SQLServer Panel = Forms.AddOn.SQLServer.ShowSingleInstance(Main.MainPanel);
                SQLTreeView Tree = TestHelper.Find<SQLTreeView>(Panel, "tvSQLServer");
                // AddServer takes a provider name and a connection string and returns the server's
                // node; the test does not create the database file beforehand.
                TreeNode Server = Tree.AddServer("Mono.Data.Sqlite", "Data Source=" + Database);
                DataSet Result;
                string Error;
                // ExecuteSQL returns true on success and hands back a DataSet and an error message
                // through out parameters.
                Assert.True(Panel.ExecuteSQL("CREATE TABLE book (id INTEGER NOT NULL, title TEXT); INSERT INTO book VALUES (1, 'One');", out Result, out Error));
                // The new table appears under the server only after Refresh.
                Tree.ContextMenuStrip.Items["tsmRefresh"].PerformClick();
                Assert.Equal("book", Server.Nodes[0].Text);
                // Column nodes read the name, the lower-case type and NOT NULL where it was
                // declared.
                Assert.Equal(new[] { "id integer NOT NULL", "title text" }, Server.Nodes[0].Nodes.Cast<TreeNode>().Select(Node => Node.Text));

                Assert.True(Panel.ExecuteSQL("SELECT title FROM book", out Result, out Error));
                Assert.Equal("One", Result.Tables[0].Rows[0]["title"]);
                // A misspelt keyword makes ExecuteSQL return false with the provider's syntax
                // error text in Error.
                Assert.False(Panel.ExecuteSQL("SELEC title FROM book", out Result, out Error));
                Assert.Contains("syntax error", Error);

                ScriptExportedEventArgs Exported = null;
                Panel.ScriptExported += (sender, e) => Exported = e;
                Server.ExpandAll();
                Tree.SelectedNode = Server;
                // On a column node, the table's first child, Export Script is disabled; on the
                // table node it runs and raises ScriptExported with the table's name and its
                // CREATE script.
                Assert.False(RightClick(Tree, Server.Nodes[0].Nodes[0]).Items["tsmExportScript"].Enabled);
                RightClick(Tree, Server.Nodes[0]).Items["tsmExportScript"].PerformClick();
                Assert.Equal("book", Exported.ObjectName);
                // Line breaks are normalised so the script compares the same whichever line-ending
                // style it uses.
                Assert.Equal("CREATE TABLE book (\n    id integer NOT NULL,\n    title text\n);\n", Exported.Script.Replace("\r\n", "\n"));

                // Remove Server drops the node whose text carries the database path.
                RightClick(Tree, Server).Items["tsmRemoveServer"].PerformClick();
                Assert.DoesNotContain(Tree.Nodes.Cast<TreeNode>(), Node => Node.Text.Contains(Database));
            }
            finally
            {
                AppHelper.Close(Main);
            }
        }

        [Fact]
        public void SQLServerPanelRunsTheEditorsSQLIntoTheOutputAndOpensScripts()
        {
            string Database = Path.Combine(TestHelper.NewFolder(), "test.db");
            frmMain Main = AppHelper.NewMain();
            try
            {
                ImEditor.Controls.Editor Control = ((Forms.Document.Editor)AppHelper.Active(Main)).CodeEditor;
                // Execute SQL from the tree menu runs the active editor's whole text, here several
                // statements ending in a SELECT.
                AppHelper.Click(Main, "tsbSQLServer");
                SQLTreeView Tree = TestHelper.Find<SQLTreeView>(Main.MainPanel.Contents.OfType<Forms.AddOn.SQLServer>().Single(), "tvSQLServer");
                TreeNode Server = Tree.AddServer("Mono.Data.Sqlite", "Data Source=" + Database);
                Control.Text = "CREATE TABLE t (a INTEGER, b TEXT); INSERT INTO t VALUES (1, 'x'); INSERT INTO t VALUES (2, 'y'); SELECT * FROM t;";
                Tree.ContextMenuStrip.Items["tsmExecuteSQL"].PerformClick();
                TextBox Results = TestHelper.Find<TextBox>(Main.MainPanel.Contents.OfType<Output>().Single(), "txtOutput");
                // The Output panel shows the header and rows with tab-separated columns, then the
                // SRowCount line filled with 2; blank lines are skipped before comparing.
                Assert.Equal(new[] { "a\tb", "1\tx", "2\ty", string.Format(ResourceHelper.GetString("SRowCount"), 2) }, Results.Lines.Where(Line => Line.Length > 0));

                Control.Text = "SELEC 1";
                Tree.ContextMenuStrip.Items["tsmExecuteSQL"].PerformClick();
                // A failing statement reports the provider's error in the same output box.
                Assert.Contains("syntax error", Results.Text);

                Tree.ContextMenuStrip.Items["tsmRefresh"].PerformClick();
                Tree.SelectedNode = Server.Nodes[0];
                Tree.ContextMenuStrip.Items["tsmExportScript"].PerformClick();
                // The exported script opens as the newest child, an editor set to the SQL
                // language.
                ImEditor.Controls.Editor Script = ((Forms.Document.Editor)Main.MdiChildren.Last()).CodeEditor;
                Assert.StartsWith("CREATE TABLE t (", Script.Text);
                Assert.Equal("SQL", Script.Document.Parser.Language.Name);

                Tree.SelectedNode = Server;
                Tree.ContextMenuStrip.Items["tsmRemoveServer"].PerformClick();
            }
            finally
            {
                AppHelper.Close(Main);
            }
        }

        [Fact]
        public void CommandRunsALineAndShowsItsOutput()
        {
            frmMain Main = AppHelper.NewMain();
            try
            {
                AppHelper.Click(Main, "tsbCommandPrompt");
                Forms.AddOn.Command Panel = Main.MainPanel.Contents.OfType<Forms.AddOn.Command>().Single();
                string Folder = TestHelper.NewFolder();
                // Run takes one command line; after cd, echo's text is followed by a line break
                // and a prompt that shows the folder and ends with ">".
                Panel.Run("cd " + Folder);
                Panel.Run("echo hello from the prompt");
                TextBox View = TestHelper.Find<TextBox>(Panel, "cpCommand");
                Assert.Contains("hello from the prompt" + System.Environment.NewLine + Folder + ">", View.Text);
            }
            finally
            {
                AppHelper.Close(Main);
            }
        }

        [Fact]
        public void ExplorerListsAFoldersFilesWithTheirPaths()
        {
            string Folder = TestHelper.NewFolder();
            string Filename = TestHelper.NewFile(Folder, "a.txt", "a");
            frmMain Main = AppHelper.NewMain();
            try
            {
                Explorer Panel = Explorer.ShowSingleInstance(Main.MainPanel);
                TreeView Tree = TestHelper.Find<TreeView>(Panel, "tvExplorer");
                TreeNode Node = Tree.Nodes[0];
                // The path is split on '/' and each part is looked up among the children of the
                // node reached so far, expanding it first so its children are loaded; e.g.
                // "/tmp/x" walks root, "tmp", "x".
                foreach (string Part in Folder.Split('/').Where(Item => Item.Length > 0))
                {
                    Node.Expand();
                    Node = Node.Nodes.Cast<TreeNode>().First(Child => Child.Text == Part);
                }
                Node.Expand();
                // The folder's only child is the file, and its tag is a ShellItem whose Path is
                // the full file path.
                Assert.Equal(new[] { Filename }, Node.Nodes.Cast<TreeNode>().Select(Child => ((ShellDll.ShellItem)Child.Tag).Path));
            }
            finally
            {
                AppHelper.Close(Main);
            }
        }
    }
}
