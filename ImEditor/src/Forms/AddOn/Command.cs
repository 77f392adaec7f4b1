/*
 * Keeps at most one command prompt window alive through the static Instance. ShowSingleInstance
 * builds that window and docks it at the bottom on first use, and otherwise shows and focuses the
 * existing one. Run hands a line to the embedded CommandView.
 */
using System.Windows.Forms;

namespace ImEditor.Forms.AddOn {
    public partial class Command : WeifenLuo.WinFormsUI.Docking.DockContent {

        private static Command Instance;

        public Command() {
            InitializeComponent();
            this.TabText = ResourceHelper.GetString("SCommandPrompt");
        }

        public static Command ShowSingleInstance(WeifenLuo.WinFormsUI.Docking.DockPanel OwnerPanel) {
            if (Instance == null) {
                Instance = new Command();
                Instance.Show(OwnerPanel, WeifenLuo.WinFormsUI.Docking.DockState.DockBottom);
            } else {
                Instance.Show(OwnerPanel);
                Instance.Focus();
            }
            return Instance;
        }

        /// <summary>
        /// Runs a line in the prompt as if it were typed there.
        /// </summary>
        public void Run(string Line) {
            this.cpCommand.Run(Line);
        }

        private void Command_FormClosed(object sender, FormClosedEventArgs e) {
            // Clearing the reference lets the next ShowSingleInstance call build a fresh window.
            Instance = null;
        }
        

    }
}
