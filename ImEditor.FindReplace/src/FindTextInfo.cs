/*
 * Holds one search result as five settable values: a keyword, a text, a row, a column and a file
 * name. Callers fill it through the properties and can copy it with Clone.
 */
using System;

namespace ImEditor.FindReplace
{
    public class FindTextInfo : ICloneable
    {
        string keyword;
        public string Keyword
        {
            get { return keyword; }
            set { keyword = value; }
        }
        string text;
        public string Text
        {
            get { return text; }
            set { text = value; }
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

        string filename;
        public string Filename
        {
            get { return filename; }
            set { filename = value; }
        }

        /// <summary>
        /// Strings start empty rather than null, and row and column start at zero.
        /// </summary>
        public FindTextInfo()
        {
            keyword = string.Empty;
            text = string.Empty;
            row = 0;
            column = 0;
            filename = string.Empty;
        }

        /// <summary>
        /// Copies each of the five values into a new instance, so later changes to the copy's row
        /// or column leave this one unchanged.
        /// </summary>
        public object Clone()
        {
            FindTextInfo newInfo = new FindTextInfo();
            newInfo.Keyword = Keyword;
            newInfo.Text = Text;
            newInfo.Row = Row;
            newInfo.Column = Column;
            newInfo.Filename = Filename;
            return newInfo;
        }
    }
}
