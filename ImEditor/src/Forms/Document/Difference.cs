/*
 * Loads two files and fills a table of longest-common-subsequence lengths from the ends backward.
 * It then walks both files from the start, emitting one row to each list per step. The two lists
 * therefore always have the same row count, and row i of one pairs with row i of the other. Each
 * row's Tag records whether it differs, which the previous/next buttons read, and scroll events
 * copy the top row across so the halves stay aligned.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using ImEditor.Controls;

namespace ImEditor.Forms.Document
{
    /// <summary>
    /// Compares two text files side by side, one row per line of a line diff (longest common
    /// subsequence); rows that differ are marked.
    /// </summary>
    public class Difference : Window
    {
        #region Class - Designer
        private System.ComponentModel.IContainer components;
        private ToolStrip tsAction;
        private ToolStripComboBox tscmbLeft;
        private ToolStripComboBox tscmbRight;
        private ToolStripButton tsbCompare;
        private ToolStripButton tsbPrevious;
        private ToolStripButton tsbNext;
        private SplitContainer scFiles;
        private ScrollListView lvLeft;
        private ScrollListView lvRight;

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
            this.tscmbLeft = new ToolStripComboBox();
            this.tscmbRight = new ToolStripComboBox();
            this.tsbCompare = new ToolStripButton();
            this.tsbPrevious = new ToolStripButton();
            this.tsbNext = new ToolStripButton();
            this.scFiles = new SplitContainer();
            this.lvLeft = new ScrollListView();
            this.lvRight = new ScrollListView();
            this.tsAction.SuspendLayout();
            this.scFiles.Panel1.SuspendLayout();
            this.scFiles.Panel2.SuspendLayout();
            this.scFiles.SuspendLayout();
            this.SuspendLayout();
            // 
            // tsAction
            // 
            this.tsAction.Items.AddRange(new ToolStripItem[] {
                this.tscmbLeft,
                this.tscmbRight,
                this.tsbCompare,
                this.tsbPrevious,
                this.tsbNext});
            this.tsAction.Name = "tsAction";
            // 
            // tscmbLeft
            // 
            this.tscmbLeft.Name = "tscmbLeft";
            this.tscmbLeft.Size = new Size(200, 25);
            // 
            // tscmbRight
            // 
            this.tscmbRight.Name = "tscmbRight";
            this.tscmbRight.Size = new Size(200, 25);
            // 
            // tsbCompare
            // 
            this.tsbCompare.Name = "tsbCompare";
            this.tsbCompare.Click += new EventHandler(this.tsbCompare_Click);
            // 
            // tsbPrevious
            // 
            this.tsbPrevious.Name = "tsbPrevious";
            this.tsbPrevious.Click += new EventHandler(this.tsbPrevious_Click);
            // 
            // tsbNext
            // 
            this.tsbNext.Name = "tsbNext";
            this.tsbNext.Click += new EventHandler(this.tsbNext_Click);
            // 
            // scFiles
            // 
            this.scFiles.Dock = DockStyle.Fill;
            this.scFiles.Name = "scFiles";
            this.scFiles.Panel1.Controls.Add(this.lvLeft);
            this.scFiles.Panel2.Controls.Add(this.lvRight);
            // 
            // lvLeft
            // 
            this.lvLeft.Columns.Add("#", 40);
            this.lvLeft.Columns.Add(string.Empty, 600);
            this.lvLeft.Dock = DockStyle.Fill;
            this.lvLeft.FullRowSelect = true;
            this.lvLeft.HideSelection = false;
            this.lvLeft.MultiSelect = false;
            this.lvLeft.Name = "lvLeft";
            this.lvLeft.View = View.Details;
            this.lvLeft.HScroll += new EventHandler(this.lvFiles_Scroll);
            this.lvLeft.VScroll += new EventHandler(this.lvFiles_Scroll);
            // 
            // lvRight
            // 
            this.lvRight.Columns.Add("#", 40);
            this.lvRight.Columns.Add(string.Empty, 600);
            this.lvRight.Dock = DockStyle.Fill;
            this.lvRight.FullRowSelect = true;
            this.lvRight.HideSelection = false;
            this.lvRight.MultiSelect = false;
            this.lvRight.Name = "lvRight";
            this.lvRight.View = View.Details;
            this.lvRight.HScroll += new EventHandler(this.lvFiles_Scroll);
            this.lvRight.VScroll += new EventHandler(this.lvFiles_Scroll);
            // 
            // Difference
            // 
            this.ClientSize = new Size(600, 400);
            this.Controls.Add(this.scFiles);
            this.Controls.Add(this.tsAction);
            this.Name = "Difference";
            this.tsAction.ResumeLayout(false);
            this.scFiles.Panel1.ResumeLayout(false);
            this.scFiles.Panel2.ResumeLayout(false);
            this.scFiles.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion

        #region Class - Construction
        public Difference()
        {
            this.InitializeComponent();
            // Open copies whatever this list holds at that moment into both drop-downs.
            this.AllOpenFiles = new List<string>();
        }
        #endregion

        #region Class - Public Property
        /// <summary>
        /// The open files offered in the two drop-downs.
        /// </summary>
        public List<string> AllOpenFiles;
        #endregion

        #region Class - Public Method
        public bool Open(string LeftFilename, string RightFilename)
        {
            this.tscmbLeft.Items.Clear();
            this.tscmbRight.Items.Clear();
            foreach (string OpenFile in this.AllOpenFiles)
            {
                this.tscmbLeft.Items.Add(OpenFile);
                this.tscmbRight.Items.Add(OpenFile);
            }
            // The chosen names are shown even when they are not among the listed files.
            this.tscmbLeft.Text = LeftFilename;
            this.tscmbRight.Text = RightFilename;
            this.Title = Path.GetFileName(LeftFilename) + " - " + Path.GetFileName(RightFilename);
            this.ToolTipText = LeftFilename + Environment.NewLine + RightFilename;

            // Exceptions from reading either file propagate to the caller before either list is
            // touched.
            string[] Left = File.ReadAllLines(LeftFilename);
            string[] Right = File.ReadAllLines(RightFilename);
            this.lvLeft.BeginUpdate();
            this.lvRight.BeginUpdate();
            this.lvLeft.Items.Clear();
            this.lvRight.Items.Clear();

            // Length[i, j]: the longest common subsequence of Left[i..] and Right[j..].
            int[,] Length = new int[Left.Length + 1, Right.Length + 1];
            // The table fills from the last row back, because each cell needs the cells below and
            // to its right; the extra row and column stay 0 for empty suffixes. For Left = [a, b]
            // and Right = [b], Length[1,0] = 1 and Length[0,0] = max(1, 0) = 1.
            for (int i = Left.Length - 1; i >= 0; i--)
            {
                for (int j = Right.Length - 1; j >= 0; j--)
                {
                    Length[i, j] = Left[i] == Right[j] ? Length[i + 1, j + 1] + 1 : Math.Max(Length[i + 1, j], Length[i, j + 1]);
                }
            }

            int l = 0, r = 0;
            while (l < Left.Length || r < Right.Length)
            {
                // Equal lines share a row and advance both sides.
                if (l < Left.Length && r < Right.Length && Left[l] == Right[r])
                {
                    this.AddRow(l, Left[l++], r, Right[r++], false);
                }
                else if (l < Left.Length && (r == Right.Length || Length[l + 1, r] >= Length[l, r + 1]))
                {
                    this.AddRow(l, Left[l++], -1, string.Empty, true);
                }
                else
                {
                    // This point is reached only when a right line remains and skipping it keeps
                    // the longer subsequence, or when the left side is used up.
                    this.AddRow(-1, string.Empty, r, Right[r++], true);
                }
            }
            this.lvLeft.EndUpdate();
            this.lvRight.EndUpdate();
            // The result is true whenever both files were read.
            return true;
        }

        public override void LoadResource()
        {
            this.Icon = ResourceHelper.LoadIcon("App");
            this.tsbCompare.Text = ResourceHelper.GetString("FCompare");
            this.tsbPrevious.Text = ResourceHelper.GetString("FPreviousDifference");
            this.tsbNext.Text = ResourceHelper.GetString("FNextDifference");
        }
        #endregion

        #region Class - Private Method
        private void AddRow(int LeftRow, string LeftText, int RightRow, string RightText, bool Different)
        {
            // Both cells of a row share one colour; unchanged rows take the left list's
            // background.
            Color Mark = Different ? Color.MistyRose : this.lvLeft.BackColor;
            // Line numbers are shown from 1; -1 leaves the number cell blank.
            ListViewItem LeftItem = this.lvLeft.Items.Add(LeftRow < 0 ? string.Empty : (LeftRow + 1).ToString());
            LeftItem.SubItems.Add(LeftText);
            LeftItem.BackColor = Mark;
            // The Tag holds the difference flag that IsDifferent reads when searching for blocks.
            LeftItem.Tag = Different;
            ListViewItem RightItem = this.lvRight.Items.Add(RightRow < 0 ? string.Empty : (RightRow + 1).ToString());
            RightItem.SubItems.Add(RightText);
            RightItem.BackColor = Mark;
            RightItem.Tag = Different;
        }

        /// <summary>
        /// Selects the start of the next (Step 1) or previous (Step -1) block of differing rows.
        /// </summary>
        private void GotoDifference(int Step)
        {
            // With no selection, the search starts just before the first row when going forward,
            // or just after the last row when going back.
            int Current = this.lvLeft.SelectedIndices.Count > 0 ? this.lvLeft.SelectedIndices[0] : (Step > 0 ? -1 : this.lvLeft.Items.Count);
            for (int i = Current + Step; i >= 0 && i < this.lvLeft.Items.Count; i += Step)
            {
                // A block starts at a differing row whose previous row does not differ. Going
                // back, rows 3 to 5 differ and the selection is at 8: rows 5 and 4 are skipped, so
                // row 3 is selected.
                if (this.IsDifferent(i) && !this.IsDifferent(i - 1))
                {
                    this.lvLeft.Items[i].Selected = true;
                    // The same index is used in both lists, because they always hold the same
                    // number of rows.
                    this.lvRight.Items[i].Selected = true;
                    this.lvLeft.EnsureVisible(i);
                    this.lvRight.EnsureVisible(i);
                    return;
                }
            }
        }

        private bool IsDifferent(int Row)
        {
            // Row -1 counts as not differing, so a differing row 0 starts a block.
            return Row >= 0 && (bool)this.lvLeft.Items[Row].Tag;
        }

        private void tsbCompare_Click(object sender, EventArgs e)
        {
            // Compare reruns only when both boxes name existing files; otherwise it does nothing.
            if (File.Exists(this.tscmbLeft.Text) && File.Exists(this.tscmbRight.Text))
            {
                this.Open(this.tscmbLeft.Text, this.tscmbRight.Text);
            }
        }

        private void tsbPrevious_Click(object sender, EventArgs e)
        {
            this.GotoDifference(-1);
        }

        private void tsbNext_Click(object sender, EventArgs e)
        {
            this.GotoDifference(1);
        }

        /// <summary>
        /// Keeps the other list at the same top row.
        /// </summary>
        private void lvFiles_Scroll(object sender, EventArgs e)
        {
            ScrollListView Source = (ScrollListView)sender;
            ScrollListView Other = Source == this.lvLeft ? this.lvRight : this.lvLeft;
            // The copy is posted to run after the current scroll event returns.
            this.BeginInvoke(new MethodInvoker(() =>
            {
                // The count check guards against the two lists being out of step.
                if (Source.TopItem != null && Other.Items.Count > Source.TopItem.Index)
                {
                    Other.TopItem = Other.Items[Source.TopItem.Index];
                }
            }));
        }
        #endregion
    }
}
