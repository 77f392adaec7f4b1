// Stand-in for Fireball.CodeEditor: the selection and the caret of the editor control, written
// from the calls of this repository.
using System;
using System.Linq;
using Fireball.Windows.Forms;

namespace Fireball.Syntax
{
    public class Word
    {
        public int Column;
        public string Text = string.Empty;
    }

    public class TextRange
    {
        private readonly CodeEditorControl Control;

        internal TextRange(CodeEditorControl Owner)
        {
            Control = Owner;
        }

        public void SetBounds(int FirstColumn, int FirstRow, int LastColumn, int LastRow)
        {
            int Start = Control.GetIndex(FirstColumn, FirstRow);
            Control.Select(Start, Math.Max(0, Control.GetIndex(LastColumn, LastRow) - Start));
        }
    }

    public class Selection
    {
        private readonly CodeEditorControl Control;

        internal Selection(CodeEditorControl Owner)
        {
            Control = Owner;
            Bounds = new TextRange(Owner);
        }

        public readonly TextRange Bounds;

        public bool IsValid
        {
            get { return Control.SelectionLength > 0; }
        }

        public string Text
        {
            get { return Control.SelectedText; }
        }

        public int SelStart
        {
            get { return Control.SelectionStart; }
            set { Control.SelectionStart = value; }
        }

        public int SelLength
        {
            get { return Control.SelectionLength; }
            set { Control.SelectionLength = value; }
        }

        public void DeleteSelection()
        {
            Control.ReplaceRange(Control.SelectionStart, Control.SelectedText.Length, string.Empty);
        }

        public void Indent()
        {
            Indent("\t");
        }

        public void Indent(string Prefix)
        {
            ChangeRows(Line => Prefix + Line);
        }

        public void Outdent()
        {
            ChangeRows(Line => Line.StartsWith("\t") ? Line.Substring(1) : Line.Substring(Math.Min(Control.TabSize, Line.Length - Line.TrimStart(' ').Length)));
        }

        public void Outdent(string Prefix)
        {
            ChangeRows(Line => Line.StartsWith(Prefix) ? Line.Substring(Prefix.Length) : Line);
        }

        /// <summary>
        /// Changes each row that the selection touches (the caret's row when nothing is selected),
        /// then selects those rows.
        /// </summary>
        private void ChangeRows(Func<string, string> Change)
        {
            int FirstRow = Control.GetRow(Control.SelectionStart);
            int LastRow = Control.GetRow(Math.Min(Control.TextLength, Control.SelectionStart + Control.SelectedText.Length) - (Control.SelectionLength > 0 ? 1 : 0));
            string[] Lines = Control.Lines;
            int Start = Control.GetIndex(0, FirstRow);
            int End = Control.GetIndex(Lines[LastRow].Length, LastRow);
            string Changed = string.Join("\n", Lines.Skip(FirstRow).Take(LastRow - FirstRow + 1).Select(Change));
            Control.ReplaceRange(Start, End - Start, Changed);
            Control.Select(Start, Changed.Length);
        }
    }

    public class Caret
    {
        private readonly CodeEditorControl Control;

        internal Caret(CodeEditorControl Owner)
        {
            Control = Owner;
        }

        private int Index
        {
            get { return Control.SelectionStart + Control.SelectedText.Length; }
        }

        public int CurrentRow
        {
            get { return Control.GetRow(Index); }
        }

        /// <summary>
        /// The caret's place; changing X or Y of the returned point moves the caret there.
        /// </summary>
        public TextPoint Position
        {
            get
            {
                TextPoint Point = new TextPoint(Index - Control.GetIndex(0, CurrentRow), CurrentRow);
                Point.Moved = Moved => Control.Select(Control.GetIndex(Moved.X, Moved.Y), 0);
                return Point;
            }
            set { Control.Select(Control.GetIndex(value.X, value.Y), 0); }
        }

        /// <summary>
        /// The word of letters, digits and underscores around the caret on its row.
        /// </summary>
        public Word CurrentWord
        {
            get
            {
                string Line = Control.Lines.Length > CurrentRow ? Control.Lines[CurrentRow] : string.Empty;
                int Column = Math.Min(Position.X, Line.Length);
                int Start = Column;
                int End = Column;
                while (Start > 0 && IsWordChar(Line[Start - 1])) Start--;
                while (End < Line.Length && IsWordChar(Line[End])) End++;
                return new Word { Column = Start, Text = Line.Substring(Start, End - Start) };
            }
        }

        public void MoveHome(bool Select)
        {
            MoveTo(Control.GetIndex(0, CurrentRow), Select);
        }

        public void MoveEnd(bool Select)
        {
            int Row = CurrentRow;
            MoveTo(Control.GetIndex(Control.Lines.Length > Row ? Control.Lines[Row].Length : 0, Row), Select);
        }

        public void MoveAbsoluteHome(bool Select)
        {
            MoveTo(0, Select);
        }

        public void MoveAbsoluteEnd(bool Select)
        {
            MoveTo(Control.TextLength, Select);
        }

        /// <summary>
        /// With Select, the selection grows to take in the new place; else the caret just moves.
        /// </summary>
        private void MoveTo(int Target, bool Select)
        {
            if (Select)
            {
                int Start = Math.Min(Control.SelectionStart, Target);
                int End = Math.Max(Control.SelectionStart + Control.SelectedText.Length, Target);
                Control.Select(Start, End - Start);
            }
            else
            {
                Control.Select(Target, 0);
            }
        }

        private static bool IsWordChar(char c)
        {
            return char.IsLetterOrDigit(c) || c == '_';
        }
    }
}
