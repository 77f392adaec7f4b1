/*
 * Extends the code editor control with file handling (open, save, rename, export to HTML, PDF or
 * RTF), printing, a check for changes made to the file outside the editor, and text, selection,
 * folding and comment commands that mostly pass through to the document, selection or caret. The
 * constructor reads tab size and fonts from AppConfig and subscribes to FileNameChanged, whose
 * handler stores an MD5 hash of the file on disk in FileMD5. ValidateFile later hashes the file
 * again and compares it with FileMD5, and the HasMessage flag keeps a second prompt from opening
 * while one is pending. Print, PrintPreview and PrintSetting share one print document that is
 * created the first time any of them runs.
 */
using System;
using System.Windows.Forms;
using System.Text;
using System.IO;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Printing;
using Fireball.Syntax;
using Fireball.Syntax.SyntaxDocumentExporters;
using Fireball.CodeEditor.SyntaxFiles;
using Fireball.Windows.Forms;
using Fireball.Syntax.SyntaxDocumentParsers;
using WeifenLuo.WinFormsUI.Docking;

using ImEditor.Common;
using ImEditor.Addin;
using ImEditor.Setting;
using ImEditor.Forms.Document;

namespace ImEditor.Controls
{
    public class Editor : CodeEditorControl
    {
        #region Class - Construction
        /// <summary>
        /// The tracking fields start empty or false before InitSetting runs, because the
        /// FileNameChanged handler it subscribes reads HasMessage.
        /// </summary>
        public Editor()
        {
            this.AllowDrop = true;
            this.AllowBreakPoints = false;

            // Starting empty means the first FindNext call always sees a new keyword and moves the
            // caret to the top before searching.
            this.LastFindWhat = string.Empty;
            // While this stays empty, any hash of an existing file differs from it, so
            // ValidateFile would report a change for a file whose hash was never stored.
            this.FileMD5 = string.Empty;
            this.HasMessage = false;
            this.InitSetting();
        }

        /// <summary>
        /// Registers the control with a designer container after the normal construction has run.
        /// </summary>
        public Editor(IContainer container)
            : this()
        {
            container.Add(this);
        }
        #endregion

        #region Class - Public Property
        /// <summary>
        /// Gives the file name part while FileName names a file that exists, and otherwise the
        /// stored title; for example an existing "C:\d\notes.txt" shows as "notes.txt".
        /// </summary>
        public string Title
        {
            get
            {
                if (string.IsNullOrEmpty(this.FileName) || !File.Exists(this.FileName))
                {
                    return this.title;
                }
                else
                {
                    return Path.GetFileName(this.FileName);
                }                
            }
            set
            {
                // A null or empty value keeps the previous title, while a value of only spaces
                // passes this check and is stored as an empty string after Trim.
                if (!string.IsNullOrEmpty(value))
                {
                    this.title = value.Trim();
                }
            }
        }

        public bool Modified
        {
            get
            {
                return this.Document.Modified;
            }
        }

        public bool CanDelete
        {
            get
            {
                // Deleting needs a valid selection and a writable editor; CanClear needs only the
                // second.
                return this.Selection.IsValid && !this.ReadOnly;
            }
        }

        public bool CanClear
        {
            get
            {
                return !this.ReadOnly;
            }
        }

        public bool CanSelectAll
        {
            get
            {
                return true;
            }
        }
        #endregion

        #region Class - Public Method
        public bool Open(string Filename, bool AutoHighlighting)
        {
            // Both checks return false without touching the current document, so the caller can
            // report the failure itself.
            if (string.IsNullOrEmpty(Filename))
            {
                return false;
            }

            if (!File.Exists(Filename))
            {
                return false;
            }

            this.Open(Filename.Trim());

            // SetHighlighting only picks a syntax when the document has no language yet, so a
            // language already chosen is kept.
            if (AutoHighlighting)
            {
                this.SetHighlighting();
            }

            return true;
        }

        public bool Save()
        {
            // A document that was never saved has no FileName, so saving falls through to the Save
            // As dialog.
            if (string.IsNullOrEmpty(this.FileName))
            {
                return this.SaveAs();
            }
            else
            {
                this.Save(this.FileName);
                return true;
            }
        }

        public bool SaveAs()
        {
            string FilterInfo = string.Empty;

            // The save dialog filter comes from the current language; a filter that is only "|" is
            // replaced by an empty string.
            if (this.Document.Parser.Language != null)
            {
                FilterInfo = this.Document.Parser.Language.FileDialogFilters;
                if (FilterInfo.Trim() == "|")
                {
                    FilterInfo = string.Empty;
                }
            }

            string CurrentFilename = Common.Functions.GetSaveFilename(FilterInfo);
            // An empty result means the dialog gave no file name, and nothing is written.
            if (string.IsNullOrEmpty(CurrentFilename))
            {
                return false;
            }

            return this.SaveAs(CurrentFilename);
        }

        public bool SaveAs(string NewFilename)
        {
            // An empty name opens the dialog instead; a given name is trimmed, saved, and then
            // used to pick a syntax if none is set.
            if (string.IsNullOrEmpty(NewFilename))
            {
                return this.SaveAs();
            }

            this.Save(NewFilename.Trim());
            this.SetHighlighting();

            return true;
        }

        public bool SaveAs(DocumentType FileType)
        {
            // Each export branch returns true only after writing a file; a dialog with no file
            // name breaks out to the final false, and Normal or any other value goes through the
            // plain Save As path.
            switch (FileType)
            {
                case DocumentType.HTML:
                    {
                        string Filename = Common.Functions.GetSaveFilename("HTML Files (*.htm; *.html)|*.htm;*.html|All Files (*.*)|*.*");

                        if (!string.IsNullOrEmpty(Filename))
                        {
                            HTMLExporter Exporter = new HTMLExporter();
                            // The exporter is given the target's folder plus "\Images\" as its
                            // image path, and the HTML is written in the system default encoding.
                            File.WriteAllText(Filename, Exporter.Export(this.Document, Path.GetDirectoryName(Filename) + "\\Images\\"), System.Text.Encoding.Default);
                            return true;
                        }
                    }
                    break;
                case DocumentType.PDF:
                    {
                        string Filename = Common.Functions.GetSaveFilename("PDF Files (*.pdf)|*.pdf|All Files (*.*)|*.*");
                        if (!string.IsNullOrEmpty(Filename))
                        {
                            // The plain text goes to a temporary file in the editor's encoding,
                            // PdfWriter converts it into the chosen file, and the temporary file
                            // is then deleted.
                            string TempFilename = Path.GetTempFileName();
                            File.WriteAllText(TempFilename, this.Document.Text, this.Encoding);

                            PdfWriter PdfTool = new PdfWriter();
                            PdfTool.Write(TempFilename, Filename);
                            File.Delete(TempFilename);
                            return true;
                        }
                    }
                    break;
                case DocumentType.RTF:
                    {
                        string Filename = Common.Functions.GetSaveFilename("RTF Files (*.rtf)|*.rtf|All Files (*.*)|*.*");
                        if (!string.IsNullOrEmpty(Filename))
                        {
                            // The RTF comes from the active view, not from the document, and is
                            // written in the system default encoding.
                            File.WriteAllText(Filename, this.ActiveViewControl.GetTextAsRTF(), System.Text.Encoding.Default);
                            return true;
                        }
                    }
                    break;
                case DocumentType.Normal:
                default:
                    return this.SaveAs();
            }

            return false;
        }

        public bool SaveSelectedText()
        {
            // Only the selected text is written, in the editor's encoding; FileMode.Create
            // replaces any file already at that name.
            string Filename = Common.Functions.GetSaveFilename();
            if (string.IsNullOrEmpty(Filename))
            {
                return false;
            }

            using (FileStream Mystream = new FileStream(Filename, FileMode.Create, FileAccess.Write))
            {
                using (StreamWriter Mywriter = new StreamWriter(Mystream, this.Encoding))
                {
                    Mywriter.Write(this.Selection.Text);
                    Mywriter.Close();
                }
            }

            return true;
        }

        public bool Rename(string NewFilename)
        {
            if (string.IsNullOrWhiteSpace(NewFilename))
            {
                return false;
            }

            // The new name is placed in the folder of the current file, so "C:\d\a.txt" renamed to
            // " b.txt " targets "C:\d\b.txt".
            string TargetPath = Path.GetDirectoryName(this.FileName) + Path.DirectorySeparatorChar + NewFilename.Trim();
            if (File.Exists(TargetPath))
            {
                // An existing target is never overwritten; the user is told and the rename stops
                // before anything is saved.
                Functions.ShowMessageInfo(string.Format(ResourceHelper.GetString("SFileExists"), TargetPath));
                return false;
            }

            // The old path is kept because SaveAs switches FileName to the new file before the old
            // one is deleted.
            string SourceFilename = this.FileName;
            if (this.SaveAs(TargetPath))
            {
                // Setting normal attributes first lets a read-only source file be deleted.
                File.SetAttributes(SourceFilename, FileAttributes.Normal);
                File.Delete(SourceFilename);
                return true;
            }

            return false;
        }

        public void Print()
        {
            // The print document is built once, with the print font current at that moment; a
            // later SetPrintFont does not change a print document that already exists.
            if (this.PrintDocument == null)
            {
                this.PrintDocument = new SourceCodePrintDocument(this.Document);
                this.PrintDocument.NormalFont = this.PrintFont;
                this.PrintDocument.BreakFont = this.PrintFont;
            }

            using (PrintDialog Dialog = new PrintDialog())
            {
                Dialog.Document = this.PrintDocument;
                if (Dialog.ShowDialog() == DialogResult.OK)
                {
                    // On Mono, a preview leaves its preview controller on the document, so the
                    // standard one is set back before printing.
                    this.PrintDocument.PrintController = new StandardPrintController();
                    this.PrintDocument.Print();
                }
            }
        }

        public void PrintPreview()
        {
            if (this.PrintDocument == null)
            {
                this.PrintDocument = new SourceCodePrintDocument(this.Document);
                this.PrintDocument.NormalFont = this.PrintFont;
                this.PrintDocument.BreakFont = this.PrintFont;
            }

            // The preview shows the same shared print document, so any page setup already made
            // applies here too.
            using (PrintPreviewDialog dialog = new PrintPreviewDialog())
            {
                dialog.Document = this.PrintDocument;
                dialog.ShowDialog();
            }
        }

        public void PrintSetting()
        {
            if (this.PrintDocument == null)
            {
                this.PrintDocument = new SourceCodePrintDocument(this.Document);
                this.PrintDocument.NormalFont = this.PrintFont;
                this.PrintDocument.BreakFont = this.PrintFont;
            }

            // Page settings chosen here stay on the shared print document and are used by later
            // Print and PrintPreview calls.
            using (PageSetupDialog dialog = new PageSetupDialog())
            {
                dialog.Document = this.PrintDocument;
                dialog.ShowDialog();
            }
        }

        public bool Close()
        {
            // Clears only the stored hash; the document text and FileName stay as they are.
            this.FileMD5 = string.Empty;
            return true;
        }

        public void ValidateFile()
        {
            // Nothing is checked for an unsaved document or while HasMessage is set; after Cancel
            // is chosen the flag stays set, so later calls return here.
            if (string.IsNullOrEmpty(this.FileName) || this.HasMessage)
            {
                return;
            }

            if (!File.Exists(this.FileName))
            {
                // The flag is set before the modal box opens, so any call made while the box is
                // shown returns early instead of asking again.
                this.HasMessage = true;

                if (System.Windows.Forms.MessageBox.Show(string.Format(ResourceHelper.GetString("SFileDeleted"), this.FileName), Application.ProductName, MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
                {
                    // If the control has no form, the flag stays set and the editor stays open.
                    Window ParentForm = (Window)this.FindForm();
                    if (ParentForm != null)
                    {
                        this.HasMessage = false;
                        this.Close();
                        ParentForm.Close();
                        return;
                    }
                }
            }
            else
            {
                // The file still exists, so its current hash is compared with the stored one,
                // ignoring the case of the hex digits.
                string NewMD5 = IranianExperts.DTHasher.GetMD5Hash(this.FileName);

                if (string.Compare(this.FileMD5, NewMD5, StringComparison.OrdinalIgnoreCase) != 0)
                {
                    this.HasMessage = true;

                    if (System.Windows.Forms.MessageBox.Show(string.Format(ResourceHelper.GetString("SFileChanged"), this.FileName), Application.ProductName, MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
                    {
                        // The text is put back when the file can't be read again.
                        string OldText = this.Document.Text;
                        try
                        {
                            // The flag is cleared before reopening because Editor_FileNameChanged
                            // only stores a new hash while it is clear.
                            this.HasMessage = false;
                            this.Document.Clear();
                            this.Saved = true;
                            // Open returns false if the file has gone missing in the meantime, and
                            // the earlier text is then put back.
                            if (!this.Open(this.FileName, true))
                            {
                                this.Document.Text = OldText;
                            }
                        }
                        catch (Exception ex)
                        {
                            this.Document.Text = OldText;
                            Common.Functions.ShowMessageInfo(ex.Message);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// The delete commands pass straight through; the ToBOL, ToEOL, ToBOF and ToEOF forms first
        /// extend the selection from the caret and then delete it.
        /// </summary>
        public void DeletePrefixSpaces()
        {
            this.TrimBOLSpaces();
        }

        public void DeleteTrailingSpaces()
        {
            this.TrimEOLSpaces();
        }

        public void DeleteWord()
        {
            this.RemoveCurrentWord();
        }

        public void DeleteLine()
        {
            this.RemoveCurrentRow();
        }

        public void DeleteToBOL()
        {
            this.SelectToBOL();
            this.Selection.DeleteSelection();
        }

        public void DeleteToEOL()
        {
            this.SelectToEOL();
            this.Selection.DeleteSelection();
        }

        public void DeleteToBOF()
        {
            this.SelectToBOF();
            this.Selection.DeleteSelection();
        }

        public void DeleteToEOF()
        {
            this.SelectToEOF();
            this.Selection.DeleteSelection();
        }

        public void Clear()
        {
            this.Document.Clear();
        }

        public void SelectWord()
        {
            // The word's column is counted in its row, so the span is set by row and column.
            Word CurrentWord = this.Caret.CurrentWord;
            this.Selection.Bounds.SetBounds(CurrentWord.Column, this.Caret.CurrentRow, CurrentWord.Column + CurrentWord.Text.Length, this.Caret.CurrentRow);
        }

        public void SelectLine()
        {
            // Both caret moves pass true, which extends the selection, so the line is selected
            // from its start to its end.
            this.Caret.MoveHome(true);
            this.Caret.MoveEnd(true);
        }

        public void SelectToBOL()
        {
            this.Caret.MoveHome(true);
        }

        public void SelectToEOL()
        {
            this.Caret.MoveEnd(true);
        }

        public void SelectToBOF()
        {
            this.Caret.MoveAbsoluteHome(true);
        }

        public void SelectToEOF()
        {
            this.Caret.MoveAbsoluteEnd(true);
        }
        
        /// <summary>
        /// The text goes in at the caret, with Position.X as the column and Position.Y as the row.
        /// </summary>
        public void InsertText(string TextInfo)
        {
            this.Document.InsertText(TextInfo, this.Caret.Position.X, this.Caret.Position.Y, true);
        }

        public void AddText(string TextInfo)
        {
            // Appends at the end of the document whatever the caret position.
            this.Document.Append(TextInfo);
        }

        public void InsertFile(string Filename)
        {
            // The file is read in the system default encoding, not this editor's Encoding, and
            // inserted at the caret.
            this.InsertText(File.ReadAllText(Filename, Encoding.Default));
        }

        public void FindNext(string Keyword)
        {
            if (string.IsNullOrEmpty(Keyword))
            {
                return;
            }

            // Keywords that differ only in case count as the same search: "foo" then "FOO"
            // continues from the caret, while "foo" then "bar" restarts at row 0, column 0.
            if (string.Compare(Keyword, this.LastFindWhat, StringComparison.OrdinalIgnoreCase) != 0)
            {
                this.LastFindWhat = Keyword;
                this.Caret.Position = new TextPoint(0, 0);
            }

            this.FindNext(Keyword, false, false, false);
        }

        public void ClearAllBookMarks()
        {
            this.Document.ClearBookmarks();
        }

        public void Goto()
        {
            this.ShowGotoLine();
        }

        public void SetSelected(int LineNumber, int Column, string SelectedText)
        {
            // The selection covers one row, from Column to Column plus the text length; LineNumber
            // 3, Column 5 and "abc" select columns 5 to 8 of row 3, and that point is then
            // scrolled into view.
            this.ActiveViewControl.Selection.Bounds.SetBounds(Column, LineNumber, Column + SelectedText.Length, LineNumber);
            this.ActiveViewControl.ScrollIntoView(new TextPoint(Column, LineNumber));
        }

        public void SetPrintFont()
        {
            // The font dialog starts from the editor font, and the chosen name and size are stored
            // in the config so InitSetting loads them next time.
            this.PrintFont = Common.Functions.GetFont(new Font(this.FontName, this.FontSize));

            AppConfig Config = new AppConfig();
            Config.SetValue("PrintFontName", this.PrintFont.Name);
            Config.SetValue("PrintFontSize", this.PrintFont.Size.ToString());
        }

        /// <summary>
        /// 设置高亮显示
        /// </summary>
        public void SetHighlighting()
        {
            // A syntax is chosen from the file name only when the document has no language or its
            // language has an empty name.
            if (this.Document.Parser.Language == null || string.IsNullOrEmpty(this.Document.Parser.Language.Name))
            {
                if (!string.IsNullOrEmpty(this.FileName))
                {
                    CodeEditorSyntaxLoader.SetSyntax(this, this.FileName);                    
                }
            }
        }

        public void SetHighlighting(string SynLanguageName)
        {
            if (string.IsNullOrEmpty(SynLanguageName))
            {
                return;
            }

            // "none" in any case, with spaces around it, removes the language; any other name is
            // looked up in the shared SyntaxLoader list.
            if (SynLanguageName.Trim().ToLower() == "none")
            {
                this.Document.Parser.Language = null;
                return;
            }

            this.Document.Parser.Init(SyntaxLoader.Languages.GetLanguageFromName(SynLanguageName));
        }

        public void ToggleFolding()
        {
            // Each folding command turns folding on first, so it works even after StopCollpase has
            // turned it off.
            this.Document.Folding = true;
            this.Document.ToggleRow(this.Caret.CurrentRow);
        }

        public void FoldAll()
        {
            this.Document.Folding = true;
            this.Document.FoldAll();
        }

        public void UnFoldAll()
        {
            this.Document.Folding = true;
            this.Document.UnFoldAll();
        }

        public void ShowDefinitionsOnly()
        {
            this.Document.Folding = true;
            this.Document.FoldAll();
        }

        public void StopCollpase()
        {
            this.Document.Folding = false;
        }

        public void SetLineSpacing(double LineSpacing)
        {
        }

        public void TabToSpaces()
        {
            // Conversion uses the current TabSize, which InitSetting reads from the config with 4
            // as the default.
            this.Document.TabToSpaces(this.TabSize);
        }

        public void SpacesToTab()
        {
            this.Document.SpacesToTab(this.TabSize);
        }

        public void TrimBOLSpaces()
        {
            this.Document.TrimBOLSpaces();
        }

        public void TrimEOLSpaces()
        {
            this.Document.TrimEOLSpaces();
        }

        public void Uppercase()
        {
            this.Document.Uppercase();
        }

        public void Lowercase()
        {
            this.Document.Lowercase();
        }

        public void Titlecase()
        {
            this.Document.Titlecase();
        }

        public void Indent()
        {
            this.Selection.Indent();
        }

        public void Outdent()
        {
            this.Selection.Outdent();
        }

        public void AddComment()
        {
            // Comments are only added for a DefaultParser whose language defines a single-line
            // comment token; each selected line gets that token as its prefix through
            // Selection.Indent.
            if (this.Document.Parser == null || !(this.Document.Parser is DefaultParser))
            {
                return;
            }

            DefaultParser FileParser = this.Document.Parser as DefaultParser;
            if (FileParser == null || FileParser.Language == null || string.IsNullOrEmpty(FileParser.Language.SinglelineComment))
            {
                return;
            }

            this.Selection.Indent(FileParser.Language.SinglelineComment);
        }

        public void CancelComment()
        {
            if (this.Document.Parser == null || !(this.Document.Parser is DefaultParser))
            {
                return;
            }

            DefaultParser FileParser = this.Document.Parser as DefaultParser;
            if (FileParser == null || FileParser.Language == null || string.IsNullOrEmpty(FileParser.Language.SinglelineComment))
            {
                return;
            }

            // Removes the language's single-line comment token from the selected lines, under the
            // same parser and language checks as AddComment.
            this.Selection.Outdent(FileParser.Language.SinglelineComment);
        }

        public void AutoFormat()
        {
            this.Document.AutoFormat();
        }
        #endregion

        #region Class - Private Property
        private string title;
        /// <summary>
        /// The print font is loaded from the config at construction and replaced by SetPrintFont.
        /// </summary>
        private Font PrintFont;
        /// <summary>
        /// Created by the first of Print, PrintPreview or PrintSetting and shared by all three from
        /// then on.
        /// </summary>
        private SourceCodePrintDocument PrintDocument;
        /// <summary>
        /// The last keyword searched for, used by FindNext to tell a new search from a repeated
        /// one.
        /// </summary>
        private string LastFindWhat;
        /// <summary>
        /// MD5 of the file as it was when FileName last changed; ValidateFile compares against it.
        /// </summary>
        private string FileMD5;
        /// <summary>
        /// Set while a deleted or changed file prompt is open or was cancelled, and used to stop
        /// both ValidateFile and rehashing.
        /// </summary>
        private bool HasMessage;
        #endregion

        #region Class - Init Method
        private void InitSetting()
        {
            // The second argument of each GetValue is the default, giving 4, Tahoma 11 for the
            // editor and Tahoma 9 for printing.
            AppConfig Config = new AppConfig();
            
            this.TabSize = Config.GetValue("TabSize", 4);
            this.FontName = Config.GetValue("EditorFontName", "Tahoma");
            this.FontSize = Config.GetValue("EditorFontSize", 11.0F);

            this.PrintFont = new Font(Config.GetValue("PrintFontName", "Tahoma"), Config.GetValue("PrintFontSize", 9.0F));

            // Subscribed last, so every file name change after construction refreshes the stored
            // hash.
            this.FileNameChanged += new EventHandler(Editor_FileNameChanged);
        }
        #endregion

        #region Class - Event Method
        private void Editor_FileNameChanged(object sender, EventArgs e)
        {
            // A name that points to no existing file, or a change made while a prompt is pending,
            // leaves the previous hash in place.
            if (!string.IsNullOrEmpty(this.FileName) && File.Exists(this.FileName) && !HasMessage)
            {
                this.FileMD5 = IranianExperts.DTHasher.GetMD5Hash(this.FileName);
            }
        }
        #endregion
    }
}
