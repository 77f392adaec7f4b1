using System;
using System.Text;
using System.Text.RegularExpressions;
using System.IO;
using ImEditor.Resource;

namespace ImEditor.FindReplace
{
    /// <summary>
    /// Searches a file held as an array of lines, with a cursor (Row, Column) that Find moves
    /// forward past each match so that repeated calls walk through the file.
    /// </summary>
    public class TextFinder
    {
        bool matchCase;
        public bool MatchCase
        {
            get { return matchCase; }
            set { matchCase = value; }
        }

        bool matchWholeWord;
        public bool MatchWholeWord
        {
            get { return matchWholeWord; }
            set { matchWholeWord = value; }
        }

        bool regularExpressions;
        public bool RegularExpressions
        {
            get { return regularExpressions; }
            set { regularExpressions = value; }
        }

        string findWhat;
        public string FindWhat
        {
            get { return findWhat; }
            set { findWhat = value; }
        }

        string replaceText;
        public string ReplaceText
        {
            get { return replaceText; }
            set { replaceText = value; }
        }

        string[] lines;
        public string[] Lines
        {
            get { return lines; }
            // Assigning new lines rewinds the cursor, the regex offset and the cancel flag, so
            // each file is searched from its start.
            set
            { 
                lines = value;
                row = 0;
                column = 0;
                FoundNumber = 0;
                CharIndex = 0;
                cancel = false;
            }
        }

        public string Text
        {
            // The text is rebuilt on every read, with a line feed after each line, including the
            // last, so that a pattern's $ matches at each line's end. A file of "ab" and "c" gives
            // "ab\nc\n".
            get
            {
                StringBuilder sb = new StringBuilder();
                foreach (string s in Lines)
                {
                    sb.Append(s);
                    sb.Append('\n');
                }
                return sb.ToString();
            }
        }

        string filename;
        public string Filename
        {
            get { return filename; }
            // Setting the name reads the whole file at once and, through Lines, resets the search
            // state.
            set { filename = value; Lines = File.ReadAllLines(filename, Encoding.Default); }
        }

        int row;
        public int Row
        {
            get { return row; }
            set { row = value; }
        }

        int column;
        public int Column
        {
            get { return column; }
            set { column = value; }
        }

        bool cancel;
        public bool Cancel
        {
            get { return cancel; }
            set { cancel = value; }
        }

        int FoundNumber;
        int CharIndex;

        int foundLength;
        /// <summary>
        /// The length of the last match, which ends just before Column.
        /// </summary>
        public int FoundLength
        {
            get { return foundLength; }
        }

        public TextFinder()
        {
            matchCase = false;
            matchWholeWord = false;
            regularExpressions = false;
            findWhat = string.Empty;
            lines = new string[0];
            filename = string.Empty;
            row = 0;
            column = 0;
            cancel = false;
            FoundNumber = 0;
            CharIndex = 0;
        }

        /// <summary>
        /// Find and Replace return false without searching when the key or the text is empty.
        /// </summary>
        private bool IsOK()
        {
            if (string.IsNullOrEmpty(FindWhat)) return false;
            if (Text.Length <= 0) return false;
            return true;
        }

        /// <summary>
        /// Turns the absolute CharIndex into Row and Column by subtracting each line's length plus
        /// one for its line feed. For lines "ab" and "cd", index 4 gives row 1, column 1.
        /// </summary>
        private bool GetRowAndColumn()
        {
            Row = -1;
            Column = -1;
            if (CharIndex < 0) return false;
            if (CharIndex >= Text.Length) return false;
            int Index = CharIndex;
            int R = 0;
            int C = 0;
            bool Finded = false;
            foreach (string s in Lines)
            {
                C = 0;
                foreach (char c in s)
                {
                    if (C >= Index)
                    {
                        Finded = true;
                        break;
                    }
                    C++;
                }
                // A position at the line's end, where its line feed stands, is in this line too.
                if (Finded || C >= Index) break;
                Index -= s.Length;
                Index -= 1;
                R++;
            }
            Row = R;
            Column = C;
            if (Row < 0) return false;
            if (Column < 0) return false;
            return true;
        }

        /// <summary>
        /// Regex mode works on the joined text from CharIndex onward and advances CharIndex past
        /// the match. Plain mode scans line by line from Row. Both leave Column just after the
        /// match and FoundLength its length.
        /// </summary>
        public bool Find()
        {
            if (!IsOK()) return false;
            string FindKey = FindWhat;
            if (RegularExpressions)
            {
                RegexOptions Options = MatchCase ? RegexOptions.None : RegexOptions.IgnoreCase;
                // Multiline lets ^ and $ match at each line boundary in the joined text.
                Regex R = new Regex(FindKey, RegexOptions.Multiline | Options);
                Match M = R.Match(Text, CharIndex);
                if (M != null)
                {
                    if (M.Success)
                    {
                        CharIndex = M.Index;
                        bool Success = GetRowAndColumn();
                        // Moving past the match, or one character past an empty match, keeps the
                        // next call from returning the same position.
                        if (Success)
                        {
                            foundLength = M.Length;
                            Column += M.Length;
                            CharIndex += Math.Max(M.Length, 1);
                        }
                        return Success;
                    }
                }
                return false;
            }

            for (int i = Row; i < Lines.Length; i++)
            {
                string s = Lines[i];
                string NewRow = string.Empty;
                if (MatchWholeWord)
                {
                    // The padding and the separator-to-space mapping let a whole word at the start
                    // or end of a line still sit between spaces. Because the row is one character
                    // longer after the leading space, the index is shifted by one against the raw
                    // line.
                    NewRow = " " + s + " ";
                    s = "";
                    FindKey = " " + FindWhat + " ";
                    foreach (char c in NewRow)
                    {
                        if (".,+-*^\\/()[]{}@:;'°#%& \t=<>".IndexOf(c) >= 0)
                        {
                            s += " ";
                        }
                        else
                        {
                            s += c;
                        }
                    }
                }
                if (!MatchCase) { s = s.ToLower(); FindKey = FindKey.ToLower(); }

                int Index = s.IndexOf(FindKey);
                int PrevColumn = Column;
                int PrevRow = Row;
                NewRow = s;
                int SubIndex = Index;

                while (SubIndex >= 0)
                {
                    // On the cursor's row, only hits at or after the previous Column count. On a
                    // later row, the first hit counts.
                    if (Index >= PrevColumn || (i > PrevRow && Index >= 0))
                    {
                        // Column points just past the match, and callers recover the start as
                        // Column minus FoundLength.
                        Column = Index + FindWhat.Length;
                        foundLength = FindWhat.Length;
                        Row = i;
                        FoundNumber++;
                        return true;
                    }

                    // Moves one character on from this hit, so that a hit sharing its padding
                    // space is still seen, and keeps Index as the position within the whole row
                    // for the next comparison.
                    NewRow = NewRow.Substring(SubIndex + 1);
                    SubIndex = NewRow.IndexOf(FindKey);
                    Index += SubIndex + 1;
                }
            }
            return false;
        }

        /// <summary>
        /// Replaces a single match and writes the whole file back at once, so each call does one
        /// file write.
        /// </summary>
        public bool Replace()
        {
            if (!IsOK()) return false;
            if (ReplaceText == null) return false;
            if (Find())
            {
                string OldText = Lines[Row];
                // Rebuilds the line around the matched span, which ends at Column.
                Lines[Row] = OldText.Substring(0, Column - FoundLength) + ReplaceText + OldText.Substring(Column);
                // The next search starts after the inserted text, which may hold the key again.
                Column += ReplaceText.Length - FoundLength;
                CharIndex += ReplaceText.Length - FoundLength;
                File.WriteAllLines(Filename, Lines, Encoding.Default);
                return true;
            }
            return false;
        }

        /// <summary>
        /// Replaces every match in memory and writes the file only once, and only if something
        /// changed.
        /// </summary>
        public bool ReplaceAll()
        {
            if (!IsOK()) return false;
            if (ReplaceText == null) return false;
            bool Result = false;
            while (Find())
            {
                string OldText = Lines[Row];
                Lines[Row] = OldText.Substring(0, Column - FoundLength) + ReplaceText + OldText.Substring(Column);
                Column += ReplaceText.Length - FoundLength;
                CharIndex += ReplaceText.Length - FoundLength;
                Result = true;
            }
            if (Result)
            {
                File.WriteAllLines(Filename, Lines, Encoding.Default);
            }
            return Result;
        }
    }
}
