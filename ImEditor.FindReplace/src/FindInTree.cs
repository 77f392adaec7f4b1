/*
 * Searches the files behind a tree view's nodes for text, from one reusable dialog. A Find click
 * collects the paths held in the Tag of the selected node's children, and of their descendants
 * when Search Sub Nodes is checked. It then hands each path to FindNext, which drives a TextFinder
 * one hit at a time and raises TextFound with the file, row and column of each hit. FindStart
 * opens the run and FindFinished reports its totals. The counters, current filename and cancel
 * flag are form state reset by each Find click, and the static instance survives hiding until the
 * form is closed.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;

using ImEditor.Common;


namespace ImEditor.FindReplace
{
    /// <summary>
    /// A class used to find text in projects.
    /// </summary>
    public class FindInTree : Form
    {
        /// <summary>
        /// Set by the Close button or by Abort in the error prompt, and read by the search loop
        /// only after FindNext returns true.
        /// </summary>
        private bool IsCanceled;

        /// <summary>
        /// Rebuilt by LoadFiles on every Find click, in depth-first order. The same path can appear
        /// more than once.
        /// </summary>
        private List<string> Files;

        /// <summary>
        /// Total hits in the current run, counted by the search loop.
        /// </summary>
        private int FoundNumber;
        /// <summary>
        /// Files with at least one hit. Raised only when the first Find after handing Finder a new
        /// file succeeds, so a file with three hits adds one here and three to FoundNumber.
        /// </summary>
        private int FoundFileNumber;

        /// <summary>
        /// Files the loop has entered, including files skipped after an error, so a cancelled run
        /// reports how far it got.
        /// </summary>
        private int FileNumber;

        /// <summary>
        /// Path last handed to Finder. While it equals the requested path (ignoring case), Finder
        /// is not reloaded and continues from its last position.
        /// </summary>
        private string CurrentFilename;

        /// <summary>
        /// One finder for the form's lifetime, holding the loaded lines and the search position
        /// between calls.
        /// </summary>
        private TextFinder Finder;

        /// <summary>
        /// Held weakly, so the dialog does not keep the tree node alive; once the node is collected
        /// the getter yields null and LoadFiles fails.
        /// </summary>
        private WeakReference selectedNode;


        /// <summary>
        /// The shared dialog; cleared only in the FormClosed handler, not when Close hides the
        /// form.
        /// </summary>
        private static FindInTree Instance;

        private IContainer components = null;
        private Label lblFindWhat;
        private ComboBox cmbFindWhat;
        private CheckBox ckbMatchCase;
        private CheckBox ckbMatchWholeWord;
        private CheckBox ckbRegularExpressions;
        private Button btnFind;
        private Button btnClose;
        private Button btnHelp;
        private Label lblTip;
        private CheckBox ckbSearchSubNodes;

        /// <summary>
        /// Create a instance of FindInTree class.
        /// </summary>
        public FindInTree()
        {
            InitializeComponent();

            IsCanceled = false;

            Files = new List<string>();

            FoundNumber = 0;
            FoundFileNumber = 0;

            FileNumber = 0;

            CurrentFilename = string.Empty;

            Finder = new TextFinder();
        }

        /// <summary>
        /// Runs on Load and replaces the designer's default captions with resource strings. The tip
        /// label starts blank until a file is searched.
        /// </summary>
        private void LoadResource()
        {
            this.Text = ResourceHelper.GetString("FFindInTree");

            this.Icon = ResourceHelper.LoadIcon("App");

            this.lblFindWhat.Text = ResourceHelper.GetString("FFindWhat");
            this.ckbMatchCase.Text = ResourceHelper.GetString("FMatchCase");
            this.ckbMatchWholeWord.Text = ResourceHelper.GetString("FMatchWholeWord");
            this.ckbRegularExpressions.Text = ResourceHelper.GetString("FRegularExpressions");
            this.ckbSearchSubNodes.Text = ResourceHelper.GetString("FSearchSubNodes");

            this.lblTip.Text = string.Empty;

            this.btnFind.Text = ResourceHelper.GetString("FFind");
            this.btnClose.Text = ResourceHelper.GetString("FClose");
            this.btnHelp.Text = ResourceHelper.GetString("FHelp");
        }

        private bool FindNext(string Filename)
        {
            if (string.IsNullOrEmpty(Filename))
            {
                return false;
            }

            bool IsNewFile = false;

            if (string.Compare(CurrentFilename, Filename, StringComparison.OrdinalIgnoreCase) != 0
                || string.Compare(Finder.FindWhat, this.cmbFindWhat.Text, StringComparison.OrdinalIgnoreCase) != 0)
            {
                this.lblTip.Text = string.Format(ResourceHelper.GetString("SCurrentFilename"), Filename);

                IsNewFile = true;
            }

            Finder.MatchCase = this.ckbMatchCase.Checked;
            Finder.MatchWholeWord = this.ckbMatchWholeWord.Checked;
            Finder.RegularExpressions = this.ckbRegularExpressions.Checked;
            Finder.FindWhat = this.cmbFindWhat.Text;

            bool Found = false;
            try
            {
                // The filename is handed to Finder only on a change, so repeated calls on the same
                // file continue from the previous hit instead of restarting. It is read under the
                // error prompt, and becomes the current one only once read, so that Retry reads
                // it again.
                if (IsNewFile)
                {
                    Finder.Filename = Filename;
                    CurrentFilename = Filename;
                }
                Found = Finder.Find();
                if (Found)
                {
                    if (IsNewFile)
                    {
                        FoundFileNumber++;
                    }
                }

                if (Found && TextFound != null)
                {
                    FindTextInfo tf = new FindTextInfo();

                    tf.Keyword = this.cmbFindWhat.Text;
                    // Row indexes Finder.Lines, so the whole line holding the hit is reported.
                    tf.Text = Finder.Lines[Finder.Row];
                    tf.Row = Finder.Row;
                    // Finder.Column is the position just past the match, so the match's length is
                    // subtracted to give its start. For example, a four-character match ending at
                    // column 10 is reported at column 6.
                    tf.Column = Finder.Column - Finder.FoundLength;
                    tf.Filename = Filename;

                    TextFound(this, new InfoEventArgs(tf));
                }
            }
            catch (Exception ex)
            {
                // The message receives the file, the hits so far and the exception text.
                string msg = string.Format(ResourceHelper.GetString("SFindErrorQuestion"), Filename, FoundNumber, ex.Message);
                switch (MessageBox.Show(msg, Application.ProductName, MessageBoxButtons.AbortRetryIgnore, MessageBoxIcon.Question))
                {
                    case DialogResult.Abort:
                        // True brings the caller's loop to its cancel check, which ends the search.
                        IsCanceled = true;
                        return true;

                    case DialogResult.Retry:
                        return FindNext(Filename);

                    case DialogResult.Ignore:
                        // Ignore skips the rest of this file.
                        return false;
                }

                // Reached only for a dialog result other than the three buttons shown.
                Found = false;
            }

            return Found;
        }

        /// <summary>
        /// Returns false when no node is set or the node has been collected, and the caller then
        /// reports a start error. Only descendants are searched, never the selected node itself. A
        /// child whose Tag is null is skipped together with its whole subtree. A child whose
        /// trimmed Tag is not an existing file is still descended into.
        /// </summary>
        private bool LoadFiles()
        {
            Files.Clear();

            TreeNode parent = SelectedNode;
            if (parent == null)
            {
                return false;
            }

            foreach (TreeNode node in parent.Nodes)
            {
                if (node.Tag != null)
                {
                    string fn = node.Tag.ToString().Trim();
                    if (File.Exists(fn))
                    {
                        Files.Add(fn);
                    }

                    if (this.ckbSearchSubNodes.Checked && !GetFiles(node))
                    {
                        return false;
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// Applies the same per-node rule as LoadFiles one level down, recursing while Search Sub
        /// Nodes is checked, and adds paths in pre-order.
        /// </summary>
        private bool GetFiles(TreeNode ParentNode)
        {
            if (ParentNode.Nodes.Count == 0)
            {
                return true;
            }

            foreach (TreeNode node in ParentNode.Nodes)
            {
                if (node.Tag != null)
                {
                    string fn = node.Tag.ToString().Trim();
                    if (File.Exists(fn))
                    {
                        Files.Add(fn);
                    }

                    if (this.ckbSearchSubNodes.Checked && !GetFiles(node))
                    {
                        return false;
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// Create a single instance of FindInTree class.
        /// </summary>
        /// <param name="OwnerForm">The owner of the find and replace window.</param>
        /// <returns>The single instance.</returns>
        public static FindInTree CreateSingleInstance(Form OwnerForm)
        {
            if (Instance == null)
            {
                Instance = new FindInTree();
            }

            return Instance;
        }

        /// <summary>
        /// Create a single instance of FindInTree class, and display it.
        /// </summary>
        /// <param name="OwnerForm">The owner of the find and replace window.</param>
        /// <returns>The single instance.</returns>
        public static FindInTree ShowSingleInstance(Form OwnerForm)
        {
            // A dialog hidden by Close is shown again with the given owner. A visible one is only
            // brought to the front.
            if (Instance == null)
            {
                Instance = new FindInTree();
                Instance.Show(OwnerForm);
            }
            else
            {
                if (!Instance.Visible) Instance.Show(OwnerForm);
                Instance.BringToFront();
            }

            return Instance;
        }

        /// <summary>
        /// Create a single instance of FindInTree class, and display it.
        /// </summary>
        /// <param name="OwnerForm">The owner of the find and replace window.</param>
        /// <param name="CurrentNode">The current node of the tree view.</param>
        /// <returns>The single instance.</returns>
        public static FindInTree ShowSingleInstance(Form OwnerForm, TreeNode CurrentNode)
        {
            if (Instance == null)
            {
                Instance = new FindInTree();
                // Set before Show, so the node is in place when Load fires and the user can
                // search.
                Instance.SelectedNode = CurrentNode;
                Instance.Show(OwnerForm);
            }
            else
            {
                Instance.SelectedNode = CurrentNode;
                if (!Instance.Visible) Instance.Show(OwnerForm);
                Instance.BringToFront();
            }

            return Instance;
        }

        /// <summary>
        /// Determine whether it has been created.
        /// </summary>
        public static bool IsCreated
        {
            get
            {
                return Instance != null;
            }
        }

        /// <summary>
        /// The getter is internal, so outside the assembly the node can be set but not read back.
        /// Assigning null stores a weak reference to null, which reads back as null.
        /// </summary>
        public TreeNode SelectedNode
        {
            internal get
            {
                if (selectedNode == null)
                {
                    return null;
                }

                return selectedNode.Target as TreeNode;
            }
            set
            {
                selectedNode = new WeakReference(value);
            }
        }

        #region Event

        /// <summary>
        /// Raised when FindInTree class start to find text.
        /// </summary>
        public event InfoEventHandler FindStart;

        /// <summary>
        /// Raised when text was found.
        /// </summary>
        public event InfoEventHandler TextFound;

        /// <summary>
        /// Raised when FindInTree class end finding text.
        /// </summary>
        public event InfoEventHandler FindFinished;

        #endregion

        /// <summary>
        /// Clearing the instance makes the next Show or Create call build a new dialog.
        /// </summary>
        private void FindInProjects_FormClosed(object sender, FormClosedEventArgs e)
        {
            Instance = null;
        }

        private void FindInTree_Load(object sender, EventArgs e)
        {
            LoadResource();
        }

        private void btnFind_Click(object sender, EventArgs e)
        {
            // An empty search box does nothing and leaves the previous totals on display.
            if (cmbFindWhat.Text.Length <= 0)
            {
                return;
            }

            FoundNumber = 0;
            FoundFileNumber = 0;

            FileNumber = 0;

            IsCanceled = false;

            // Each search reads its files again from their start.
            CurrentFilename = string.Empty;

            bool Loaded = LoadFiles();

            // When loading fails, FindStart carries the error text and FindFinished is never
            // raised.
            if (FindStart != null)
            {
                string str = string.Empty;

                if (Loaded)
                {
                    str = string.Format(ResourceHelper.GetString("SFindInTreeStartInfo"), cmbFindWhat.Text.Trim());
                }
                else
                {
                    str = ResourceHelper.GetString("SFindStartErrorInfo");
                }
                FindStart(this, new InfoEventArgs(str));
            }

            if (Loaded)
            {
                foreach (string file in Files)
                {
                    FileNumber++;

                    // FindNext returns true once per hit, so this loop runs once for each match in
                    // the file and stops at the first miss or skipped error; after Abort it returns
                    // true once more, to reach the cancel check.
                    while (FindNext(file))
                    {
                        // Pumps pending messages so that a Close click can set IsCanceled during a
                        // long search.
                        Application.DoEvents();

                        if (IsCanceled)
                        {
                            this.lblTip.Text = ResourceHelper.GetString("SFindReplaceCanceled");

                            string info = string.Format(ResourceHelper.GetString("SFindReplaceFinished"), FoundNumber, FoundFileNumber, FileNumber);
                            if (FindFinished != null)
                            {
                                FindFinished(this, new InfoEventArgs(this.lblTip.Text + Environment.NewLine + info));
                            }

                            return;
                        }

                        FoundNumber++;
                    }
                }

                // Totals are passed in the order hits, files with hits, files searched.
                string msg = string.Format(ResourceHelper.GetString("SFindReplaceFinished"), FoundNumber, FoundFileNumber, FileNumber);

                this.lblTip.Text = msg;

                if (FindFinished != null)
                {
                    FindFinished(this, new InfoEventArgs(msg));
                }
            }
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            // Stops a running search at its next cancel check. The form is hidden rather than
            // closed, so it keeps its state and its instance.
            IsCanceled = true;

            if (Owner != null)
            {
                Owner.Focus();
            }

            this.Hide();
        }

        private void btnHelp_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Enter triggers Find and Escape triggers the Close handler, which is the only way out
        /// because the control box is off. Search Sub Nodes starts checked, and the captions set
        /// here are replaced by LoadResource.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblFindWhat = new System.Windows.Forms.Label();
            this.cmbFindWhat = new System.Windows.Forms.ComboBox();
            this.ckbMatchCase = new System.Windows.Forms.CheckBox();
            this.ckbMatchWholeWord = new System.Windows.Forms.CheckBox();
            this.ckbRegularExpressions = new System.Windows.Forms.CheckBox();
            this.btnFind = new System.Windows.Forms.Button();
            this.btnClose = new System.Windows.Forms.Button();
            this.btnHelp = new System.Windows.Forms.Button();
            this.lblTip = new System.Windows.Forms.Label();
            this.ckbSearchSubNodes = new System.Windows.Forms.CheckBox();
            this.SuspendLayout();
            // 
            // lblFindWhat
            // 
            this.lblFindWhat.AutoSize = true;
            this.lblFindWhat.Location = new System.Drawing.Point(12, 18);
            this.lblFindWhat.Name = "lblFindWhat";
            this.lblFindWhat.Size = new System.Drawing.Size(67, 14);
            this.lblFindWhat.TabIndex = 0;
            this.lblFindWhat.Text = "Fi&nd What:";
            // 
            // cmbFindWhat
            // 
            this.cmbFindWhat.FormattingEnabled = true;
            this.cmbFindWhat.Location = new System.Drawing.Point(85, 15);
            this.cmbFindWhat.Name = "cmbFindWhat";
            this.cmbFindWhat.Size = new System.Drawing.Size(204, 22);
            this.cmbFindWhat.TabIndex = 1;
            // 
            // ckbMatchCase
            // 
            this.ckbMatchCase.AutoSize = true;
            this.ckbMatchCase.Location = new System.Drawing.Point(15, 52);
            this.ckbMatchCase.Name = "ckbMatchCase";
            this.ckbMatchCase.Size = new System.Drawing.Size(88, 18);
            this.ckbMatchCase.TabIndex = 6;
            this.ckbMatchCase.Text = "&Match Case";
            this.ckbMatchCase.UseVisualStyleBackColor = true;
            // 
            // ckbMatchWholeWord
            // 
            this.ckbMatchWholeWord.AutoSize = true;
            this.ckbMatchWholeWord.Location = new System.Drawing.Point(15, 84);
            this.ckbMatchWholeWord.Name = "ckbMatchWholeWord";
            this.ckbMatchWholeWord.Size = new System.Drawing.Size(160, 18);
            this.ckbMatchWholeWord.TabIndex = 7;
            this.ckbMatchWholeWord.Text = "Match &Whole Word Only";
            this.ckbMatchWholeWord.UseVisualStyleBackColor = true;
            // 
            // ckbRegularExpressions
            // 
            this.ckbRegularExpressions.AutoSize = true;
            this.ckbRegularExpressions.Location = new System.Drawing.Point(15, 116);
            this.ckbRegularExpressions.Name = "ckbRegularExpressions";
            this.ckbRegularExpressions.Size = new System.Drawing.Size(132, 18);
            this.ckbRegularExpressions.TabIndex = 8;
            this.ckbRegularExpressions.Text = "Regular &Expressions";
            this.ckbRegularExpressions.UseVisualStyleBackColor = true;
            // 
            // btnFind
            // 
            this.btnFind.Location = new System.Drawing.Point(295, 14);
            this.btnFind.Name = "btnFind";
            this.btnFind.Size = new System.Drawing.Size(75, 23);
            this.btnFind.TabIndex = 17;
            this.btnFind.Text = "&Find";
            this.btnFind.UseVisualStyleBackColor = true;
            this.btnFind.Click += new System.EventHandler(this.btnFind_Click);
            // 
            // btnClose
            // 
            this.btnClose.Location = new System.Drawing.Point(295, 52);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(75, 23);
            this.btnClose.TabIndex = 20;
            this.btnClose.Text = "&Close";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // btnHelp
            // 
            this.btnHelp.Location = new System.Drawing.Point(295, 92);
            this.btnHelp.Name = "btnHelp";
            this.btnHelp.Size = new System.Drawing.Size(75, 23);
            this.btnHelp.TabIndex = 21;
            this.btnHelp.Text = "&Help";
            this.btnHelp.UseVisualStyleBackColor = true;
            this.btnHelp.Click += new System.EventHandler(this.btnHelp_Click);
            // 
            // lblTip
            // 
            this.lblTip.Location = new System.Drawing.Point(12, 189);
            this.lblTip.Name = "lblTip";
            this.lblTip.Size = new System.Drawing.Size(358, 19);
            this.lblTip.TabIndex = 23;
            this.lblTip.Text = "Current Filename:";
            // 
            // ckbSearchSubNodes
            // 
            this.ckbSearchSubNodes.AutoSize = true;
            this.ckbSearchSubNodes.Checked = true;
            this.ckbSearchSubNodes.Location = new System.Drawing.Point(15, 150);
            this.ckbSearchSubNodes.Name = "ckbSearchSubNodes";
            this.ckbSearchSubNodes.Size = new System.Drawing.Size(126, 18);
            this.ckbSearchSubNodes.TabIndex = 24;
            this.ckbSearchSubNodes.Text = "Se&arch Sub Nodes";
            this.ckbSearchSubNodes.UseVisualStyleBackColor = true;
            // 
            // FindInTree
            // 
            this.AcceptButton = this.btnFind;
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnClose;
            this.ClientSize = new System.Drawing.Size(389, 226);
            this.ControlBox = false;
            this.Controls.Add(this.ckbSearchSubNodes);
            this.Controls.Add(this.lblTip);
            this.Controls.Add(this.btnHelp);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.btnFind);
            this.Controls.Add(this.ckbRegularExpressions);
            this.Controls.Add(this.ckbMatchWholeWord);
            this.Controls.Add(this.ckbMatchCase);
            this.Controls.Add(this.cmbFindWhat);
            this.Controls.Add(this.lblFindWhat);
            this.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FindInTree";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Find In Projects";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FindInProjects_FormClosed);
            this.Load += new System.EventHandler(this.FindInTree_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
