// Stand-in for Fireball.CodeEditor: the languages that the editor highlights, written from the
// calls of this repository. Colouring is a renderer's work; a language here names itself, its
// file types and its line-comment marker.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml;

namespace Fireball.Syntax
{
    public class Language
    {
        public string Name = string.Empty;
        public string SinglelineComment = string.Empty;
        public List<string> FileTypes = new List<string>();

        /// <summary>
        /// "C# Files (*.cs)|*.cs", or "|" for a language without file types.
        /// </summary>
        public string FileDialogFilters
        {
            get
            {
                string Patterns = string.Join(";", FileTypes.Select(Extension => "*" + Extension));
                return (FileTypes.Count == 0 ? string.Empty : Name + " Files (" + Patterns + ")") + "|" + Patterns;
            }
        }

        /// <summary>
        /// Reads a .syn file: &lt;Language Name="..." SinglelineComment="..."&gt; holding
        /// &lt;FileType Extension=".ext" /&gt; elements.
        /// </summary>
        public static Language FromSyntaxFile(string Filename)
        {
            XmlDocument Document = new XmlDocument();
            Document.Load(Filename);
            XmlElement Root = Document.DocumentElement;
            Language Result = new Language();
            Result.Name = Root.GetAttribute("Name");
            Result.SinglelineComment = Root.GetAttribute("SinglelineComment");
            foreach (XmlElement FileType in Root.GetElementsByTagName("FileType"))
            {
                Result.FileTypes.Add(FileType.GetAttribute("Extension").ToLower());
            }
            return Result;
        }

        public override string ToString()
        {
            return Name;
        }
    }

    public class LanguageList : List<Language>
    {
        public Language GetLanguageFromName(string Name)
        {
            return this.FirstOrDefault(Item => string.Equals(Item.Name, Name, StringComparison.OrdinalIgnoreCase));
        }
    }
}

namespace Fireball.Syntax.SyntaxDocumentParsers
{
    /// <summary>
    /// Holds the document's language.
    /// </summary>
    public class DefaultParser
    {
        public Language Language;

        public void Init(Language NewLanguage)
        {
            Language = NewLanguage;
        }
    }
}

namespace Fireball.CodeEditor.SyntaxFiles
{
    using Fireball.Syntax;
    using Fireball.Windows.Forms;

    public enum SyntaxLanguage { CSharp, CPP, Java, JavaScript, VBNET, SQL, XML, HTML, Text }

    public class CodeEditorSyntaxLoader
    {
        public static Language GetLanguageFrom(SyntaxLanguage Raw)
        {
            switch (Raw)
            {
                case SyntaxLanguage.CSharp: return Make("C#", "//", ".cs");
                case SyntaxLanguage.CPP: return Make("C++", "//", ".cpp", ".c", ".h", ".hpp", ".cc");
                case SyntaxLanguage.Java: return Make("Java", "//", ".java");
                case SyntaxLanguage.JavaScript: return Make("JavaScript", "//", ".js");
                case SyntaxLanguage.VBNET: return Make("VB.NET", "'", ".vb");
                case SyntaxLanguage.SQL: return Make("SQL", "--", ".sql");
                case SyntaxLanguage.XML: return Make("XML", string.Empty, ".xml", ".config", ".xsl", ".xsd", ".resx", ".csproj");
                case SyntaxLanguage.HTML: return Make("HTML", string.Empty, ".htm", ".html");
                default: return Make("Text", string.Empty, ".txt");
            }
        }

        /// <summary>
        /// Sets the built-in language whose file types hold the file's extension.
        /// </summary>
        public static void SetSyntax(CodeEditorControl Control, string Filename)
        {
            string Extension = Path.GetExtension(Filename).ToLower();
            foreach (SyntaxLanguage Raw in Enum.GetValues(typeof(SyntaxLanguage)))
            {
                Language Candidate = GetLanguageFrom(Raw);
                if (Candidate.FileTypes.Contains(Extension))
                {
                    Control.Document.Parser.Init(Candidate);
                    return;
                }
            }
        }

        private static Language Make(string Name, string Comment, params string[] Extensions)
        {
            Language Result = new Language();
            Result.Name = Name;
            Result.SinglelineComment = Comment;
            Result.FileTypes.AddRange(Extensions);
            return Result;
        }
    }
}
