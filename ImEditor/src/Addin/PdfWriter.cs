/*
 * Builds a whole PDF in memory from a text file and writes it in one step. Write first splits the
 * text into display lines and groups them into pages. It then builds the object bodies as strings
 * in a fixed numbering. Last, it writes them out, recording each object's byte offset for the
 * cross-reference table a reader uses to find them.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace ImEditor.Addin
{
    /// <summary>
    /// Writes a text file as a plain PDF: Courier 10 on A4 pages, long lines wrapped, as many
    /// pages as the text needs.
    /// </summary>
    public class PdfWriter
    {
        #region Class - Private Constant
        private const int LinesPerPage = 64;
        private const int CharsPerLine = 90;
        #endregion

        #region Class - Public Method
        public void Write(string TextFilename, string PdfFilename)
        {
            List<string> Lines = new List<string>();
            // CRLF becomes LF and each tab becomes four spaces before the text is split into
            // lines.
            foreach (string Line in File.ReadAllText(TextFilename).Replace("\r\n", "\n").Replace("\t", "    ").Split('\n'))
            {
                // The Start == 0 test makes an empty line still yield one empty display line. A
                // 200-character line yields pieces at 0, 90 and 180, of 90, 90 and 20 characters.
                for (int Start = 0; Start == 0 || Start < Line.Length; Start += CharsPerLine)
                {
                    Lines.Add(Line.Substring(Start, Math.Min(CharsPerLine, Line.Length - Start)));
                }
            }

            // Code page 28591 is ISO-8859-1, which uses one byte per character, so the byte
            // offsets and stream lengths below follow from character counts.
            Encoding Latin1 = Encoding.GetEncoding(28591);
            // Ceiling division with a floor of one page: 0 lines give 1 page, 64 give 1, and 65
            // give 2.
            int PageCount = Math.Max(1, (Lines.Count + LinesPerPage - 1) / LinesPerPage);
            // Objects: 1 catalog, 2 pages, 3 font, then a page and its content for each page.
            List<string> Objects = new List<string>();
            StringBuilder Kids = new StringBuilder();
            for (int Page = 0; Page < PageCount; Page++)
            {
                // Page n (counting from 0) is object 4 + 2n and its content is 5 + 2n, matching
                // the order they are added below. With 2 pages, Kids is "4 0 R 6 0 R".
                Kids.AppendFormat("{0} 0 R ", 4 + Page * 2);
            }
            Objects.Add("<< /Type /Catalog /Pages 2 0 R >>");
            Objects.Add(string.Format("<< /Type /Pages /Kids [{0}] /Count {1} >>", Kids, PageCount));
            Objects.Add("<< /Type /Font /Subtype /Type1 /BaseFont /Courier >>");
            for (int Page = 0; Page < PageCount; Page++)
            {
                // The stream selects F1 at 10 points with 12-point leading and starts at 40,800 on
                // the 842-high page. Each ' operator moves down one line before drawing, so 64
                // lines span 768 points.
                StringBuilder Content = new StringBuilder("BT /F1 10 Tf 12 TL 40 800 Td\n");
                for (int i = Page * LinesPerPage; i < Math.Min(Lines.Count, (Page + 1) * LinesPerPage); i++)
                {
                    // Backslashes are escaped first, so the backslashes added before parentheses
                    // are not doubled.
                    Content.AppendFormat("({0}) '\n", Lines[i].Replace("\\", "\\\\").Replace("(", "\\(").Replace(")", "\\)"));
                }
                Content.Append("ET");
                Objects.Add(string.Format("<< /Type /Page /Parent 2 0 R /MediaBox [0 0 595 842] /Resources << /Font << /F1 3 0 R >> >> /Contents {0} 0 R >>", 5 + Page * 2));
                // Length is the byte count of the content alone, without the newline that precedes
                // endstream.
                Objects.Add(string.Format("<< /Length {0} >>\nstream\n{1}\nendstream", Latin1.GetByteCount(Content.ToString()), Content));
            }

            using (MemoryStream Output = new MemoryStream())
            {
                List<long> Offsets = new List<long>();
                WriteText(Output, Latin1, "%PDF-1.4\n");
                for (int i = 0; i < Objects.Count; i++)
                {
                    // The offset is taken before the "n 0 obj" header, because that is where an
                    // xref entry must point.
                    Offsets.Add(Output.Position);
                    WriteText(Output, Latin1, string.Format("{0} 0 obj\n{1}\nendobj\n", i + 1, Objects[i]));
                }
                long XrefOffset = Output.Position;
                // Entry 0 heads the free list with generation 65535. Each entry is exactly 20
                // bytes, counting its trailing space and newline.
                StringBuilder Xref = new StringBuilder(string.Format("xref\n0 {0}\n0000000000 65535 f \n", Objects.Count + 1));
                foreach (long Offset in Offsets)
                {
                    Xref.AppendFormat("{0:D10} 00000 n \n", Offset);
                }
                // Size counts object 0 as well, and startxref gives the offset of the xref keyword
                // written above.
                Xref.AppendFormat("trailer\n<< /Size {0} /Root 1 0 R >>\nstartxref\n{1}\n%%EOF\n", Objects.Count + 1, XrefOffset);
                WriteText(Output, Latin1, Xref.ToString());
                File.WriteAllBytes(PdfFilename, Output.ToArray());
            }
        }
        #endregion

        #region Class - Private Method
        private static void WriteText(Stream Output, Encoding TextEncoding, string Text)
        {
            byte[] Bytes = TextEncoding.GetBytes(Text);
            Output.Write(Bytes, 0, Bytes.Length);
        }
        #endregion
    }
}
