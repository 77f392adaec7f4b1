using System.Threading;

using System.Windows.Forms;

namespace ImEditor.Addin {
    public class Splasher {
        static ImEditor.Forms.Other.Splash MySplash = null;
        static Thread MyThread = null;
        /// <summary>
        /// Runs on its own thread with its own message loop, so the splash keeps painting while the
        /// main thread is busy with startup work.
        /// </summary>
        private static void ShowThread() {
            MySplash = new ImEditor.Forms.Other.Splash();
            System.Windows.Forms.Application.Run(MySplash);
        }
        public static void Show() {
            // A second Show is ignored while a splash thread exists, and Close clears it.
            if (MyThread != null) { return; }
            MyThread = new Thread(ShowThread);
            MyThread.IsBackground = true;
            // Windows Forms needs an STA thread. Background means the splash can't keep the
            // process alive.
            MyThread.TrySetApartmentState(ApartmentState.STA);
            MyThread.Start();
        }
        public static void Close() {
            if (MyThread == null) { return; }
            if (MySplash == null) { return; }
            try {
                // The form belongs to the splash thread, so closing goes through Invoke. Invoke
                // throws if the form's handle doesn't exist yet or anymore, and that error is
                // ignored.
                MySplash.Invoke(new MethodInvoker(MySplash.Close));
            }
            catch { }
            MyThread = null;
            MySplash = null;
        }
        public static string Status {
            get {
                if (MySplash == null) { return string.Empty; }
                return MySplash.StatusInfo;
            }
            set {
                if (MySplash != null) {
                    MySplash.StatusInfo = value;
                }
            }
        }
    }
}
