namespace ImEditor.Forms
{
    partial class frmMain
    {
        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.msMainMenu = new System.Windows.Forms.MenuStrip();
            this.tsTools = new System.Windows.Forms.ToolStrip();
            this.ssStatus = new System.Windows.Forms.StatusStrip();
            this.cmsTabMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.dkpClient = new WeifenLuo.WinFormsUI.Docking.DockPanel();
            this.tsmFile = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmFileNew = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmFileNewEditor = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmFileNewRTFEditor = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmFileNewBrowser = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmFileOpen = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmFileOpenFile = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmFileOpenProject = new System.Windows.Forms.ToolStripMenuItem();
            this.tsFileBlank0 = new System.Windows.Forms.ToolStripSeparator();
            this.tsmFileSave = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmFileSaveAs = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmFileSaveAll = new System.Windows.Forms.ToolStripMenuItem();
            this.tsFileBlank1 = new System.Windows.Forms.ToolStripSeparator();
            this.tsmFileClose = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmFileCloseAll = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmFileCloseAllButThis = new System.Windows.Forms.ToolStripMenuItem();
            this.tsFileBlank2 = new System.Windows.Forms.ToolStripSeparator();
            this.tsmFileCompareFiles = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmFileCaptureScreen = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmFileAction = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmFileActionLocate = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmFileActionRename = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmFileActionInsertAsText = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmFileActionDelete = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmFileActionCopyTo = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmFileActionMoveTo = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmFileActionBlank0 = new System.Windows.Forms.ToolStripSeparator();
            this.tsmFileActionSendMail = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmFileActionSendMailAsAttachment = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmFileActionBlank1 = new System.Windows.Forms.ToolStripSeparator();
            this.tsmFileActionToggleReadOnly = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmFileClosedFiles = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmFileClosedFilesBlank0 = new System.Windows.Forms.ToolStripSeparator();
            this.tsmFileClosedFilesOpenAll = new System.Windows.Forms.ToolStripMenuItem();
            this.tsFileBlank3 = new System.Windows.Forms.ToolStripSeparator();
            this.tsmFilePrint = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmFilePrintPreview = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmFilePrintSetting = new System.Windows.Forms.ToolStripMenuItem();
            this.tsFileBlank4 = new System.Windows.Forms.ToolStripSeparator();
            this.tsmFileExit = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmEdit = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmEditUndo = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmEditRedo = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmEditBlank0 = new System.Windows.Forms.ToolStripSeparator();
            this.tsmEditCut = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmEditCopy = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmEditPaste = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmEditBlank1 = new System.Windows.Forms.ToolStripSeparator();
            this.tsmEditDelete = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmEditClearAll = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmEditBlank2 = new System.Windows.Forms.ToolStripSeparator();
            this.tsmEditSelectAll = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmEditBlank3 = new System.Windows.Forms.ToolStripSeparator();
            this.tsmEditCustomCopy = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmEditCustomCopyDateTime = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmEditCustomCopyBlank0 = new System.Windows.Forms.ToolStripSeparator();
            this.tsmEditCustomCopyFilename = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmEditCustomCopyFilePath = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmEditCustomCopyFile = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmSearch = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmSearchFind = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmSearchFindNext = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmSearchFindPrevious = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmSearchBlank0 = new System.Windows.Forms.ToolStripSeparator();
            this.tsmSearchReplace = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmSearchBlank1 = new System.Windows.Forms.ToolStripSeparator();
            this.tsmSearchFindInFiles = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmSearchReplaceInFiles = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmView = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmViewToolbar = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmViewStatusBar = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmViewBlank0 = new System.Windows.Forms.ToolStripSeparator();
            this.tsmViewWindow = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmViewWindowsExplorer = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmViewWindowsProject = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmViewWindowsFavorite = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmViewWindowsSQLServer = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmViewWindowsOutput = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmViewWindowsCommand = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmViewBlank1 = new System.Windows.Forms.ToolStripSeparator();
            this.tsmViewAlwaysOnTop = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmViewFont = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmViewIncreaseFontSize = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmViewDecreaseFontSize = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmFavorite = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmAdvanced = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmAdvancedSetting = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmAdvancedToolsSetting = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmWindow = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmWindowNew = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmWindowPrevious = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmWindowNext = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmWindowBlank0 = new System.Windows.Forms.ToolStripSeparator();
            this.tsmWindowSaveAll = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmWindowCloseAll = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmWindowBlank1 = new System.Windows.Forms.ToolStripSeparator();
            this.tsmWindowAutoHideAll = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmHelp = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmHelpHelp = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmHelpBlank0 = new System.Windows.Forms.ToolStripSeparator();
            this.tsmHelpVisitHomepage = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmHelpContactAuthor = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmHelpCheckUpdate = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmHelpLanguages = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmHelpLanguagesEnglish = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmHelpLanguagesChinese = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmHelpBlank1 = new System.Windows.Forms.ToolStripSeparator();
            this.tsmHelpAbout = new System.Windows.Forms.ToolStripMenuItem();
            this.tsbNew = new System.Windows.Forms.ToolStripButton();
            this.tsbOpenFile = new System.Windows.Forms.ToolStripButton();
            this.tsbOpenProject = new System.Windows.Forms.ToolStripButton();
            this.tsbSave = new System.Windows.Forms.ToolStripButton();
            this.tsbSaveAll = new System.Windows.Forms.ToolStripButton();
            this.tsbClose = new System.Windows.Forms.ToolStripButton();
            this.tsbCloseAll = new System.Windows.Forms.ToolStripButton();
            this.tssBlank0 = new System.Windows.Forms.ToolStripSeparator();
            this.tsbPrint = new System.Windows.Forms.ToolStripButton();
            this.tsbPreview = new System.Windows.Forms.ToolStripButton();
            this.tssBlank1 = new System.Windows.Forms.ToolStripSeparator();
            this.tsbCompareFiles = new System.Windows.Forms.ToolStripButton();
            this.tsbCapture = new System.Windows.Forms.ToolStripButton();
            this.tsbDefaultOpen = new System.Windows.Forms.ToolStripButton();
            this.tsbShowInBrowser = new System.Windows.Forms.ToolStripButton();
            this.tsbShowTextInBrowser = new System.Windows.Forms.ToolStripButton();
            this.tssBlank2 = new System.Windows.Forms.ToolStripSeparator();
            this.tsbExplorer = new System.Windows.Forms.ToolStripButton();
            this.tsbFavorite = new System.Windows.Forms.ToolStripButton();
            this.tsbSQLServer = new System.Windows.Forms.ToolStripButton();
            this.tsbCommandPrompt = new System.Windows.Forms.ToolStripButton();
            this.tssBlank3 = new System.Windows.Forms.ToolStripSeparator();
            this.tscbCommand = new System.Windows.Forms.ToolStripComboBox();
            this.tsbGo = new System.Windows.Forms.ToolStripButton();
            this.tsdbCommandType = new System.Windows.Forms.ToolStripDropDownButton();
            this.tsmQuickFind = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmRunCommand = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmSearchOnline = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmShowDictionary = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmOpenURL = new System.Windows.Forms.ToolStripMenuItem();
            this.tsslTip = new System.Windows.Forms.ToolStripStatusLabel();
            this.tsslModified = new System.Windows.Forms.ToolStripStatusLabel();
            this.tsslPosition = new System.Windows.Forms.ToolStripStatusLabel();
            this.tsslDate = new System.Windows.Forms.ToolStripStatusLabel();
            this.tspbProcess = new System.Windows.Forms.ToolStripProgressBar();
            this.tsddbEncoding = new System.Windows.Forms.ToolStripDropDownButton();
            this.tsmDefault = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmASCII = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmUnicode = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmBigEndianUnicode = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmUTF7 = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmUTF8 = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmUTF16BE = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmUTF32 = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmNew = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmOpen = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmSave = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmSaveAs = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmSaveAll = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmBlank0 = new System.Windows.Forms.ToolStripSeparator();
            this.tsmClose = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmCloseAll = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmCloseAllButThis = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmBlank1 = new System.Windows.Forms.ToolStripSeparator();
            this.tsmLocate = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmDefaultOpen = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmBlank2 = new System.Windows.Forms.ToolStripSeparator();
            this.tsmCopyFilename = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmBlank3 = new System.Windows.Forms.ToolStripSeparator();
            this.tsmRename = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmMoveTo = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmCopyTo = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmDeleteFile = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmToggleReadOnly = new System.Windows.Forms.ToolStripMenuItem();
            this.msMainMenu.SuspendLayout();
            this.tsTools.SuspendLayout();
            this.ssStatus.SuspendLayout();
            this.cmsTabMenu.SuspendLayout();
            this.SuspendLayout();
            // 
            // msMainMenu
            // 
            this.msMainMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmFile,
            this.tsmEdit,
            this.tsmSearch,
            this.tsmView,
            this.tsmFavorite,
            this.tsmAdvanced,
            this.tsmWindow,
            this.tsmHelp});
            this.msMainMenu.Name = "msMainMenu";
            this.msMainMenu.MenuActivate += new System.EventHandler(this.msMainMenu_MenuActivate);
            // 
            // tsmFile
            // 
            this.tsmFile.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmFileNew,
            this.tsmFileOpen,
            this.tsFileBlank0,
            this.tsmFileSave,
            this.tsmFileSaveAs,
            this.tsmFileSaveAll,
            this.tsFileBlank1,
            this.tsmFileClose,
            this.tsmFileCloseAll,
            this.tsmFileCloseAllButThis,
            this.tsFileBlank2,
            this.tsmFileCompareFiles,
            this.tsmFileCaptureScreen,
            this.tsmFileAction,
            this.tsmFileClosedFiles,
            this.tsFileBlank3,
            this.tsmFilePrint,
            this.tsmFilePrintPreview,
            this.tsmFilePrintSetting,
            this.tsFileBlank4,
            this.tsmFileExit});
            this.tsmFile.Name = "tsmFile";
            // 
            // tsmFileNew
            // 
            this.tsmFileNew.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmFileNewEditor,
            this.tsmFileNewRTFEditor,
            this.tsmFileNewBrowser});
            this.tsmFileNew.Name = "tsmFileNew";
            this.tsmFileNew.Click += new System.EventHandler(this.tsmFileNew_Click);
            // 
            // tsmFileNewEditor
            // 
            this.tsmFileNewEditor.Name = "tsmFileNewEditor";
            this.tsmFileNewEditor.Click += new System.EventHandler(this.tsmFileNew_Click);
            // 
            // tsmFileNewRTFEditor
            // 
            this.tsmFileNewRTFEditor.Name = "tsmFileNewRTFEditor";
            this.tsmFileNewRTFEditor.Click += new System.EventHandler(this.tsmFileNewRTFEditor_Click);
            // 
            // tsmFileNewBrowser
            // 
            this.tsmFileNewBrowser.Name = "tsmFileNewBrowser";
            this.tsmFileNewBrowser.Click += new System.EventHandler(this.tsmFileNewBrowser_Click);
            // 
            // tsmFileOpen
            // 
            this.tsmFileOpen.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmFileOpenFile,
            this.tsmFileOpenProject});
            this.tsmFileOpen.Name = "tsmFileOpen";
            // 
            // tsmFileOpenFile
            // 
            this.tsmFileOpenFile.Name = "tsmFileOpenFile";
            this.tsmFileOpenFile.Click += new System.EventHandler(this.tsmFileOpenFile_Click);
            // 
            // tsmFileOpenProject
            // 
            this.tsmFileOpenProject.Name = "tsmFileOpenProject";
            this.tsmFileOpenProject.Click += new System.EventHandler(this.tsmFileOpenProject_Click);
            // 
            // tsFileBlank0
            // 
            this.tsFileBlank0.Name = "tsFileBlank0";
            // 
            // tsmFileSave
            // 
            this.tsmFileSave.Name = "tsmFileSave";
            this.tsmFileSave.Click += new System.EventHandler(this.tsmFileSave_Click);
            // 
            // tsmFileSaveAs
            // 
            this.tsmFileSaveAs.Name = "tsmFileSaveAs";
            this.tsmFileSaveAs.Click += new System.EventHandler(this.tsmFileSaveAs_Click);
            // 
            // tsmFileSaveAll
            // 
            this.tsmFileSaveAll.Name = "tsmFileSaveAll";
            this.tsmFileSaveAll.Click += new System.EventHandler(this.tsmFileSaveAll_Click);
            // 
            // tsFileBlank1
            // 
            this.tsFileBlank1.Name = "tsFileBlank1";
            // 
            // tsmFileClose
            // 
            this.tsmFileClose.Name = "tsmFileClose";
            this.tsmFileClose.Click += new System.EventHandler(this.tsmFileClose_Click);
            // 
            // tsmFileCloseAll
            // 
            this.tsmFileCloseAll.Name = "tsmFileCloseAll";
            this.tsmFileCloseAll.Click += new System.EventHandler(this.tsmFileCloseAll_Click);
            // 
            // tsmFileCloseAllButThis
            // 
            this.tsmFileCloseAllButThis.Name = "tsmFileCloseAllButThis";
            this.tsmFileCloseAllButThis.Click += new System.EventHandler(this.tsmFileCloseAllButThis_Click);
            // 
            // tsFileBlank2
            // 
            this.tsFileBlank2.Name = "tsFileBlank2";
            // 
            // tsmFileCompareFiles
            // 
            this.tsmFileCompareFiles.Name = "tsmFileCompareFiles";
            this.tsmFileCompareFiles.Click += new System.EventHandler(this.tsmFileCompareFiles_Click);
            // 
            // tsmFileCaptureScreen
            // 
            this.tsmFileCaptureScreen.Name = "tsmFileCaptureScreen";
            this.tsmFileCaptureScreen.Click += new System.EventHandler(this.tsmFileCaptureScreen_Click);
            // 
            // tsmFileAction
            // 
            this.tsmFileAction.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmFileActionLocate,
            this.tsmFileActionRename,
            this.tsmFileActionInsertAsText,
            this.tsmFileActionDelete,
            this.tsmFileActionCopyTo,
            this.tsmFileActionMoveTo,
            this.tsmFileActionBlank0,
            this.tsmFileActionSendMail,
            this.tsmFileActionSendMailAsAttachment,
            this.tsmFileActionBlank1,
            this.tsmFileActionToggleReadOnly});
            this.tsmFileAction.Name = "tsmFileAction";
            // 
            // tsmFileActionLocate
            // 
            this.tsmFileActionLocate.Name = "tsmFileActionLocate";
            this.tsmFileActionLocate.Click += new System.EventHandler(this.tsmFileActionLocate_Click);
            // 
            // tsmFileActionRename
            // 
            this.tsmFileActionRename.Name = "tsmFileActionRename";
            this.tsmFileActionRename.Click += new System.EventHandler(this.tsmFileActionRename_Click);
            // 
            // tsmFileActionInsertAsText
            // 
            this.tsmFileActionInsertAsText.Name = "tsmFileActionInsertAsText";
            this.tsmFileActionInsertAsText.Click += new System.EventHandler(this.tsmFileActionInsertAsText_Click);
            // 
            // tsmFileActionDelete
            // 
            this.tsmFileActionDelete.Name = "tsmFileActionDelete";
            this.tsmFileActionDelete.Click += new System.EventHandler(this.tsmFileActionDelete_Click);
            // 
            // tsmFileActionCopyTo
            // 
            this.tsmFileActionCopyTo.Name = "tsmFileActionCopyTo";
            this.tsmFileActionCopyTo.Click += new System.EventHandler(this.tsmFileActionCopyTo_Click);
            // 
            // tsmFileActionMoveTo
            // 
            this.tsmFileActionMoveTo.Name = "tsmFileActionMoveTo";
            this.tsmFileActionMoveTo.Click += new System.EventHandler(this.tsmFileActionMoveTo_Click);
            // 
            // tsmFileActionBlank0
            // 
            this.tsmFileActionBlank0.Name = "tsmFileActionBlank0";
            // 
            // tsmFileActionSendMail
            // 
            this.tsmFileActionSendMail.Name = "tsmFileActionSendMail";
            this.tsmFileActionSendMail.Click += new System.EventHandler(this.tsmFileActionSendMail_Click);
            // 
            // tsmFileActionSendMailAsAttachment
            // 
            this.tsmFileActionSendMailAsAttachment.Name = "tsmFileActionSendMailAsAttachment";
            this.tsmFileActionSendMailAsAttachment.Click += new System.EventHandler(this.tsmFileActionSendMailAsAttachment_Click);
            // 
            // tsmFileActionBlank1
            // 
            this.tsmFileActionBlank1.Name = "tsmFileActionBlank1";
            // 
            // tsmFileActionToggleReadOnly
            // 
            this.tsmFileActionToggleReadOnly.Name = "tsmFileActionToggleReadOnly";
            this.tsmFileActionToggleReadOnly.Click += new System.EventHandler(this.tsmFileActionToggleReadOnly_Click);
            // 
            // tsmFileClosedFiles
            // 
            this.tsmFileClosedFiles.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmFileClosedFilesBlank0,
            this.tsmFileClosedFilesOpenAll});
            this.tsmFileClosedFiles.Name = "tsmFileClosedFiles";
            // 
            // tsmFileClosedFilesBlank0
            // 
            this.tsmFileClosedFilesBlank0.Name = "tsmFileClosedFilesBlank0";
            // 
            // tsmFileClosedFilesOpenAll
            // 
            this.tsmFileClosedFilesOpenAll.Name = "tsmFileClosedFilesOpenAll";
            this.tsmFileClosedFilesOpenAll.Click += new System.EventHandler(this.tsmFileClosedFilesOpenAll_Click);
            // 
            // tsFileBlank3
            // 
            this.tsFileBlank3.Name = "tsFileBlank3";
            // 
            // tsmFilePrint
            // 
            this.tsmFilePrint.Name = "tsmFilePrint";
            this.tsmFilePrint.Click += new System.EventHandler(this.tsmFilePrint_Click);
            // 
            // tsmFilePrintPreview
            // 
            this.tsmFilePrintPreview.Name = "tsmFilePrintPreview";
            this.tsmFilePrintPreview.Click += new System.EventHandler(this.tsmFilePrintPreview_Click);
            // 
            // tsmFilePrintSetting
            // 
            this.tsmFilePrintSetting.Name = "tsmFilePrintSetting";
            this.tsmFilePrintSetting.Click += new System.EventHandler(this.tsmFilePrintSetting_Click);
            // 
            // tsFileBlank4
            // 
            this.tsFileBlank4.Name = "tsFileBlank4";
            // 
            // tsmFileExit
            // 
            this.tsmFileExit.Name = "tsmFileExit";
            this.tsmFileExit.Click += new System.EventHandler(this.tsmFileExit_Click);
            // 
            // tsmEdit
            // 
            this.tsmEdit.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmEditUndo,
            this.tsmEditRedo,
            this.tsmEditBlank0,
            this.tsmEditCut,
            this.tsmEditCopy,
            this.tsmEditPaste,
            this.tsmEditBlank1,
            this.tsmEditDelete,
            this.tsmEditClearAll,
            this.tsmEditBlank2,
            this.tsmEditSelectAll,
            this.tsmEditBlank3,
            this.tsmEditCustomCopy});
            this.tsmEdit.Name = "tsmEdit";
            // 
            // tsmEditUndo
            // 
            this.tsmEditUndo.Name = "tsmEditUndo";
            this.tsmEditUndo.Click += new System.EventHandler(this.tsmEditUndo_Click);
            // 
            // tsmEditRedo
            // 
            this.tsmEditRedo.Name = "tsmEditRedo";
            this.tsmEditRedo.Click += new System.EventHandler(this.tsmEditRedo_Click);
            // 
            // tsmEditBlank0
            // 
            this.tsmEditBlank0.Name = "tsmEditBlank0";
            // 
            // tsmEditCut
            // 
            this.tsmEditCut.Name = "tsmEditCut";
            this.tsmEditCut.Click += new System.EventHandler(this.tsmEditCut_Click);
            // 
            // tsmEditCopy
            // 
            this.tsmEditCopy.Name = "tsmEditCopy";
            this.tsmEditCopy.Click += new System.EventHandler(this.tsmEditCopy_Click);
            // 
            // tsmEditPaste
            // 
            this.tsmEditPaste.Name = "tsmEditPaste";
            this.tsmEditPaste.Click += new System.EventHandler(this.tsmEditPaste_Click);
            // 
            // tsmEditBlank1
            // 
            this.tsmEditBlank1.Name = "tsmEditBlank1";
            // 
            // tsmEditDelete
            // 
            this.tsmEditDelete.Name = "tsmEditDelete";
            this.tsmEditDelete.Click += new System.EventHandler(this.tsmEditDelete_Click);
            // 
            // tsmEditClearAll
            // 
            this.tsmEditClearAll.Name = "tsmEditClearAll";
            this.tsmEditClearAll.Click += new System.EventHandler(this.tsmEditClearAll_Click);
            // 
            // tsmEditBlank2
            // 
            this.tsmEditBlank2.Name = "tsmEditBlank2";
            // 
            // tsmEditSelectAll
            // 
            this.tsmEditSelectAll.Name = "tsmEditSelectAll";
            this.tsmEditSelectAll.Click += new System.EventHandler(this.tsmEditSelectAll_Click);
            // 
            // tsmEditBlank3
            // 
            this.tsmEditBlank3.Name = "tsmEditBlank3";
            // 
            // tsmEditCustomCopy
            // 
            this.tsmEditCustomCopy.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmEditCustomCopyDateTime,
            this.tsmEditCustomCopyBlank0,
            this.tsmEditCustomCopyFilename,
            this.tsmEditCustomCopyFilePath,
            this.tsmEditCustomCopyFile});
            this.tsmEditCustomCopy.Name = "tsmEditCustomCopy";
            // 
            // tsmEditCustomCopyDateTime
            // 
            this.tsmEditCustomCopyDateTime.Name = "tsmEditCustomCopyDateTime";
            this.tsmEditCustomCopyDateTime.Click += new System.EventHandler(this.tsmEditCustomCopyDateTime_Click);
            // 
            // tsmEditCustomCopyBlank0
            // 
            this.tsmEditCustomCopyBlank0.Name = "tsmEditCustomCopyBlank0";
            // 
            // tsmEditCustomCopyFilename
            // 
            this.tsmEditCustomCopyFilename.Name = "tsmEditCustomCopyFilename";
            this.tsmEditCustomCopyFilename.Click += new System.EventHandler(this.tsmEditCustomCopyFilename_Click);
            // 
            // tsmEditCustomCopyFilePath
            // 
            this.tsmEditCustomCopyFilePath.Name = "tsmEditCustomCopyFilePath";
            this.tsmEditCustomCopyFilePath.Click += new System.EventHandler(this.tsmEditCustomCopyFilePath_Click);
            // 
            // tsmEditCustomCopyFile
            // 
            this.tsmEditCustomCopyFile.Name = "tsmEditCustomCopyFile";
            this.tsmEditCustomCopyFile.Click += new System.EventHandler(this.tsmEditCustomCopyFile_Click);
            // 
            // tsmSearch
            // 
            this.tsmSearch.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmSearchFind,
            this.tsmSearchFindNext,
            this.tsmSearchFindPrevious,
            this.tsmSearchBlank0,
            this.tsmSearchReplace,
            this.tsmSearchBlank1,
            this.tsmSearchFindInFiles,
            this.tsmSearchReplaceInFiles});
            this.tsmSearch.Name = "tsmSearch";
            // 
            // tsmSearchFind
            // 
            this.tsmSearchFind.Name = "tsmSearchFind";
            this.tsmSearchFind.Click += new System.EventHandler(this.tsmSearchFind_Click);
            // 
            // tsmSearchFindNext
            // 
            this.tsmSearchFindNext.Name = "tsmSearchFindNext";
            this.tsmSearchFindNext.Click += new System.EventHandler(this.tsmSearchFindNext_Click);
            // 
            // tsmSearchFindPrevious
            // 
            this.tsmSearchFindPrevious.Name = "tsmSearchFindPrevious";
            this.tsmSearchFindPrevious.Click += new System.EventHandler(this.tsmSearchFindPrevious_Click);
            // 
            // tsmSearchBlank0
            // 
            this.tsmSearchBlank0.Name = "tsmSearchBlank0";
            // 
            // tsmSearchReplace
            // 
            this.tsmSearchReplace.Name = "tsmSearchReplace";
            this.tsmSearchReplace.Click += new System.EventHandler(this.tsmSearchReplace_Click);
            // 
            // tsmSearchBlank1
            // 
            this.tsmSearchBlank1.Name = "tsmSearchBlank1";
            // 
            // tsmSearchFindInFiles
            // 
            this.tsmSearchFindInFiles.Name = "tsmSearchFindInFiles";
            this.tsmSearchFindInFiles.Click += new System.EventHandler(this.tsmSearchFindInFiles_Click);
            // 
            // tsmSearchReplaceInFiles
            // 
            this.tsmSearchReplaceInFiles.Name = "tsmSearchReplaceInFiles";
            this.tsmSearchReplaceInFiles.Click += new System.EventHandler(this.tsmSearchReplaceInFiles_Click);
            // 
            // tsmView
            // 
            this.tsmView.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmViewToolbar,
            this.tsmViewStatusBar,
            this.tsmViewBlank0,
            this.tsmViewWindow,
            this.tsmViewBlank1,
            this.tsmViewAlwaysOnTop,
            this.tsmViewFont,
            this.tsmViewIncreaseFontSize,
            this.tsmViewDecreaseFontSize});
            this.tsmView.Name = "tsmView";
            // 
            // tsmViewToolbar
            // 
            this.tsmViewToolbar.Name = "tsmViewToolbar";
            this.tsmViewToolbar.Checked = true;
            this.tsmViewToolbar.Click += new System.EventHandler(this.tsmViewToolbar_Click);
            // 
            // tsmViewStatusBar
            // 
            this.tsmViewStatusBar.Name = "tsmViewStatusBar";
            this.tsmViewStatusBar.Checked = true;
            this.tsmViewStatusBar.Click += new System.EventHandler(this.tsmViewStatusBar_Click);
            // 
            // tsmViewBlank0
            // 
            this.tsmViewBlank0.Name = "tsmViewBlank0";
            // 
            // tsmViewWindow
            // 
            this.tsmViewWindow.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmViewWindowsExplorer,
            this.tsmViewWindowsProject,
            this.tsmViewWindowsFavorite,
            this.tsmViewWindowsSQLServer,
            this.tsmViewWindowsOutput,
            this.tsmViewWindowsCommand});
            this.tsmViewWindow.Name = "tsmViewWindow";
            // 
            // tsmViewWindowsExplorer
            // 
            this.tsmViewWindowsExplorer.Name = "tsmViewWindowsExplorer";
            this.tsmViewWindowsExplorer.Click += new System.EventHandler(this.tsmViewWindowsExplorer_Click);
            // 
            // tsmViewWindowsProject
            // 
            this.tsmViewWindowsProject.Name = "tsmViewWindowsProject";
            this.tsmViewWindowsProject.Click += new System.EventHandler(this.tsmViewWindowsProject_Click);
            // 
            // tsmViewWindowsFavorite
            // 
            this.tsmViewWindowsFavorite.Name = "tsmViewWindowsFavorite";
            this.tsmViewWindowsFavorite.Click += new System.EventHandler(this.tsmViewWindowsFavorite_Click);
            // 
            // tsmViewWindowsSQLServer
            // 
            this.tsmViewWindowsSQLServer.Name = "tsmViewWindowsSQLServer";
            this.tsmViewWindowsSQLServer.Click += new System.EventHandler(this.tsmViewWindowsSQLServer_Click);
            // 
            // tsmViewWindowsOutput
            // 
            this.tsmViewWindowsOutput.Name = "tsmViewWindowsOutput";
            this.tsmViewWindowsOutput.Click += new System.EventHandler(this.tsmViewWindowsOutput_Click);
            // 
            // tsmViewWindowsCommand
            // 
            this.tsmViewWindowsCommand.Name = "tsmViewWindowsCommand";
            this.tsmViewWindowsCommand.Click += new System.EventHandler(this.tsmViewWindowsCommand_Click);
            // 
            // tsmViewBlank1
            // 
            this.tsmViewBlank1.Name = "tsmViewBlank1";
            // 
            // tsmViewAlwaysOnTop
            // 
            this.tsmViewAlwaysOnTop.Name = "tsmViewAlwaysOnTop";
            this.tsmViewAlwaysOnTop.Click += new System.EventHandler(this.tsmViewAlwaysOnTop_Click);
            // 
            // tsmViewFont
            // 
            this.tsmViewFont.Name = "tsmViewFont";
            this.tsmViewFont.Click += new System.EventHandler(this.tsmViewFont_Click);
            // 
            // tsmViewIncreaseFontSize
            // 
            this.tsmViewIncreaseFontSize.Name = "tsmViewIncreaseFontSize";
            this.tsmViewIncreaseFontSize.Click += new System.EventHandler(this.tsmViewIncreaseFontSize_Click);
            // 
            // tsmViewDecreaseFontSize
            // 
            this.tsmViewDecreaseFontSize.Name = "tsmViewDecreaseFontSize";
            this.tsmViewDecreaseFontSize.Click += new System.EventHandler(this.tsmViewDecreaseFontSize_Click);
            // 
            // tsmFavorite
            // 
            this.tsmFavorite.Name = "tsmFavorite";
            this.tsmFavorite.DropDownOpening += new System.EventHandler(this.tsmFavorite_DropDownOpening);
            // 
            // tsmAdvanced
            // 
            this.tsmAdvanced.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmAdvancedSetting,
            this.tsmAdvancedToolsSetting});
            this.tsmAdvanced.Name = "tsmAdvanced";
            // 
            // tsmAdvancedSetting
            // 
            this.tsmAdvancedSetting.Name = "tsmAdvancedSetting";
            this.tsmAdvancedSetting.Click += new System.EventHandler(this.tsmAdvancedSetting_Click);
            // 
            // tsmAdvancedToolsSetting
            // 
            this.tsmAdvancedToolsSetting.Name = "tsmAdvancedToolsSetting";
            this.tsmAdvancedToolsSetting.Click += new System.EventHandler(this.tsmAdvancedToolsSetting_Click);
            // 
            // tsmWindow
            // 
            this.tsmWindow.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmWindowNew,
            this.tsmWindowPrevious,
            this.tsmWindowNext,
            this.tsmWindowBlank0,
            this.tsmWindowSaveAll,
            this.tsmWindowCloseAll,
            this.tsmWindowBlank1,
            this.tsmWindowAutoHideAll});
            this.tsmWindow.Name = "tsmWindow";
            // 
            // tsmWindowNew
            // 
            this.tsmWindowNew.Name = "tsmWindowNew";
            this.tsmWindowNew.Click += new System.EventHandler(this.tsmFileNew_Click);
            // 
            // tsmWindowPrevious
            // 
            this.tsmWindowPrevious.Name = "tsmWindowPrevious";
            this.tsmWindowPrevious.Click += new System.EventHandler(this.tsmWindowPrevious_Click);
            // 
            // tsmWindowNext
            // 
            this.tsmWindowNext.Name = "tsmWindowNext";
            this.tsmWindowNext.Click += new System.EventHandler(this.tsmWindowNext_Click);
            // 
            // tsmWindowBlank0
            // 
            this.tsmWindowBlank0.Name = "tsmWindowBlank0";
            // 
            // tsmWindowSaveAll
            // 
            this.tsmWindowSaveAll.Name = "tsmWindowSaveAll";
            this.tsmWindowSaveAll.Click += new System.EventHandler(this.tsmFileSaveAll_Click);
            // 
            // tsmWindowCloseAll
            // 
            this.tsmWindowCloseAll.Name = "tsmWindowCloseAll";
            this.tsmWindowCloseAll.Click += new System.EventHandler(this.tsmFileCloseAll_Click);
            // 
            // tsmWindowBlank1
            // 
            this.tsmWindowBlank1.Name = "tsmWindowBlank1";
            // 
            // tsmWindowAutoHideAll
            // 
            this.tsmWindowAutoHideAll.Name = "tsmWindowAutoHideAll";
            this.tsmWindowAutoHideAll.Click += new System.EventHandler(this.tsmWindowAutoHideAll_Click);
            // 
            // tsmHelp
            // 
            this.tsmHelp.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmHelpHelp,
            this.tsmHelpBlank0,
            this.tsmHelpVisitHomepage,
            this.tsmHelpContactAuthor,
            this.tsmHelpCheckUpdate,
            this.tsmHelpLanguages,
            this.tsmHelpBlank1,
            this.tsmHelpAbout});
            this.tsmHelp.Name = "tsmHelp";
            // 
            // tsmHelpHelp
            // 
            this.tsmHelpHelp.Name = "tsmHelpHelp";
            this.tsmHelpHelp.Click += new System.EventHandler(this.tsmHelpVisitHomepage_Click);
            // 
            // tsmHelpBlank0
            // 
            this.tsmHelpBlank0.Name = "tsmHelpBlank0";
            // 
            // tsmHelpVisitHomepage
            // 
            this.tsmHelpVisitHomepage.Name = "tsmHelpVisitHomepage";
            this.tsmHelpVisitHomepage.Click += new System.EventHandler(this.tsmHelpVisitHomepage_Click);
            // 
            // tsmHelpContactAuthor
            // 
            this.tsmHelpContactAuthor.Name = "tsmHelpContactAuthor";
            this.tsmHelpContactAuthor.Click += new System.EventHandler(this.tsmHelpContactAuthor_Click);
            // 
            // tsmHelpCheckUpdate
            // 
            this.tsmHelpCheckUpdate.Name = "tsmHelpCheckUpdate";
            this.tsmHelpCheckUpdate.Click += new System.EventHandler(this.tsmHelpCheckUpdate_Click);
            // 
            // tsmHelpLanguages
            // 
            this.tsmHelpLanguages.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmHelpLanguagesEnglish,
            this.tsmHelpLanguagesChinese});
            this.tsmHelpLanguages.Name = "tsmHelpLanguages";
            // 
            // tsmHelpLanguagesEnglish
            // 
            this.tsmHelpLanguagesEnglish.Name = "tsmHelpLanguagesEnglish";
            this.tsmHelpLanguagesEnglish.Click += new System.EventHandler(this.tsmHelpLanguagesEnglish_Click);
            // 
            // tsmHelpLanguagesChinese
            // 
            this.tsmHelpLanguagesChinese.Name = "tsmHelpLanguagesChinese";
            this.tsmHelpLanguagesChinese.Click += new System.EventHandler(this.tsmHelpLanguagesEnglish_Click);
            // 
            // tsmHelpBlank1
            // 
            this.tsmHelpBlank1.Name = "tsmHelpBlank1";
            // 
            // tsmHelpAbout
            // 
            this.tsmHelpAbout.Name = "tsmHelpAbout";
            this.tsmHelpAbout.Click += new System.EventHandler(this.tsmHelpAbout_Click);
            // 
            // tsTools
            // 
            this.tsTools.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsbNew,
            this.tsbOpenFile,
            this.tsbOpenProject,
            this.tsbSave,
            this.tsbSaveAll,
            this.tsbClose,
            this.tsbCloseAll,
            this.tssBlank0,
            this.tsbPrint,
            this.tsbPreview,
            this.tssBlank1,
            this.tsbCompareFiles,
            this.tsbCapture,
            this.tsbDefaultOpen,
            this.tsbShowInBrowser,
            this.tsbShowTextInBrowser,
            this.tssBlank2,
            this.tsbExplorer,
            this.tsbFavorite,
            this.tsbSQLServer,
            this.tsbCommandPrompt,
            this.tssBlank3,
            this.tscbCommand,
            this.tsbGo,
            this.tsdbCommandType});
            this.tsTools.Name = "tsTools";
            // 
            // tsbNew
            // 
            this.tsbNew.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbNew.Name = "tsbNew";
            this.tsbNew.Click += new System.EventHandler(this.tsmFileNew_Click);
            // 
            // tsbOpenFile
            // 
            this.tsbOpenFile.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbOpenFile.Name = "tsbOpenFile";
            this.tsbOpenFile.Click += new System.EventHandler(this.tsmFileOpenFile_Click);
            // 
            // tsbOpenProject
            // 
            this.tsbOpenProject.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbOpenProject.Name = "tsbOpenProject";
            this.tsbOpenProject.Click += new System.EventHandler(this.tsmFileOpenProject_Click);
            // 
            // tsbSave
            // 
            this.tsbSave.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbSave.Name = "tsbSave";
            this.tsbSave.Click += new System.EventHandler(this.tsmFileSave_Click);
            // 
            // tsbSaveAll
            // 
            this.tsbSaveAll.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbSaveAll.Name = "tsbSaveAll";
            this.tsbSaveAll.Click += new System.EventHandler(this.tsmFileSaveAll_Click);
            // 
            // tsbClose
            // 
            this.tsbClose.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbClose.Name = "tsbClose";
            this.tsbClose.Click += new System.EventHandler(this.tsmFileClose_Click);
            // 
            // tsbCloseAll
            // 
            this.tsbCloseAll.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbCloseAll.Name = "tsbCloseAll";
            this.tsbCloseAll.Click += new System.EventHandler(this.tsmFileCloseAll_Click);
            // 
            // tssBlank0
            // 
            this.tssBlank0.Name = "tssBlank0";
            // 
            // tsbPrint
            // 
            this.tsbPrint.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbPrint.Name = "tsbPrint";
            this.tsbPrint.Click += new System.EventHandler(this.tsmFilePrint_Click);
            // 
            // tsbPreview
            // 
            this.tsbPreview.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbPreview.Name = "tsbPreview";
            this.tsbPreview.Click += new System.EventHandler(this.tsmFilePrintPreview_Click);
            // 
            // tssBlank1
            // 
            this.tssBlank1.Name = "tssBlank1";
            // 
            // tsbCompareFiles
            // 
            this.tsbCompareFiles.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbCompareFiles.Name = "tsbCompareFiles";
            this.tsbCompareFiles.Click += new System.EventHandler(this.tsmFileCompareFiles_Click);
            // 
            // tsbCapture
            // 
            this.tsbCapture.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbCapture.Name = "tsbCapture";
            this.tsbCapture.Click += new System.EventHandler(this.tsmFileCaptureScreen_Click);
            // 
            // tsbDefaultOpen
            // 
            this.tsbDefaultOpen.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbDefaultOpen.Name = "tsbDefaultOpen";
            this.tsbDefaultOpen.Click += new System.EventHandler(this.tsmDefaultOpen_Click);
            // 
            // tsbShowInBrowser
            // 
            this.tsbShowInBrowser.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbShowInBrowser.Name = "tsbShowInBrowser";
            this.tsbShowInBrowser.Click += new System.EventHandler(this.tsbShowInBrowser_Click);
            // 
            // tsbShowTextInBrowser
            // 
            this.tsbShowTextInBrowser.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbShowTextInBrowser.Name = "tsbShowTextInBrowser";
            this.tsbShowTextInBrowser.Click += new System.EventHandler(this.tsbShowTextInBrowser_Click);
            // 
            // tssBlank2
            // 
            this.tssBlank2.Name = "tssBlank2";
            // 
            // tsbExplorer
            // 
            this.tsbExplorer.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbExplorer.Name = "tsbExplorer";
            this.tsbExplorer.Click += new System.EventHandler(this.tsmViewWindowsExplorer_Click);
            // 
            // tsbFavorite
            // 
            this.tsbFavorite.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbFavorite.Name = "tsbFavorite";
            this.tsbFavorite.Click += new System.EventHandler(this.tsmViewWindowsFavorite_Click);
            // 
            // tsbSQLServer
            // 
            this.tsbSQLServer.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbSQLServer.Name = "tsbSQLServer";
            this.tsbSQLServer.Click += new System.EventHandler(this.tsmViewWindowsSQLServer_Click);
            // 
            // tsbCommandPrompt
            // 
            this.tsbCommandPrompt.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbCommandPrompt.Name = "tsbCommandPrompt";
            this.tsbCommandPrompt.Click += new System.EventHandler(this.tsmViewWindowsCommand_Click);
            // 
            // tssBlank3
            // 
            this.tssBlank3.Name = "tssBlank3";
            // 
            // tscbCommand
            // 
            this.tscbCommand.Name = "tscbCommand";
            this.tscbCommand.Size = new System.Drawing.Size(200, 25);
            this.tscbCommand.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tscbCommand_KeyDown);
            // 
            // tsbGo
            // 
            this.tsbGo.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbGo.Name = "tsbGo";
            this.tsbGo.Click += new System.EventHandler(this.tsbGo_Click);
            // 
            // tsdbCommandType
            // 
            this.tsdbCommandType.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsdbCommandType.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmQuickFind,
            this.tsmRunCommand,
            this.tsmSearchOnline,
            this.tsmShowDictionary,
            this.tsmOpenURL});
            this.tsdbCommandType.Name = "tsdbCommandType";
            // 
            // tsmQuickFind
            // 
            this.tsmQuickFind.Name = "tsmQuickFind";
            this.tsmQuickFind.Click += new System.EventHandler(this.tsmQuickFind_Click);
            // 
            // tsmRunCommand
            // 
            this.tsmRunCommand.Name = "tsmRunCommand";
            this.tsmRunCommand.Click += new System.EventHandler(this.tsmQuickFind_Click);
            // 
            // tsmSearchOnline
            // 
            this.tsmSearchOnline.Name = "tsmSearchOnline";
            this.tsmSearchOnline.Click += new System.EventHandler(this.tsmQuickFind_Click);
            // 
            // tsmShowDictionary
            // 
            this.tsmShowDictionary.Name = "tsmShowDictionary";
            this.tsmShowDictionary.Click += new System.EventHandler(this.tsmQuickFind_Click);
            // 
            // tsmOpenURL
            // 
            this.tsmOpenURL.Name = "tsmOpenURL";
            this.tsmOpenURL.Click += new System.EventHandler(this.tsmQuickFind_Click);
            // 
            // ssStatus
            // 
            this.ssStatus.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsslTip,
            this.tsslModified,
            this.tsslPosition,
            this.tsslDate,
            this.tspbProcess,
            this.tsddbEncoding});
            this.ssStatus.Name = "ssStatus";
            // 
            // tsslTip
            // 
            this.tsslTip.Name = "tsslTip";
            this.tsslTip.Spring = true;
            this.tsslTip.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // tsslModified
            // 
            this.tsslModified.Name = "tsslModified";
            // 
            // tsslPosition
            // 
            this.tsslPosition.Name = "tsslPosition";
            // 
            // tsslDate
            // 
            this.tsslDate.Name = "tsslDate";
            // 
            // tspbProcess
            // 
            this.tspbProcess.Name = "tspbProcess";
            this.tspbProcess.Size = new System.Drawing.Size(100, 16);
            // 
            // tsddbEncoding
            // 
            this.tsddbEncoding.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmDefault,
            this.tsmASCII,
            this.tsmUnicode,
            this.tsmBigEndianUnicode,
            this.tsmUTF7,
            this.tsmUTF8,
            this.tsmUTF16BE,
            this.tsmUTF32});
            this.tsddbEncoding.Name = "tsddbEncoding";
            // 
            // tsmDefault
            // 
            this.tsmDefault.Name = "tsmDefault";
            this.tsmDefault.Click += new System.EventHandler(this.tsmDefault_Click);
            // 
            // tsmASCII
            // 
            this.tsmASCII.Name = "tsmASCII";
            this.tsmASCII.Click += new System.EventHandler(this.tsmDefault_Click);
            // 
            // tsmUnicode
            // 
            this.tsmUnicode.Name = "tsmUnicode";
            this.tsmUnicode.Click += new System.EventHandler(this.tsmDefault_Click);
            // 
            // tsmBigEndianUnicode
            // 
            this.tsmBigEndianUnicode.Name = "tsmBigEndianUnicode";
            this.tsmBigEndianUnicode.Click += new System.EventHandler(this.tsmDefault_Click);
            // 
            // tsmUTF7
            // 
            this.tsmUTF7.Name = "tsmUTF7";
            this.tsmUTF7.Click += new System.EventHandler(this.tsmDefault_Click);
            // 
            // tsmUTF8
            // 
            this.tsmUTF8.Name = "tsmUTF8";
            this.tsmUTF8.Click += new System.EventHandler(this.tsmDefault_Click);
            // 
            // tsmUTF16BE
            // 
            this.tsmUTF16BE.Name = "tsmUTF16BE";
            this.tsmUTF16BE.Click += new System.EventHandler(this.tsmDefault_Click);
            // 
            // tsmUTF32
            // 
            this.tsmUTF32.Name = "tsmUTF32";
            this.tsmUTF32.Click += new System.EventHandler(this.tsmDefault_Click);
            // 
            // cmsTabMenu
            // 
            this.cmsTabMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmNew,
            this.tsmOpen,
            this.tsmSave,
            this.tsmSaveAs,
            this.tsmSaveAll,
            this.tsmBlank0,
            this.tsmClose,
            this.tsmCloseAll,
            this.tsmCloseAllButThis,
            this.tsmBlank1,
            this.tsmLocate,
            this.tsmDefaultOpen,
            this.tsmBlank2,
            this.tsmCopyFilename,
            this.tsmBlank3,
            this.tsmRename,
            this.tsmMoveTo,
            this.tsmCopyTo,
            this.tsmDeleteFile,
            this.tsmToggleReadOnly});
            this.cmsTabMenu.Name = "cmsTabMenu";
            this.cmsTabMenu.Opening += new System.ComponentModel.CancelEventHandler(this.cmsTabMenu_Opening);
            // 
            // tsmNew
            // 
            this.tsmNew.Name = "tsmNew";
            this.tsmNew.Click += new System.EventHandler(this.tsmFileNew_Click);
            // 
            // tsmOpen
            // 
            this.tsmOpen.Name = "tsmOpen";
            this.tsmOpen.Click += new System.EventHandler(this.tsmFileOpenFile_Click);
            // 
            // tsmSave
            // 
            this.tsmSave.Name = "tsmSave";
            this.tsmSave.Click += new System.EventHandler(this.tsmFileSave_Click);
            // 
            // tsmSaveAs
            // 
            this.tsmSaveAs.Name = "tsmSaveAs";
            this.tsmSaveAs.Click += new System.EventHandler(this.tsmFileSaveAs_Click);
            // 
            // tsmSaveAll
            // 
            this.tsmSaveAll.Name = "tsmSaveAll";
            this.tsmSaveAll.Click += new System.EventHandler(this.tsmFileSaveAll_Click);
            // 
            // tsmBlank0
            // 
            this.tsmBlank0.Name = "tsmBlank0";
            // 
            // tsmClose
            // 
            this.tsmClose.Name = "tsmClose";
            this.tsmClose.Click += new System.EventHandler(this.tsmFileClose_Click);
            // 
            // tsmCloseAll
            // 
            this.tsmCloseAll.Name = "tsmCloseAll";
            this.tsmCloseAll.Click += new System.EventHandler(this.tsmFileCloseAll_Click);
            // 
            // tsmCloseAllButThis
            // 
            this.tsmCloseAllButThis.Name = "tsmCloseAllButThis";
            this.tsmCloseAllButThis.Click += new System.EventHandler(this.tsmFileCloseAllButThis_Click);
            // 
            // tsmBlank1
            // 
            this.tsmBlank1.Name = "tsmBlank1";
            // 
            // tsmLocate
            // 
            this.tsmLocate.Name = "tsmLocate";
            this.tsmLocate.Click += new System.EventHandler(this.tsmFileActionLocate_Click);
            // 
            // tsmDefaultOpen
            // 
            this.tsmDefaultOpen.Name = "tsmDefaultOpen";
            this.tsmDefaultOpen.Click += new System.EventHandler(this.tsmDefaultOpen_Click);
            // 
            // tsmBlank2
            // 
            this.tsmBlank2.Name = "tsmBlank2";
            // 
            // tsmCopyFilename
            // 
            this.tsmCopyFilename.Name = "tsmCopyFilename";
            this.tsmCopyFilename.Click += new System.EventHandler(this.tsmCopyFilename_Click);
            // 
            // tsmBlank3
            // 
            this.tsmBlank3.Name = "tsmBlank3";
            // 
            // tsmRename
            // 
            this.tsmRename.Name = "tsmRename";
            this.tsmRename.Click += new System.EventHandler(this.tsmFileActionRename_Click);
            // 
            // tsmMoveTo
            // 
            this.tsmMoveTo.Name = "tsmMoveTo";
            this.tsmMoveTo.Click += new System.EventHandler(this.tsmFileActionMoveTo_Click);
            // 
            // tsmCopyTo
            // 
            this.tsmCopyTo.Name = "tsmCopyTo";
            this.tsmCopyTo.Click += new System.EventHandler(this.tsmFileActionCopyTo_Click);
            // 
            // tsmDeleteFile
            // 
            this.tsmDeleteFile.Name = "tsmDeleteFile";
            this.tsmDeleteFile.Click += new System.EventHandler(this.tsmFileActionDelete_Click);
            // 
            // tsmToggleReadOnly
            // 
            this.tsmToggleReadOnly.Name = "tsmToggleReadOnly";
            this.tsmToggleReadOnly.Click += new System.EventHandler(this.tsmFileActionToggleReadOnly_Click);
            // 
            // dkpClient
            // 
            this.dkpClient.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dkpClient.DocumentStyle = WeifenLuo.WinFormsUI.Docking.DocumentStyle.DockingWindow;
            this.dkpClient.Name = "dkpClient";
            this.dkpClient.Theme = new WeifenLuo.WinFormsUI.Docking.VS2015LightTheme();
            this.dkpClient.ActiveContentChanged += new System.EventHandler(this.dkpClient_ActiveContentChanged);
            this.dkpClient.ContentAdded += new System.EventHandler<WeifenLuo.WinFormsUI.Docking.DockContentEventArgs>(this.dkpClient_ContentAdded);
            this.dkpClient.ContentRemoved += new System.EventHandler<WeifenLuo.WinFormsUI.Docking.DockContentEventArgs>(this.dkpClient_ContentRemoved);
            // 
            // frmMain
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(900, 640);
            this.Controls.Add(this.dkpClient);
            this.Controls.Add(this.tsTools);
            this.Controls.Add(this.msMainMenu);
            this.Controls.Add(this.ssStatus);
            this.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.MainMenuStrip = this.msMainMenu;
            this.Name = "frmMain";
            this.Text = "ImEditor";
            this.Activated += new System.EventHandler(this.frmMain_Activated);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmMain_FormClosing);
            this.Load += new System.EventHandler(this.frmMain_Load);
            this.msMainMenu.ResumeLayout(false);
            this.msMainMenu.PerformLayout();
            this.tsTools.ResumeLayout(false);
            this.tsTools.PerformLayout();
            this.ssStatus.ResumeLayout(false);
            this.ssStatus.PerformLayout();
            this.cmsTabMenu.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
