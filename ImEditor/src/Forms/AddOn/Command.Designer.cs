namespace ImEditor.Forms.AddOn {
    partial class Command {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this.cpCommand = new ImEditor.CommandPrompt.CommandView();
            this.SuspendLayout();
            // 
            // cpCommand
            // 
            this.cpCommand.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cpCommand.Location = new System.Drawing.Point(0, 0);
            this.cpCommand.Name = "cpCommand";
            this.cpCommand.ShellTextBackColor = System.Drawing.Color.Black;
            this.cpCommand.ShellTextFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cpCommand.ShellTextForeColor = System.Drawing.Color.LawnGreen;
            this.cpCommand.Size = new System.Drawing.Size(292, 272);
            this.cpCommand.TabIndex = 1;
            // 
            // Command
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(292, 272);
            this.Controls.Add(this.cpCommand);
            this.Name = "Command";
            this.TabText = "Command";
            this.Text = "Command";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.Command_FormClosed);
            this.ResumeLayout(false);

        }

        #endregion

        private ImEditor.CommandPrompt.CommandView cpCommand;

    }
}
