namespace ImEditor.Forms.Other
{
    partial class About
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // components stays null unless the designer adds container-owned components.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblLicence = new System.Windows.Forms.Label();
            this.lblCopyRight = new System.Windows.Forms.Label();
            this.btnOK = new System.Windows.Forms.Button();
            this.llblLinks = new System.Windows.Forms.LinkLabel();
            this.SuspendLayout();
            // 
            // lblLicence
            // 
            this.lblLicence.BackColor = System.Drawing.Color.Transparent;
            this.lblLicence.ForeColor = System.Drawing.Color.Gray;
            this.lblLicence.Location = new System.Drawing.Point(24, 191);
            this.lblLicence.Name = "lblLicence";
            this.lblLicence.Size = new System.Drawing.Size(217, 45);
            this.lblLicence.TabIndex = 4;
            // 
            // lblCopyRight
            // 
            this.lblCopyRight.BackColor = System.Drawing.Color.Transparent;
            this.lblCopyRight.Location = new System.Drawing.Point(247, 125);
            this.lblCopyRight.Name = "lblCopyRight";
            this.lblCopyRight.Size = new System.Drawing.Size(244, 49);
            this.lblCopyRight.TabIndex = 5;
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(404, 210);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 6;
            this.btnOK.Text = "&OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // llblLinks
            // 
            this.llblLinks.BackColor = System.Drawing.Color.Transparent;
            this.llblLinks.Location = new System.Drawing.Point(247, 174);
            this.llblLinks.Name = "llblLinks";
            this.llblLinks.Size = new System.Drawing.Size(244, 33);
            this.llblLinks.TabIndex = 7;
            this.llblLinks.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.llblLinks_LinkClicked);
            // 
            // About
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(503, 245);
            this.Controls.Add(this.llblLinks);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.lblCopyRight);
            this.Controls.Add(this.lblLicence);
            this.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "About";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Load += new System.EventHandler(this.About_Load);
            this.ResumeLayout(false);

        }

        #endregion
        /// <summary>
        /// The form has no border or title bar, so btnOK is its visible close control.
        /// </summary>
        private System.Windows.Forms.Label lblLicence;
        private System.Windows.Forms.Label lblCopyRight;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.LinkLabel llblLinks;
    }
}
