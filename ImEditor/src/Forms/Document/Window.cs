/*
 * Base dockable document window whose virtual hooks for saving, printing, fonts and resources do
 * nothing or return true until a subclass overrides them. It keeps a file name, starting empty,
 * and a font name and size copied from the form's font. Loading the form calls LoadResource, and
 * SaveChanges asks the user and routes Yes to Save.
 */
using System;
using System.Windows.Forms;
using ImEditor.Common;

namespace ImEditor.Forms.Document {
    public partial class Window : WeifenLuo.WinFormsUI.Docking.DockContent {

        public Window() {
            InitializeComponent();
            filename = string.Empty;
            fontName = this.Font.Name;
            fontSize = this.Font.Size;
        }

        private string filename;
        public virtual string Filename {
            get { return filename; }
            set { filename = value; }
        }

        public virtual string Title {
            // Sets both the caption and the dock tab text.
            set { this.Text = value;this.TabText = value; }
        }

        private string fontName;
        public virtual string FontName {
            get { return fontName; }
            set { fontName = value; }
        }

        private float fontSize;
        public float FontSize {
            get { return fontSize; }
            set { fontSize = value; }
        }

        public virtual bool Save() {
            return true;
        }

        public virtual bool SaveAs() {
            return true;
        }

        public virtual bool Rename(string NewFilename) {
            if (string.IsNullOrWhiteSpace(NewFilename))
                return false;

            // file info after rename
            string NewFile = System.IO.Path.GetDirectoryName(this.Filename) + System.IO.Path.DirectorySeparatorChar + NewFilename.Trim();
            if (System.IO.File.Exists(NewFile)) {
                Functions.ShowMessageInfo(string.Format(ResourceHelper.GetString("SFileExists"),NewFile));
                return false;
            }
            System.IO.File.Move(this.Filename, NewFile);
            return true;
        }

        public virtual void Print() {
        }

        public virtual void PrintPreview() {
        }

        public virtual void PrintSetting() {
        }

        public virtual bool UnLoad() {
            // The result is always true here, after the form is closed.
            this.Close();
            return true;
        }

        /// <summary>
        /// Asks to save the changes: Yes saves, No discards, Cancel keeps the document and returns
        /// false.
        /// </summary>
        protected bool SaveChanges() {
            // The prompt names the document by its tab text. On Yes, Save's own result is
            // returned.
            switch (MessageBox.Show(string.Format(ResourceHelper.GetString("SSaveChanges"), this.TabText), Application.ProductName,
                MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question)) {
                case DialogResult.Yes:
                    return this.Save();
                case DialogResult.Cancel:
                    return false;
            }
            return true;
        }

        public virtual void SetViewFont() {
        }

        public virtual void IncreaseFontSize() {
        }

        public virtual void DecreaseFontSize() {
        }

        private void Window_Load(object sender, EventArgs e) {
            LoadResource(); 
        }

        public virtual void LoadResource() {
        }
    }
}
