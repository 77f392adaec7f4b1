/*
 * Checks for a newer release of the application in a small dialog. On load it fills the labels
 * from resources and starts an asynchronous WebClient download of an XML manifest from the URL
 * configured under UpdateURL. The completion handler parses the manifest and stores the build
 * version, release version and download URLs in the public properties. It then points the link
 * label at the download file and compares the running version with the release version. Closing
 * the dialog cancels a pending download, and disposing the form disposes the WebClient.
 */
using System;
using System.Xml;
using System.ComponentModel;
using System.Windows.Forms;
using System.Diagnostics;
using System.Drawing;
using System.Text;
using System.Net;

namespace ImEditor.Update
{
    public class frmAutoUpdate : System.Windows.Forms.Form
    {
        #region 自动生成代码

        private IContainer components;

        private Button btnClose;
        private Label lblTitle;
        private LinkLabel llblUpdateURL;
        private Label lblCurrentVersion;
        private Label lblUpdateVersion;
        private Label lblTip;

        /// <summary>
        /// Disposes the WebClient together with the form's components.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            if (disposing)
            {
                Updater.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.btnClose = new System.Windows.Forms.Button();
            this.lblTitle = new System.Windows.Forms.Label();
            this.llblUpdateURL = new System.Windows.Forms.LinkLabel();
            this.lblCurrentVersion = new System.Windows.Forms.Label();
            this.lblUpdateVersion = new System.Windows.Forms.Label();
            this.lblTip = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // btnClose
            // 
            this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnClose.Location = new System.Drawing.Point(151, 213);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(87, 25);
            this.btnClose.TabIndex = 1;
            this.btnClose.Text = "&Close";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // lblTitle
            // 
            this.lblTitle.Location = new System.Drawing.Point(41, 21);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(307, 19);
            this.lblTitle.TabIndex = 4;
            this.lblTitle.Text = "";
            // 
            // llblUpdateURL
            // 
            this.llblUpdateURL.Location = new System.Drawing.Point(61, 175);
            this.llblUpdateURL.Name = "llblUpdateURL";
            this.llblUpdateURL.Size = new System.Drawing.Size(276, 19);
            this.llblUpdateURL.TabIndex = 5;
            this.llblUpdateURL.TabStop = true;
            this.llblUpdateURL.Text = "";
            this.llblUpdateURL.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.llblUpdateURL.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.llblUpdateURL_LinkClicked);
            // 
            // lblCurrentVersion
            // 
            this.lblCurrentVersion.BackColor = System.Drawing.Color.Transparent;
            this.lblCurrentVersion.Location = new System.Drawing.Point(61, 54);
            this.lblCurrentVersion.Name = "lblCurrentVersion";
            this.lblCurrentVersion.Size = new System.Drawing.Size(276, 17);
            this.lblCurrentVersion.TabIndex = 6;
            this.lblCurrentVersion.Text = "";
            // 
            // lblUpdateVersion
            // 
            this.lblUpdateVersion.BackColor = System.Drawing.Color.Transparent;
            this.lblUpdateVersion.Location = new System.Drawing.Point(61, 71);
            this.lblUpdateVersion.Name = "lblUpdateVersion";
            this.lblUpdateVersion.Size = new System.Drawing.Size(276, 14);
            this.lblUpdateVersion.TabIndex = 7;
            this.lblUpdateVersion.Text = "";
            // 
            // lblTip
            // 
            this.lblTip.BackColor = System.Drawing.Color.Transparent;
            this.lblTip.Location = new System.Drawing.Point(58, 97);
            this.lblTip.Name = "lblTip";
            this.lblTip.Size = new System.Drawing.Size(279, 78);
            this.lblTip.TabIndex = 8;
            this.lblTip.Text = "";
            // 
            // frmAutoUpdate
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnClose;
            this.ClientSize = new System.Drawing.Size(389, 250);
            this.Controls.Add(this.lblTip);
            this.Controls.Add(this.lblUpdateVersion);
            this.Controls.Add(this.lblCurrentVersion);
            this.Controls.Add(this.llblUpdateURL);
            this.Controls.Add(this.lblTitle);
            this.Controls.Add(this.btnClose);
            this.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmAutoUpdate";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Application Update";
            this.Load += new System.EventHandler(this.frmAutoUpdate_Load);
            this.ResumeLayout(false);

        }

        #endregion

        #region 构造函数

        /// <summary>
        /// The version properties start from the running product version, and the URLs stay empty
        /// until a manifest is read. The check URL comes from the application configuration, with a
        /// built-in default when the key is absent.
        /// </summary>
        public frmAutoUpdate()
        {
            InitializeComponent();
            this.buildVersion = Application.ProductVersion;
            releaseVersion = Application.ProductVersion;
            updateURL = string.Empty;
            incrementalUpdateURL = string.Empty;
            CheckURL = new ImEditor.Setting.AppConfig().GetValue("UpdateURL", "http://updates.example/update.xml");
            ApplicationVersion = string.Empty;
            Updater = new WebClient();
            // The downloaded manifest text is decoded with the platform's default encoding.
            Updater.Encoding = System.Text.Encoding.Default;
            Updater.DownloadStringCompleted += new DownloadStringCompletedEventHandler(Client_DownloadStringCompleted);
        }
        #endregion

        #region 公共属性
        public string UpdateURL
        {
            get
            {
                return updateURL;
            }
            set
            {
                updateURL = value;
            }
        }
        public string IncrementalUpdateURL
        {
            get
            {
                return incrementalUpdateURL;
            }
            set
            {
                incrementalUpdateURL = value;
            }
        }
        public string BuildVersion
        {
            get
            {
                return buildVersion;
            }
            set
            {
                buildVersion = value;
            }
        }
        public string ReleaseVersion
        {
            get
            {
                return releaseVersion;
            }
            set
            {
                releaseVersion = value;
            }
        }

        /// <summary>
        /// True while a download started by this form has not yet completed.
        /// </summary>
        public bool IsBusy { get { return Updater.IsBusy; } }

        private string updateURL;
        private string incrementalUpdateURL;
        private string buildVersion;
        private string releaseVersion;
        private string CheckURL;
        private string ApplicationVersion;
        private WebClient Updater;
        #endregion

        /// <summary>
        /// Records the running version for the comparison in the completion handler, then starts
        /// the download; the result arrives later in Client_DownloadStringCompleted.
        /// </summary>
        private void CheckNewVersion()
        {
            ApplicationVersion = System.Windows.Forms.Application.ProductVersion;
            lblTip.Text = ImEditor.ResourceHelper.GetString("SCheckNewVersion");
            Updater.DownloadStringAsync(new Uri(CheckURL));
        }

        private void CancelUpdate()
        {
            Updater.CancelAsync();
        }

        private void frmAutoUpdate_Load(object sender, EventArgs e)
        {
            this.Text = ImEditor.ResourceHelper.GetString("FLiveUpdate");
            this.Icon = ImEditor.ResourceHelper.LoadIcon("App");
            lblTitle.Text = string.Format(ImEditor.ResourceHelper.GetString("SUpdateTitle"), Application.ProductName);
            lblCurrentVersion.Text = string.Format(ImEditor.ResourceHelper.GetString("SCurrentVersion"), Application.ProductVersion);
            // The update version shows a placeholder until the manifest is parsed.
            lblUpdateVersion.Text = string.Format(ImEditor.ResourceHelper.GetString("SUpdateVersion"), "...");
            llblUpdateURL.Text = ImEditor.ResourceHelper.GetString("FLiveUpdate");
            btnClose.Text = ImEditor.ResourceHelper.GetString("FClose");
            CheckNewVersion();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // A cancelled download still raises the completion event, whose handler returns at
            // once because Cancelled is set.
            CancelUpdate();
            DialogResult = DialogResult.Cancel;
            this.Close();
        }

        private void llblUpdateURL_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // LinkData stays null until a manifest has been parsed and a link added, so clicks
            // before then do nothing. Only absolute http or https addresses are passed to the
            // shell.
            if (e.Link.LinkData == null) return;
            Uri target;
            if (!Uri.TryCreate(e.Link.LinkData.ToString().Trim(), UriKind.Absolute, out target)
                || (target.Scheme != Uri.UriSchemeHttp && target.Scheme != Uri.UriSchemeHttps))
                return;
            ImEditor.Common.Functions.ShellExecute(e.Link.LinkData.ToString().Trim());
        }

        //检查新版本完成事件处理
        private void Client_DownloadStringCompleted(object sender, DownloadStringCompletedEventArgs e)
        {
            // A cancelled check leaves the labels as they are; a network error is shown in the tip
            // label.
            if (e.Cancelled) return;
            if (e.Error != null)
            {
                lblTip.Text = e.Error.Message;
                return;
            }

            XmlDocument xmlApp = new XmlDocument();
            // With no resolver, the parser does not fetch external DTDs or entities that the
            // manifest refers to.
            xmlApp.XmlResolver = null;
            try
            {
                xmlApp.LoadXml(e.Result);
            }
            catch (XmlException ex)
            {
                lblTip.Text = ex.Message;
                return;
            }

            //获得应用程序名称节点，考虑到验证文件的方便性，此节点是必须存在的，否则不会被解析
            XmlNode nodeAppName = xmlApp.SelectSingleNode("App/Product/Name");
            if (nodeAppName == null || nodeAppName.ParentNode == null) return;

            //判断是否符合要求的应用程序，如果验证文件中没有相关的应用程序节点，则忽略
            XmlNode nodeProduct = null;
            // The comparison is case-sensitive and exact; any other product name leaves the dialog
            // unchanged.
            if (nodeAppName.InnerText == "ImEditor")
                nodeProduct = nodeAppName.ParentNode;
            if (nodeProduct == null || nodeProduct.Name != "Product")
                return;

            // Each field is read from a fixed path under Product, so the element names, including
            // LastRealese, must match the manifest exactly.
            BuildVersion = nodeProduct.SelectSingleNode("LastBuild/Version").InnerText;
            ReleaseVersion = nodeProduct.SelectSingleNode("LastRealese/Version").InnerText;
            IncrementalUpdateURL = nodeProduct.SelectSingleNode("LastRealese/IncrementalFilename").InnerText;
            UpdateURL = nodeProduct.SelectSingleNode("LastRealese/Filename").InnerText;

            lblUpdateVersion.Text = string.Format(ImEditor.ResourceHelper.GetString("SUpdateVersion"), ReleaseVersion);

            // Any earlier link is cleared, then a single link spanning the whole label text
            // carries the download URL as its LinkData.
            llblUpdateURL.Links.Clear();
            llblUpdateURL.Links.Add(0, llblUpdateURL.Text.Length, UpdateURL);

            if (new Version(ApplicationVersion) >= new Version(ReleaseVersion))
            {
                lblTip.Text = ImEditor.ResourceHelper.GetString("SNoUpdateInfo");
                return;
            }
            lblTip.Text = string.Format(ImEditor.ResourceHelper.GetString("SNewVersionAvailable"), ReleaseVersion);
        }
    }
}
