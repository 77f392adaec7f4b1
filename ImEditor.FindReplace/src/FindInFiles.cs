/*
 * A modeless dialog that searches for text across the files of a folder and reports each hit
 * through events. btnFind_Click resets the counters and builds the Files list with LoadFiles from
 * the semicolon-separated patterns, then raises FindStart. For each file it calls FindNext
 * repeatedly until it returns false, counting one match per true result. FindNext copies the
 * dialog options into the shared TextFinder, and loads a file into it only when the file or the
 * search text changes. One static Instance is kept, created by CreateSingleInstance or
 * ShowSingleInstance, and cleared only when the form is closed.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using ImEditor.Common;
using ImEditor.Resource;

namespace ImEditor.FindReplace
{
    public class FindInFiles : Form
    {
        #region "Field Members"

        private IContainer components;
        private Label lblFindWhat;
        private ComboBox cmbFindWhat;
        private Label lblFileTypes;
        private ComboBox cmbFileTypes;
        private Label lblDirectory;
        private ComboBox cmbDirectory;
        private CheckBox ckbMatchCase;
        private CheckBox ckbMatchWholeWord;
        private CheckBox ckbRegularExpressions;
        private CheckBox ckbSearchSubDirectories;
        private Button btnFind;
        private Button btnClose;
        private Button btnHelp;
        private Label lblTip;
		private Button btnSelectPath;

        /// <summary>
        /// Set by the Close button and by Abort on the error prompt. It is checked only in
        /// btnFind_Click's loop, after a FindNext call that returned true.
        /// </summary>
        private bool IsCanceled;

		/// <summary>
		/// Filled by LoadFiles before each search; it holds each path at most once.
		/// </summary>
		private List<string> Files;
		/// <summary>
		/// Incremented once for every true FindNext result; the error prompt also shows it.
		/// </summary>
		private int FoundNumber;
		/// <summary>
		/// Counts files whose first FindNext call, the one that loads the file, found a match.
		/// </summary>
		private int FoundFileNumber;
        /// <summary>
        /// Counts files visited, including those with no match.
        /// </summary>
        private int FileNumber;
		/// <summary>
		/// The file loaded in Finder. Resetting it before a search makes the first file compare as
		/// different, so it is loaded again.
		/// </summary>
		private string CurrentFilename;

        /// <summary>
        /// One finder is reused for every file and search, and it keeps its state between FindNext
        /// calls.
        /// </summary>
        private TextFinder Finder;
        #endregion

        /// <summary>
        /// The close button hides the form, so the instance survives and is shown again. Only
        /// FormClosed clears it.
        /// </summary>
        private static FindInFiles Instance;

        #region "Constructor And Destructor"

        /// <summary>
        /// Constructor
        /// </summary>
        public FindInFiles()
        {
            this.InitializeComponent();

            this.IsCanceled = false;

            this.Files = new List<string>();
            this.FoundNumber = 0;
            this.FoundFileNumber = 0;
            this.FileNumber = 0;
			this.CurrentFilename = string.Empty;

            this.Finder = new TextFinder();
        }

       
        /// <summary>
        /// Component finalization
        /// Clean up any resources being used
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
			// Disposes the designer's component container, and only when called from Dispose
			// rather than from a finalizer.
			if (disposing && (this.components != null))
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}
        #endregion

        #region "Component Designer Generated Code"

        /// <summary>
        /// Required method for Designer support
        /// DO NOT modify the contents of this method 
        /// with the code editor
        /// </summary>
        private void InitializeComponent()
        {
            this.lblFindWhat = new System.Windows.Forms.Label();
            this.cmbFindWhat = new System.Windows.Forms.ComboBox();
            this.lblFileTypes = new System.Windows.Forms.Label();
            this.cmbFileTypes = new System.Windows.Forms.ComboBox();
            this.lblDirectory = new System.Windows.Forms.Label();
            this.cmbDirectory = new System.Windows.Forms.ComboBox();
            this.ckbMatchCase = new System.Windows.Forms.CheckBox();
            this.ckbMatchWholeWord = new System.Windows.Forms.CheckBox();
            this.ckbRegularExpressions = new System.Windows.Forms.CheckBox();
            this.ckbSearchSubDirectories = new System.Windows.Forms.CheckBox();
            this.btnFind = new System.Windows.Forms.Button();
            this.btnClose = new System.Windows.Forms.Button();
            this.btnHelp = new System.Windows.Forms.Button();
            this.lblTip = new System.Windows.Forms.Label();
            this.btnSelectPath = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lblFindWhat
            // 
            this.lblFindWhat.AutoSize = true;
            this.lblFindWhat.Location = new System.Drawing.Point(12, 18);
            this.lblFindWhat.Name = "lblFindWhat";
            this.lblFindWhat.Size = new System.Drawing.Size(67, 14);
            this.lblFindWhat.TabIndex = 0;
            this.lblFindWhat.Text = "Fi&nd What:";
            // 
            // cmbFindWhat
            // 
            this.cmbFindWhat.FormattingEnabled = true;
            this.cmbFindWhat.Location = new System.Drawing.Point(101, 15);
            this.cmbFindWhat.Name = "cmbFindWhat";
            this.cmbFindWhat.Size = new System.Drawing.Size(184, 22);
            this.cmbFindWhat.TabIndex = 1;
            // 
            // lblFileTypes
            // 
            this.lblFileTypes.AutoSize = true;
            this.lblFileTypes.Location = new System.Drawing.Point(12, 56);
            this.lblFileTypes.Name = "lblFileTypes";
            this.lblFileTypes.Size = new System.Drawing.Size(86, 14);
            this.lblFileTypes.TabIndex = 2;
            this.lblFileTypes.Text = "&In Files/Types:";
            // 
            // cmbFileTypes
            // 
            this.cmbFileTypes.FormattingEnabled = true;
            this.cmbFileTypes.Items.AddRange(new object[] {
            "*.*",
            "*.txt",
            "*.xml;*.config",
            "*.cpp;*.h;*.rc;*.dsp;*.dsw",
            "*.cs;*.resx;*.csproj;*.sln",
            "*.cpp;*.h;*.resx;*.vcproj;*.sln",
            "*.vb;*.resx;*.vbproj;*.sln"});
            this.cmbFileTypes.Location = new System.Drawing.Point(101, 53);
            this.cmbFileTypes.Name = "cmbFileTypes";
            this.cmbFileTypes.Size = new System.Drawing.Size(184, 22);
            this.cmbFileTypes.TabIndex = 3;
            this.cmbFileTypes.Text = "*.*";
            // 
            // lblDirectory
            // 
            this.lblDirectory.AutoSize = true;
            this.lblDirectory.Location = new System.Drawing.Point(12, 93);
            this.lblDirectory.Name = "lblDirectory";
            this.lblDirectory.Size = new System.Drawing.Size(60, 14);
            this.lblDirectory.TabIndex = 4;
            this.lblDirectory.Text = "&Directory:";
            // 
            // cmbDirectory
            // 
            this.cmbDirectory.FormattingEnabled = true;
            this.cmbDirectory.Location = new System.Drawing.Point(101, 90);
            this.cmbDirectory.Name = "cmbDirectory";
            this.cmbDirectory.Size = new System.Drawing.Size(167, 22);
            this.cmbDirectory.TabIndex = 5;
            // 
            // ckbMatchCase
            // 
            this.ckbMatchCase.AutoSize = true;
            this.ckbMatchCase.Location = new System.Drawing.Point(15, 130);
            this.ckbMatchCase.Name = "ckbMatchCase";
            this.ckbMatchCase.Size = new System.Drawing.Size(88, 18);
            this.ckbMatchCase.TabIndex = 6;
            this.ckbMatchCase.Text = "&Match Case";
            this.ckbMatchCase.UseVisualStyleBackColor = true;
            // 
            // ckbMatchWholeWord
            // 
            this.ckbMatchWholeWord.AutoSize = true;
            this.ckbMatchWholeWord.Location = new System.Drawing.Point(15, 163);
            this.ckbMatchWholeWord.Name = "ckbMatchWholeWord";
            this.ckbMatchWholeWord.Size = new System.Drawing.Size(132, 18);
            this.ckbMatchWholeWord.TabIndex = 7;
            this.ckbMatchWholeWord.Text = "Match &Whole Word";
            this.ckbMatchWholeWord.UseVisualStyleBackColor = true;
            // 
            // ckbRegularExpressions
            // 
            this.ckbRegularExpressions.AutoSize = true;
            this.ckbRegularExpressions.Location = new System.Drawing.Point(171, 130);
            this.ckbRegularExpressions.Name = "ckbRegularExpressions";
            this.ckbRegularExpressions.Size = new System.Drawing.Size(132, 18);
            this.ckbRegularExpressions.TabIndex = 8;
            this.ckbRegularExpressions.Text = "Regular &Expressions";
            this.ckbRegularExpressions.UseVisualStyleBackColor = true;
            // 
            // ckbSearchSubDirectories
            // 
            this.ckbSearchSubDirectories.AutoSize = true;
            this.ckbSearchSubDirectories.Checked = true;
            this.ckbSearchSubDirectories.CheckState = System.Windows.Forms.CheckState.Checked;
            this.ckbSearchSubDirectories.Location = new System.Drawing.Point(171, 163);
            this.ckbSearchSubDirectories.Name = "ckbSearchSubDirectories";
            this.ckbSearchSubDirectories.Size = new System.Drawing.Size(149, 18);
            this.ckbSearchSubDirectories.TabIndex = 9;
            this.ckbSearchSubDirectories.Text = "Se&arch Sub Directories";
            this.ckbSearchSubDirectories.UseVisualStyleBackColor = true;
            // 
            // btnFind
            // 
            this.btnFind.Location = new System.Drawing.Point(295, 14);
            this.btnFind.Name = "btnFind";
            this.btnFind.Size = new System.Drawing.Size(75, 23);
            this.btnFind.TabIndex = 17;
            this.btnFind.Text = "&Find";
            this.btnFind.UseVisualStyleBackColor = true;
            this.btnFind.Click += new System.EventHandler(this.btnFind_Click);
            // 
            // btnClose
            // 
            this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnClose.Location = new System.Drawing.Point(295, 52);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(75, 23);
            this.btnClose.TabIndex = 20;
            this.btnClose.Text = "&Close";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // btnHelp
            // 
            this.btnHelp.Location = new System.Drawing.Point(295, 90);
            this.btnHelp.Name = "btnHelp";
            this.btnHelp.Size = new System.Drawing.Size(75, 23);
            this.btnHelp.TabIndex = 21;
            this.btnHelp.Text = "&Help";
            this.btnHelp.UseVisualStyleBackColor = true;
            this.btnHelp.Click += new System.EventHandler(this.btnHelp_Click);
            // 
            // lblTip
            // 
            this.lblTip.Location = new System.Drawing.Point(12, 195);
            this.lblTip.Name = "lblTip";
            this.lblTip.Size = new System.Drawing.Size(358, 19);
            this.lblTip.TabIndex = 22;
            this.lblTip.Text = "Current Filename:";
            // 
            // btnSelectPath
            // 
            this.btnSelectPath.Location = new System.Drawing.Point(265, 90);
            this.btnSelectPath.Name = "btnSelectPath";
            this.btnSelectPath.Size = new System.Drawing.Size(20, 23);
            this.btnSelectPath.TabIndex = 23;
            this.btnSelectPath.Text = ">";
            this.btnSelectPath.UseVisualStyleBackColor = true;
            this.btnSelectPath.Click += new System.EventHandler(this.btnSelectPath_Click);
            // 
            // FindInFiles
            // 
            this.AcceptButton = this.btnFind;
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnClose;
            this.ClientSize = new System.Drawing.Size(386, 223);
            this.ControlBox = false;
            this.Controls.Add(this.btnSelectPath);
            this.Controls.Add(this.lblTip);
            this.Controls.Add(this.btnHelp);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.btnFind);
            this.Controls.Add(this.ckbSearchSubDirectories);
            this.Controls.Add(this.ckbRegularExpressions);
            this.Controls.Add(this.ckbMatchWholeWord);
            this.Controls.Add(this.ckbMatchCase);
            this.Controls.Add(this.cmbDirectory);
            this.Controls.Add(this.lblDirectory);
            this.Controls.Add(this.cmbFileTypes);
            this.Controls.Add(this.lblFileTypes);
            this.Controls.Add(this.cmbFindWhat);
            this.Controls.Add(this.lblFindWhat);
            this.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FindInFiles";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Find In Files";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FindInFiles_FormClosed);
            this.Load += new System.EventHandler(this.frmFindInFiles_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        #region "Properties"

        /// <summary>
        /// Whether the single instance has been created
        /// </summary>
        public static bool IsCreated
        {
            get
            {
                // Stays true while the dialog is hidden, because Close only hides it.
                return Instance != null;
            }
        }
        
        #endregion

        #region "Private Methods"

        /// <summary>
        /// Load Resource
        /// </summary>
        private void LoadResource()
        {
            // Runs from the Load handler and replaces the designer's texts with localized strings.
            this.Text = ResourceHelper.GetString("FFindInFiles") ;
            this.Icon = ResourceHelper.LoadIcon("App");

            this.lblFindWhat.Text = ResourceHelper.GetString("FFindWhat");
            this.lblFileTypes.Text = ResourceHelper.GetString("FFileTypes");
            this.lblDirectory.Text = ResourceHelper.GetString("FDirectory");
            this.ckbMatchCase.Text = ResourceHelper.GetString("FMatchCase");
            this.ckbMatchWholeWord.Text = ResourceHelper.GetString("FMatchWholeWord");
            this.ckbRegularExpressions.Text = ResourceHelper.GetString("FRegularExpressions");
            this.ckbSearchSubDirectories.Text = ResourceHelper.GetString("FSearchSubDirectories");
            // Cleared here; FindNext and the search loop fill it in later.
            this.lblTip.Text = string.Empty;
            this.btnFind.Text = ResourceHelper.GetString("FFind");
            this.btnClose.Text = ResourceHelper.GetString("FClose");
            this.btnHelp.Text = ResourceHelper.GetString("FHelp");
        }

        /// <summary>
        /// Load all matched files
        /// </summary>
        private bool LoadFiles()
        {
            // Cleared first so files from a previous search are not searched again.
            this.Files.Clear();

            string Directory = this.cmbDirectory.Text.Trim();
            string TypeFilters = this.cmbFileTypes.Text.Trim();

            // An empty filter falls back to matching every file.
            if (TypeFilters.Length <= 0)
            {
                TypeFilters = "*.*";
            }

            // The Search Sub Directories checkbox decides whether the search recurses.
            SearchOption Option = (ckbSearchSubDirectories.Checked ? SearchOption.AllDirectories : SearchOption.TopDirectoryOnly);
            // For example "*.xml;*.config" gives two patterns, and "*.cs;;*.h" also gives two,
            // because empty pieces are dropped.
            string[] FileTypes = TypeFilters.Split(";".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);

            foreach (string FilterType in FileTypes)
            {
                if (!string.IsNullOrEmpty(FilterType))
                {
                    foreach (string Path in System.IO.Directory.GetDirectories(Directory, FilterType, Option ))
                    {
                        if (!GetFiles(Path, TypeFilters, Option))
                        {
                            return false;
                        }
                    }

                    // Throws if the directory is missing or can't be read; btnFind_Click catches
                    // this and reports the start error.
                    foreach (string Filename in System.IO.Directory.GetFiles(Directory, FilterType, Option))
                    {
                        // A file that matches two patterns, such as "a.h" under "*.h;*.*", is
                        // added only once. Contains is a linear scan, so each add costs time in
                        // proportion to the list length.
                        if (!this.Files.Contains(Filename))
                        {
                            this.Files.Add(Filename);
                        }
                    }
                }
            }

            return true ;
        }

        /// <summary>
        /// Return all Files with the specified condition
        /// </summary>
        /// <param name="FilePath">File Path</param>
        /// <param name="FileType">File Type</param>
        /// <param name="Option">SearchOption</param>
        /// <returns></returns>
        private bool GetFiles(string FilePath, string FileType, SearchOption Option)
        {
            foreach (string Path in System.IO.Directory.GetDirectories(FilePath, FileType, Option))
            {
                if (!GetFiles(Path, FileType, Option))
                {
                    return false;
                }
            }

            // Uses the same Contains check as LoadFiles, so files reached by both paths are not
            // listed twice.
            foreach (string Filename in System.IO.Directory.GetFiles(FilePath, FileType, Option))
            {
                if (!this.Files.Contains(Filename))
                {
                    this.Files.Add(Filename);
                }
            }
            return true;
        }

        /// <summary>
        /// Find text in given filename
        /// </summary>
        /// <param name="Filename">file name</param>
        /// <returns>success or fail</returns>
        private bool FindNext(string Filename)
        {
            // A null or empty name returns false, which ends the caller's loop for that entry.
            if (string.IsNullOrEmpty(Filename))
            {
                return false;
            }

            bool IsNewFile = false;
            // A new file or a changed search text counts as new. The text comparison ignores case,
            // so a change only in case does not count.
            if (string.Compare(this.CurrentFilename, Filename, StringComparison.OrdinalIgnoreCase) != 0
                ||  string.Compare(this.Finder.FindWhat, this.cmbFindWhat.Text, StringComparison.OrdinalIgnoreCase) != 0 )
            {
                this.lblTip.Text = string.Format(ResourceHelper.GetString("SCurrentFilename"), Filename);
                IsNewFile = true;
            }

            // The options are copied on every call, so checkbox changes made during a search take
            // effect on the next match.
            this.Finder.FindWhat = this.cmbFindWhat.Text;
            this.Finder.MatchCase = this.ckbMatchCase.Checked;
            this.Finder.MatchWholeWord = this.ckbMatchWholeWord.Checked;
            this.Finder.RegularExpressions = this.ckbRegularExpressions.Checked;

            bool Found = false;
            try
            {
                // The file is read under the error prompt, and becomes the current one only once
                // read, so that Retry reads it again.
                if (IsNewFile)
                {
                    this.Finder.Filename = Filename;
                    this.CurrentFilename = Filename;
                }
                // Repeated calls on the same loaded file return its next match; the caller stops
                // at the first false.
                Found = this.Finder.Find();
                if (Found)
                {
                    if (IsNewFile)
                    {
                        // Counted only on the call that loaded the file, so a file with three
                        // matches adds one.
                        this.FoundFileNumber++;
                    }
                }

                if (Found && TextFound != null)
                {
                    FindTextInfo Info = new FindTextInfo();
                    Info.Keyword = this.cmbFindWhat.Text;
                    // Row indexes Finder.Lines, so the event carries the full text of the matching
                    // line.
                    Info.Text = this.Finder.Lines[this.Finder.Row];
                    Info.Row = this.Finder.Row;
                    // Finder.Column is the position just past the match. For example, Column 12
                    // with a match of length 4 reports column 8.
                    Info.Column = this.Finder.Column - this.Finder.FoundLength;
                    Info.Filename = Filename;

                    TextFound(this, new InfoEventArgs(Info));
                }
            }
            catch (Exception Exception)
            {
                // The prompt shows the failing file, the matches counted so far and the exception
                // message.
                string Message = string.Format(ResourceHelper.GetString("SFindErrorQuestion"), 
                    Filename, this.FoundNumber, Exception.Message);

                switch ( MessageBox.Show(Message,
                    Application.ProductName, MessageBoxButtons.AbortRetryIgnore, MessageBoxIcon.Question))
                {
                    case DialogResult.Abort:
                        // True brings the caller's loop to its cancel check, which ends the search.
                        this.IsCanceled = true;
                        return true;
                    case DialogResult.Retry:
                        // Retry calls this method again. The file was not marked current, so it is
                        // loaded again; each further failure prompts again.
                        return FindNext(Filename);
                    case DialogResult.Ignore:
                        // Ignore skips the rest of this file.
                        return false;
                }

                // Reached if the prompt returns any other result. Returning false ends the loop
                // for this file.
                Found = false;
            }

            return Found;
        }
        #endregion

        #region "Public Methods"

        /// <summary>
        /// Create single instance
        /// </summary>
        /// <param name="OwnerForm"></param>
        /// <returns></returns>
        public static FindInFiles CreateSingleInstance(Form OwnerForm)
        {
            // Creates the dialog without showing it. Later calls return the same object.
            if (Instance == null)
            {
                Instance = new FindInFiles();
            }
            return Instance;
        }

        /// <summary>
        /// Get the single instance
        /// </summary>
        /// <param name="OwnerForm"></param>
        /// <returns></returns>
        public static FindInFiles ShowSingleInstance(Form OwnerForm)
        {
            // Shows the dialog modelessly, owned by OwnerForm. A dialog hidden by Close is shown
            // again and brought to the front.
            if (Instance == null)
            {
                Instance = new FindInFiles();
                Instance.Show(OwnerForm);
            }
            else
            {
                if (!Instance.Visible) Instance.Show(OwnerForm);
                Instance.BringToFront();
            }
            return Instance;
        }

        /// <summary>
        /// Get the single instance
        /// </summary>
        /// <param name="OwnerForm"></param>
        /// <returns></returns>
        public static FindInFiles ShowSingleInstance(Form OwnerForm ,string FileType , string FilePath)
        {
            if (Instance == null)
            {
                Instance = new FindInFiles();
                Instance.Show(OwnerForm);
            }
            else
            {
                if (!Instance.Visible) Instance.Show(OwnerForm);
                Instance.BringToFront();
            }

            // Set after showing, so these values replace whatever the dialog held before.
            Instance.cmbFileTypes.Text = FileType;
            Instance.cmbDirectory.Text = FilePath;

            return Instance;
        }
        #endregion

        #region "Event Handlers And Delegates"

        private void FindInFiles_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Clearing the static reference lets the next Create or Show call build a fresh form.
            Instance = null;
        }

        private void frmFindInFiles_Load(object sender, EventArgs e)
        {
            this.LoadResource();
        }

        private void btnSelectPath_Click(object sender, EventArgs e)
        {
            using (FolderBrowserDialog Dialog = new FolderBrowserDialog())
            {
                // The browser starts at the typed directory. Only OK changes the field; Cancel
                // leaves it as it was.
                Dialog.SelectedPath = this.cmbDirectory.Text.Trim();
                if (Dialog.ShowDialog() == DialogResult.OK)
                {
                    this.cmbDirectory.Text = Dialog.SelectedPath;
                }
            }
        }

        private void btnFind_Click(object sender, EventArgs e)
        {
            // With no search text or directory, nothing happens and no event is raised.
            if ((this.cmbFindWhat.Text.Length <= 0) || (this.cmbDirectory.Text.Length <= 0))
            {
                return;
            }

            // Counters, cancellation and the current file are reset before every new search, so
            // each file is searched from its start.
            this.FoundNumber = 0;
            this.FoundFileNumber = 0;
            this.FileNumber = 0;
            this.IsCanceled = false;
            this.CurrentFilename = string.Empty;

            bool Success = false;
            try
            {
                // If loading fails, Success stays false, so FindStart reports the error and no
                // file is searched.
                Success = this.LoadFiles();
            }
            catch (Exception)
            {
                // A folder that does not exist or can't be read is reported as an error below.
            }

            // FindStart is raised whether or not loading succeeded, with a different message in
            // each case.
            if (FindStart != null)
            {
                string Info = string.Empty;
                if (Success)
                {
                    Info = string.Format(ResourceHelper.GetString("SFindStartInfo"),
                        this.cmbFindWhat.Text.Trim(), this.cmbFileTypes.Text.Trim(), this.cmbDirectory.Text.Trim());
                }
                else
                {
                    Info = ResourceHelper.GetString("SFindStartErrorInfo");
                }

                FindStart(this, new InfoEventArgs(Info));
            }

            if (Success)
            {
                foreach (string Filename in this.Files)
                {
                    this.FileNumber++;

                    // Each true result is one match in this file; the loop moves to the next file
                    // at the first false.
                    while (FindNext(Filename))
                    {
                        // Lets the form handle pending clicks, so Close or the prompt's Abort can
                        // set IsCanceled during the loop.
                        Application.DoEvents();

                        if (this.IsCanceled)
                        {
                            this.lblTip.Text = ResourceHelper.GetString("SFindReplaceCanceled");
                            // The summary holds the totals reached before cancelling, such as 5
                            // matches in 2 files out of 7 visited.
                            string Info = string.Format(ResourceHelper.GetString("SFindReplaceFinished"), this.FoundNumber, this.FoundFileNumber, this.FileNumber);

                            if (FindFinished != null)
                            {
                                FindFinished(this, new InfoEventArgs(this.lblTip.Text + Environment.NewLine + Info));
                            }

                            return;
                        }

                        // Counts one match for every true result; the true after Abort ends the
                        // search above instead.
                        FoundNumber++;
                    }
                }

                // When the search completes, the same summary format is shown in the label and
                // sent through FindFinished.
                string Message = string.Format(ResourceHelper.GetString("SFindReplaceFinished"), this.FoundNumber, this.FoundFileNumber, this.FileNumber);
                this.lblTip.Text = Message;

                if (FindFinished != null)
                {
                    FindFinished(this, new InfoEventArgs(Message));
                }
            }
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            // Sets the cancel flag so a running search stops at its next check. The form is then
            // hidden, not closed, so Instance keeps it.
            this.IsCanceled = true;
            // Focus goes back to the owner window, if one was given when the dialog was shown.
            if (Owner != null) { Owner.Focus(); }
            this.Hide();
        }

        private void btnHelp_Click(object sender, EventArgs e)
        {            
        }

        #region "Events Declaration"
        /// <summary>
        /// When find started, notify the owner
        /// </summary>
        public event InfoEventHandler FindStart;

        /// <summary>
        /// When search something found, notify the owner
        /// </summary>
        public event InfoEventHandler TextFound;

        /// <summary>
        /// When finder finished, let the owner aware that
        /// </summary>
        public event InfoEventHandler FindFinished;
        #endregion
        #endregion
    }
}
