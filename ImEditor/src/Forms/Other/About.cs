/*
 * Fills an About dialog at load time from resource strings, the product name and the assembly
 * version, then routes link clicks. The link label shows the home page on one line and the email
 * address on the next, with one clickable range per line. Clicking a mailto link hands it to the
 * shell. Any other link is opened through the owner form, which must be the main editor form.
 */
using System;
using System.Data;
using System.Drawing;
using System.Diagnostics;
using System.Text;
using System.Windows.Forms;

namespace ImEditor.Forms.Other {
    public partial class About : Form {
        /// <summary>
        /// The owner is kept so the link handler can later cast it to the main form and call
        /// OpenURL.
        /// </summary>
        public About(Form OwnerForm) {
            this.Owner = OwnerForm;
            InitializeComponent();
        }
        void LoadResource() {
            this.Icon = ResourceHelper.LoadIcon("App");
            // The SAboutInfo resource acts as a format string, with the product name filling its
            // placeholder.
            this.Text = string.Format(ResourceHelper.GetString("SAboutInfo"), System.Windows.Forms.Application.ProductName);
            this.BackgroundImage = ResourceHelper.LoadBitmap("About");
            this.lblLicence.Text = string.Format("{0}:\r\n    {1}\r\n    {2}",
                ResourceHelper.GetString("SLicensedTo"),
                ResourceHelper.GetString("SFreeUser"),
                ResourceHelper.GetString("SThankYou")
                );
            // The first line pairs the product version with the assembly version; the next lines
            // hold the author and the rights notice.
            this.lblCopyRight.Text = string.Format("{0}  {1} ({2}: {3})\r\n{4}\r\n{5}",
                System.Windows.Forms.Application.ProductName,
                System.Windows.Forms.Application.ProductVersion,
                ResourceHelper.GetString("SVersion"),
                System.Reflection.Assembly.GetExecutingAssembly().GetName().Version,
                ResourceHelper.GetString("AAuthorName"),
                ResourceHelper.GetString("SAllRightsReserved")
                );
            string HomePage = ResourceHelper.GetString("AHomePage");
            string Email = ResourceHelper.GetString("AAuthorEmail");
            this.llblLinks.Text = string.Format("{0}\r\n{1}",
                HomePage,
                Email
                );
            // The first range starts at offset 0 and covers the home page. The second range skips
            // the home page plus the two-character "\r\n", so a 20-character home page puts the
            // email range at offset 22.
            this.llblLinks.Links.Add(0, HomePage.Length, HomePage);
            // The mailto: prefix is what the click handler checks to tell the email link from the
            // home page link.
            this.llblLinks.Links.Add(HomePage.Length + 2, Email.Length, "mailto:" + Email);
            this.btnOK.Text = ResourceHelper.GetString("FOK");
        }
        private void About_Load(object sender, EventArgs e) {
            LoadResource();
        }

        private void btnOK_Click(object sender, EventArgs e) {
            this.Close();
        }

        private void llblLinks_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e) {
            // LinkData is the target string that LoadResource stored for the clicked range.
            string TargeLink = e.Link.LinkData as string;
            if (TargeLink.StartsWith("mailto:",StringComparison.OrdinalIgnoreCase))
            {
                ImEditor.Common.Functions.ShellExecute(TargeLink);
            }
            else
            {
                (this.Owner as ImEditor.Forms.frmMain).OpenURL(TargeLink, string.Empty, true);
            }
        }
    }
}
