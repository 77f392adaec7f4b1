/*
 * A document window holding a WebBrowser control. It is filled either by navigating to an address
 * or by assigning HTML text directly. Each path records its input in its own property, URL or
 * PageText, and leaves the other property as it was, so both may hold values after mixed use.
 */
using System;
using System.Windows.Forms;

namespace ImEditor.Forms.Document
{
    /// <summary>
    /// A web page document: an address, or a page made from text.
    /// </summary>
    public class Browser : Window
    {
        #region Class - Designer
        private System.ComponentModel.IContainer components;
        private WebBrowser wbBrowser;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.wbBrowser = new WebBrowser();
            this.SuspendLayout();
            // 
            // wbBrowser
            // 
            this.wbBrowser.Dock = DockStyle.Fill;
            this.wbBrowser.Name = "wbBrowser";
            // 
            // Browser
            // 
            this.ClientSize = new System.Drawing.Size(292, 273);
            this.Controls.Add(this.wbBrowser);
            this.Name = "Browser";
            this.ResumeLayout(false);
        }
        #endregion

        #region Class - Construction
        public Browser(frmMain OwnerWindow)
        {
            this.InitializeComponent();
            this.MainWindow = OwnerWindow;
            // Both properties start empty, so readers never see null before the first navigation.
            this.URL = string.Empty;
            this.PageText = string.Empty;
        }
        #endregion

        #region Class - Public Property
        public readonly frmMain MainWindow;

        /// <summary>
        /// The address last navigated to.
        /// </summary>
        public string URL { get; private set; }

        /// <summary>
        /// The page text last shown through NavigateText.
        /// </summary>
        public string PageText { get; private set; }
        #endregion

        #region Class - Public Method
        public void Navigate(string Address)
        {
            this.URL = Address;
            // The window title and tooltip both show the address itself.
            this.Title = Address;
            this.ToolTipText = Address;
            this.wbBrowser.Navigate(Address);
        }

        public void NavigateText(string Html)
        {
            this.PageText = Html;
            // Pages made from text are titled "about:blank", and URL keeps its earlier value.
            this.Title = "about:blank";
            // Assigning DocumentText loads the HTML straight into the control, with no address
            // involved.
            this.wbBrowser.DocumentText = Html;
        }

        public override void LoadResource()
        {
            this.Icon = ResourceHelper.LoadIcon("App");
        }
        #endregion
    }
}
