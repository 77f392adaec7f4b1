// Stand-in for Fireball.CodeEditor: the HTML exporter and the print document, written from the
// calls of this repository.
using System.Drawing;
using System.Drawing.Printing;
using System.Net;
using Fireball.Syntax;

namespace Fireball.Syntax.SyntaxDocumentExporters
{
    public class HTMLExporter
    {
        /// <summary>
        /// An HTML page holding the document's text, escaped, in a pre block.
        /// </summary>
        public string Export(SyntaxDocument Document, string ImagesPath)
        {
            return "<html>\r\n<head><meta charset=\"utf-8\" /></head>\r\n<body>\r\n<pre>" + WebUtility.HtmlEncode(Document.Text) + "</pre>\r\n</body>\r\n</html>\r\n";
        }
    }
}

namespace Fireball.Windows.Forms
{
    /// <summary>
    /// Prints the document's text page by page.
    /// </summary>
    public class SourceCodePrintDocument : PrintDocument
    {
        private readonly SyntaxDocument Document;
        private string[] Lines;
        private int NextLine;

        public Font NormalFont = new Font("Courier New", 10F);
        public Font BreakFont = new Font("Courier New", 10F);

        public SourceCodePrintDocument(SyntaxDocument Source)
        {
            Document = Source;
        }

        protected override void OnBeginPrint(PrintEventArgs e)
        {
            Lines = Document.Text.Split('\n');
            NextLine = 0;
            base.OnBeginPrint(e);
        }

        protected override void OnPrintPage(PrintPageEventArgs e)
        {
            float Top = e.MarginBounds.Top;
            float Height = NormalFont.GetHeight(e.Graphics);
            while (NextLine < Lines.Length && Top + Height <= e.MarginBounds.Bottom)
            {
                e.Graphics.DrawString(Lines[NextLine], NormalFont, Brushes.Black, e.MarginBounds.Left, Top);
                Top += Height;
                NextLine++;
            }
            e.HasMorePages = NextLine < Lines.Length;
            base.OnPrintPage(e);
        }
    }
}
