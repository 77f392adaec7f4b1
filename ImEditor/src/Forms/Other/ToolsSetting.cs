/*
 * A dialog that edits the search and dictionary address formats kept in AppConfig. The constructor
 * fills each box from AppConfig, falling back to the public constants, and the Load handler sets
 * the localized captions. OK's click handler writes both trimmed texts back before the button's
 * DialogResult closes the form; Cancel stores nothing.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using ImEditor.Setting;

namespace ImEditor.Forms.Other
{
    /// <summary>
    /// The command bar's search and dictionary addresses, each a format with {0} for the text.
    /// OK saves them in AppConfig.
    /// </summary>
    public class ToolsSetting : Form
    {
        #region Class - Designer
        private System.ComponentModel.IContainer components;
        private Label lblSearchURL;
        private TextBox txtSearchURL;
        private Label lblDictionaryURL;
        private TextBox txtDictionaryURL;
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
            this.lblSearchURL = new Label();
            this.txtSearchURL = new TextBox();
            this.lblDictionaryURL = new Label();
            this.txtDictionaryURL = new TextBox();
            this.btnOK = new Button();
            this.btnCancel = new Button();
            this.SuspendLayout();
            // 
            // lblSearchURL
            // 
            this.lblSearchURL.Location = new Point(12, 12);
            this.lblSearchURL.Name = "lblSearchURL";
            this.lblSearchURL.Size = new Size(352, 18);
            // 
            // txtSearchURL
            // 
            this.txtSearchURL.Location = new Point(12, 32);
            this.txtSearchURL.Name = "txtSearchURL";
            this.txtSearchURL.Size = new Size(352, 22);
            // 
            // lblDictionaryURL
            // 
            this.lblDictionaryURL.Location = new Point(12, 62);
            this.lblDictionaryURL.Name = "lblDictionaryURL";
            this.lblDictionaryURL.Size = new Size(352, 18);
            // 
            // txtDictionaryURL
            // 
            this.txtDictionaryURL.Location = new Point(12, 82);
            this.txtDictionaryURL.Name = "txtDictionaryURL";
            this.txtDictionaryURL.Size = new Size(352, 22);
            // 
            // btnOK
            // 
            this.btnOK.DialogResult = DialogResult.OK;
            this.btnOK.Location = new Point(208, 118);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new Size(75, 25);
            this.btnOK.Click += new EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.Location = new Point(289, 118);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(75, 25);
            // 
            // ToolsSetting
            // 
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new Size(376, 155);
            this.Controls.AddRange(new Control[] { this.lblSearchURL, this.txtSearchURL, this.lblDictionaryURL, this.txtDictionaryURL, this.btnOK, this.btnCancel });
            this.Font = new Font("Tahoma", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ToolsSetting";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Load += new EventHandler(this.ToolsSetting_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion

        #region Class - Construction
        public ToolsSetting()
        {
            this.InitializeComponent();
            AppConfig Config = new AppConfig();
            // The constants are only fallbacks; a stored value takes precedence.
            this.txtSearchURL.Text = Config.GetValue("SearchURL", SearchURL);
            this.txtDictionaryURL.Text = Config.GetValue("DictionaryURL", DictionaryURL);
        }
        #endregion

        #region Class - Public Constant
        /// <summary>
        /// The addresses used while AppConfig holds none.
        /// </summary>
        public const string SearchURL = "https://www.bing.com/search?q={0}";
        /// <summary>
        /// A format string whose {0} receives the query text, as with SearchURL.
        /// </summary>
        public const string DictionaryURL = "https://www.bing.com/dict/search?q={0}";
        #endregion

        #region Class - Private Method
        private void ToolsSetting_Load(object sender, EventArgs e)
        {
            // Reuses the menu text with its '&' markers and trailing dots removed for the window
            // caption.
            this.Text = ResourceHelper.GetString("FAdvancedToolsSetting").Replace("&", string.Empty).TrimEnd('.');
            this.Icon = ResourceHelper.LoadIcon("App");
            this.lblSearchURL.Text = ResourceHelper.GetString("FSearchURL");
            this.lblDictionaryURL.Text = ResourceHelper.GetString("FDictionaryURL");
            this.btnOK.Text = ResourceHelper.GetString("FOK");
            this.btnCancel.Text = ResourceHelper.GetString("FCancel");
        }

        /// <summary>
        /// Runs before the form closes with OK. Surrounding spaces are trimmed before storing, so "
        /// x " is saved as "x".
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            AppConfig Config = new AppConfig();
            Config.SetValue("SearchURL", this.txtSearchURL.Text.Trim());
            Config.SetValue("DictionaryURL", this.txtDictionaryURL.Text.Trim());
        }
        #endregion
    }
}
