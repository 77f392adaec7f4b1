/*
 * Supports form and file tests; the assembly attribute turns off parallel running of tests across
 * the whole test assembly.
 */
using System;
using System.IO;
using System.Windows.Forms;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace ImEditor.Tests
{
    /// <summary>
    /// Finds a form's private controls by name and makes scratch folders.
    /// </summary>
    static class TestHelper
    {
        /// <summary>
        /// Searches all nested children and takes the first match; throws if none exists or it is
        /// not a T.
        /// </summary>
        public static T Find<T>(Control Parent, string Name) where T : Control
        {
            return (T)Parent.Controls.Find(Name, true)[0];
        }

        public static string NewFolder()
        {
            string Folder = Path.Combine(Path.GetTempPath(), "ImEditorTests", Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Folder);
            return Folder;
        }

        /// <summary>
        /// Overwrites any existing file of that name.
        /// </summary>
        public static string NewFile(string Folder, string Name, params string[] Lines)
        {
            string Filename = Path.Combine(Folder, Name);
            File.WriteAllLines(Filename, Lines);
            return Filename;
        }
    }
}
