/*
 * Replaces text in every file that matches one or more semicolon-separated patterns under a chosen
 * folder, making one replacement at a time. btnReplaceAll_Click gathers the file list through
 * LoadFiles and GetFiles, then calls ReplaceNext on each file until it returns false. Each call
 * has the shared TextFinder replace one match and write the file back, then raises TextReplaced
 * with the match position. The run raises ReplaceStart before the loop and ReplaceFinished after
 * it or on cancel, and yields to the UI between replacements so Close can set IsCanceled. One
 * instance lives in a static field: the ShowSingleInstance overloads create or reveal it, Close
 * only hides it, and FormClosed clears it.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
using System.Windows.Forms;
using ImEditor.Common;
using ImEditor.Resource;

namespace ImEditor.FindReplace
{
    /// <summary>
    /// Modeless dialog that replaces text in every file under a folder. It raises events for the
    /// start, each replacement and the finish.
    /// </summary>
    public class ReplaceInFiles : Form
    {
        /// <summary>
        /// Set by Close or by Abort in the error prompt, and read by the run loop after each
        /// replacement; every run clears it at its start.
        /// </summary>
        bool IsCanceled = false;
        /// <summary>
        /// Filled by LoadFiles and GetFiles in the order files are first found, which is the order
        /// they are processed.
        /// </summary>
        List<string> Files = new List<string>();
        /// <summary>
        /// FoundNumber counts replacements, FoundFileNumber counts files with at least one
        /// replacement, and FileNumber counts files visited, including those with no match.
        /// </summary>
        int FoundNumber = 0;
        int FoundFileNumber = 0;
        int FileNumber = 0;
        /// <summary>
        /// The file the Finder currently holds in memory. ReplaceNext compares it against the
        /// requested name, ignoring case, to decide whether to read the file again.
        /// </summary>
        string CurrentFilename = string.Empty;
        /// <summary>
        /// A single finder serves every file of a run and keeps its cursor between ReplaceNext
        /// calls on the same file.
        /// </summary>
        TextFinder Finder = new TextFinder();

        public ReplaceInFiles()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Stays true while the form is hidden, and becomes false only after FormClosed clears the
        /// instance.
        /// </summary>
        public static bool IsCreated
        {
            get { return Instance != null; }
        }

        /// <summary>
        /// Runs from the Load event and overwrites the designer's texts with localized strings, so
        /// it does not touch the combo box contents.
        /// </summary>
        private void LoadResource()
        {
            Text = ResourceHelper.GetString("FReplaceInFiles");
            Icon = ResourceHelper.LoadIcon("App");

            lblFindWhat.Text = ResourceHelper.GetString("FFindWhat");
            lblReplaceWith.Text = ResourceHelper.GetString("FReplaceWith");

            lblFileTypes.Text = ResourceHelper.GetString("FFileTypes");
            lblDirectory.Text = ResourceHelper.GetString("FDirectory");

            ckbMatchCase.Text = ResourceHelper.GetString("FMatchCase");
            ckbMatchWholeWord.Text = ResourceHelper.GetString("FMatchWholeWord");
            ckbRegularExpressions.Text = ResourceHelper.GetString("FRegularExpressions");
            ckbSearchSubDirectories.Text = ResourceHelper.GetString("FSearchSubDirectories");
            ckbListChangedFiles.Text = ResourceHelper.GetString("FListChangedFiles");

            lblTip.Text = string.Empty;

            btnReplaceAll.Text = ResourceHelper.GetString("FReplaceAll");
            btnClose.Text = ResourceHelper.GetString("FClose");
            btnHelp.Text = ResourceHelper.GetString("FHelp");
        }

        /// <summary>
        /// Rebuilds Files from the current dialog fields. Exceptions from Directory, for example
        /// for a missing folder, are not caught here and reach btnReplaceAll_Click.
        /// </summary>
        private bool LoadFiles()
        {
            Files.Clear();
            string DirectoryName = cmbDirectory.Text.Trim();
            string FileType = cmbFileTypes.Text.Trim();
            // An empty file-type box means every file.
            if (FileType.Length <= 0) FileType = "*.*";

            // The same option drives both the directory and the file searches below, so a match in
            // a subfolder can be found by both paths; the Contains checks drop the repeat.
            SearchOption Option = ckbSearchSubDirectories.Checked ? SearchOption.AllDirectories : SearchOption.TopDirectoryOnly;
            // Several patterns are separated by semicolons. For example, "*.cs;*.resx" gives two
            // searches.
            string[] Types = FileType.Split(";".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
            foreach (string s in Types)
            {
                if (string.IsNullOrEmpty(s)) continue;

                // This matches directories whose names fit the pattern and descends into them with
                // the full type string. A file found again, as happens when subfolders are
                // included, is kept once.
                string[] NewFilePathes = Directory.GetDirectories(DirectoryName, s, Option);
                foreach (string NewFilePath in NewFilePathes)
                {
                    if (!GetFiles(NewFilePath, FileType, Option))
                    {
                        return false;
                    }
                }

                string[] NewFileNames = Directory.GetFiles(DirectoryName, s, Option);
                foreach (string NewFileName in NewFileNames)
                {
                    // Contains keeps the first occurrence, so the list order follows discovery
                    // order.
                    if (!Files.Contains(NewFileName)) Files.Add(NewFileName);
                }
            }

            return true;
        }

        /// <summary>
        /// Adds the files under FilePath that match FileType, recursing first into the
        /// subdirectories that match.
        /// </summary>
        private bool GetFiles(string FilePath, string FileType, SearchOption Option)
        {
            string[] NewFilePathes = Directory.GetDirectories(FilePath, FileType, Option);
            foreach (string NewFilePath in NewFilePathes)
            {
                if (!GetFiles(NewFilePath, FileType, Option))
                {
                    return false;
                }
            }

            string[] NewFileNames = Directory.GetFiles(FilePath, FileType, Option);
            foreach (string NewFileName in NewFileNames)
            {
                if (!Files.Contains(NewFileName)) Files.Add(NewFileName);
            }
            return true;
        }

        /// <summary>
        /// Performs one replacement in the file and reports it. It returns true while more
        /// replacing should follow, so the caller loops until it gets false.
        /// </summary>
        private bool ReplaceNext(string Filename)
        {
            // An empty name ends the caller's loop for this entry at once.
            if (string.IsNullOrEmpty(Filename)) return false;
            bool NewFile = false;

            // The file is reloaded only when the file or the search key changes. Otherwise the
            // finder keeps its cursor and continues after the last hit.
            if (string.Compare(CurrentFilename, Filename, StringComparison.OrdinalIgnoreCase) != 0 ||
                string.Compare(Finder.FindWhat, cmbFindWhat.Text, StringComparison.OrdinalIgnoreCase) != 0)
            {
                // Shows the file being worked on while the run proceeds.
                lblTip.Text = string.Format(ResourceHelper.GetString("SCurrentFilename"), Filename);

                NewFile = true;
            }

            // The options are read from the check boxes on every call, so a change made during a
            // run, which DoEvents lets through, applies from the next replacement.
            Finder.MatchCase = ckbMatchCase.Checked;
            Finder.MatchWholeWord = ckbMatchWholeWord.Checked;
            Finder.RegularExpressions = ckbRegularExpressions.Checked;
            // The key is assigned only after the comparison above, so that comparison sees the key
            // used by the previous call.
            Finder.FindWhat = cmbFindWhat.Text;
            Finder.ReplaceText = cmbReplaceWith.Text;

            bool Result = false;
            try
            {
                // The file is read under the error prompt, and becomes the current one only once
                // read, so that Retry reads it again.
                if (NewFile)
                {
                    // Setting Filename reads the whole file and, through TextFinder.Lines, rewinds
                    // the cursor to the start.
                    Finder.Filename = Filename;
                    CurrentFilename = Filename;
                }
                // Returns false when no further match remains in the file, and otherwise has
                // already written the file.
                Result = Finder.Replace();
                if (Result)
                {
                    // The file counter goes up only on the first successful replacement after a
                    // reload.
                    if (NewFile) FoundFileNumber++;

                    // For example, replacing "foo" with "quux" at column 2: Find leaves Column at
                    // 5, Replace adds 4 - 3 to make 6, and 6 - 4 gives back 2.
                    FindTextInfo FindInfo = new FindTextInfo();
                    FindInfo.Keyword = cmbFindWhat.Text;
                    // Lines[Row] already holds the replaced text, so the event reports the changed
                    // line.
                    FindInfo.Text = Finder.Lines[Finder.Row];
                    FindInfo.Row = Finder.Row;
                    // Column is just past the inserted text, so subtracting its length gives the
                    // start of the match.
                    FindInfo.Column = Finder.Column - Finder.ReplaceText.Length;
                    FindInfo.Filename = Filename;

                    if (TextReplaced != null)
                    {
                        TextReplaced(this, new InfoEventArgs(FindInfo));
                    }
                }
            }
            catch (Exception eError)
            {
                string Message = string.Format(ResourceHelper.GetString("SReplaceErrorQuestion"), Filename, FoundNumber, eError.Message);
                // Abort stops the whole run (true brings the caller's loop to its cancel check),
                // Retry tries the same file again, and Ignore skips the rest of the file.
                switch (MessageBox.Show(Message, Application.ProductName, MessageBoxButtons.AbortRetryIgnore, MessageBoxIcon.Question))
                {
                    case DialogResult.Abort: IsCanceled = true; return true;
                    // Calls this method again with the same name. If the read failed,
                    // CurrentFilename is unchanged and the file is read again. If the read
                    // succeeded, the finder keeps its lines and cursor.
                    case DialogResult.Retry: return ReplaceNext(Filename);
                    // False ends the while loop in btnReplaceAll_Click for this file, and the run
                    // moves on to the next one.
                    case DialogResult.Ignore: return false;
                }
                Result = false;
            }
            return Result;
        }

        #region 单件实例
        /// <summary>
        /// Shared by every caller; it is null before the first creation and again after FormClosed.
        /// </summary>
        private static ReplaceInFiles Instance;

        /// <summary>
        /// Returns the existing dialog or creates one without showing it. The OwnerForm argument is
        /// not used.
        /// </summary>
        public static ReplaceInFiles CreateSingleInstance(Form OwnerForm)
        {
            if (Instance == null)
            {
                Instance = new ReplaceInFiles();
            }
            return Instance;
        }
        /// <summary>
        /// Creates the form, owned by OwnerForm, and shows it without blocking. An existing form is
        /// shown again if hidden and brought to the front.
        /// </summary>
        public static ReplaceInFiles ShowSingleInstance(Form OwnerForm)
        {
            if (Instance == null)
            {
                Instance = new ReplaceInFiles();
                Instance.Show(OwnerForm);
            }
            else
            {
                // A form that is already shown can't be shown again.
                if (!Instance.Visible) Instance.Show(OwnerForm);
                Instance.BringToFront();
            }
            return Instance;
        }
        /// <summary>
        /// Shows the dialog and prefills the file types and the folder from the caller.
        /// </summary>
        public static ReplaceInFiles ShowSingleInstance(Form OwnerForm, string FileType, string FilePath)
        {
            if (Instance == null)
            {
                Instance = new ReplaceInFiles();
                Instance.Show(OwnerForm);
            }
            else
            {
                if (!Instance.Visible) Instance.Show(OwnerForm);
                Instance.BringToFront();
            }
            // These fields are written after the form is shown, so they replace whatever an
            // existing instance held from earlier use.
            Instance.cmbFileTypes.Text = FileType;
            Instance.cmbDirectory.Text = FilePath;
            return Instance;
        }

        /// <summary>
        /// Clearing the instance lets the next request create a new form after a real close. Close
        /// only hides the form, so the instance is kept then.
        /// </summary>
        private void frmFindInFiles_FormClosed(object sender, FormClosedEventArgs e)
        {
            Instance = null;
        }
        #endregion

        #region 事件
        /// <summary>
        /// Load is raised by the first Show, so LoadResource runs once for each form created.
        /// </summary>
        private void frmReplaceInFiles_Load(object sender, EventArgs e)
        {
            LoadResource();
        }

        private void btnSelectPath_Click(object sender, EventArgs e)
        {
            using (FolderBrowserDialog Dialog = new FolderBrowserDialog())
            {
                // The browser starts at the typed folder; cancelling it leaves the field as it
                // was.
                Dialog.SelectedPath = cmbDirectory.Text.Trim();
                if (Dialog.ShowDialog() == DialogResult.OK)
                {
                    cmbDirectory.Text = Dialog.SelectedPath;
                }
            }
        }

        /// <summary>
        /// Runs the whole batch on the UI thread and calls DoEvents between replacements so that
        /// Close can set IsCanceled.
        /// </summary>
        private void btnReplaceAll_Click(object sender, EventArgs e)
        {
            // Nothing starts while the key or the folder is empty.
            if (cmbFindWhat.Text.Length <= 0 || cmbDirectory.Text.Length <= 0) return;
            
            // The counters and the current file are reset here because the same dialog instance
            // is reused between runs; each run reads its files again.
            FoundNumber = 0;
            FoundFileNumber = 0;
            FileNumber = 0;
            IsCanceled = false;
            CurrentFilename = string.Empty;
            // A click during the run, which DoEvents lets through, is not taken.
            btnReplaceAll.Enabled = false;

            // Stays false when LoadFiles throws, which takes the error branch below and skips the
            // loop.
            bool LoadFilesResult = false;
            try
            {
                LoadFilesResult = LoadFiles();
            }
            catch (Exception)
            {
                // A folder that does not exist or can't be read is reported as an error below.
            }
            if (ReplaceStart != null)
            {
                string Result = string.Empty;
                if (LoadFilesResult)
                {
                    Result = string.Format(ResourceHelper.GetString("SReplaceStartInfo"), cmbFindWhat.Text.Trim(), cmbReplaceWith.Text.Trim(), cmbFileTypes.Text.Trim(), cmbDirectory.Text.Trim());
                }
                else
                {
                    Result = ResourceHelper.GetString("SFindStartErrorInfo");
                }
                // The start event is raised even when enumerating the files failed, with an error
                // message in place of the summary.
                ReplaceStart(this, new InfoEventArgs(Result));

            }
            if (LoadFilesResult)
            {
                // Files is filled before the loop, and the button stays disabled until the loop
                // ends, so a second click cannot start a run while this one goes through the list.
                foreach (string Filename in Files)
                {
                    // Counted before any replacement, so a file with no match still adds to the
                    // visited total.
                    FileNumber++;
                    // Each true result is one replacement, so FoundNumber counts the replacements
                    // made; the true after Abort ends the run at the cancel check instead.
                    while (ReplaceNext(Filename))
                    {
                        // Handles pending window messages, such as a Close click, before the next
                        // replacement.
                        Application.DoEvents();
                        // Cancelling still reports the counts reached so far through
                        // ReplaceFinished.
                        if (IsCanceled)
                        {
                            // The cancel text is prefixed to the usual summary in the event, while
                            // the label keeps only the cancel text.
                            lblTip.Text = ResourceHelper.GetString("SFindReplaceCanceled");
                            string Temp = string.Format(ResourceHelper.GetString("SFindReplaceFinished"), FoundNumber, FoundFileNumber, FileNumber);
                            if (ReplaceFinished != null)
                            {
                                ReplaceFinished(this, new InfoEventArgs(lblTip.Text + Environment.NewLine + Temp));
                            }
                            // The button must be re-enabled here because the return skips the line
                            // at the end of the method.
                            btnReplaceAll.Enabled = true;
                            return;
                        }
                        FoundNumber++;
                    }
                }
                // For example, 5 replacements in 2 of 7 visited files passes 5, 2 and 7 to the
                // format string.
                string Result = string.Format(ResourceHelper.GetString("SFindReplaceFinished"), FoundNumber, FoundFileNumber, FileNumber);
                lblTip.Text = Result;
                if (ReplaceFinished != null)
                {
                    ReplaceFinished(this, new InfoEventArgs(Result));
                }
            }
            // Reached after a finished run or a failed file listing; in the failed case only
            // ReplaceStart has reported the error.
            btnReplaceAll.Enabled = true;
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            // Hiding rather than closing keeps the single instance alive. Setting the flag ends
            // any run in progress at its next DoEvents check.
            IsCanceled = true;
            // Returns focus to the owning window before the dialog disappears.
            if (Owner != null) Owner.Focus();
            Hide();
        }

        private void btnHelp_Click(object sender, EventArgs e)
        {
        }
        #endregion

        #region 事件
        /// <summary>
        /// ReplaceStart is raised once per run that starts, TextReplaced once per replacement with
        /// its FindTextInfo, and ReplaceFinished once when the run completes or is cancelled, but
        /// not when the file listing failed.
        /// </summary>
        public event InfoEventHandler ReplaceStart;
        public event InfoEventHandler TextReplaced;
        public event InfoEventHandler ReplaceFinished;
        #endregion

        #region 窗体
        /// <summary>
        /// Designer-managed container that Dispose releases together with the form.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Button btnHelp;
        private System.Windows.Forms.Button btnClose;
        private System.Windows.Forms.Button btnReplaceAll;
        private System.Windows.Forms.CheckBox ckbSearchSubDirectories;
        private System.Windows.Forms.CheckBox ckbRegularExpressions;
        private System.Windows.Forms.CheckBox ckbMatchWholeWord;
        private System.Windows.Forms.CheckBox ckbMatchCase;
        private System.Windows.Forms.ComboBox cmbDirectory;
        private System.Windows.Forms.Label lblDirectory;
        private System.Windows.Forms.ComboBox cmbFileTypes;
        private System.Windows.Forms.Label lblFileTypes;
        private System.Windows.Forms.ComboBox cmbFindWhat;
        private System.Windows.Forms.Label lblFindWhat;
        private System.Windows.Forms.Label lblReplaceWith;
        private System.Windows.Forms.ComboBox cmbReplaceWith;
        private System.Windows.Forms.CheckBox ckbListChangedFiles;
        private System.Windows.Forms.Label lblTip;
        private System.Windows.Forms.Button btnSelectPath;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// Builds the controls. Enter triggers Replace All as the AcceptButton, and Escape triggers
        /// Close as the CancelButton. ControlBox is off, so the form has no title-bar close button.
        /// </summary>
        private void InitializeComponent()
        {
            this.btnHelp = new System.Windows.Forms.Button();
            this.btnClose = new System.Windows.Forms.Button();
            this.btnReplaceAll = new System.Windows.Forms.Button();
            this.ckbSearchSubDirectories = new System.Windows.Forms.CheckBox();
            this.ckbRegularExpressions = new System.Windows.Forms.CheckBox();
            this.ckbMatchWholeWord = new System.Windows.Forms.CheckBox();
            this.ckbMatchCase = new System.Windows.Forms.CheckBox();
            this.cmbDirectory = new System.Windows.Forms.ComboBox();
            this.lblDirectory = new System.Windows.Forms.Label();
            this.cmbFileTypes = new System.Windows.Forms.ComboBox();
            this.lblFileTypes = new System.Windows.Forms.Label();
            this.cmbFindWhat = new System.Windows.Forms.ComboBox();
            this.lblFindWhat = new System.Windows.Forms.Label();
            this.lblReplaceWith = new System.Windows.Forms.Label();
            this.cmbReplaceWith = new System.Windows.Forms.ComboBox();
            this.ckbListChangedFiles = new System.Windows.Forms.CheckBox();
            this.lblTip = new System.Windows.Forms.Label();
            this.btnSelectPath = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // btnHelp
            // 
            this.btnHelp.Location = new System.Drawing.Point(293, 80);
            this.btnHelp.Name = "btnHelp";
            this.btnHelp.Size = new System.Drawing.Size(86, 23);
            this.btnHelp.TabIndex = 24;
            this.btnHelp.Text = "&Help";
            this.btnHelp.UseVisualStyleBackColor = true;
            this.btnHelp.Click += new System.EventHandler(this.btnHelp_Click);
            // 
            // btnClose
            // 
            this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnClose.Location = new System.Drawing.Point(293, 47);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(86, 23);
            this.btnClose.TabIndex = 23;
            this.btnClose.Text = "&Close";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // btnReplaceAll
            // 
            this.btnReplaceAll.Location = new System.Drawing.Point(293, 14);
            this.btnReplaceAll.Name = "btnReplaceAll";
            this.btnReplaceAll.Size = new System.Drawing.Size(86, 23);
            this.btnReplaceAll.TabIndex = 20;
            this.btnReplaceAll.Text = "&Replace All";
            this.btnReplaceAll.UseVisualStyleBackColor = true;
            this.btnReplaceAll.Click += new System.EventHandler(this.btnReplaceAll_Click);
            // 
            // ckbSearchSubDirectories
            // 
            this.ckbSearchSubDirectories.AutoSize = true;
            this.ckbSearchSubDirectories.Checked = true;
            this.ckbSearchSubDirectories.CheckState = System.Windows.Forms.CheckState.Checked;
            this.ckbSearchSubDirectories.Location = new System.Drawing.Point(162, 146);
            this.ckbSearchSubDirectories.Name = "ckbSearchSubDirectories";
            this.ckbSearchSubDirectories.Size = new System.Drawing.Size(149, 18);
            this.ckbSearchSubDirectories.TabIndex = 12;
            this.ckbSearchSubDirectories.Text = "Se&arch Sub Directories";
            this.ckbSearchSubDirectories.UseVisualStyleBackColor = true;
            // 
            // ckbRegularExpressions
            // 
            this.ckbRegularExpressions.AutoSize = true;
            this.ckbRegularExpressions.Location = new System.Drawing.Point(15, 194);
            this.ckbRegularExpressions.Name = "ckbRegularExpressions";
            this.ckbRegularExpressions.Size = new System.Drawing.Size(132, 18);
            this.ckbRegularExpressions.TabIndex = 11;
            this.ckbRegularExpressions.Text = "Regular &Expressions";
            this.ckbRegularExpressions.UseVisualStyleBackColor = true;
            // 
            // ckbMatchWholeWord
            // 
            this.ckbMatchWholeWord.AutoSize = true;
            this.ckbMatchWholeWord.Location = new System.Drawing.Point(15, 170);
            this.ckbMatchWholeWord.Name = "ckbMatchWholeWord";
            this.ckbMatchWholeWord.Size = new System.Drawing.Size(132, 18);
            this.ckbMatchWholeWord.TabIndex = 10;
            this.ckbMatchWholeWord.Text = "Match &Whole Word";
            this.ckbMatchWholeWord.UseVisualStyleBackColor = true;
            // 
            // ckbMatchCase
            // 
            this.ckbMatchCase.AutoSize = true;
            this.ckbMatchCase.Location = new System.Drawing.Point(15, 146);
            this.ckbMatchCase.Name = "ckbMatchCase";
            this.ckbMatchCase.Size = new System.Drawing.Size(88, 18);
            this.ckbMatchCase.TabIndex = 8;
            this.ckbMatchCase.Text = "&Match Case";
            this.ckbMatchCase.UseVisualStyleBackColor = true;
            // 
            // cmbDirectory
            // 
            this.cmbDirectory.FormattingEnabled = true;
            this.cmbDirectory.Location = new System.Drawing.Point(97, 108);
            this.cmbDirectory.Name = "cmbDirectory";
            this.cmbDirectory.Size = new System.Drawing.Size(168, 22);
            this.cmbDirectory.TabIndex = 7;
            // 
            // lblDirectory
            // 
            this.lblDirectory.AutoSize = true;
            this.lblDirectory.Location = new System.Drawing.Point(12, 111);
            this.lblDirectory.Name = "lblDirectory";
            this.lblDirectory.Size = new System.Drawing.Size(60, 14);
            this.lblDirectory.TabIndex = 6;
            this.lblDirectory.Text = "&Directory:";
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
            this.cmbFileTypes.Location = new System.Drawing.Point(97, 77);
            this.cmbFileTypes.Name = "cmbFileTypes";
            this.cmbFileTypes.Size = new System.Drawing.Size(187, 22);
            this.cmbFileTypes.TabIndex = 5;
            this.cmbFileTypes.Text = "*.*";
            // 
            // lblFileTypes
            // 
            this.lblFileTypes.AutoSize = true;
            this.lblFileTypes.Location = new System.Drawing.Point(12, 80);
            this.lblFileTypes.Name = "lblFileTypes";
            this.lblFileTypes.Size = new System.Drawing.Size(86, 14);
            this.lblFileTypes.TabIndex = 4;
            this.lblFileTypes.Text = "&In Files/Types:";
            // 
            // cmbFindWhat
            // 
            this.cmbFindWhat.FormattingEnabled = true;
            this.cmbFindWhat.Location = new System.Drawing.Point(97, 15);
            this.cmbFindWhat.Name = "cmbFindWhat";
            this.cmbFindWhat.Size = new System.Drawing.Size(187, 22);
            this.cmbFindWhat.TabIndex = 1;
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
            // lblReplaceWith
            // 
            this.lblReplaceWith.AutoSize = true;
            this.lblReplaceWith.Location = new System.Drawing.Point(12, 49);
            this.lblReplaceWith.Name = "lblReplaceWith";
            this.lblReplaceWith.Size = new System.Drawing.Size(83, 14);
            this.lblReplaceWith.TabIndex = 2;
            this.lblReplaceWith.Text = "Replace Wi&th:";
            // 
            // cmbReplaceWith
            // 
            this.cmbReplaceWith.FormattingEnabled = true;
            this.cmbReplaceWith.Location = new System.Drawing.Point(97, 46);
            this.cmbReplaceWith.Name = "cmbReplaceWith";
            this.cmbReplaceWith.Size = new System.Drawing.Size(187, 22);
            this.cmbReplaceWith.TabIndex = 3;
            // 
            // ckbListChangedFiles
            // 
            this.ckbListChangedFiles.AutoSize = true;
            this.ckbListChangedFiles.Location = new System.Drawing.Point(162, 170);
            this.ckbListChangedFiles.Name = "ckbListChangedFiles";
            this.ckbListChangedFiles.Size = new System.Drawing.Size(122, 18);
            this.ckbListChangedFiles.TabIndex = 14;
            this.ckbListChangedFiles.Text = "List Changed &Files";
            this.ckbListChangedFiles.UseVisualStyleBackColor = true;
            // 
            // lblTip
            // 
            this.lblTip.Location = new System.Drawing.Point(12, 229);
            this.lblTip.Name = "lblTip";
            this.lblTip.Size = new System.Drawing.Size(367, 19);
            this.lblTip.TabIndex = 25;
            this.lblTip.Text = "Current Filename:";
            // 
            // btnSelectPath
            // 
            this.btnSelectPath.Location = new System.Drawing.Point(264, 107);
            this.btnSelectPath.Name = "btnSelectPath";
            this.btnSelectPath.Size = new System.Drawing.Size(20, 23);
            this.btnSelectPath.TabIndex = 26;
            this.btnSelectPath.Text = ">";
            this.btnSelectPath.UseVisualStyleBackColor = true;
            this.btnSelectPath.Click += new System.EventHandler(this.btnSelectPath_Click);
            // 
            // ReplaceInFiles
            // 
            this.AcceptButton = this.btnReplaceAll;
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnClose;
            this.ClientSize = new System.Drawing.Size(395, 268);
            this.ControlBox = false;
            this.Controls.Add(this.btnSelectPath);
            this.Controls.Add(this.lblTip);
            this.Controls.Add(this.ckbListChangedFiles);
            this.Controls.Add(this.cmbReplaceWith);
            this.Controls.Add(this.lblReplaceWith);
            this.Controls.Add(this.btnHelp);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.btnReplaceAll);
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
            this.Name = "ReplaceInFiles";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Replace In Files";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmFindInFiles_FormClosed);
            this.Load += new System.EventHandler(this.frmReplaceInFiles_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
