namespace ImEditor.Forms.AddOn {
    partial class Output {

        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent() {
            this.tsbDelete = new System.Windows.Forms.ToolStripButton();
            this.tsbExport = new System.Windows.Forms.ToolStripButton();
            this.tsbWordWrap = new System.Windows.Forms.ToolStripButton();
            this.tsbClear = new System.Windows.Forms.ToolStripButton();
            this.txtOutput = new System.Windows.Forms.TextBox();
            this.tsAction = new System.Windows.Forms.ToolStrip();
            this.lblCategory = new System.Windows.Forms.ToolStripLabel();
            this.tscmbCategory = new System.Windows.Forms.ToolStripComboBox();
            this.tsbOpen = new System.Windows.Forms.ToolStripButton();
            this.tsAction.SuspendLayout();
            this.SuspendLayout();
            // 
            // tsbDelete
            // 
            this.tsbDelete.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbDelete.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbDelete.Name = "tsbDelete";
            this.tsbDelete.Size = new System.Drawing.Size(23, 22);
            this.tsbDelete.Text = "Clear";
            this.tsbDelete.Click += new System.EventHandler(this.tsbtnClear_Click);
            // 
            // tsbExport
            // 
            this.tsbExport.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbExport.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbExport.Name = "tsbExport";
            this.tsbExport.Size = new System.Drawing.Size(23, 22);
            this.tsbExport.Text = "Save";
            this.tsbExport.Click += new System.EventHandler(this.tsbtnSave_Click);
            // 
            // tsbWordWrap
            // 
            this.tsbWordWrap.CheckOnClick = true;
            this.tsbWordWrap.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbWordWrap.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbWordWrap.Name = "tsbWordWrap";
            this.tsbWordWrap.Size = new System.Drawing.Size(23, 22);
            this.tsbWordWrap.Text = "WordWrap";
            this.tsbWordWrap.Click += new System.EventHandler(this.tsbtnWordWrap_Click);
            // 
            // tsbClear
            // 
            this.tsbClear.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbClear.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbClear.Name = "tsbClear";
            this.tsbClear.Size = new System.Drawing.Size(23, 22);
            this.tsbClear.Text = "Clear All";
            this.tsbClear.Click += new System.EventHandler(this.tsbtnClearAll_Click);
            // 
            // txtOutput
            // 
            this.txtOutput.BackColor = System.Drawing.Color.Black;
            this.txtOutput.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtOutput.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtOutput.ForeColor = System.Drawing.Color.Lime;
            this.txtOutput.Location = new System.Drawing.Point(0, 25);
            this.txtOutput.Multiline = true;
            this.txtOutput.Name = "txtOutput";
            this.txtOutput.ReadOnly = true;
            this.txtOutput.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.txtOutput.Size = new System.Drawing.Size(437, 268);
            this.txtOutput.TabIndex = 3;
            this.txtOutput.WordWrap = false;
            this.txtOutput.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.txtOutput_MouseDoubleClick);
            // 
            // tsAction
            // 
            this.tsAction.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.lblCategory,
            this.tscmbCategory,
            this.tsbOpen,
            this.tsbExport,
            this.tsbDelete,
            this.tsbClear,
            this.tsbWordWrap});
            this.tsAction.Location = new System.Drawing.Point(0, 0);
            this.tsAction.Name = "tsAction";
            this.tsAction.Size = new System.Drawing.Size(437, 25);
            this.tsAction.TabIndex = 4;
            // 
            // lblCategory
            // 
            this.lblCategory.Name = "lblCategory";
            this.lblCategory.Size = new System.Drawing.Size(116, 22);
            this.lblCategory.Text = "Show output from:";
            // 
            // tscmbCategory
            // 
            this.tscmbCategory.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.tscmbCategory.Name = "tscmbCategory";
            this.tscmbCategory.Size = new System.Drawing.Size(121, 25);
            this.tscmbCategory.SelectedIndexChanged += new System.EventHandler(this.tscmbCategory_SelectedIndexChanged);
            // 
            // tsbOpen
            // 
            this.tsbOpen.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbOpen.Name = "tsbOpen";
            this.tsbOpen.Size = new System.Drawing.Size(23, 22);
            this.tsbOpen.Click += new System.EventHandler(this.tsbOpen_Click);
            // 
            // Output
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(437, 293);
            this.Controls.Add(this.txtOutput);
            this.Controls.Add(this.tsAction);
            this.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "Output";
            this.TabText = "Output";
            this.Text = "Output";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.Output_FormClosed);
            this.Load += new System.EventHandler(this.Output_Load);
            this.tsAction.ResumeLayout(false);
            this.tsAction.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.ToolStripButton tsbDelete;
        private System.Windows.Forms.ToolStripButton tsbExport;
        private System.Windows.Forms.ToolStripButton tsbWordWrap;
        private System.Windows.Forms.ToolStripButton tsbClear;
        private System.Windows.Forms.TextBox txtOutput;
        private System.Windows.Forms.ToolStrip tsAction;
        private System.Windows.Forms.ToolStripLabel lblCategory;
        private System.Windows.Forms.ToolStripComboBox tscmbCategory;
        private System.Windows.Forms.ToolStripButton tsbOpen;
    }
}
