/*
 * A document window that hosts the editor control, which fills the window, wires a context menu to
 * the control's editing commands, and forwards window-level save, print, rename and font actions
 * to it. After a successful open, save, save-as or rename, the tab title and tooltip are refreshed
 * from the control's title and file name. Each time the window is activated or the control gains
 * focus, the control re-checks its file on disk. LoadResource later fills the menu texts from
 * resource strings derived from the item names.
 */
using System;
using System.IO;
using System.Windows.Forms;
using Fireball.Syntax;
using ImEditor.Common;
using ImEditor.Controls;

namespace ImEditor.Forms.Document
{
    /// <summary>
    /// The text document: an ImEditor.Controls.Editor filling the window, with a context menu of
    /// the control's editing jobs.
    /// </summary>
    public class Editor : Window
    {
        #region Class - Designer
        private System.ComponentModel.IContainer components;
        private ImEditor.Controls.Editor edtEditor;
        private ContextMenuStrip cmsEditor;
        private ToolStripMenuItem tsmHighlighting;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Items get only names and click handlers here; their texts come from LoadMenuText, and
        /// the language entries under tsmHighlighting are added in the constructor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.edtEditor = new ImEditor.Controls.Editor();
            this.cmsEditor = new ContextMenuStrip(this.components);
            this.tsmHighlighting = new ToolStripMenuItem();
            this.cmsEditor.SuspendLayout();
            this.SuspendLayout();
            // 
            // cmsEditor
            // 
            this.cmsEditor.Items.AddRange(new ToolStripItem[] {
                NewItem("tsmUndo", (s, e) => this.edtEditor.Undo()),
                NewItem("tsmRedo", (s, e) => this.edtEditor.Redo()),
                new ToolStripSeparator(),
                NewItem("tsmCut", (s, e) => this.edtEditor.Cut()),
                NewItem("tsmCopy", (s, e) => this.edtEditor.Copy()),
                NewItem("tsmPaste", (s, e) => this.edtEditor.Paste()),
                NewItem("tsmSelectAll", (s, e) => this.edtEditor.SelectAll()),
                new ToolStripSeparator(),
                NewMenu("tsmDelete",
                    NewItem("tsmDeleteWord", (s, e) => this.edtEditor.DeleteWord()),
                    NewItem("tsmDeleteLine", (s, e) => this.edtEditor.DeleteLine()),
                    NewItem("tsmDeleteToBOL", (s, e) => this.edtEditor.DeleteToBOL()),
                    NewItem("tsmDeleteToEOL", (s, e) => this.edtEditor.DeleteToEOL()),
                    NewItem("tsmDeleteToBOF", (s, e) => this.edtEditor.DeleteToBOF()),
                    NewItem("tsmDeleteToEOF", (s, e) => this.edtEditor.DeleteToEOF())),
                NewMenu("tsmSelect",
                    NewItem("tsmSelectWord", (s, e) => this.edtEditor.SelectWord()),
                    NewItem("tsmSelectLine", (s, e) => this.edtEditor.SelectLine()),
                    NewItem("tsmSelectToBOL", (s, e) => this.edtEditor.SelectToBOL()),
                    NewItem("tsmSelectToEOL", (s, e) => this.edtEditor.SelectToEOL()),
                    NewItem("tsmSelectToBOF", (s, e) => this.edtEditor.SelectToBOF()),
                    NewItem("tsmSelectToEOF", (s, e) => this.edtEditor.SelectToEOF())),
                NewMenu("tsmFormat",
                    NewItem("tsmUppercase", (s, e) => this.edtEditor.Uppercase()),
                    NewItem("tsmLowercase", (s, e) => this.edtEditor.Lowercase()),
                    NewItem("tsmTitlecase", (s, e) => this.edtEditor.Titlecase()),
                    new ToolStripSeparator(),
                    NewItem("tsmIndent", (s, e) => this.edtEditor.Indent()),
                    NewItem("tsmOutdent", (s, e) => this.edtEditor.Outdent()),
                    NewItem("tsmComment", (s, e) => this.edtEditor.AddComment()),
                    NewItem("tsmCancelComment", (s, e) => this.edtEditor.CancelComment()),
                    new ToolStripSeparator(),
                    NewItem("tsmTabToSpaces", (s, e) => this.edtEditor.TabToSpaces()),
                    NewItem("tsmSpacesToTab", (s, e) => this.edtEditor.SpacesToTab()),
                    NewItem("tsmDeletePrefixSpaces", (s, e) => this.edtEditor.DeletePrefixSpaces()),
                    NewItem("tsmDeleteTrailingSpaces", (s, e) => this.edtEditor.DeleteTrailingSpaces()),
                    NewItem("tsmAutoFormat", (s, e) => this.edtEditor.AutoFormat())),
                NewMenu("tsmFolding",
                    NewItem("tsmToggleFolding", (s, e) => this.edtEditor.ToggleFolding()),
                    NewItem("tsmFoldAll", (s, e) => this.edtEditor.FoldAll()),
                    NewItem("tsmUnFoldAll", (s, e) => this.edtEditor.UnFoldAll()),
                    NewItem("tsmDefinitionsOnly", (s, e) => this.edtEditor.ShowDefinitionsOnly()),
                    NewItem("tsmStopFolding", (s, e) => this.edtEditor.StopCollpase())),
                this.tsmHighlighting,
                NewItem("tsmGoto", (s, e) => this.edtEditor.Goto()),
                new ToolStripSeparator(),
                NewItem("tsmInsertFile", new EventHandler(this.tsmInsertFile_Click)),
                NewItem("tsmSaveSelectedText", (s, e) => this.SaveSelectedText()),
                NewMenu("tsmExport",
                    NewItem("tsmExportHTML", (s, e) => this.SaveAs(DocumentType.HTML)),
                    NewItem("tsmExportPDF", (s, e) => this.SaveAs(DocumentType.PDF)),
                    NewItem("tsmExportRTF", (s, e) => this.SaveAs(DocumentType.RTF))),
                NewItem("tsmPrintFont", (s, e) => this.edtEditor.SetPrintFont()),
                NewItem("tsmClearBookmarks", (s, e) => this.edtEditor.ClearAllBookMarks())});
            this.cmsEditor.Name = "cmsEditor";
            // 
            // tsmHighlighting
            // 
            this.tsmHighlighting.Name = "tsmHighlighting";
            // 
            // edtEditor
            // 
            this.edtEditor.ContextMenuStrip = this.cmsEditor;
            this.edtEditor.Dock = DockStyle.Fill;
            this.edtEditor.Name = "edtEditor";
            this.edtEditor.ModifiedChanged += new EventHandler(this.edtEditor_ModifiedChanged);
            this.edtEditor.Enter += new EventHandler(this.Editor_Activated);
            // 
            // Editor
            // 
            this.ClientSize = new System.Drawing.Size(292, 273);
            this.Controls.Add(this.edtEditor);
            this.Name = "Editor";
            this.Activated += new EventHandler(this.Editor_Activated);
            this.cmsEditor.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// The name is the key that LoadMenuText turns into a resource string name.
        /// </summary>
        private static ToolStripMenuItem NewItem(string Name, EventHandler Click)
        {
            ToolStripMenuItem Item = new ToolStripMenuItem();
            Item.Name = Name;
            Item.Click += Click;
            return Item;
        }

        private static ToolStripMenuItem NewMenu(string Name, params ToolStripItem[] Items)
        {
            ToolStripMenuItem Menu = new ToolStripMenuItem();
            Menu.Name = Name;
            Menu.DropDownItems.AddRange(Items);
            return Menu;
        }
        #endregion

        #region Class - Construction
        public Editor()
        {
            this.InitializeComponent();
            // The control's Title setter ignores an empty value, so an empty tab text leaves the
            // control's title as it was.
            this.edtEditor.Title = this.TabText;

            // One item for each language that SyntaxLoader built, then None.
            foreach (Language Item in SyntaxLoader.Languages)
            {
                // The entry's text is the language name, which tsmHighlightingLanguage_Click
                // passes to SetHighlighting. The text "None" turns highlighting off there because
                // that method compares it to "none" ignoring case.
                this.tsmHighlighting.DropDownItems.Add(Item.Name, null, this.tsmHighlightingLanguage_Click);
            }
            this.tsmHighlighting.DropDownItems.Add(new ToolStripSeparator());
            this.tsmHighlighting.DropDownItems.Add("None", null, this.tsmHighlightingLanguage_Click);
        }
        #endregion

        #region Class - Public Property
        /// <summary>
        /// The editor control that fills the window.
        /// </summary>
        public ImEditor.Controls.Editor CodeEditor
        {
            get { return this.edtEditor; }
        }

        public override string Filename
        {
            get { return this.edtEditor.FileName; }
        }

        public override string Title
        {
            // Both titles are set so that an unsaved document keeps this title in the control;
            // once the file exists on disk, the control reports the file name instead.
            set { base.Title = value; this.edtEditor.Title = value; }
        }
        #endregion

        #region Class - Public Method
        public bool Open(string Filename)
        {
            // False when the name is empty or the file is missing; the title and tooltip are then
            // left unchanged.
            if (!this.edtEditor.Open(Filename, true))
            {
                return false;
            }
            this.ShowFilename();
            return true;
        }

        public void GotoLine(int LineNumber)
        {
            this.edtEditor.GotoLine(LineNumber);
        }

        public void SetSelected(int LineNumber, int Column, string SelectedText)
        {
            this.edtEditor.SetSelected(LineNumber, Column, SelectedText);
        }

        public bool SaveAs(DocumentType FileType)
        {
            return this.edtEditor.SaveAs(FileType);
        }

        public bool SaveSelectedText()
        {
            return this.edtEditor.SaveSelectedText();
        }

        public override bool Save()
        {
            // The bool overload refreshes the title and tooltip only on success and returns the
            // same result.
            return this.ShowFilename(this.edtEditor.Save());
        }

        public override bool SaveAs()
        {
            return this.ShowFilename(this.edtEditor.SaveAs());
        }

        public override bool Rename(string NewFilename)
        {
            return this.ShowFilename(this.edtEditor.Rename(NewFilename));
        }

        public override void Print()
        {
            this.edtEditor.Print();
        }

        public override void PrintPreview()
        {
            this.edtEditor.PrintPreview();
        }

        public override void PrintSetting()
        {
            this.edtEditor.PrintSetting();
        }

        public override void SetViewFont()
        {
            // On Cancel, GetFont returns the current font, so the same name and size are applied
            // again.
            System.Drawing.Font NewFont = Functions.GetFont(this.edtEditor.Font);
            this.edtEditor.FontName = NewFont.Name;
            this.edtEditor.FontSize = NewFont.Size;
        }

        public override void IncreaseFontSize()
        {
            this.edtEditor.FontSize += 1;
        }

        public override void DecreaseFontSize()
        {
            // The size never drops below 1; for example, 1.5 becomes Math.Max(1, 0.5), which is 1.
            this.edtEditor.FontSize = Math.Max(1, this.edtEditor.FontSize - 1);
        }

        /// <summary>
        /// A modified document asks to be saved first: Yes saves, No discards, Cancel keeps it
        /// open and returns false.
        /// </summary>
        public override bool UnLoad()
        {
            if (this.edtEditor.Modified && !this.SaveChanges())
            {
                return false;
            }
            // Clears the control's stored file hash before the window unloads.
            this.edtEditor.Close();
            return base.UnLoad();
        }

        public override void LoadResource()
        {
            this.Icon = ResourceHelper.LoadIcon("App");
            LoadMenuText(this.cmsEditor.Items);
        }
        #endregion

        #region Class - Private Method
        /// <summary>
        /// Each item's text is the string named F and the item's name without its tsm prefix.
        /// </summary>
        private static void LoadMenuText(ToolStripItemCollection Items)
        {
            foreach (ToolStripItem Item in Items)
            {
                // Separators, and entries without the tsm prefix such as the language items, are
                // skipped, so the language items keep their language names. For example,
                // tsmDeleteWord reads the string FDeleteWord, and its submenu items are handled
                // recursively.
                if (Item is ToolStripMenuItem && Item.Name.StartsWith("tsm"))
                {
                    Item.Text = ResourceHelper.GetString("F" + Item.Name.Substring(3));
                    LoadMenuText(((ToolStripMenuItem)Item).DropDownItems);
                }
            }
        }

        private bool ShowFilename(bool Success)
        {
            if (Success)
            {
                this.ShowFilename();
            }
            return Success;
        }

        private void ShowFilename()
        {
            // base.Title is used so that the Title override does not push the value back into the
            // control.
            base.Title = this.edtEditor.Title;
            this.ToolTipText = this.edtEditor.FileName;
        }

        private void tsmInsertFile_Click(object sender, EventArgs e)
        {
            using (OpenFileDialog Dialog = new OpenFileDialog())
            {
                if (Dialog.ShowDialog() == DialogResult.OK)
                {
                    // The file is read with the system default encoding and inserted at the caret.
                    this.edtEditor.InsertFile(Dialog.FileName);
                }
            }
        }

        private void tsmHighlightingLanguage_Click(object sender, EventArgs e)
        {
            this.edtEditor.SetHighlighting(((ToolStripItem)sender).Text);
        }

        private void edtEditor_ModifiedChanged(object sender, EventArgs e)
        {
            // For example, a modified a.txt shows as "a.txt *".
            string Mark = this.edtEditor.Modified ? " *" : string.Empty;
            this.TabText = this.edtEditor.Title + Mark;
        }

        private void Editor_Activated(object sender, EventArgs e)
        {
            // Activation and focus entry both lead here; ValidateFile's pending-prompt flag keeps
            // the two calls from stacking prompts.
            this.edtEditor.ValidateFile();
        }
        #endregion
    }
}
