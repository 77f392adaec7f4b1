// Stand-in for Fireball.CodeEditor: the editor control, written from the calls of this repository.
// It edits plain text on a RichTextBox, which brings cut, copy, paste and select all; undo and redo
// are its own, as Mono's take back one character too few of a deleted span and one too many of an
// inserted one. Colouring and folded drawing are a renderer's work and are not drawn.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Fireball.Syntax;

namespace Fireball.Windows.Forms
{
    public class CodeEditorControl : RichTextBox
    {
        public CodeEditorControl()
        {
            this.Multiline = true;
            this.WordWrap = false;
            this.AcceptsTab = true;
            this.DetectUrls = false;
            this.ScrollBars = RichTextBoxScrollBars.Both;
            this.Encoding = Encoding.Default;
            this.Document = new SyntaxDocument(this);
            this.Selection = new Selection(this);
            this.Caret = new Caret(this);
            this.ActiveViewControl = new EditViewControl(this);
        }

        public readonly SyntaxDocument Document;
        public readonly Selection Selection;
        public readonly Caret Caret;
        public readonly EditViewControl ActiveViewControl;
        public Encoding Encoding;
        public bool Saved;
        /// <summary>
        /// Nothing in this stub reads this flag, so no breakpoints can be set. In Fireball it lets
        /// breakpoints be toggled from the gutter.
        /// </summary>
        public bool AllowBreakPoints;
        /// <summary>
        /// Nothing in this stub applies this value to the RichTextBox's tab stops, so a tab keeps
        /// the control's own width. Fireball draws tabs this many columns wide.
        /// </summary>
        public int TabSize = 4;

        public event EventHandler FileNameChanged;

        private string fileName = string.Empty;
        public string FileName
        {
            get { return fileName; }
            set
            {
                fileName = value ?? string.Empty;
                FileNameChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        private string fontName = "Tahoma";
        public string FontName
        {
            get { return fontName; }
            set { fontName = value; this.Font = new Font(fontName, fontSize); }
        }

        private float fontSize = 10F;
        public float FontSize
        {
            get { return fontSize; }
            set { fontSize = value; this.Font = new Font(fontName, fontSize); }
        }

        /// <summary>
        /// Reads the file in its byte-order mark's encoding, else in Encoding.
        /// </summary>
        public void Open(string Filename)
        {
            using (StreamReader Reader = new StreamReader(Filename, this.Encoding, true))
            {
                this.Text = Reader.ReadToEnd();
                this.Encoding = Reader.CurrentEncoding;
            }
            this.ClearUndo();
            this.Modified = false;
            this.Select(0, 0);
            this.FileName = Filename;
        }

        public void Save(string Filename)
        {
            File.WriteAllText(Filename, this.Text, this.Encoding);
            this.Document.Modified = false;
            this.Saved = true;
            this.FileName = Filename;
        }

        private readonly Stack<string> UndoTexts = new Stack<string>();
        private readonly Stack<string> RedoTexts = new Stack<string>();
        private string LastText = string.Empty;
        private bool Restoring;

        public new bool CanUndo
        {
            get { return UndoTexts.Count > 0; }
        }

        public new bool CanRedo
        {
            get { return RedoTexts.Count > 0; }
        }

        public new void Undo()
        {
            Restore(UndoTexts, RedoTexts);
        }

        public new void Redo()
        {
            Restore(RedoTexts, UndoTexts);
        }

        public new void ClearUndo()
        {
            UndoTexts.Clear();
            RedoTexts.Clear();
        }

        /// <summary>
        /// Puts back the text on top of From and keeps the present one on To; the caret goes where
        /// the two first differ.
        /// </summary>
        private void Restore(Stack<string> From, Stack<string> To)
        {
            if (From.Count == 0)
            {
                return;
            }
            string Current = this.Text;
            To.Push(Current);
            Restoring = true;
            this.Text = From.Pop();
            Restoring = false;
            string Restored = this.Text;
            int Same = 0;
            while (Same < Current.Length && Same < Restored.Length && Current[Same] == Restored[Same]) Same++;
            this.Select(Same, 0);
            this.Modified = true;
        }

        /// <summary>
        /// Each change of the text, typed or made by the control, is one step of the history.
        /// </summary>
        protected override void OnTextChanged(EventArgs e)
        {
            string Current = this.Text;
            if (!Restoring && Current != LastText)
            {
                UndoTexts.Push(LastText);
                RedoTexts.Clear();
            }
            LastText = Current;
            base.OnTextChanged(e);
        }

        /// <summary>
        /// The keys of undo and redo take this history, not Mono's.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message Msg, Keys KeyData)
        {
            if (KeyData == (Keys.Control | Keys.Z))
            {
                Undo();
                return true;
            }
            if (KeyData == (Keys.Control | Keys.Y))
            {
                Redo();
                return true;
            }
            return base.ProcessCmdKey(ref Msg, KeyData);
        }

        public void GotoLine(int Row)
        {
            this.Select(GetIndex(0, Row), 0);
            this.ScrollToCaret();
        }

        /// <summary>
        /// Asks for a line number (from 1) and goes there.
        /// </summary>
        public void ShowGotoLine()
        {
            using (Form Dialog = new Form())
            using (NumericUpDown Number = new NumericUpDown())
            using (Button OK = new Button())
            {
                Number.Minimum = 1;
                Number.Maximum = Math.Max(1, this.Lines.Length);
                Number.Value = this.Caret.CurrentRow + 1;
                Number.SetBounds(8, 8, 120, 22);
                OK.Text = "OK";
                OK.DialogResult = DialogResult.OK;
                OK.SetBounds(136, 8, 60, 22);
                Dialog.Text = "Go To Line";
                Dialog.ClientSize = new Size(204, 38);
                Dialog.FormBorderStyle = FormBorderStyle.FixedDialog;
                Dialog.StartPosition = FormStartPosition.CenterParent;
                Dialog.AcceptButton = OK;
                Dialog.Controls.Add(Number);
                Dialog.Controls.Add(OK);
                if (Dialog.ShowDialog(this) == DialogResult.OK)
                {
                    GotoLine((int)Number.Value - 1);
                }
            }
        }

        /// <summary>
        /// Selects the next match after the caret; false when there is none.
        /// </summary>
        public bool FindNext(string Pattern, bool MatchCase, bool WholeWord, bool UseRegex)
        {
            Match Found = MakeRegex(Pattern, MatchCase, WholeWord, UseRegex, false).Match(this.Text, Math.Min(this.TextLength, this.SelectionStart + this.SelectedText.Length));
            return SelectMatch(Found);
        }

        /// <summary>
        /// Selects the nearest match before the selection; false when there is none.
        /// </summary>
        public bool FindPrevious(string Pattern, bool MatchCase, bool WholeWord, bool UseRegex)
        {
            Match Found = MakeRegex(Pattern, MatchCase, WholeWord, UseRegex, true).Match(this.Text, 0, this.SelectionStart);
            return SelectMatch(Found);
        }

        private string LastPattern = string.Empty;
        private bool LastMatchCase;

        /// <summary>
        /// Repeats the last search of the find dialog forward, or backward.
        /// </summary>
        public bool FindNext()
        {
            return LastPattern.Length > 0 && FindNext(LastPattern, LastMatchCase, false, false);
        }

        public bool FindPrevious()
        {
            return LastPattern.Length > 0 && FindPrevious(LastPattern, LastMatchCase, false, false);
        }

        public void ShowFind()
        {
            ShowFindDialog(false);
        }

        public void ShowReplace()
        {
            ShowFindDialog(true);
        }

        /// <summary>
        /// A small modeless dialog over the control: find what (and replace with), match case,
        /// Find Next, and Replace and Replace All.
        /// </summary>
        private void ShowFindDialog(bool WithReplace)
        {
            Form Dialog = new Form();
            TextBox FindWhat = new TextBox();
            TextBox ReplaceWith = new TextBox();
            CheckBox MatchCase = new CheckBox();
            Button Next = new Button();
            Button Replace = new Button();
            Button ReplaceAll = new Button();
            FindWhat.Name = "txtFindWhat";
            FindWhat.Text = this.SelectionLength > 0 ? this.SelectedText : LastPattern;
            FindWhat.SetBounds(8, 8, 200, 22);
            ReplaceWith.Name = "txtReplaceWith";
            ReplaceWith.SetBounds(8, 36, 200, 22);
            ReplaceWith.Visible = WithReplace;
            MatchCase.Name = "ckbMatchCase";
            MatchCase.Text = "Match case";
            MatchCase.SetBounds(8, 64, 200, 22);
            Next.Name = "btnFindNext";
            Next.Text = "Find Next";
            Next.SetBounds(216, 8, 90, 23);
            Replace.Name = "btnReplace";
            Replace.Text = "Replace";
            Replace.SetBounds(216, 36, 90, 23);
            Replace.Visible = WithReplace;
            ReplaceAll.Name = "btnReplaceAll";
            ReplaceAll.Text = "Replace All";
            ReplaceAll.SetBounds(216, 64, 90, 23);
            ReplaceAll.Visible = WithReplace;
            Next.Click += (s, e) =>
            {
                LastPattern = FindWhat.Text;
                LastMatchCase = MatchCase.Checked;
                FindNext();
            };
            Replace.Click += (s, e) =>
            {
                LastPattern = FindWhat.Text;
                LastMatchCase = MatchCase.Checked;
                if (this.SelectionLength > 0 && string.Compare(this.SelectedText, LastPattern, !LastMatchCase) == 0)
                {
                    ReplaceRange(this.SelectionStart, this.SelectedText.Length, ReplaceWith.Text);
                }
                FindNext();
            };
            ReplaceAll.Click += (s, e) =>
            {
                LastPattern = FindWhat.Text;
                LastMatchCase = MatchCase.Checked;
                this.Select(0, 0);
                while (FindNext())
                {
                    ReplaceRange(this.SelectionStart, this.SelectedText.Length, ReplaceWith.Text);
                }
            };
            Dialog.Text = WithReplace ? "Replace" : "Find";
            Dialog.ClientSize = new Size(314, 94);
            Dialog.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            Dialog.StartPosition = FormStartPosition.CenterParent;
            Dialog.AcceptButton = Next;
            Dialog.Controls.AddRange(new Control[] { FindWhat, ReplaceWith, MatchCase, Next, Replace, ReplaceAll });
            Dialog.Show(this.FindForm());
        }

        public void RemoveCurrentWord()
        {
            Word Current = this.Caret.CurrentWord;
            ReplaceRange(GetIndex(Current.Column, this.Caret.CurrentRow), Current.Text.Length, string.Empty);
        }

        public void RemoveCurrentRow()
        {
            int Row = this.Caret.CurrentRow;
            int Start = GetIndex(0, Row);
            int End = Row + 1 < this.Lines.Length ? GetIndex(0, Row + 1) : this.TextLength;
            ReplaceRange(Start, End - Start, string.Empty);
        }

        /// <summary>
        /// The index of a column in a row, kept inside the text.
        /// </summary>
        internal int GetIndex(int Column, int Row)
        {
            string[] Rows = this.Lines;
            if (Rows.Length == 0 || Row < 0)
            {
                return 0;
            }
            if (Row >= Rows.Length)
            {
                return this.TextLength;
            }
            int Index = 0;
            for (int i = 0; i < Row; i++)
            {
                Index += Rows[i].Length + 1;
            }
            return Index + Math.Max(0, Math.Min(Column, Rows[Row].Length));
        }

        /// <summary>
        /// The row that holds a character index.
        /// </summary>
        internal int GetRow(int Index)
        {
            string Current = this.Text;
            int Row = 0;
            for (int i = 0; i < Math.Min(Index, Current.Length); i++)
            {
                if (Current[i] == '\n') Row++;
            }
            return Row;
        }

        /// <summary>
        /// Puts new text in place of a span, as an edit that marks the document modified.
        /// </summary>
        internal void ReplaceRange(int Start, int Length, string NewText)
        {
            string Current = this.Text;
            Length = Math.Min(Length, Current.Length - Start);
            this.Text = Current.Substring(0, Start) + NewText + Current.Substring(Start + Length);
            this.Select(Start + NewText.Length, 0);
            this.Modified = true;
        }

        private static Regex MakeRegex(string Pattern, bool MatchCase, bool WholeWord, bool UseRegex, bool Backward)
        {
            string Expression = UseRegex ? Pattern : Regex.Escape(Pattern);
            if (WholeWord)
            {
                Expression = @"\b" + Expression + @"\b";
            }
            RegexOptions Options = (MatchCase ? RegexOptions.None : RegexOptions.IgnoreCase) | RegexOptions.Multiline;
            return new Regex(Expression, Backward ? Options | RegexOptions.RightToLeft : Options);
        }

        private bool SelectMatch(Match Found)
        {
            if (!Found.Success)
            {
                return false;
            }
            this.Select(Found.Index, Found.Length);
            this.ScrollToCaret();
            return true;
        }
    }

    /// <summary>
    /// The view of the document that has the focus.
    /// </summary>
    public class EditViewControl
    {
        private readonly CodeEditorControl Control;

        internal EditViewControl(CodeEditorControl Owner)
        {
            Control = Owner;
        }

        public Selection Selection
        {
            get { return Control.Selection; }
        }

        /// <summary>
        /// The Point argument is ignored in this stub, which scrolls to the caret instead.
        /// Fireball's ScrollIntoView scrolls the given point into view.
        /// </summary>
        public void ScrollIntoView(TextPoint Point)
        {
            Control.ScrollToCaret();
        }

        /// <summary>
        /// Gives the RichTextBox's own RTF, which carries no syntax colours because nothing colours
        /// the text here. Fireball's GetTextAsRTF exports the text with its highlighting.
        /// </summary>
        public string GetTextAsRTF()
        {
            return Control.Rtf;
        }
    }
}
