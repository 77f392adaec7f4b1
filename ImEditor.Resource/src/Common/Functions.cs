using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace ImEditor.Common
{
    /// <summary>
    /// Small dialogs that several forms share.
    /// </summary>
    public class Functions
    {
        public static string GetSaveFilename()
        {
            return GetSaveFilename("All Files (*.*)|*.*");
        }

        /// <summary>
        /// Returns the chosen name, or an empty string when the dialog is cancelled.
        /// </summary>
        public static string GetSaveFilename(string Filter)
        {
            using (SaveFileDialog Dialog = new SaveFileDialog())
            {
                Dialog.Filter = string.IsNullOrEmpty(Filter) ? "All Files (*.*)|*.*" : Filter;
                return Dialog.ShowDialog() == DialogResult.OK ? Dialog.FileName : string.Empty;
            }
        }

        /// <summary>
        /// Opens a document or an address with the desktop's program for it. Mono's shell
        /// execute does not reach the desktop's opener on Linux, so that opener (xdg-open) is
        /// started by name when the shell refuses.
        /// </summary>
        public static void ShellExecute(string Target)
        {
            try
            {
                Process.Start(Target);
            }
            catch (Win32Exception)
            {
                if (Path.DirectorySeparatorChar != '/')
                {
                    throw;
                }
                ProcessStartInfo Opener = new ProcessStartInfo("xdg-open", "\"" + Target + "\"");
                Opener.UseShellExecute = false;
                Process.Start(Opener);
            }
        }

        public static void ShowMessageInfo(string Message)
        {
            MessageBox.Show(Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        /// <summary>
        /// Returns the chosen font, or the given one when the dialog is cancelled.
        /// </summary>
        public static Font GetFont(Font CurrentFont)
        {
            using (FontDialog Dialog = new FontDialog())
            {
                Dialog.Font = CurrentFont;
                return Dialog.ShowDialog() == DialogResult.OK ? Dialog.Font : CurrentFont;
            }
        }

        /// <summary>
        /// Shows the full name, size, dates and attributes of a file or folder.
        /// </summary>
        public static void ShowProperty(IntPtr OwnerHandle, string Path)
        {
            FileSystemInfo Info = File.Exists(Path) ? (FileSystemInfo)new FileInfo(Path) : new DirectoryInfo(Path);
            string Size = Info is FileInfo ? ((FileInfo)Info).Length.ToString("N0") : "-";
            string Message = string.Format("{0}\r\n{1}\r\n{2}\r\n{3}\r\n{4}\r\n{5}", Info.FullName, Size,
                Info.CreationTime, Info.LastWriteTime, Info.LastAccessTime, Info.Attributes);
            MessageBox.Show(Control.FromHandle(OwnerHandle), Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }
    }
}
