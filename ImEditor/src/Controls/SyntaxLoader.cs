/*
 * Builds one shared list of syntax languages that Editor.SetHighlighting uses to look up a
 * language by name. Constructing a SyntaxLoader reads every .syn file in the SynFile folder next
 * to the executable and then adds each built-in language from the SyntaxLanguage enum. The list is
 * static and created on first access, so it is empty until an instance has been constructed, and a
 * second instance adds the same entries again.
 */
using System;
using System.IO;
using System.Windows.Forms;
using Fireball.Syntax;
using Fireball.CodeEditor.SyntaxFiles;

namespace ImEditor.Controls
{
    class SyntaxLoader
    {
        #region Class - Contrcution
        public SyntaxLoader()
        {
            this.LoadSyntaxes();
        }
        #endregion

        #region Class - Private Property
        private string SynPath
        {
            get
            {
                // The folder is resolved against the application's startup path, not the current
                // working directory.
                return Path.Combine(Application.StartupPath, "SynFile");
            }
        }
        #endregion

        #region Class - Public Property
        private static LanguageList languages;
        public static LanguageList Languages
        {
            get
            {
                // The list is created on first access and then shared by every caller and
                // instance.
                if (languages == null)
                {
                    languages = new LanguageList();
                }

                return languages;
            }
        }
        #endregion

        #region Class - Private Method
        private void LoadSyntaxes()
        {
            string SynPath = this.SynPath;

            // A missing SynFile folder is skipped, leaving only the built-in languages; languages
            // from files are added before the built-in ones.
            if (Directory.Exists(SynPath))
            {
                foreach (string File in Directory.GetFiles(SynPath, "*.syn"))
                {
                    Language CurrentLanguage = Language.FromSyntaxFile(File);
                    Languages.Add(CurrentLanguage);
                }
            }

            foreach (SyntaxLanguage RawLanguage in Enum.GetValues(typeof(SyntaxLanguage)))
            {
                Language CurrentLanguage = CodeEditorSyntaxLoader.GetLanguageFrom(RawLanguage);
                Languages.Add(CurrentLanguage);
            }
        }
        #endregion
    }
}
