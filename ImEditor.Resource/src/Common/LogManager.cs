/*
 * Each WriteLog call writes the local time, a tab and the message as one line. Any exception while
 * building the path or writing is caught and dropped, so a call never throws to its caller.
 */
using System;
using System.IO;
using System.Windows.Forms;

namespace ImEditor.Common
{
    /// <summary>
    /// Appends dated lines to ImEditor.log beside the program.
    /// </summary>
    public class LogManager
    {
        public static void WriteLog(string Message)
        {
            try
            {
                File.AppendAllText(Path.Combine(Application.StartupPath, "ImEditor.log"),
                    string.Format("{0:yyyy-MM-dd HH:mm:ss}\t{1}{2}", DateTime.Now, Message, Environment.NewLine));
            }
            catch (Exception)
            {
            }
        }
    }
}
