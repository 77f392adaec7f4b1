using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using ImEditor.Setting;

namespace ImEditor.SQLServer
{
    public delegate void ScriptExportedEventHandler(object sender, ScriptExportedEventArgs e);

    /// <summary>
    /// A script that the tree exported, and the name of the table or server it was made from.
    /// </summary>
    public class ScriptExportedEventArgs : EventArgs
    {
        public ScriptExportedEventArgs(string Script, string ObjectName)
        {
            this.Script = Script;
            this.ObjectName = ObjectName;
        }

        public readonly string Script;
        public readonly string ObjectName;
    }

    /// <summary>
    /// A tree of database servers, each listing its tables and each table its columns. A server is
    /// an ADO.NET provider's invariant name and a connection string, kept in AppConfig, so any
    /// database whose provider is installed can be reached.
    /// </summary>
    public class SQLTreeView : TreeView
    {
        #region Class - Designer
        private ContextMenuStrip cmsServer;
        private ToolStripMenuItem tsmAddServer;
        private ToolStripMenuItem tsmRemoveServer;
        private ToolStripMenuItem tsmRefresh;
        private ToolStripMenuItem tsmExportScript;
        private ToolStripMenuItem tsmExecuteSQL;

        private void InitializeComponent()
        {
            this.cmsServer = new ContextMenuStrip();
            this.tsmAddServer = new ToolStripMenuItem();
            this.tsmRemoveServer = new ToolStripMenuItem();
            this.tsmRefresh = new ToolStripMenuItem();
            this.tsmExportScript = new ToolStripMenuItem();
            this.tsmExecuteSQL = new ToolStripMenuItem();
            this.cmsServer.SuspendLayout();
            this.SuspendLayout();
            // 
            // cmsServer
            // 
            this.cmsServer.Items.AddRange(new ToolStripItem[] {
                this.tsmAddServer,
                this.tsmRemoveServer,
                this.tsmRefresh,
                new ToolStripSeparator(),
                this.tsmExportScript,
                this.tsmExecuteSQL});
            this.cmsServer.Name = "cmsServer";
            this.cmsServer.Opening += new System.ComponentModel.CancelEventHandler(this.cmsServer_Opening);
            // 
            // tsmAddServer
            // 
            this.tsmAddServer.Name = "tsmAddServer";
            this.tsmAddServer.Click += new EventHandler(this.tsmAddServer_Click);
            // 
            // tsmRemoveServer
            // 
            this.tsmRemoveServer.Name = "tsmRemoveServer";
            this.tsmRemoveServer.Click += new EventHandler(this.tsmRemoveServer_Click);
            // 
            // tsmRefresh
            // 
            this.tsmRefresh.Name = "tsmRefresh";
            this.tsmRefresh.Click += new EventHandler(this.tsmRefresh_Click);
            // 
            // tsmExportScript
            // 
            this.tsmExportScript.Name = "tsmExportScript";
            this.tsmExportScript.Click += new EventHandler(this.tsmExportScript_Click);
            // 
            // tsmExecuteSQL
            // 
            this.tsmExecuteSQL.Name = "tsmExecuteSQL";
            this.tsmExecuteSQL.Click += new EventHandler(this.tsmExecuteSQL_Click);
            // 
            // SQLTreeView
            // 
            this.ContextMenuStrip = this.cmsServer;
            this.HideSelection = false;
            this.cmsServer.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion

        #region Class - Construction
        public SQLTreeView()
        {
            this.InitializeComponent();
            this.LoadResource();
            this.LoadServers();
        }
        #endregion

        #region Class - Public Event
        public event ScriptExportedEventHandler ScriptExported;

        public event EventHandler ExecuteSQLClick;
        #endregion

        #region Class - Private Class
        /// <summary>
        /// A server node's Tag: its provider and connection string.
        /// </summary>
        private class ServerInfo
        {
            public string Provider;
            public string ConnectionString;
        }
        #endregion

        #region Class - Public Method
        /// <summary>
        /// Adds a server, keeps it in AppConfig and lists its tables.
        /// </summary>
        public TreeNode AddServer(string Provider, string ConnectionString)
        {
            // Both values are trimmed before they are stored, and the connection string doubles as
            // the node's text.
            ServerInfo Info = new ServerInfo { Provider = Provider.Trim(), ConnectionString = ConnectionString.Trim() };
            TreeNode Node = this.Nodes.Add(Info.ConnectionString);
            Node.Tag = Info;
            // The server is saved before connecting, so it is kept even when LoadTables fails and
            // shows only the error node.
            this.SaveServers();
            this.LoadTables(Node);
            this.SelectedNode = Node;
            return Node;
        }

        /// <summary>
        /// Runs the text on the selected node's server and fills DataSetInfo with what it returns.
        /// On failure it returns false with the provider's message.
        /// </summary>
        public bool ExecuteSQL(string SQLInfo, out DataSet DataSetInfo, out string ErrorMessage)
        {
            // Both outputs are assigned before any return. On failure the DataSet is still a
            // non-null object.
            DataSetInfo = new DataSet();
            ErrorMessage = string.Empty;
            TreeNode Server = this.GetServerNode(this.SelectedNode);
            if (Server == null)
            {
                ErrorMessage = ResourceHelper.GetString("SNoServerSelected");
                return false;
            }

            try
            {
                ServerInfo Info = (ServerInfo)Server.Tag;
                // The adapter comes from the same provider's factory as the connection, because a
                // data adapter only works with commands of its own provider.
                DbProviderFactory Factory = DbProviderFactories.GetFactory(Info.Provider);
                using (DbConnection Connection = this.Connect(Info))
                using (DbCommand Command = Connection.CreateCommand())
                using (DbDataAdapter Adapter = Factory.CreateDataAdapter())
                {
                    Command.CommandText = SQLInfo;
                    Adapter.SelectCommand = Command;
                    Adapter.Fill(DataSetInfo);
                }
                return true;
            }
            catch (Exception Error)
            {
                ErrorMessage = Error.Message;
                return false;
            }
        }
        #endregion

        #region Class - Private Method
        private void LoadResource()
        {
            this.tsmAddServer.Text = ResourceHelper.GetString("FAddServer");
            this.tsmRemoveServer.Text = ResourceHelper.GetString("FRemoveServer");
            this.tsmRefresh.Text = ResourceHelper.GetString("FRefresh");
            this.tsmExportScript.Text = ResourceHelper.GetString("FExportScript");
            this.tsmExecuteSQL.Text = ResourceHelper.GetString("FExecuteSQL");
            this.tsmAddServer.Image = ResourceHelper.LoadBitmap("AddServer");
            this.tsmExportScript.Image = ResourceHelper.LoadBitmap("Export");
            this.tsmExecuteSQL.Image = ResourceHelper.LoadBitmap("ExecuteSQL");
        }

        /// <summary>
        /// The servers are kept in AppConfig as one line each: provider, a tab, connection string.
        /// </summary>
        private void LoadServers()
        {
            string Servers = new AppConfig().GetValue("SQLServers", string.Empty);
            // Each line must split into exactly two parts on a tab. Any other line is skipped, so
            // a connection string holding a tab or a newline is not read back.
            foreach (string Line in Servers.Split(new[] { '\n' }, StringSplitOptions.RemoveEmptyEntries))
            {
                string[] Parts = Line.Split('\t');
                if (Parts.Length == 2)
                {
                    TreeNode Node = this.Nodes.Add(Parts[1]);
                    Node.Tag = new ServerInfo { Provider = Parts[0], ConnectionString = Parts[1] };
                    // An empty placeholder child gives the node an expand button without
                    // connecting at startup. OnBeforeExpand replaces it with the tables the first
                    // time the server is opened.
                    Node.Nodes.Add(string.Empty);
                }
            }
        }

        private void SaveServers()
        {
            StringBuilder Servers = new StringBuilder();
            foreach (TreeNode Node in this.Nodes)
            {
                // Every root node's Tag is a ServerInfo, set in AddServer and LoadServers; the
                // cast relies on that.
                ServerInfo Info = (ServerInfo)Node.Tag;
                Servers.Append(Info.Provider).Append('\t').Append(Info.ConnectionString).Append('\n');
            }
            new AppConfig().SetValue("SQLServers", Servers.ToString());
        }

        /// <summary>
        /// The connection is returned open, and the caller owns it and must dispose it.
        /// </summary>
        private DbConnection Connect(ServerInfo Info)
        {
            DbConnection Connection = DbProviderFactories.GetFactory(Info.Provider).CreateConnection();
            Connection.ConnectionString = Info.ConnectionString;
            Connection.Open();
            return Connection;
        }

        /// <summary>
        /// Lists a server's tables, each with its columns; a failure shows as the node's only child.
        /// </summary>
        private void LoadTables(TreeNode Server)
        {
            // Clearing first makes Refresh replace the old list. On failure the node's only child
            // is a red message with no Tag.
            Server.Nodes.Clear();
            try
            {
                using (DbConnection Connection = this.Connect((ServerInfo)Server.Tag))
                {
                    foreach (DataRow Table in Connection.GetSchema("Tables").Rows)
                    {
                        // Schema rows whose type starts with "SYSTEM", such as "SYSTEM TABLE", are
                        // left out.
                        if (Convert.ToString(Table["TABLE_TYPE"]).ToUpper().StartsWith("SYSTEM"))
                        {
                            continue;
                        }
                        string TableName = Convert.ToString(Table["TABLE_NAME"]);
                        TreeNode TableNode = Server.Nodes.Add(TableName);
                        TableNode.Tag = TableName;
                        // The third restriction value is the table name, so only that table's
                        // columns come back.
                        foreach (DataRow Column in Connection.GetSchema("Columns", new string[] { null, null, TableName, null }).Rows)
                        {
                            // Some providers report IS_NULLABLE as "NO"/"YES" and others as a
                            // boolean, so "NO" and "FALSE" both mean NOT NULL. Example: "Id int
                            // NOT NULL".
                            string Nullable = Convert.ToString(Column["IS_NULLABLE"]).ToUpper();
                            string Definition = string.Format("{0} {1}{2}", Column["COLUMN_NAME"], Column["DATA_TYPE"],
                                Nullable == "NO" || Nullable == "FALSE" ? " NOT NULL" : string.Empty);
                            TableNode.Nodes.Add(Definition).Tag = Definition;
                        }
                    }
                }
            }
            catch (Exception Error)
            {
                Server.Nodes.Add(Error.Message).ForeColor = Color.Red;
            }
        }

        private TreeNode GetServerNode(TreeNode Node)
        {
            // Climbs to the root, which is the server node. A null node stays null.
            while (Node != null && Node.Parent != null)
            {
                Node = Node.Parent;
            }
            return Node;
        }

        /// <summary>
        /// A CREATE TABLE script for a table node, or for every table of a server node.
        /// </summary>
        private string GetScript(TreeNode Node)
        {
            // A root is a server node, and its script is every table's script in tree order.
            if (Node.Parent == null)
            {
                StringBuilder Scripts = new StringBuilder();
                foreach (TreeNode Table in Node.Nodes)
                {
                    // Only table nodes have a string Tag; the red error node has none and is
                    // skipped.
                    if (Table.Tag is string)
                    {
                        Scripts.Append(this.GetScript(Table)).Append(Environment.NewLine);
                    }
                }
                return Scripts.ToString();
            }

            StringBuilder Script = new StringBuilder();
            Script.AppendFormat("CREATE TABLE {0} ({1}", Node.Tag, Environment.NewLine);
            for (int i = 0; i < Node.Nodes.Count; i++)
            {
                // A comma follows every column but the last. Two columns give "    Id int NOT
                // NULL," and then "    Name varchar".
                Script.AppendFormat("    {0}{1}{2}", Node.Nodes[i].Tag, i < Node.Nodes.Count - 1 ? "," : string.Empty, Environment.NewLine);
            }
            Script.Append(");").Append(Environment.NewLine);
            return Script.ToString();
        }

        private void cmsServer_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // A right click selects the node that the menu then acts on; the menu opens before
            // the tree's own click.
            TreeNode Clicked = this.GetNodeAt(this.PointToClient(Control.MousePosition));
            if (Clicked != null)
            {
                this.SelectedNode = Clicked;
            }
            bool HasServer = this.SelectedNode != null;
            // Only a server node can be removed. Export is allowed on a server, or on a table
            // node, which is the only level-1 node with a string Tag. Column nodes are at level 2
            // and are excluded.
            this.tsmRemoveServer.Enabled = HasServer && this.SelectedNode.Parent == null;
            this.tsmRefresh.Enabled = HasServer;
            this.tsmExportScript.Enabled = HasServer && (this.SelectedNode.Parent == null || this.SelectedNode.Tag is string && this.SelectedNode.Level == 1);
            this.tsmExecuteSQL.Enabled = HasServer;
        }

        protected override void OnBeforeExpand(TreeViewCancelEventArgs e)
        {
            // A server read from AppConfig lists its tables when it is first opened.
            if (e.Node.Parent == null && e.Node.Nodes.Count == 1 && e.Node.Nodes[0].Text.Length == 0)
            {
                this.LoadTables(e.Node);
            }
            base.OnBeforeExpand(e);
        }

        private void tsmAddServer_Click(object sender, EventArgs e)
        {
            using (Form Dialog = new Form())
            using (ComboBox Provider = new ComboBox())
            using (TextBox Connection = new TextBox())
            using (Button OK = new Button())
            using (Button Cancel = new Button())
            {
                foreach (DataRow Row in DbProviderFactories.GetFactoryClasses().Rows)
                {
                    Provider.Items.Add(Row["InvariantName"]);
                }
                // The combo box is editable, so any invariant name can be typed. An unknown one
                // fails only when connecting, and the failure shows as the red node.
                Provider.Text = "System.Data.SqlClient";
                Provider.SetBounds(8, 8, 380, 22);
                Connection.SetBounds(8, 38, 380, 22);
                OK.Text = ResourceHelper.GetString("FOK");
                OK.DialogResult = DialogResult.OK;
                OK.SetBounds(232, 68, 75, 25);
                Cancel.Text = ResourceHelper.GetString("FCancel");
                Cancel.DialogResult = DialogResult.Cancel;
                Cancel.SetBounds(313, 68, 75, 25);
                Dialog.Text = ResourceHelper.GetString("FAddServer");
                Dialog.ClientSize = new Size(396, 101);
                Dialog.FormBorderStyle = FormBorderStyle.FixedDialog;
                Dialog.StartPosition = FormStartPosition.CenterParent;
                Dialog.AcceptButton = OK;
                Dialog.CancelButton = Cancel;
                Dialog.Controls.AddRange(new Control[] { Provider, Connection, OK, Cancel });
                // A blank connection string is ignored; the provider text is not checked here.
                if (Dialog.ShowDialog(this) == DialogResult.OK && Connection.Text.Trim().Length > 0)
                {
                    this.AddServer(Provider.Text, Connection.Text);
                }
            }
        }

        private void tsmRemoveServer_Click(object sender, EventArgs e)
        {
            TreeNode Server = this.GetServerNode(this.SelectedNode);
            if (Server != null)
            {
                Server.Remove();
                this.SaveServers();
            }
        }

        private void tsmRefresh_Click(object sender, EventArgs e)
        {
            TreeNode Server = this.GetServerNode(this.SelectedNode);
            if (Server != null)
            {
                this.LoadTables(Server);
            }
        }

        private void tsmExportScript_Click(object sender, EventArgs e)
        {
            if (this.SelectedNode != null && this.ScriptExported != null)
            {
                this.ScriptExported(this, new ScriptExportedEventArgs(this.GetScript(this.SelectedNode), this.SelectedNode.Text));
            }
        }

        private void tsmExecuteSQL_Click(object sender, EventArgs e)
        {
            if (this.ExecuteSQLClick != null)
            {
                this.ExecuteSQLClick(this, e);
            }
        }
        #endregion
    }
}
