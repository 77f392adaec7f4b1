/*
 * A dockable panel that hosts a SQL tree view, forwards ExecuteSQL calls to it, and re-raises its
 * execute-click and script-exported events to outside listeners. ShowSingleInstance keeps one
 * stored panel: the first call creates it and docks it on the left, and later calls reshow and
 * focus that same panel. Closing the form clears the stored panel, so the next call builds a fresh
 * one.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using ImEditor.SQLServer;
using WeifenLuo.WinFormsUI.Docking;

namespace ImEditor.Forms.AddOn {
    public class SQLServer : DockContent {
       
        public event System.EventHandler ExecuteSQLClick;
        public event ScriptExportedEventHandler ScriptExported;

        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (disposing) {
                if (components != null) {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }


        private SQLTreeView tvSQLServer;

        /// <summary>
        ///Initialize
        /// </summary>
        private void InitializeComponent() {
            this.tvSQLServer = new ImEditor.SQLServer.SQLTreeView();
            this.SuspendLayout();
            // 
            // tvSQLServer
            // 
            this.tvSQLServer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tvSQLServer.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tvSQLServer.Location = new System.Drawing.Point(0, 0);
            this.tvSQLServer.Name = "tvSQLServer";
            this.tvSQLServer.Size = new System.Drawing.Size(292, 272);
            this.tvSQLServer.TabIndex = 1;
            this.tvSQLServer.ScriptExported += new ImEditor.SQLServer.ScriptExportedEventHandler(this.tvSQLServer_ScriptExported);
            this.tvSQLServer.ExecuteSQLClick += new System.EventHandler(this.tvSQLServer_ExecuteSQLClick);
            // 
            // SQLServer
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(292, 272);
            this.Controls.Add(this.tvSQLServer);
            this.Name = "SQLServer";
            this.TabText = "SQLServer";
            this.Text = "SQLServer";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.SQLServer_FormClosed);
            this.ResumeLayout(false);

        }
        public SQLServer() {
            InitializeComponent();
            this.TabText = ResourceHelper.GetString("SSQLServer");
        }
        /// <summary>
        /// The tree view fills the DataSet and the error message, and its bool result is passed
        /// back unchanged.
        /// </summary>
        public bool ExecuteSQL(string SQLInfo,out DataSet DataSetInfo, out string ErrorMessage) {
            return this.tvSQLServer.ExecuteSQL(SQLInfo, out DataSetInfo, out ErrorMessage);
        }

        /// <summary>
        /// The panel that ShowSingleInstance hands out; null means none is currently open.
        /// </summary>
        private static SQLServer Instance = null;

        public static SQLServer ShowSingleInstance(WeifenLuo.WinFormsUI.Docking.DockPanel OwnerPanel) {
            if(Instance==null)
            {
                Instance = new SQLServer();
                Instance.Show(OwnerPanel, WeifenLuo.WinFormsUI.Docking.DockState.DockLeft);

            }
            else
            {
                // This reuses the panel's existing dock state instead of forcing DockLeft again.
                Instance.Show(OwnerPanel);
                Instance.Focus();
            }
            return Instance;
            
        }

        /// <summary>
        /// The event is re-raised with the tree view as sender, not this form, and is skipped when
        /// nobody has subscribed.
        /// </summary>
        private void tvSQLServer_ExecuteSQLClick(object sender, EventArgs e) {
            if (this.ExecuteSQLClick != null) {
                ExecuteSQLClick(this.tvSQLServer, e);
            }
        }
        private void tvSQLServer_ScriptExported(object sender, ImEditor.SQLServer.ScriptExportedEventArgs e) {
            if (this.ScriptExported != null) {
                ScriptExported(this.tvSQLServer, e);
            }
        }
        /// <summary>
        /// Clearing the stored panel here stops ShowSingleInstance from reshowing a form that is
        /// already closed.
        /// </summary>
        private void SQLServer_FormClosed(object sender, FormClosedEventArgs e) {
            Instance = null;

        }
    }
}
