/*
 * Shows a chosen folder as a tree in a docked panel and passes the full path of any double-clicked
 * existing file to OpenInEditor listeners. ShowSingleInstance docks the panel on the left when it
 * first creates it; after that it re-shows and focuses the panel kept in the static field, which
 * FormClosed clears. OpenProject empties the tree and refills it through the recursive AddFolder.
 * The Find In Tree button opens a FindInTree dialog that starts at the selected node and hands it
 * to FindInTreeOpened listeners.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using WeifenLuo.WinFormsUI.Docking;

using ImEditor.Common;
using ImEditor.FindReplace;

namespace ImEditor.ProjectView
{
    /// <summary>
    /// Docked project panel: a folder shown as a tree of its folders and files, every node's Tag
    /// the full path. Only one instance exists at a time, tracked by the static Instance field.
    /// </summary>
    public class Project : DockContent
    {
        #region Class - Designer
        private IContainer components;
        private ToolStrip tsAction;
        private ToolStripButton tsbOpenProject;
        private ToolStripButton tsbFindInTree;
        private TreeView tvProject;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.tsAction = new ToolStrip();
            this.tsbOpenProject = new ToolStripButton();
            this.tsbFindInTree = new ToolStripButton();
            this.tvProject = new TreeView();
            this.tsAction.SuspendLayout();
            this.SuspendLayout();
            // 
            // tsAction
            // 
            this.tsAction.Items.AddRange(new ToolStripItem[] {
                this.tsbOpenProject,
                this.tsbFindInTree});
            this.tsAction.Location = new Point(0, 0);
            this.tsAction.Name = "tsAction";
            this.tsAction.Size = new Size(292, 25);
            this.tsAction.TabIndex = 2;
            // 
            // tsbOpenProject
            // 
            this.tsbOpenProject.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.tsbOpenProject.Name = "tsbOpenProject";
            this.tsbOpenProject.Size = new Size(23, 22);
            this.tsbOpenProject.Click += new EventHandler(this.tsbOpenProject_Click);
            // 
            // tsbFindInTree
            // 
            this.tsbFindInTree.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.tsbFindInTree.Name = "tsbFindInTree";
            this.tsbFindInTree.Size = new Size(23, 22);
            this.tsbFindInTree.Click += new EventHandler(this.tsbFindInTree_Click);
            // 
            // tvProject
            // 
            this.tvProject.Dock = DockStyle.Fill;
            this.tvProject.HideSelection = false;
            this.tvProject.Location = new Point(0, 25);
            this.tvProject.Name = "tvProject";
            this.tvProject.Size = new Size(292, 247);
            this.tvProject.TabIndex = 3;
            this.tvProject.NodeMouseDoubleClick += new TreeNodeMouseClickEventHandler(this.tvProject_NodeMouseDoubleClick);
            // 
            // Project
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(292, 272);
            this.Controls.Add(this.tvProject);
            this.Controls.Add(this.tsAction);
            this.Name = "Project";
            this.TabText = "Project";
            this.Text = "Project";
            this.FormClosed += new FormClosedEventHandler(this.Project_FormClosed);
            this.Load += new EventHandler(this.Project_Load);
            this.tsAction.ResumeLayout(false);
            this.tsAction.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion

        #region Class - Private Field
        private static Project Instance;
        #endregion

        #region Class - Public Event
        /// <summary>
        /// Raised with the full path of a double-clicked file, and the sender is the tree view
        /// rather than this panel.
        /// </summary>
        public event InfoEventHandler OpenInEditor;

        /// <summary>
        /// Raised with the FindInTree dialog that the Find In Tree button opened.
        /// </summary>
        public event InfoEventHandler FindInTreeOpened;
        #endregion

        #region Class - Construction
        public Project()
        {
            this.InitializeComponent();
            this.TabText = ResourceHelper.GetString("SProject");
        }

        /// <summary>
        /// Later calls reuse the existing panel, showing it in OwnerPanel and focusing it, so the
        /// left docking applies only on first creation.
        /// </summary>
        public static Project ShowSingleInstance(DockPanel OwnerPanel)
        {
            if (Instance == null)
            {
                Instance = new Project();
                Instance.Show(OwnerPanel, DockState.DockLeft);
            }
            else
            {
                Instance.Show(OwnerPanel);
                Instance.Focus();
            }

            return Instance;
        }
        #endregion

        #region Class - Public Method
        /// <summary>
        /// Shows a folder as the project: a tree of its folders and then its files.
        /// </summary>
        public void OpenProject(string Folder)
        {
            // Clearing first lets a second OpenProject replace the earlier tree instead of adding
            // a second root beside it.
            this.tvProject.Nodes.Clear();
            TreeNode Root = this.AddFolder(this.tvProject.Nodes, Folder);
            Root.Expand();
            this.tvProject.SelectedNode = Root;
        }
        #endregion

        #region Class - Private Method
        private TreeNode AddFolder(TreeNodeCollection Nodes, string Folder)
        {
            // TrimEnd drops a trailing separator, so a path such as C:\Src\ gives the label Src
            // instead of an empty name.
            TreeNode Node = Nodes.Add(Path.GetFileName(Folder.TrimEnd(Path.DirectorySeparatorChar)));
            Node.Tag = Folder;
            // Subfolders are added before files and each group is sorted by full path, so within
            // every node folders are listed ahead of files.
            foreach (string Child in Directory.GetDirectories(Folder).OrderBy(Name => Name))
            {
                this.AddFolder(Node.Nodes, Child);
            }
            foreach (string Child in Directory.GetFiles(Folder).OrderBy(Name => Name))
            {
                // File nodes are leaves, and their Tag holds the full path that the double-click
                // handler reads.
                Node.Nodes.Add(Path.GetFileName(Child)).Tag = Child;
            }
            return Node;
        }

        private void Project_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Clearing the field makes the next ShowSingleInstance build a new panel rather than
            // reuse this closed one.
            Instance = null;
        }

        private void Project_Load(object sender, EventArgs e)
        {
            this.tsbOpenProject.Image = ResourceHelper.LoadBitmap("OpenProject");
            this.tsbFindInTree.Image = ResourceHelper.LoadBitmap("FindInTree");
            this.tsbOpenProject.ToolTipText = ResourceHelper.GetString("FOpenProject");
            this.tsbFindInTree.ToolTipText = ResourceHelper.GetString("FFindInTree");
        }

        private void tsbOpenProject_Click(object sender, EventArgs e)
        {
            using (FolderBrowserDialog Dialog = new FolderBrowserDialog())
            {
                if (Dialog.ShowDialog(this) == DialogResult.OK)
                {
                    this.OpenProject(Dialog.SelectedPath);
                }
            }
        }

        private void tsbFindInTree_Click(object sender, EventArgs e)
        {
            // The dialog starts from the selected node, which OpenProject sets to the root after
            // loading.
            FindInTree Dialog = FindInTree.ShowSingleInstance(this.FindForm(), this.tvProject.SelectedNode);
            if (this.FindInTreeOpened != null)
            {
                this.FindInTreeOpened(this, new InfoEventArgs(Dialog));
            }
        }

        private void tvProject_NodeMouseDoubleClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            string Filename = e.Node.Tag as string;
            // Folder nodes also carry a path in their Tag, so the File.Exists check stops a folder
            // double-click from raising OpenInEditor.
            if (File.Exists(Filename) && this.OpenInEditor != null)
            {
                this.OpenInEditor(this.tvProject, new InfoEventArgs(Filename));
            }
        }
        #endregion
    }
}
