using System.Windows.Forms;

namespace ImEditor.Addin {
    public class Splasher {
        static ImEditor.Forms.Other.Splash MySplash = null;
        /// <summary>
        /// Shows the splash on the starting thread, which then goes on with startup work; the
        /// drawing libraries are not safe for a second thread drawing text at the same time.
        /// </summary>
        public static void Show() {
            // A second Show is ignored while a splash is shown, and Close clears it.
            if (MySplash != null) { return; }
            MySplash = new ImEditor.Forms.Other.Splash();
            MySplash.Show();
            Application.DoEvents();
        }
        public static void Close() {
            if (MySplash == null) { return; }
            MySplash.Close();
            MySplash = null;
        }
        public static string Status {
            get {
                if (MySplash == null) { return string.Empty; }
                return MySplash.StatusInfo;
            }
            set {
                if (MySplash != null) {
                    // The starting thread is busy, so the splash is drawn here, not by a message loop.
                    MySplash.StatusInfo = value;
                    Application.DoEvents();
                }
            }
        }
    }
}
