/*
 * Edits text in a RichTextBox that fills the window. Files ending in .rtf, in any case, load as
 * rich text and other files load as plain text, but every save writes RTF. The control's Modified
 * flag marks unsaved edits: Open and Save clear it, and UnLoad calls SaveChanges only while it is
 * set. Open, SaveAs and Rename route the new path through SetFilename, and Save defers to SaveAs
 * while no filename is set.
 */
using System;
using System.IO;
using System.Windows.Forms;
using ImEditor.Common;

namespace ImEditor.Forms.Document
{
    /// <summary>
    /// A rich text document: RTF files load as RTF, other files as plain text, and it saves as RTF.
    /// </summary>
    public class RTFEditor : Window
    {
        #region Class - Designer
        private System.ComponentModel.IContainer components;
        private RichTextBox rtbEditor;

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
            this.rtbEditor = new RichTextBox();
            this.SuspendLayout();
            // 
            // rtbEditor
            // 
            this.rtbEditor.AcceptsTab = true;
            this.rtbEditor.Dock = DockStyle.Fill;
            this.rtbEditor.Name = "rtbEditor";
            // 
            // RTFEditor
            // 
            this.ClientSize = new System.Drawing.Size(292, 273);
            this.Controls.Add(this.rtbEditor);
            this.Name = "RTFEditor";
            this.ResumeLayout(false);
        }
        #endregion

        #region Class - Construction
        public RTFEditor(frmMain OwnerWindow)
        {
            this.InitializeComponent();
            this.MainWindow = OwnerWindow;
        }
        #endregion

        #region Class - Public Property
        /// <summary>
        /// Readonly, so the owner passed to the constructor cannot be swapped later.
        /// </summary>
        public readonly frmMain MainWindow;

        /// <summary>
        /// The rich text box that fills the window.
        /// </summary>
        public RichTextBox TextEditor
        {
            get { return this.rtbEditor; }
        }
        #endregion

        #region Class - Public Method
        public bool Open(string Filename)
        {
            // The comparison ignores case, so "Notes.RTF" loads as rich text while "notes.txt" is
            // read as plain text.
            if (string.Equals(Path.GetExtension(Filename), ".rtf", StringComparison.OrdinalIgnoreCase))
            {
                this.rtbEditor.LoadFile(Filename, RichTextBoxStreamType.RichText);
            }
            else
            {
                this.rtbEditor.Text = File.ReadAllText(Filename);
            }
            // Cleared after loading so that a freshly opened file is not treated as edited when
            // UnLoad checks the flag.
            this.rtbEditor.Modified = false;
            this.SetFilename(Filename);
            return true;
        }

        public override bool Save()
        {
            if (string.IsNullOrEmpty(this.Filename))
            {
                return this.SaveAs();
            }
            // A file opened as plain text is written back as RTF markup under its same name.
            this.rtbEditor.SaveFile(this.Filename, RichTextBoxStreamType.RichText);
            this.rtbEditor.Modified = false;
            return true;
        }

        public override bool SaveAs()
        {
            string NewFilename = Functions.GetSaveFilename("RTF Files (*.rtf)|*.rtf|All Files (*.*)|*.*");
            if (string.IsNullOrEmpty(NewFilename))
            {
                return false;
            }
            this.SetFilename(NewFilename);
            return this.Save();
        }

        /// <summary>
        /// Writes only the selection's RTF to a separate file. Filename, title and the Modified
        /// flag stay unchanged.
        /// </summary>
        public bool SaveSelectedText()
        {
            string NewFilename = Functions.GetSaveFilename("RTF Files (*.rtf)|*.rtf|All Files (*.*)|*.*");
            if (string.IsNullOrEmpty(NewFilename))
            {
                return false;
            }
            File.WriteAllText(NewFilename, this.rtbEditor.SelectedRtf);
            return true;
        }

        public override bool Rename(string NewFilename)
        {
            // Nothing here changes unless the base rename succeeds first.
            if (!base.Rename(NewFilename))
            {
                return false;
            }
            // Keeps the current file's directory and swaps the name: "C:\docs\a.rtf" renamed to "
            // b.rtf " becomes "C:\docs\b.rtf".
            this.SetFilename(Path.Combine(Path.GetDirectoryName(this.Filename), NewFilename.Trim()));
            return true;
        }

        public override void SetViewFont()
        {
            this.rtbEditor.Font = Functions.GetFont(this.rtbEditor.Font);
        }

        public override void IncreaseFontSize()
        {
            // Only the family and size carry over, one point up: 11 becomes 12.
            this.rtbEditor.Font = new System.Drawing.Font(this.rtbEditor.Font.FontFamily, this.rtbEditor.Font.Size + 1);
        }

        public override void DecreaseFontSize()
        {
            // Math.Max floors the size at 1: 1.5 becomes 1, and 1 stays 1.
            this.rtbEditor.Font = new System.Drawing.Font(this.rtbEditor.Font.FontFamily, Math.Max(1, this.rtbEditor.Font.Size - 1));
        }

        public override bool UnLoad()
        {
            // SaveChanges runs only when there are unsaved edits; if it returns false, unloading
            // stops here.
            if (this.rtbEditor.Modified && !this.SaveChanges())
            {
                return false;
            }
            return base.UnLoad();
        }

        public override void LoadResource()
        {
            this.Icon = ResourceHelper.LoadIcon("App");
        }
        #endregion

        #region Class - Private Method
        private void SetFilename(string NewFilename)
        {
            this.Filename = NewFilename;
            this.Title = Path.GetFileName(NewFilename);
            this.ToolTipText = NewFilename;
        }
        #endregion
    }
}
