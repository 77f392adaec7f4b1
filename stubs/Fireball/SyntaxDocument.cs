// Stand-in for Fireball.CodeEditor: the document behind the editor control, written from the calls
// of this repository. Its text is the control's text; folding and bookmarks are kept as state only.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using Fireball.Syntax.SyntaxDocumentParsers;
using Fireball.Windows.Forms;

namespace Fireball.Syntax
{
    /// <summary>
    /// A place in the text: X the column, Y the row. A point that the caret hands out moves the
    /// caret when it is changed.
    /// </summary>
    public class TextPoint
    {
        private int x;
        private int y;
        internal Action<TextPoint> Moved;

        public TextPoint(int X, int Y)
        {
            x = X;
            y = Y;
        }

        public int X
        {
            get { return x; }
            set { x = value; Moved?.Invoke(this); }
        }

        public int Y
        {
            get { return y; }
            set { y = value; Moved?.Invoke(this); }
        }
    }

    public class SyntaxDocument
    {
        private readonly CodeEditorControl Control;

        public SyntaxDocument(CodeEditorControl Owner)
        {
            Control = Owner;
            Parser = new DefaultParser();
        }

        public DefaultParser Parser;
        public bool Folding = true;
        public readonly HashSet<int> FoldedRows = new HashSet<int>();
        public readonly List<int> Bookmarks = new List<int>();

        public string Text
        {
            get { return Control.Text; }
            set { Control.Text = value; }
        }

        public bool Modified
        {
            get { return Control.Modified; }
            set { Control.Modified = value; }
        }

        public void Clear()
        {
            Control.Text = string.Empty;
        }

        public void InsertText(string NewText, int Column, int Row, bool StoreUndo)
        {
            Control.ReplaceRange(Control.GetIndex(Column, Row), 0, NewText);
        }

        public void Append(string NewText)
        {
            Control.ReplaceRange(Control.TextLength, 0, NewText);
        }

        public void ToggleRow(int Row)
        {
            if (!FoldedRows.Remove(Row))
            {
                FoldedRows.Add(Row);
            }
        }

        /// <summary>
        /// Folds every row that opens a block.
        /// </summary>
        public void FoldAll()
        {
            string[] Lines = Control.Lines;
            for (int i = 0; i < Lines.Length; i++)
            {
                if (Lines[i].Contains("{"))
                {
                    FoldedRows.Add(i);
                }
            }
        }

        public void UnFoldAll()
        {
            FoldedRows.Clear();
        }

        public void ClearBookmarks()
        {
            Bookmarks.Clear();
        }

        public void TabToSpaces(int TabSize)
        {
            ChangeText(Value => Value.Replace("\t", new string(' ', TabSize)), false);
        }

        public void SpacesToTab(int TabSize)
        {
            ChangeText(Value => Value.Replace(new string(' ', TabSize), "\t"), false);
        }

        public void TrimBOLSpaces()
        {
            ChangeLines(Line => Line.TrimStart(' ', '\t'));
        }

        public void TrimEOLSpaces()
        {
            ChangeLines(Line => Line.TrimEnd(' ', '\t'));
        }

        public void Uppercase()
        {
            ChangeText(Value => Value.ToUpper(), true);
        }

        public void Lowercase()
        {
            ChangeText(Value => Value.ToLower(), true);
        }

        public void Titlecase()
        {
            ChangeText(Value => CultureInfo.CurrentCulture.TextInfo.ToTitleCase(Value.ToLower()), true);
        }

        /// <summary>
        /// Re-indents every line with one tab for each brace that is open before it.
        /// </summary>
        public void AutoFormat()
        {
            int Depth = 0;
            ChangeLines(Line =>
            {
                string Trimmed = Line.Trim();
                int Indent = Trimmed.StartsWith("}") ? Depth - 1 : Depth;
                Depth += Trimmed.Count(c => c == '{') - Trimmed.Count(c => c == '}');
                return Trimmed.Length == 0 ? string.Empty : new string('\t', Math.Max(0, Indent)) + Trimmed;
            });
        }

        /// <summary>
        /// Changes the selected text, or all text when nothing is selected (or OnSelection is false).
        /// </summary>
        private void ChangeText(Func<string, string> Change, bool OnSelection)
        {
            if (OnSelection && Control.SelectionLength > 0)
            {
                int Start = Control.SelectionStart;
                string Changed = Change(Control.SelectedText);
                Control.ReplaceRange(Start, Control.SelectedText.Length, Changed);
                Control.Select(Start, Changed.Length);
            }
            else
            {
                Control.ReplaceRange(0, Control.TextLength, Change(Control.Text));
            }
        }

        private void ChangeLines(Func<string, string> Change)
        {
            ChangeText(Value => string.Join("\n", Value.Split('\n').Select(Change)), false);
        }
    }
}
