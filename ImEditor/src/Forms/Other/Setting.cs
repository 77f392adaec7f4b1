/*
 * A dialog that edits the tab size, the editor and print fonts and the language stored in
 * AppConfig. The constructor fills both font lists with the installed families and loads each
 * stored value, falling back to 4, Tahoma 11, Tahoma 9 and Chinese. The Load handler sets the
 * localized captions. The OK click handler writes every value back before the button's
 * DialogResult closes the form, and Cancel writes nothing.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using ImEditor.Setting;

namespace ImEditor.Forms.Other
{
    /// <summary>
    /// The values that the program reads from AppConfig: tab size, editor and print fonts, and the
    /// language of the texts. OK saves them; editors opened afterwards use them.
    /// </summary>
    public class Setting : Form
    {
        #region Class - Designer
        private System.ComponentModel.IContainer components;
        private Label lblTabSize;
        private NumericUpDown nudTabSize;
        private Label lblEditorFont;
        private ComboBox cmbEditorFontName;
        private NumericUpDown nudEditorFontSize;
        private Label lblPrintFont;
        private ComboBox cmbPrintFontName;
        private NumericUpDown nudPrintFontSize;
        private Label lblUILanguage;
        private ComboBox cmbUILanguage;
        private Button btnOK;
        private Button btnCancel;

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
            this.lblTabSize = new Label();
            this.nudTabSize = new NumericUpDown();
            this.lblEditorFont = new Label();
            this.cmbEditorFontName = new ComboBox();
            this.nudEditorFontSize = new NumericUpDown();
            this.lblPrintFont = new Label();
            this.cmbPrintFontName = new ComboBox();
            this.nudPrintFontSize = new NumericUpDown();
            this.lblUILanguage = new Label();
            this.cmbUILanguage = new ComboBox();
            this.btnOK = new Button();
            this.btnCancel = new Button();
            ((System.ComponentModel.ISupportInitialize)(this.nudTabSize)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudEditorFontSize)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudPrintFontSize)).BeginInit();
            this.SuspendLayout();
            // 
            // lblTabSize
            // 
            this.lblTabSize.Location = new Point(12, 15);
            this.lblTabSize.Name = "lblTabSize";
            this.lblTabSize.Size = new Size(100, 18);
            // 
            // nudTabSize
            // 
            this.nudTabSize.Location = new Point(118, 12);
            this.nudTabSize.Maximum = new decimal(new int[] { 16, 0, 0, 0 });
            this.nudTabSize.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.nudTabSize.Name = "nudTabSize";
            this.nudTabSize.Size = new Size(60, 22);
            this.nudTabSize.Value = new decimal(new int[] { 4, 0, 0, 0 });
            // 
            // lblEditorFont
            // 
            this.lblEditorFont.Location = new Point(12, 45);
            this.lblEditorFont.Name = "lblEditorFont";
            this.lblEditorFont.Size = new Size(100, 18);
            // 
            // cmbEditorFontName
            // 
            this.cmbEditorFontName.Location = new Point(118, 42);
            this.cmbEditorFontName.Name = "cmbEditorFontName";
            this.cmbEditorFontName.Size = new Size(180, 22);
            // 
            // nudEditorFontSize
            // 
            this.nudEditorFontSize.DecimalPlaces = 1;
            this.nudEditorFontSize.Location = new Point(304, 42);
            this.nudEditorFontSize.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.nudEditorFontSize.Name = "nudEditorFontSize";
            this.nudEditorFontSize.Size = new Size(60, 22);
            this.nudEditorFontSize.Value = new decimal(new int[] { 11, 0, 0, 0 });
            // 
            // lblPrintFont
            // 
            this.lblPrintFont.Location = new Point(12, 75);
            this.lblPrintFont.Name = "lblPrintFont";
            this.lblPrintFont.Size = new Size(100, 18);
            // 
            // cmbPrintFontName
            // 
            this.cmbPrintFontName.Location = new Point(118, 72);
            this.cmbPrintFontName.Name = "cmbPrintFontName";
            this.cmbPrintFontName.Size = new Size(180, 22);
            // 
            // nudPrintFontSize
            // 
            this.nudPrintFontSize.DecimalPlaces = 1;
            this.nudPrintFontSize.Location = new Point(304, 72);
            this.nudPrintFontSize.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.nudPrintFontSize.Name = "nudPrintFontSize";
            this.nudPrintFontSize.Size = new Size(60, 22);
            this.nudPrintFontSize.Value = new decimal(new int[] { 9, 0, 0, 0 });
            // 
            // lblUILanguage
            // 
            this.lblUILanguage.Location = new Point(12, 105);
            this.lblUILanguage.Name = "lblUILanguage";
            this.lblUILanguage.Size = new Size(100, 18);
            // 
            // cmbUILanguage
            // 
            this.cmbUILanguage.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbUILanguage.Items.AddRange(new object[] { "English", "Chinese" });
            this.cmbUILanguage.Location = new Point(118, 102);
            this.cmbUILanguage.Name = "cmbUILanguage";
            this.cmbUILanguage.Size = new Size(180, 22);
            // 
            // btnOK
            // 
            this.btnOK.DialogResult = DialogResult.OK;
            this.btnOK.Location = new Point(208, 140);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new Size(75, 25);
            this.btnOK.Click += new EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.Location = new Point(289, 140);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(75, 25);
            // 
            // Setting
            // 
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new Size(376, 177);
            this.Controls.AddRange(new Control[] { this.lblTabSize, this.nudTabSize, this.lblEditorFont, this.cmbEditorFontName, this.nudEditorFontSize,
                this.lblPrintFont, this.cmbPrintFontName, this.nudPrintFontSize, this.lblUILanguage, this.cmbUILanguage, this.btnOK, this.btnCancel });
            this.Font = new Font("Tahoma", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Setting";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Load += new EventHandler(this.Setting_Load);
            ((System.ComponentModel.ISupportInitialize)(this.nudTabSize)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudEditorFontSize)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudPrintFontSize)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion

        #region Class - Construction
        public Setting()
        {
            this.InitializeComponent();
            // Both lists get every installed family name. The combo boxes keep their default
            // editable style, so a stored name missing from the list still shows as text.
            foreach (FontFamily Family in FontFamily.Families)
            {
                this.cmbEditorFontName.Items.Add(Family.Name);
                this.cmbPrintFontName.Items.Add(Family.Name);
            }

            AppConfig Config = new AppConfig();
            // Clamped because assigning a Value outside Minimum..Maximum throws: a stored 20 shows
            // as 16, and 0 shows as 1.
            this.nudTabSize.Value = Math.Max(this.nudTabSize.Minimum, Math.Min(this.nudTabSize.Maximum, Config.GetValue("TabSize", 4)));
            this.cmbEditorFontName.Text = Config.GetValue("EditorFontName", "Tahoma");
            this.nudEditorFontSize.Value = (decimal)Config.GetValue("EditorFontSize", 11.0F);
            this.cmbPrintFontName.Text = Config.GetValue("PrintFontName", "Tahoma");
            this.nudPrintFontSize.Value = (decimal)Config.GetValue("PrintFontSize", 9.0F);
            // Only a stored value that trims and lowercases to "english" selects English (index
            // 0); anything else, including a missing value, selects Chinese.
            this.cmbUILanguage.SelectedIndex = Config.GetValue("UILanguage", "Chinese").Trim().ToLower() == "english" ? 0 : 1;
        }
        #endregion

        #region Class - Private Method
        private void Setting_Load(object sender, EventArgs e)
        {
            // Reuses the menu text with its '&' markers and trailing dots removed, so
            // "&Setting..." becomes "Setting".
            this.Text = ResourceHelper.GetString("FAdvancedSetting").Replace("&", string.Empty).TrimEnd('.');
            this.Icon = ResourceHelper.LoadIcon("App");
            this.lblTabSize.Text = ResourceHelper.GetString("FTabSize");
            this.lblEditorFont.Text = ResourceHelper.GetString("FEditorFont");
            this.lblPrintFont.Text = ResourceHelper.GetString("FPrintFontName");
            this.lblUILanguage.Text = ResourceHelper.GetString("FHelpLanguages");
            this.btnOK.Text = ResourceHelper.GetString("FOK");
            this.btnCancel.Text = ResourceHelper.GetString("FCancel");
        }

        /// <summary>
        /// Runs before the form closes with OK, so the values are stored by the time ShowDialog
        /// returns.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            AppConfig Config = new AppConfig();
            Config.SetValue("TabSize", this.nudTabSize.Value.ToString());
            Config.SetValue("EditorFontName", this.cmbEditorFontName.Text.Trim());
            // InvariantCulture keeps the decimal point, so 10.5 is stored as "10.5" under any
            // locale.
            Config.SetValue("EditorFontSize", this.nudEditorFontSize.Value.ToString(System.Globalization.CultureInfo.InvariantCulture));
            Config.SetValue("PrintFontName", this.cmbPrintFontName.Text.Trim());
            Config.SetValue("PrintFontSize", this.nudPrintFontSize.Value.ToString(System.Globalization.CultureInfo.InvariantCulture));
            // Stores the item text "English" or "Chinese", which the constructor reads back
            // through its lowercase comparison.
            Config.SetValue("UILanguage", (string)this.cmbUILanguage.SelectedItem);
        }
        #endregion
    }
}
