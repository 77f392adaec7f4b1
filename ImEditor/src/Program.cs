using System;
using System.Windows.Forms;
using ImEditor.Addin;
using ImEditor.Controls;
using ImEditor.Forms;

namespace ImEditor
{
    static class Program
    {
        /// <summary>
        /// Shows the splash while the syntax list is built once, then runs the main window with the
        /// files named on the command line.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            Splasher.Show();
            Splasher.Status = ResourceHelper.GetString("SLoadingSyntax");
            new SyntaxLoader();
            Splasher.Status = ResourceHelper.GetString("SLoadingMainWindow");
            frmMain MainWindow = new frmMain(args);
            Splasher.Close();

            Application.Run(MainWindow);
        }
    }
}
