/*
 * Borderless splash form that shows a background bitmap, licence lines built from three resource
 * strings, and a status line. Setting StatusInfo stores the text and pushes it to the label, going
 * through Invoke when called off the UI thread.
 */
using System.Windows.Forms;
using System.Reflection;

namespace ImEditor.Forms.Other {
    public partial class Splash : Form {
        
        private string statusInfo;

        public Splash() {
            InitializeComponent();
            statusInfo = string.Empty;

            // background image
            this.BackgroundImage = ResourceHelper.LoadBitmap("Splash");

            // show licence info
            lblLicence.Text = string.Format("{0}:\r\n{1}\r\n{2}", 
                                            ResourceHelper.GetString("SLicensedTo"), 
                                            ResourceHelper.GetString("SFreeUser"), 
                                            ResourceHelper.GetString("SThankYou"));
        }

        public string StatusInfo {
            get { return statusInfo; }
            set {
                statusInfo = value;
                ChangeStatusText();
            }
        }

        public void ChangeStatusText() {
            // Any exception from Invoke or the label update is swallowed, so setting the status
            // never throws to the caller.
            try {
                if (this.InvokeRequired) {
                    this.Invoke(new MethodInvoker(ChangeStatusText));
                } else
                    lblStatusInfo.Text = statusInfo;
            } catch {
            }

        }

    }
}
