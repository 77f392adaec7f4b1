using System.Windows.Forms;
using System.Collections.Generic;

using WeifenLuo.WinFormsUI.Docking;

using Fireball.CodeEditor;

using ImEditor.Command;
using ImEditor.CommandPrompt;
using ImEditor.FavoriteView;
using ImEditor.Forms.Document;
using ImEditor.Resource;
using ImEditor.ProjectView;
using ImEditor.SQLServer;
using ImEditor.Setting;

namespace ImEditor.Forms
{
    public partial class frmMain : Form
    {
        /// <summary>
        /// Container for non-visual components. It is disposed in Dispose(bool) only when it is
        /// non-null.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private ToolStripMenuItem tsmFileExit;
        private ToolStripSeparator tsFileBlank4;
        private ToolStripMenuItem tsmFilePrintSetting;
        private ToolStripMenuItem tsmFilePrint;
        private ToolStripMenuItem tsmFilePrintPreview;
        private ToolStripSeparator tsFileBlank3;
        private ToolStripMenuItem tsmFileAction;
        private ToolStripSeparator tsFileBlank2;
        private ToolStripMenuItem tsmFileCloseAll;
        private ToolStripMenuItem tsmFileClose;
        private ToolStripSeparator tsFileBlank1;
        private ToolStripMenuItem tsmFileSaveAll;
        private ToolStripMenuItem tsmFileSaveAs;
        private ToolStripMenuItem tsmFileSave;
        /// <summary>
        /// The tsFileBlank and tsmXxxBlank fields are separators only. They carry no behaviour, and
        /// their numbers follow their order within each menu.
        /// </summary>
        private ToolStripSeparator tsFileBlank0;
        private StatusStrip ssStatus;
        private ToolStrip tsTools;
        private ToolStripButton tsbNew;
        private ToolStripButton tsbSave;
        private ToolStripButton tsbSaveAll;
        private ToolStripButton tsbClose;
        private ToolStripButton tsbCloseAll;
        private ToolStripSeparator tssBlank0;
        private ToolStripButton tsbPrint;
        private ToolStripButton tsbPreview;
        private ToolStripSeparator tssBlank1;
        private ToolStripStatusLabel tsslTip;
        private ToolStripStatusLabel tsslModified;
        private ToolStripMenuItem tsmFile;
        private ToolStripMenuItem tsmFileNew;
        private ToolStripMenuItem tsmFileOpen;
        private ToolStripMenuItem tsmFileOpenFile;
        private ToolStripMenuItem tsmFileOpenProject;
        private ToolStripMenuItem tsmEdit;
        private ToolStripMenuItem tsmSearch;
        private ToolStripMenuItem tsmView;
        private ToolStripMenuItem tsmAdvanced;
        private ToolStripMenuItem tsmWindow;
        private ToolStripMenuItem tsmHelp;
        private MenuStrip msMainMenu;
        private ToolStripMenuItem tsmEditUndo;
        private ToolStripMenuItem tsmEditRedo;
        private ToolStripSeparator tsmEditBlank0;
        private ToolStripMenuItem tsmEditCut;
        private ToolStripMenuItem tsmEditCopy;
        private ToolStripMenuItem tsmEditPaste;
        private ToolStripSeparator tsmEditBlank1;
        private ToolStripSeparator tsmEditBlank2;
        private ToolStripMenuItem tsmSearchFind;
        private ToolStripMenuItem tsmSearchFindNext;
        private ToolStripMenuItem tsmSearchFindPrevious;
        private ToolStripSeparator tsmSearchBlank0;
        private ToolStripMenuItem tsmSearchReplace;
        private ToolStripSeparator tsmSearchBlank1;
        private ToolStripMenuItem tsmSearchFindInFiles;
        private ToolStripMenuItem tsmSearchReplaceInFiles;
        private ToolStripMenuItem tsmHelpHelp;
        private ToolStripSeparator tsmHelpBlank0;
        private ToolStripMenuItem tsmHelpVisitHomepage;
        private ToolStripMenuItem tsmHelpContactAuthor;
        private ToolStripMenuItem tsmHelpCheckUpdate;
        private ToolStripSeparator tsmHelpBlank1;
        private ToolStripMenuItem tsmHelpAbout;
        private ToolStripSeparator tsmWindowBlank1;
        private ToolStripMenuItem tsmWindowSaveAll;
        private ToolStripMenuItem tsmWindowCloseAll;
        private ToolStripMenuItem tsmViewToolbar;
        private ToolStripMenuItem tsmViewWindow;
        private ToolStripSeparator tsmViewBlank0;
        private ToolStripSeparator tsmViewBlank1;
        private ToolStripMenuItem tsmViewAlwaysOnTop;
        private ToolStripMenuItem tsmViewWindowsExplorer;
        private ToolStripMenuItem tsmViewWindowsProject;
        private ToolStripMenuItem tsmViewWindowsSQLServer;
        private ToolStripMenuItem tsmViewWindowsOutput;
        private ToolStripSeparator tssBlank2;
        /// <summary>
        /// Text entry for the command bar. tsbGo and tsdbCommandType sit beside it on the same tool
        /// strip.
        /// </summary>
        private ToolStripComboBox tscbCommand;
        private ToolStripButton tsbGo;
        private ToolStripMenuItem tsmViewIncreaseFontSize;
        private ToolStripMenuItem tsmViewDecreaseFontSize;
        private ToolStripMenuItem tsmEditCustomCopy;
        private ToolStripMenuItem tsmEditCustomCopyDateTime;
        private ToolStripMenuItem tsmEditCustomCopyFilename;
        private ToolStripMenuItem tsmEditCustomCopyFile;
        private ToolStripMenuItem tsmAdvancedSetting;
        private ToolStripMenuItem tsmViewFont;
        private ToolStripMenuItem tsmViewWindowsCommand;
        private ToolStripSeparator tssBlank3;
        private ToolStripButton tsbShowInBrowser;
        private ToolStripButton tsbShowTextInBrowser;
        private ToolStripSeparator tsmEditCustomCopyBlank0;
        private ToolStripMenuItem tsmViewWindowsFavorite;
        private ToolStripMenuItem tsmFileActionLocate;
        private ToolStripMenuItem tsmFileActionRename;
        private ToolStripMenuItem tsmFileActionInsertAsText;
        private ToolStripMenuItem tsmFileActionDelete;
        private ToolStripMenuItem tsmFileActionCopyTo;
        private ToolStripMenuItem tsmFileActionMoveTo;
        private ToolStripSeparator tsmFileActionBlank0;
        private ToolStripMenuItem tsmFileActionSendMail;
        private ToolStripMenuItem tsmFileActionSendMailAsAttachment;
        private ToolStripSeparator tsmFileActionBlank1;
        private ToolStripStatusLabel tsslPosition;
        private ToolStripStatusLabel tsslDate;
        /// <summary>
        /// Dock host for the tabbed documents and the dockable panels. Panels and documents are
        /// shown inside this control rather than as separate top-level windows.
        /// </summary>
        private DockPanel dkpClient;
        private ToolStripMenuItem tsmAdvancedToolsSetting;
        private ToolStripMenuItem tsmEditDelete;
        private ToolStripMenuItem tsmEditClearAll;
        private ToolStripMenuItem tsmEditSelectAll;
        private ToolStripSeparator tsmEditBlank3;
        private ToolStripMenuItem tsmEditCustomCopyFilePath;
        private ToolStripMenuItem tsmFileCompareFiles;
        private ToolStripMenuItem tsmFileCloseAllButThis;
        private ToolStripButton tsbDefaultOpen;
        private ToolStripDropDownButton tsdbCommandType;
        private ToolStripMenuItem tsmQuickFind;
        private ToolStripMenuItem tsmRunCommand;
        private ToolStripMenuItem tsmSearchOnline;
        private ToolStripMenuItem tsmShowDictionary;
        /// <summary>
        /// Submenu of closed files. tsmFileClosedFilesOpenAll and its separator are fixed entries
        /// within it.
        /// </summary>
        private ToolStripMenuItem tsmFileClosedFiles;
        private ToolStripSeparator tsmFileClosedFilesBlank0;
        private ToolStripMenuItem tsmFileClosedFilesOpenAll;
        /// <summary>
        /// Drop-down holding one menu item per encoding choice, from tsmDefault through tsmUTF32.
        /// </summary>
        private ToolStripDropDownButton tsddbEncoding;
        private ToolStripMenuItem tsmDefault;
        private ToolStripMenuItem tsmASCII;
        private ToolStripMenuItem tsmUnicode;
        private ToolStripMenuItem tsmBigEndianUnicode;
        private ToolStripMenuItem tsmUTF7;
        private ToolStripMenuItem tsmUTF8;
        private ToolStripMenuItem tsmUTF16BE;
        private ToolStripMenuItem tsmUTF32;
        private ToolStripMenuItem tsmWindowAutoHideAll;
        /// <summary>
        /// Context menu for document tabs. Its items repeat the File menu actions (new, open, save,
        /// close, locate, rename, move, copy, delete, read-only toggle).
        /// </summary>
        private ContextMenuStrip cmsTabMenu;
        private ToolStripMenuItem tsmNew;
        private ToolStripMenuItem tsmOpen;
        private ToolStripMenuItem tsmSave;
        private ToolStripMenuItem tsmSaveAs;
        private ToolStripMenuItem tsmSaveAll;
        private ToolStripSeparator tsmBlank0;
        private ToolStripMenuItem tsmClose;
        private ToolStripMenuItem tsmCloseAll;
        private ToolStripMenuItem tsmCloseAllButThis;
        private ToolStripSeparator tsmBlank1;
        private ToolStripMenuItem tsmLocate;
        private ToolStripMenuItem tsmDefaultOpen;
        private ToolStripSeparator tsmBlank2;
        private ToolStripMenuItem tsmCopyFilename;
        private ToolStripSeparator tsmBlank3;
        private ToolStripMenuItem tsmRename;
        private ToolStripMenuItem tsmMoveTo;
        private ToolStripMenuItem tsmCopyTo;
        private ToolStripMenuItem tsmDeleteFile;
        private ToolStripMenuItem tsmFileCaptureScreen;
        private ToolStripButton tsbCapture;
        private ToolStripMenuItem tsmWindowNew;
        private ToolStripMenuItem tsmWindowPrevious;
        private ToolStripMenuItem tsmWindowNext;
        private ToolStripSeparator tsmWindowBlank0;
        private ToolStripMenuItem tsmFileActionToggleReadOnly;
        private ToolStripMenuItem tsmToggleReadOnly;
        private ToolStripMenuItem tsmViewStatusBar;
        private ToolStripButton tsbCompareFiles;
        private ToolStripButton tsbExplorer;
        private ToolStripButton tsbFavorite;
        private ToolStripButton tsbSQLServer;
        private ToolStripButton tsbCommandPrompt;
        private ToolStripMenuItem tsmFavorite;
        private ToolStripMenuItem tsmHelpLanguages;
        private ToolStripMenuItem tsmHelpLanguagesEnglish;
        private ToolStripMenuItem tsmHelpLanguagesChinese;
        private ToolStripMenuItem tsmOpenURL;
        /// <summary>
        /// Progress bar hosted in the status strip next to the tip, modified, position and date
        /// labels.
        /// </summary>
        private ToolStripProgressBar tspbProcess;
        private ToolStripButton tsbOpenFile;
        private ToolStripButton tsbOpenProject;
        private ToolStripMenuItem tsmFileNewEditor;
        private ToolStripMenuItem tsmFileNewRTFEditor;
        private ToolStripMenuItem tsmFileNewBrowser;

        private List<string> Parameters;

        private AppConfig Config;
        private WindowFactory Factory;        

        /// <summary>
        /// Releases the form's resources. disposing is true when called through Dispose() and false
        /// when called from the finalizer. Managed objects may only be touched in the first case,
        /// because on the finalizer path they may already have been finalized.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // components stays null when no designer-added component needed a container, so the
            // null check is required before disposing it.
            if (disposing && (components != null))
            {
                // Disposing the container disposes every component registered in it. They are not
                // disposed one by one anywhere here.
                components.Dispose();
            }

            // The base call must come last and must always run, even when components is null. It
            // releases the window handle and child controls, so putting it before the container's
            // disposal would tear down the form while its components are still live.
            base.Dispose(disposing);
        }
    }
}
