/*
 * Hosts a shell folder tree in a dockable panel with a toolbar whose buttons act on the tree's
 * selected item. Each button handler gets the selected path through GetSelectPath and then raises
 * OpenInEditor, opens the item through the shell, copies the path, shows its property sheet,
 * reveals it in Windows Explorer, or opens the find-in-files or replace-in-files dialog on its
 * folder. Icons and localized tooltips are set on Load, not in the designer code.
 * ShowSingleInstance and Explorer_FormClosed share the static Instance field, so at most one panel
 * is open through that entry point.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Diagnostics;
using System.Windows.Forms;
using System.IO;
using FileBrowser;
using ShellDll;
using WeifenLuo.WinFormsUI.Docking;

using ImEditor.Common;
using ImEditor.FindReplace;

namespace ImEditor.Forms.AddOn
{
    /// <summary>
    /// Docked file browser panel; only one instance exists at a time, tracked by the static
    /// Instance field.
    /// </summary>
    public class Explorer : DockContent
    {
        #region Class - Designer
        private IContainer components;
        private ToolStripSeparator tssBlank1;
        private ToolStripButton tsbProperty;
        private ToolStripButton tsbLocate;
        private ToolStripButton tsbReplaceInFiles;
        private ToolStripButton tsbFindInFiles;
        private ToolStripButton tsbOpenInEditor;
        private ToolStrip tsAction;
        private ToolStripSeparator tssBlank0;
        private ToolStripButton tsbDefaultOpen;
        private ToolStripButton tsbCopyFilename;
        /// <summary>
        /// Shell tree filling the panel below the toolbar; GetSelectPath reads a ShellItem from the
        /// Tag of its selected node.
        /// </summary>
        private Browser tvExplorer;

        /// <summary>
        /// Releases the designer container only on an explicit Dispose (disposing is true), and
        /// always passes the call on to the base class.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The AddRange order sets the toolbar layout: open, separator, copy name, properties,
        /// locate, default open, separator, find, replace.
        /// </summary>
        private void InitializeComponent()
        {
            this.tssBlank1 = new ToolStripSeparator();
            this.tsbProperty = new ToolStripButton();
            this.tsbLocate = new ToolStripButton();
            this.tsbReplaceInFiles = new ToolStripButton();
            this.tsbFindInFiles = new ToolStripButton();
            this.tsbOpenInEditor = new ToolStripButton();
            this.tsAction = new ToolStrip();
            this.tssBlank0 = new ToolStripSeparator();
            this.tsbDefaultOpen = new ToolStripButton();
            this.tsbCopyFilename = new ToolStripButton();
            this.tvExplorer = new Browser();
            this.tsAction.SuspendLayout();
            this.SuspendLayout();
            // 
            // tssBlank1
            // 
            this.tssBlank1.Name = "tssBlank1";
            this.tssBlank1.Size = new Size(6, 25);
            // 
            // tsbProperty
            // 
            this.tsbProperty.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.tsbProperty.Name = "tsbProperty";
            this.tsbProperty.Size = new Size(23, 22);
            this.tsbProperty.Click += new EventHandler(this.tsbProperty_Click);
            // 
            // tsbLocate
            // 
            this.tsbLocate.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.tsbLocate.Name = "tsbLocate";
            this.tsbLocate.Size = new Size(23, 22);
            this.tsbLocate.Click += new EventHandler(this.tsbLocate_Click);
            // 
            // tsbReplaceInFiles
            // 
            this.tsbReplaceInFiles.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.tsbReplaceInFiles.Name = "tsbReplaceInFiles";
            this.tsbReplaceInFiles.Size = new Size(23, 22);
            this.tsbReplaceInFiles.Click += new EventHandler(this.tsbReplace_Click);
            // 
            // tsbFindInFiles
            // 
            this.tsbFindInFiles.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.tsbFindInFiles.Name = "tsbFindInFiles";
            this.tsbFindInFiles.Size = new Size(23, 22);
            this.tsbFindInFiles.Click += new EventHandler(this.tsbSearch_Click);
            // 
            // tsbOpenInEditor
            // 
            this.tsbOpenInEditor.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.tsbOpenInEditor.Name = "tsbOpenInEditor";
            this.tsbOpenInEditor.Size = new Size(23, 22);
            this.tsbOpenInEditor.Click += new EventHandler(this.tsbOpenInEditor_Click);
            // 
            // tsAction
            // 
            this.tsAction.Items.AddRange(new ToolStripItem[] {
                this.tsbOpenInEditor,
                this.tssBlank0,
                this.tsbCopyFilename,
                this.tsbProperty,
                this.tsbLocate,
                this.tsbDefaultOpen,
                this.tssBlank1,
                this.tsbFindInFiles,
                this.tsbReplaceInFiles});
            this.tsAction.Location = new Point(0, 0);
            this.tsAction.Name = "tsAction";
            this.tsAction.Size = new Size(292, 25);
            this.tsAction.TabIndex = 2;
            // 
            // tssBlank0
            // 
            this.tssBlank0.Name = "tssBlank0";
            this.tssBlank0.Size = new Size(6, 25);
            // 
            // tsbDefaultOpen
            // 
            this.tsbDefaultOpen.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.tsbDefaultOpen.Name = "tsbDefaultOpen";
            this.tsbDefaultOpen.Size = new Size(23, 22);
            this.tsbDefaultOpen.Click += new EventHandler(this.tsbDefaultOpen_Click);
            // 
            // tsbCopyFilename
            // 
            this.tsbCopyFilename.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.tsbCopyFilename.Name = "tsbCopyFilename";
            this.tsbCopyFilename.Size = new Size(23, 22);
            this.tsbCopyFilename.Click += new EventHandler(this.tsbCopyFilename_Click);
            // 
            // tvExplorer
            // 
            this.tvExplorer.Dock = DockStyle.Fill;
            this.tvExplorer.Location = new Point(0, 25);
            this.tvExplorer.Name = "tvExplorer";
            this.tvExplorer.Size = new Size(292, 247);
            this.tvExplorer.TabIndex = 3;
            this.tvExplorer.NodeMouseDoubleClick += new TreeNodeMouseClickEventHandler(this.tvExplorer_NodeMouseDoubleClick);
            // 
            // Explorer
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(292, 272);
            this.Controls.Add(this.tvExplorer);
            this.Controls.Add(this.tsAction);
            this.Name = "Explorer";
            this.TabText = "Explorer";
            this.Text = "Explorer";
            this.FormClosed += new FormClosedEventHandler(this.Explorer_FormClosed);
            this.Load += new EventHandler(this.Explorer_Load);
            this.tsAction.ResumeLayout(false);
            this.tsAction.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion

        #region Class - Private Field
        /// <summary>
        /// Static, so it is shared by every caller of ShowSingleInstance across the application.
        /// </summary>
        private static Explorer Instance;
        #endregion

        #region Class - Public Event
        /// <summary>
        /// Raised with the tree as sender and the selected path in InfoEventArgs; when there are no
        /// subscribers, opening does nothing.
        /// </summary>
        public event InfoEventHandler OpenInEditor;
        #endregion

        #region Class - Construction
        public Explorer()
        {
            this.InitializeComponent();
            // Replaces the designer's literal "Explorer" tab caption with the localized string.
            this.TabText = ResourceHelper.GetString("SExplorer");
        }

        /// <summary>
        /// The first call creates the panel and docks it on the left; later calls show and focus
        /// the same instance.
        /// </summary>
        public static Explorer ShowSingleInstance(DockPanel OwnerPanel)
        {
            if (Instance == null)
            {
                Instance = new Explorer();
                // Docks on the left only when the panel is created; the else branch calls Show
                // without a DockState.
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

        #region Class - Private Method
        private void Explorer_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Clearing the field lets the next ShowSingleInstance build a new panel after this one
            // is closed.
            Instance = null;
        }

        /// <summary>
        /// Runs from Explorer_Load, so toolbar images and tooltips are in place before the panel is
        /// first shown.
        /// </summary>
        private void LoadResource()
        {
            this.tsbOpenInEditor.Image = ResourceHelper.LoadBitmap("Open");
            this.tsbDefaultOpen.Image = ResourceHelper.LoadBitmap("DefaultOpen");
            this.tsbCopyFilename.Image = ResourceHelper.LoadBitmap("CopyFilename");
            this.tsbProperty.Image = ResourceHelper.LoadBitmap("Property");
            this.tsbLocate.Image = ResourceHelper.LoadBitmap("Locate");
            this.tsbFindInFiles.Image = ResourceHelper.LoadBitmap("FindInFiles");
            this.tsbReplaceInFiles.Image = ResourceHelper.LoadBitmap("ReplaceInFiles");

            this.tsbOpenInEditor.ToolTipText = ResourceHelper.GetString("FOpenTooltip");
            this.tsbDefaultOpen.ToolTipText = ResourceHelper.GetString("FDefaultOpenTooltip");
            this.tsbCopyFilename.ToolTipText = ResourceHelper.GetString("FCopyFilenameTooltip");
            this.tsbProperty.ToolTipText = ResourceHelper.GetString("FPropertyTooltip");
            this.tsbLocate.ToolTipText = ResourceHelper.GetString("FLocateTooltip");
            this.tsbFindInFiles.ToolTipText = ResourceHelper.GetString("FFindInFilesTooltip");
            this.tsbReplaceInFiles.ToolTipText = ResourceHelper.GetString("FReplaceInFilesTooltip");
        }

        /// <summary>
        /// Returns an empty string when nothing is selected, so callers can test Length instead of
        /// null.
        /// </summary>
        private string GetSelectPath()
        {
            if (this.tvExplorer.SelectedNode == null || this.tvExplorer.SelectedNode.Tag == null)
            {
                return string.Empty;
            }

            ShellItem Item = this.tvExplorer.SelectedNode.Tag as ShellItem;            
            return Item.Path;
        }

        private void Explorer_Load(object sender, EventArgs e)
        {
            this.LoadResource();
        }

        private void tsbOpenInEditor_Click(object sender, EventArgs e)
        {
           // When nothing is selected, the path is empty; File.Exists and Directory.Exists both
           // return false for it, so the method returns early.
           string SelectPath = this.GetSelectPath();
           // Folders as well as files are passed on to OpenInEditor subscribers; paths that do not
           // exist are dropped.
           if (!File.Exists(SelectPath) && !Directory.Exists(SelectPath))
           {
               return;
           }

            // Null check so that raising the event with no handler attached does not throw.
            if (this.OpenInEditor != null)
            {
                this.OpenInEditor(this.tvExplorer, new InfoEventArgs(SelectPath));
            }
        }

        private void tsbDefaultOpen_Click(object sender, EventArgs e)
        {
            string SelectPath = this.GetSelectPath();
            // Skips everything when no node is selected.
            if (SelectPath.Length > 0)
            {
                if (File.Exists(SelectPath))
                {
                    // A file opens with its associated program; any other path is shown in Windows
                    // Explorer.
                    Functions.ShellExecute(SelectPath);
                }
                else
                {
                    Process.Start("Explorer.exe", SelectPath);
                }
            }
        }

        private void tsbCopyFilename_Click(object sender, EventArgs e)
        {
            string SelectPath = this.GetSelectPath();
            if (SelectPath.Length > 0)
            {
                // The length check matters because Clipboard.SetText throws on an empty string.
                Clipboard.SetText(SelectPath);
            }
        }

        private void tsbProperty_Click(object sender, EventArgs e)
        {
            string SelectPath = this.GetSelectPath();
            if (SelectPath.Length > 0)
            {
                // The panel's window handle is passed with the path to Functions.ShowProperty.
                Functions.ShowProperty(this.Handle, SelectPath);
            }
        }

        private void tsbLocate_Click(object sender, EventArgs e)
        {
            string SelectPath = this.GetSelectPath();
            if (SelectPath.Length > 0)
            {
                // The /Select switch opens the containing folder with the item highlighted; quotes
                // keep paths with spaces whole.
                Process.Start("Explorer.exe", "/Select,\"" + SelectPath + "\"");
            }
        }

        private void tsbSearch_Click(object sender, EventArgs e)
        {
            string SelectPath = this.GetSelectPath();
            // For example, a selected file C:\Docs\a.txt becomes C:\Docs, while a selected folder
            // is kept as it is.
            if (File.Exists(SelectPath))
            {
                // A selected file is searched through its folder; a path that is not a folder
                // becomes empty, leaving the search dialog without a start folder.
                SelectPath = Path.GetDirectoryName(SelectPath);
            }

            if (!Directory.Exists(SelectPath))
            {
                SelectPath = string.Empty;
            }

            // FindForm supplies the form that contains this panel, and "*.*" is passed as the file
            // mask, so every file type is included.
            FindInFiles.ShowSingleInstance(this.FindForm(), "*.*", SelectPath);
        }

        private void tsbReplace_Click(object sender, EventArgs e)
        {
            string SelectPath = this.GetSelectPath();
            // Same folder resolution as tsbSearch_Click: a file maps to its folder, and anything
            // that is not an existing folder becomes empty.
            if (File.Exists(SelectPath))
            {
                SelectPath = Path.GetDirectoryName(SelectPath);
            }

            if (!Directory.Exists(SelectPath))
            {
                SelectPath = string.Empty;
            }

            // Opens the single replace dialog with the same owner form and "*.*" mask as the find
            // button.
            ReplaceInFiles.ShowSingleInstance(this.FindForm(), "*.*", SelectPath);
        }

        /// <summary>
        /// Double-clicking a node does the same as the open-in-editor button.
        /// </summary>
        private void tvExplorer_NodeMouseDoubleClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            // The mouse event args are passed through as plain EventArgs; the click handler does
            // not use its arguments and acts on the selected node.
            this.tsbOpenInEditor_Click(this.tvExplorer, e);
        }
        #endregion
    }    
}
