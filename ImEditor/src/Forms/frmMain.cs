using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;

using WeifenLuo.WinFormsUI.Docking;

using Fireball.CodeEditor;

using ImEditor.Command;
using ImEditor.Common;
using ImEditor.CommandPrompt;
using ImEditor.FavoriteView;
using ImEditor.FindReplace;
using ImEditor.Forms.AddOn;
using ImEditor.Forms.Document;
using ImEditor.Forms.Other;
using ImEditor.Resource;
using ImEditor.ProjectView;
using ImEditor.SQLServer;
using ImEditor.Setting;
using ImEditor.Update;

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
        /// <summary>
        /// Status strip holding the tip, modified, position and date labels, the encoding drop-down
        /// and the progress bar; tsmViewStatusBar toggles its visibility.
        /// </summary>
        private StatusStrip ssStatus;
        /// <summary>
        /// Main tool strip; tsmViewToolbar toggles its visibility and mirrors it in its check mark.
        /// </summary>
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
        /// <summary>
        /// Shows the tooltip or text of the item under the mouse, through the handlers attached by
        /// ShowTips.
        /// </summary>
        private ToolStripStatusLabel tsslTip;
        /// <summary>
        /// Empty unless the active text box reports Modified, and then set by UpdateStatus.
        /// </summary>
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
        /// <summary>
        /// One-based row and column of the active code editor's caret, written by UpdateStatus;
        /// empty for other documents.
        /// </summary>
        private ToolStripStatusLabel tsslPosition;
        /// <summary>
        /// Holds the date taken once in LoadResource; nothing here refreshes it later.
        /// </summary>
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
        /// <summary>
        /// Drop-down choosing the command type; tsmQuickFind_Click copies the chosen item's image
        /// and text onto it.
        /// </summary>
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
        /// <summary>
        /// Its drop-down is rebuilt from the stored favorites each time it opens, in
        /// tsmFavorite_DropDownOpening.
        /// </summary>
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

        /// <summary>
        /// Command-line arguments. A null array becomes an empty list, and frmMain_Load opens each
        /// entry as a document.
        /// </summary>
        private List<string> Parameters;

        /// <summary>
        /// Read for the search and dictionary address templates in RunCommand, and written with the
        /// chosen UI language.
        /// </summary>
        private AppConfig Config;
        /// <summary>
        /// Creates, opens, saves, prints and closes documents on behalf of this form, which it
        /// receives at construction.
        /// </summary>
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

        #region Class - Construction
        /// <summary>
        /// Builds the form, its state and the hover tips; resource texts and images are applied
        /// later, in frmMain_Load.
        /// </summary>
        public frmMain(string[] args)
        {
            // Must run first because the loop below walks the strips' items, which are created
            // here.
            this.InitializeComponent();
            // A null args array is treated as no arguments, so frmMain_Load's loop never meets
            // null.
            this.Parameters = new List<string>(args ?? new string[0]);
            this.Config = new AppConfig();
            this.Factory = new WindowFactory(this);
            this.ClosedFiles = new List<string>();
            // Starts as QuickFind. frmMain_Load then calls tsmQuickFind_Click so that the check
            // marks and drop-down image match this value.
            this.CommandType = CommandType.QuickFind;

            // The status bar's tip shows the tooltip (else the text) of the item under the mouse.
            foreach (ToolStrip Strip in new ToolStrip[] { this.msMainMenu, this.tsTools, this.ssStatus, this.cmsTabMenu })
            {
                // Recurses into drop-down items, so submenu entries present now also set the tip;
                // items added later, such as Closed Files entries and favorites, get no tip
                // handler.
                this.ShowTips(Strip.Items);
            }
        }
        #endregion

        #region Class - Public Property
        /// <summary>
        /// The dock panel that shows every document and panel.
        /// </summary>
        public DockPanel MainPanel
        {
            get { return this.dkpClient; }
        }

        /// <summary>
        /// The open documents. The dock panel holds them instead of an MDI client.
        /// </summary>
        public new Form[] MdiChildren
        {
            // Hides Form.MdiChildren because the documents are dock contents, not MDI children.
            // OfType skips any document that is not a Form, and the array keeps the dock panel's
            // document order, which ActivateDocument and SQLServer_ScriptExported rely on.
            get { return this.dkpClient.Documents.OfType<Form>().ToArray(); }
        }
        #endregion

        #region Class - Private Field
        /// <summary>
        /// Paths of closed documents, newest first, with no two differing only in case;
        /// AddClosedFile mirrors it into the Closed Files submenu.
        /// </summary>
        private List<string> ClosedFiles;
        /// <summary>
        /// Set in tsmQuickFind_Click by casting the item's index in its Types array, so the enum's
        /// values must follow that array's order.
        /// </summary>
        private CommandType CommandType;
        /// <summary>
        /// Cached panel and dialog instances. A returned instance that differs from the cached one
        /// is new, and only then are this form's handlers attached, so no handler is attached twice
        /// to one instance.
        /// </summary>
        private Output OutputPanel;
        private Explorer ExplorerPanel;
        private Project ProjectPanel;
        private Forms.AddOn.SQLServer SQLServerPanel;
        private FindInFiles FindInFilesDialog;
        private ReplaceInFiles ReplaceInFilesDialog;
        private FindInTree FindInTreeDialog;
        private Favorite FavoritePanel;
        #endregion

        #region Class - Public Method
        /// <summary>
        /// Opens an address, or a page made from the text, in a browser document.
        /// </summary>
        public bool OpenURL(string URLInfo, string TextInfo, bool CheckReopened)
        {
            // Returns the Factory's result; CheckReopened is passed through unchanged.
            return this.Factory.NewBrowser(URLInfo, TextInfo, CheckReopened);
        }
        #endregion

        #region Class - Private Property
        /// <summary>
        /// The document shown in the document pane. Under Mono the panel's ActiveDocument follows
        /// one focus change behind, so the pane is asked.
        /// </summary>
        private Window ActiveWindow
        {
            // Null when no document pane exists or when the pane's active content is not a Window.
            get { return this.dkpClient.ActiveDocumentPane == null ? null : this.dkpClient.ActiveDocumentPane.ActiveContent as Window; }
        }

        private Editor ActiveEditor
        {
            // Null for documents that are not code editors, such as rich text editors and
            // browsers.
            get { return this.ActiveWindow as Editor; }
        }

        /// <summary>
        /// The text box of the active document: an editor's control or a rich text editor's box.
        /// </summary>
        private TextBoxBase ActiveTextBox
        {
            get
            {
                // The code editor is tested first; its CodeEditor control serves as the
                // TextBoxBase for the Edit menu actions.
                if (this.ActiveEditor != null)
                {
                    return this.ActiveEditor.CodeEditor;
                }
                RTFEditor Rich = this.ActiveWindow as RTFEditor;
                // Browsers and other documents without a text box yield null, which disables the
                // text-based Edit items.
                return Rich == null ? null : Rich.TextEditor;
            }
        }

        /// <summary>
        /// The active document's file, or an empty string when it has none on disk.
        /// </summary>
        private string ActiveFilename
        {
            get
            {
                // With no active document, File.Exists receives an empty string and returns false.
                string Filename = this.ActiveWindow == null ? string.Empty : this.ActiveWindow.Filename;
                // An unsaved document has a name that does not exist on disk and so counts as
                // having no file. Callers test Length > 0 rather than null.
                return File.Exists(Filename) ? Filename : string.Empty;
            }
        }
        #endregion

        #region Class - Private Method
        private void LoadResource()
        {
            // Called from frmMain_Load, before the first UpdateState.
            this.Icon = ResourceHelper.LoadIcon("App");
            this.Text = Application.ProductName;
            foreach (ToolStrip Strip in new ToolStrip[] { this.msMainMenu, this.tsTools, this.ssStatus, this.cmsTabMenu })
            {
                // Applies the resource text, and for buttons the image, to every item of the four
                // strips, including nested submenus.
                this.LoadItemResource(Strip.Items);
            }
            // Status labels are skipped by LoadItemResource, so the tip label's initial text is
            // cleared here.
            this.tsslTip.Text = string.Empty;
            this.tsslDate.Text = DateTime.Today.ToShortDateString();
            // English is checked only when the culture name is exactly "en-US"; any other culture
            // checks Chinese.
            this.tsmHelpLanguagesEnglish.Checked = ResourceHelper.Language.Name == "en-US";
            this.tsmHelpLanguagesChinese.Checked = !this.tsmHelpLanguagesEnglish.Checked;
        }

        /// <summary>
        /// Each item's text is the string named F and its name without the type prefix; a tool
        /// button also shows the image of that name, with its text as tooltip.
        /// </summary>
        private void LoadItemResource(ToolStripItemCollection Items)
        {
            foreach (ToolStripItem Item in Items)
            {
                // These kinds keep their own text, so no resource is read for them.
                if (Item is ToolStripSeparator || Item is ToolStripStatusLabel || Item is ToolStripComboBox || Item is ToolStripProgressBar)
                {
                    continue;
                }
                // Drops the type prefix: five characters for "tsddb", four for "tsdb", otherwise
                // three. For example, tsmFileSave gives FileSave and reads string "FFileSave";
                // tsbSave gives Save; tsddbEncoding gives Encoding; tsdbCommandType gives
                // CommandType.
                string Key = Item.Name.Substring(Item.Name.StartsWith("tsddb") ? 5 : Item.Name.StartsWith("tsdb") ? 4 : 3);
                Item.Text = ResourceHelper.GetString("F" + Key);
                // Only buttons and drop-down buttons receive an image, loaded under the same key,
                // with their text repeated as the tooltip; menu items keep any image they already
                // have.
                if (Item is ToolStripButton || Item is ToolStripDropDownButton)
                {
                    Item.Image = ResourceHelper.LoadBitmap(Key);
                    Item.ToolTipText = Item.Text;
                }
                if (Item is ToolStripDropDownItem)
                {
                    // Recursion gives submenus, the encoding list and the command type list their
                    // texts as well.
                    this.LoadItemResource(((ToolStripDropDownItem)Item).DropDownItems);
                }
            }
        }

        private void ShowTips(ToolStripItemCollection Items)
        {
            foreach (ToolStripItem Item in Items)
            {
                // Each handler captures its own item, so the tip shows the item actually hovered.
                ToolStripItem Current = Item;
                // The tooltip is preferred, and the text is used when the tooltip is empty.
                // Buttons have their tooltip set from their text by LoadItemResource.
                Current.MouseEnter += (sender, e) => this.tsslTip.Text = string.IsNullOrEmpty(Current.ToolTipText) ? Current.Text : Current.ToolTipText;
                if (Current is ToolStripDropDownItem)
                {
                    this.ShowTips(((ToolStripDropDownItem)Current).DropDownItems);
                }
            }
        }

        /// <summary>
        /// Enables each item only where its target exists.
        /// </summary>
        private void UpdateCommandState()
        {
            // All flags are computed once, so every item in one refresh sees the same active
            // document.
            bool HasWindow = this.ActiveWindow != null;
            bool HasFile = this.ActiveFilename.Length > 0;
            TextBoxBase TextBox = this.ActiveTextBox;
            Editor CurrentEditor = this.ActiveEditor;

            // Items that act on any open document, whether or not it has a file on disk.
            foreach (ToolStripItem Item in new ToolStripItem[] { this.tsmFileSave, this.tsbSave, this.tsmSave, this.tsmFileSaveAs, this.tsmSaveAs,
                this.tsmFileClose, this.tsbClose, this.tsmClose, this.tsmFileCloseAllButThis, this.tsmCloseAllButThis,
                this.tsmFilePrint, this.tsbPrint, this.tsmFilePrintPreview, this.tsbPreview, this.tsmFilePrintSetting,
                this.tsmViewFont, this.tsmViewIncreaseFontSize, this.tsmViewDecreaseFontSize })
            {
                Item.Enabled = HasWindow;
            }
            // Items that need the document's file to exist on disk; an unsaved document disables
            // all of them.
            foreach (ToolStripItem Item in new ToolStripItem[] { this.tsmFileActionLocate, this.tsmLocate, this.tsmDefaultOpen, this.tsbDefaultOpen,
                this.tsmCopyFilename, this.tsmFileActionRename, this.tsmRename, this.tsmFileActionDelete, this.tsmDeleteFile,
                this.tsmFileActionCopyTo, this.tsmCopyTo, this.tsmFileActionMoveTo, this.tsmMoveTo, this.tsmFileActionToggleReadOnly,
                this.tsmToggleReadOnly, this.tsmFileActionSendMailAsAttachment, this.tsbShowInBrowser, this.tsmEditCustomCopyFilename,
                this.tsmEditCustomCopyFilePath, this.tsmEditCustomCopyFile })
            {
                Item.Enabled = HasFile;
            }
            // Inserting a file needs a code editor that is not read-only.
            this.tsmFileActionInsertAsText.Enabled = CurrentEditor != null && !CurrentEditor.CodeEditor.ReadOnly;
            this.tsmFileActionSendMail.Enabled = TextBox != null;
            this.tsbShowTextInBrowser.Enabled = TextBox != null;
            // A code editor answers from its own undo state; any other document falls back to the
            // text box's CanUndo, and no text box means disabled.
            this.tsmEditUndo.Enabled = CurrentEditor != null ? CurrentEditor.CodeEditor.CanUndo : TextBox != null && TextBox.CanUndo;
            // Redo exists only on the code editor and on RichTextBox, because TextBoxBase has no
            // redo.
            this.tsmEditRedo.Enabled = CurrentEditor != null ? CurrentEditor.CodeEditor.CanRedo : TextBox is RichTextBox && ((RichTextBox)TextBox).CanRedo;
            // Cut needs a selection and a writable box; Copy needs only a selection; Paste needs
            // only a writable box.
            this.tsmEditCut.Enabled = TextBox != null && TextBox.SelectionLength > 0 && !TextBox.ReadOnly;
            this.tsmEditCopy.Enabled = TextBox != null && TextBox.SelectionLength > 0;
            this.tsmEditPaste.Enabled = TextBox != null && !TextBox.ReadOnly;
            // The code editor reports Delete, Clear All and Select All itself; other text boxes
            // use their selection or mere presence.
            this.tsmEditDelete.Enabled = CurrentEditor != null ? CurrentEditor.CodeEditor.CanDelete : TextBox != null && TextBox.SelectionLength > 0;
            this.tsmEditClearAll.Enabled = CurrentEditor != null ? CurrentEditor.CodeEditor.CanClear : TextBox != null;
            this.tsmEditSelectAll.Enabled = CurrentEditor != null ? CurrentEditor.CodeEditor.CanSelectAll : TextBox != null;
            // Find, replace and the encoding drop-down work only with a code editor.
            foreach (ToolStripItem Item in new ToolStripItem[] { this.tsmSearchFind, this.tsmSearchFindNext, this.tsmSearchFindPrevious, this.tsmSearchReplace, this.tsddbEncoding })
            {
                Item.Enabled = CurrentEditor != null;
            }
            // HasFile is tested first, so GetAttributes never receives the empty string given for
            // a document without a file.
            bool ReadOnly = HasFile && (File.GetAttributes(this.ActiveFilename) & FileAttributes.ReadOnly) != 0;
            // The File menu and tab menu check marks both follow the file's current read-only
            // attribute.
            this.tsmFileActionToggleReadOnly.Checked = ReadOnly;
            this.tsmToggleReadOnly.Checked = ReadOnly;
        }

        /// <summary>
        /// Refreshes enablement first and then the status bar; callers use it whenever the active
        /// document may have changed.
        /// </summary>
        private void UpdateState()
        {
            this.UpdateCommandState();
            this.UpdateStatus();
        }

        /// <summary>
        /// Shows the active document's modified state, caret place and encoding.
        /// </summary>
        private void UpdateStatus()
        {
            TextBoxBase TextBox = this.ActiveTextBox;
            // Rich text and code editors both report Modified through TextBoxBase; no text box
            // means an empty label.
            this.tsslModified.Text = TextBox != null && TextBox.Modified ? ResourceHelper.GetString("SModified") : string.Empty;
            if (this.ActiveEditor != null)
            {
                Fireball.Syntax.TextPoint Position = this.ActiveEditor.CodeEditor.Caret.Position;
                // The caret is zero-based and shown one-based, row first: a caret at Y 0, X 4
                // shows row 1, column 5 through the "SPosition" format.
                this.tsslPosition.Text = string.Format(ResourceHelper.GetString("SPosition"), Position.Y + 1, Position.X + 1);
                // The drop-down's text becomes the current encoding's name, overwriting the
                // resource text it received at load.
                this.tsddbEncoding.Text = this.ActiveEditor.CodeEditor.Encoding.EncodingName;
            }
            else
            {
                // Documents other than code editors show no position and no encoding.
                this.tsslPosition.Text = string.Empty;
                this.tsddbEncoding.Text = string.Empty;
            }
        }

        /// <summary>
        /// Lists a closed file first in Closed Files, once.
        /// </summary>
        private void AddClosedFile(string Filename)
        {
            // Any earlier entry for the same path, compared ignoring case, is removed before the
            // new one goes first. For example, closing "a.txt" with [b.txt, A.TXT] gives [a.txt,
            // b.txt].
            this.ClosedFiles.RemoveAll(Item => string.Equals(Item, Filename, StringComparison.OrdinalIgnoreCase));
            this.ClosedFiles.Insert(0, Filename);
            // Every dynamic entry sits above the separator, so removing from the top until the
            // separator is reached clears the old list and keeps the fixed Open All entry.
            while (this.tsmFileClosedFiles.DropDownItems[0] != this.tsmFileClosedFilesBlank0)
            {
                this.tsmFileClosedFiles.DropDownItems.RemoveAt(0);
            }
            // Walking backwards while inserting at the top leaves the menu in list order, newest
            // first.
            for (int i = this.ClosedFiles.Count - 1; i >= 0; i--)
            {
                // Copied so that each menu entry's handler reopens its own path.
                string ClosedFile = this.ClosedFiles[i];
                ToolStripMenuItem Item = new ToolStripMenuItem(ClosedFile);
                // Reopening goes through Factory.NewWindow; the entry stays in the list.
                Item.Click += (sender, e) => this.Factory.NewWindow(ClosedFile);
                this.tsmFileClosedFiles.DropDownItems.Insert(0, Item);
            }
        }

        /// <summary>
        /// Asks for a text; an empty string when cancelled.
        /// </summary>
        private string AskText(string Question, string DefaultText)
        {
            // Builds a small modal dialog in code; each using block disposes the form and its
            // controls after it closes.
            using (Form Dialog = new Form())
            using (Label Prompt = new Label())
            using (TextBox Answer = new TextBox())
            using (Button OK = new Button())
            using (Button Cancel = new Button())
            {
                Prompt.Text = Question;
                Prompt.SetBounds(8, 8, 380, 18);
                Answer.Text = DefaultText;
                Answer.SetBounds(8, 30, 380, 22);
                OK.Text = ResourceHelper.GetString("FOK");
                OK.DialogResult = DialogResult.OK;
                OK.SetBounds(232, 62, 75, 25);
                Cancel.Text = ResourceHelper.GetString("FCancel");
                Cancel.DialogResult = DialogResult.Cancel;
                Cancel.SetBounds(313, 62, 75, 25);
                Dialog.Text = Application.ProductName;
                Dialog.ClientSize = new System.Drawing.Size(396, 95);
                Dialog.FormBorderStyle = FormBorderStyle.FixedDialog;
                Dialog.StartPosition = FormStartPosition.CenterParent;
                Dialog.AcceptButton = OK;
                Dialog.CancelButton = Cancel;
                Dialog.Controls.AddRange(new Control[] { Prompt, Answer, OK, Cancel });
                // The answer is trimmed. Cancel, closing the dialog, or a blank answer all give an
                // empty string, which callers treat as no answer.
                return Dialog.ShowDialog(this) == DialogResult.OK ? Answer.Text.Trim() : string.Empty;
            }
        }

        private string AskFolder()
        {
            using (FolderBrowserDialog Dialog = new FolderBrowserDialog())
            {
                // The browser starts in the active file's folder; the menu items that call this
                // are enabled only when that file exists.
                Dialog.SelectedPath = Path.GetDirectoryName(this.ActiveFilename);
                return Dialog.ShowDialog(this) == DialogResult.OK ? Dialog.SelectedPath : string.Empty;
            }
        }

        private string AskOpenFilename(string Filename)
        {
            using (OpenFileDialog Dialog = new OpenFileDialog())
            {
                Dialog.FileName = Filename;
                // The given name preselects the dialog's file; cancelling returns an empty string.
                return Dialog.ShowDialog(this) == DialogResult.OK ? Dialog.FileName : string.Empty;
            }
        }

        /// <summary>
        /// Renames the active document's file in its folder, and the title follows.
        /// </summary>
        private bool RenameFile(string NewFilename)
        {
            // The && stops an empty name, from a cancelled or blank prompt, before it reaches
            // Factory.Rename; otherwise the Factory's result is returned.
            return NewFilename.Length > 0 && this.Factory.Rename(this.ActiveWindow, NewFilename);
        }

        /// <summary>
        /// Copies the active document's file into a folder; a move deletes it and reopens the
        /// document at its new place.
        /// </summary>
        private bool CopyFileTo(string Folder, bool Move)
        {
            string Source = this.ActiveFilename;
            // A cancelled folder prompt returns an empty string, which fails Directory.Exists, so
            // the method returns false without touching the file.
            if (Source.Length == 0 || !Directory.Exists(Folder))
            {
                return false;
            }
            // The file keeps its name: moving C:\a\x.txt to D:\b targets D:\b\x.txt.
            string Target = Path.Combine(Folder, Path.GetFileName(Source));
            // An existing target is never overwritten; the user is told the path and nothing
            // happens.
            if (File.Exists(Target))
            {
                Common.Functions.ShowMessageInfo(string.Format(ResourceHelper.GetString("SFileExists"), Target));
                return false;
            }
            if (!Move)
            {
                // A copy leaves the open document on the source file.
                File.Copy(Source, Target);
                return true;
            }
            // For a move, the document is closed before the file is moved; if Factory.Close
            // reports false, the file stays where it is.
            if (!this.Factory.Close(this.ActiveWindow))
            {
                return false;
            }
            // The file is moved and then reopened from its new place, and the result of that
            // reopening is returned.
            File.Move(Source, Target);
            return this.Factory.NewWindow(Target);
        }

        private void DeleteFile()
        {
            // Both values are read before the file changes, because ActiveFilename becomes empty
            // once the file is gone.
            string Filename = this.ActiveFilename;
            Window Document = this.ActiveWindow;
            // Deleted first, so that the closed document is not listed in Closed Files.
            File.SetAttributes(Filename, FileAttributes.Normal);
            File.Delete(Filename);
            Document.Close();
        }

        private void ToggleReadOnly()
        {
            string Filename = this.ActiveFilename;
            // XOR flips only the read-only bit and keeps the rest: ReadOnly plus Archive becomes
            // Archive, and Archive becomes ReadOnly plus Archive.
            FileAttributes Attributes = File.GetAttributes(Filename) ^ FileAttributes.ReadOnly;
            File.SetAttributes(Filename, Attributes);
            TextBoxBase TextBox = this.ActiveTextBox;
            if (TextBox != null)
            {
                // The open document's text box follows the new attribute, so editing is blocked or
                // allowed to match the file.
                TextBox.ReadOnly = (Attributes & FileAttributes.ReadOnly) != 0;
            }
            // Refreshes both read-only check marks and the edit items that depend on ReadOnly.
            this.UpdateState();
        }

        private void ActivateDocument(int Step)
        {
            // Step is +1 for the next document and -1 for the previous one, in dock panel order.
            Form[] Documents = this.MdiChildren;
            if (Documents.Length == 0)
            {
                return;
            }
            // Index is -1 when the active content is not among the documents. Adding Length keeps
            // the sum non-negative before the modulo: with 3 documents, index 2 plus 1 gives 0,
            // and index 0 minus 1 gives 2.
            int Index = Array.IndexOf(Documents, this.ActiveWindow);
            ((DockContent)Documents[(Index + Step + Documents.Length) % Documents.Length]).Activate();
        }

        /// <summary>
        /// Runs the command box's text by the chosen command type, and keeps it in the box's list.
        /// </summary>
        private void RunCommand()
        {
            // Spaces at either end are trimmed; blank text does nothing and is not added to the
            // list.
            string Text = this.tscbCommand.Text.Trim();
            if (Text.Length == 0)
            {
                return;
            }
            // The text is added at the top of the drop-down list only if the same text is not
            // already there.
            if (!this.tscbCommand.Items.Contains(Text))
            {
                this.tscbCommand.Items.Insert(0, Text);
            }
            // The mode comes from CommandType, chosen through the command type drop-down.
            switch (this.CommandType)
            {
                case CommandType.QuickFind:
                    // Quick find does nothing without a code editor.
                    if (this.ActiveEditor != null)
                    {
                        this.ActiveEditor.CodeEditor.FindNext(Text);
                    }
                    break;
                case CommandType.RunCommand:
                    // Shows the single Command panel and hands it the text to run.
                    Forms.AddOn.Command.ShowSingleInstance(this.dkpClient).Run(Text);
                    break;
                case CommandType.SearchOnline:
                    // The stored template, or the ToolsSetting default, receives the escaped text
                    // at {0}; "a b" becomes "a%20b". ShowDictionary does the same with its own
                    // template.
                    this.OpenURL(string.Format(this.Config.GetValue("SearchURL", ToolsSetting.SearchURL), Uri.EscapeDataString(Text)), string.Empty, true);
                    break;
                case CommandType.ShowDictionary:
                    this.OpenURL(string.Format(this.Config.GetValue("DictionaryURL", ToolsSetting.DictionaryURL), Uri.EscapeDataString(Text)), string.Empty, true);
                    break;
                case CommandType.OpenURL:
                    // The text is used as the address without escaping.
                    this.OpenURL(Text, string.Empty, true);
                    break;
            }
        }
        #endregion

        #region Class - Event Method
        private void frmMain_Load(object sender, EventArgs e)
        {
            // Texts and images must be in place before the next line, which copies the chosen
            // item's image and text.
            this.LoadResource();
            // Passing tsmQuickFind selects QuickFind, checks it and shows its image on the
            // drop-down.
            this.tsmQuickFind_Click(this.tsmQuickFind, e);
            foreach (string Filename in this.Parameters)
            {
                // Each command-line entry is opened in turn, in argument order.
                this.Factory.NewWindow(Filename);
            }
            // If no argument produced a document, one empty editor is opened, so the window never
            // starts empty.
            if (this.MdiChildren.Length == 0)
            {
                this.Factory.NewEditor();
            }
            // Runs after the documents exist, so enablement and status match the one now active.
            this.UpdateState();
        }

        private void frmMain_Activated(object sender, EventArgs e)
        {
            if (this.ActiveEditor != null)
            {
                // Each time the main window is activated, the active code editor runs
                // ValidateFile; other document kinds are skipped.
                this.ActiveEditor.CodeEditor.ValidateFile();
            }
        }

        /// <summary>
        /// Closing the window closes every document; a Cancel in a save prompt keeps it open.
        /// </summary>
        private void frmMain_FormClosing(object sender, FormClosingEventArgs e)
        {
            e.Cancel = !this.Factory.CloseAll();
        }

        private void msMainMenu_MenuActivate(object sender, EventArgs e)
        {
            // Selection changes update only the status bar, so Cut, Copy and the other items are
            // recomputed just before a menu opens.
            this.UpdateCommandState();
        }

        private void cmsTabMenu_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // The tab menu uses the same items' state, so it is refreshed as it opens.
            this.UpdateCommandState();
        }

        private void dkpClient_ActiveContentChanged(object sender, EventArgs e)
        {
            // Activating another document or panel refreshes enablement and status.
            this.UpdateState();
        }

        private void dkpClient_ContentAdded(object sender, DockContentEventArgs e)
        {
            // Every Window gets the shared tab menu, so its items act on the active document.
            if (e.Content is Window)
            {
                ((Window)e.Content).TabPageContextMenuStrip = this.cmsTabMenu;
            }
            if (e.Content is Editor)
            {
                // A code editor reports selection, modified and text changes, which refresh the
                // status bar; Enter also refreshes enablement.
                ImEditor.Controls.Editor Control = ((Editor)e.Content).CodeEditor;
                Control.SelectionChanged += (s, args) => this.UpdateStatus();
                Control.ModifiedChanged += (s, args) => this.UpdateStatus();
                Control.TextChanged += (s, args) => this.UpdateStatus();
                Control.Enter += (s, args) => this.UpdateState();
            }
            // The pane shows the new content only after this event, so the state follows it later.
            this.BeginInvoke(new MethodInvoker(this.UpdateState));
        }

        private void dkpClient_ContentRemoved(object sender, DockContentEventArgs e)
        {
            // Only a Window whose file exists on disk is listed in Closed Files; unsaved documents
            // and panels are not.
            Window Document = e.Content as Window;
            if (Document != null && File.Exists(Document.Filename))
            {
                this.AddClosedFile(Document.Filename);
            }
            // While the form is disposing, queuing is skipped, since BeginInvoke needs a live
            // window handle.
            if (!this.Disposing && !this.IsDisposed)
            {
                this.BeginInvoke(new MethodInvoker(this.UpdateState));
            }
        }
        #endregion

        #region Class - Menu Event Method
        private void tsmFileNew_Click(object sender, EventArgs e)
        {
            // Opens an empty code editor.
            this.Factory.NewEditor();
        }

        private void tsmFileNewRTFEditor_Click(object sender, EventArgs e)
        {
            this.Factory.NewRTFEditor();
        }

        private void tsmFileNewBrowser_Click(object sender, EventArgs e)
        {
            // Selects the Open URL command type and focuses the command box, where the address is
            // typed and run with Go or Enter.
            this.tsmQuickFind_Click(this.tsmOpenURL, e);
            this.tscbCommand.Focus();
        }

        private void tsmFileOpenFile_Click(object sender, EventArgs e)
        {
            using (OpenFileDialog Dialog = new OpenFileDialog())
            {
                // Each selected file is opened separately through the Factory.
                Dialog.Multiselect = true;
                if (Dialog.ShowDialog(this) == DialogResult.OK)
                {
                    foreach (string Filename in Dialog.FileNames)
                    {
                        this.Factory.NewWindow(Filename);
                    }
                }
            }
        }

        private void tsmFileSave_Click(object sender, EventArgs e)
        {
            // The File and tab menu save, close and print items are enabled only when a document
            // is active.
            this.Factory.Save(this.ActiveWindow);
        }

        private void tsmFileSaveAs_Click(object sender, EventArgs e)
        {
            this.Factory.SaveAs(this.ActiveWindow);
        }

        private void tsmFileSaveAll_Click(object sender, EventArgs e)
        {
            this.Factory.SaveAll();
        }

        private void tsmFileClose_Click(object sender, EventArgs e)
        {
            this.Factory.Close(this.ActiveWindow);
        }

        private void tsmFileCloseAll_Click(object sender, EventArgs e)
        {
            this.Factory.CloseAll();
        }

        private void tsmFileCloseAllButThis_Click(object sender, EventArgs e)
        {
            this.Factory.CloseAllButThis(this.ActiveWindow);
        }

        private void tsmFilePrint_Click(object sender, EventArgs e)
        {
            this.Factory.Print(this.ActiveWindow);
        }

        private void tsmFilePrintPreview_Click(object sender, EventArgs e)
        {
            this.Factory.PrintPreview(this.ActiveWindow);
        }

        private void tsmFilePrintSetting_Click(object sender, EventArgs e)
        {
            this.Factory.PrintSetting(this.ActiveWindow);
        }

        private void tsmFileCompareFiles_Click(object sender, EventArgs e)
        {
            // The left file's dialog starts at the active file. The right file is asked for only
            // after a left one is chosen, and cancelling either step opens nothing.
            string LeftFilename = this.AskOpenFilename(this.ActiveFilename);
            string RightFilename = LeftFilename.Length > 0 ? this.AskOpenFilename(string.Empty) : string.Empty;
            if (RightFilename.Length > 0)
            {
                this.Factory.NewDifference(LeftFilename, RightFilename);
            }
        }

        private void tsmFileCaptureScreen_Click(object sender, EventArgs e)
        {
            // Opens a new screen capture document.
            this.Factory.NewPhoto();
        }

        private void tsmFileActionLocate_Click(object sender, EventArgs e)
        {
            // The shell's /select switch opens the folder with the file highlighted; the path is
            // quoted so spaces survive.
            Process.Start("Explorer.exe", "/Select,\"" + this.ActiveFilename + "\"");
        }

        private void tsmDefaultOpen_Click(object sender, EventArgs e)
        {
            // Opens the file with the program the shell associates with it.
            Functions.ShellExecute(this.ActiveFilename);
        }

        private void tsmCopyFilename_Click(object sender, EventArgs e)
        {
            // Copies the full path, like Copy Filename in the Edit menu.
            Clipboard.SetText(this.ActiveFilename);
        }

        private void tsmFileActionRename_Click(object sender, EventArgs e)
        {
            // The prompt starts with the current name without folder, and the answer goes to
            // RenameFile.
            this.RenameFile(this.AskText(ResourceHelper.GetString("SNewFilename"), Path.GetFileName(this.ActiveFilename)));
        }

        private void tsmFileActionInsertAsText_Click(object sender, EventArgs e)
        {
            string Filename = this.AskOpenFilename(string.Empty);
            if (Filename.Length > 0)
            {
                // Enabled only for a writable code editor, so ActiveEditor is present here.
                this.ActiveEditor.CodeEditor.InsertFile(Filename);
            }
        }

        private void tsmFileActionDelete_Click(object sender, EventArgs e)
        {
            // Deletion happens only when the user answers Yes to the prompt naming the file.
            if (MessageBox.Show(string.Format(ResourceHelper.GetString("SDeleteFileQuestion"), this.ActiveFilename), Application.ProductName,
                MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                this.DeleteFile();
            }
        }

        private void tsmFileActionCopyTo_Click(object sender, EventArgs e)
        {
            // Copy and Move share CopyFileTo; only the flag differs.
            this.CopyFileTo(this.AskFolder(), false);
        }

        private void tsmFileActionMoveTo_Click(object sender, EventArgs e)
        {
            this.CopyFileTo(this.AskFolder(), true);
        }

        private void tsmFileActionToggleReadOnly_Click(object sender, EventArgs e)
        {
            this.ToggleReadOnly();
        }

        private void tsmFileActionSendMail_Click(object sender, EventArgs e)
        {
            // The tab text becomes the subject and the whole text the body, both escaped so spaces
            // and & keep the mailto query intact: "a&b" becomes "a%26b".
            Functions.ShellExecute(string.Format("mailto:?subject={0}&body={1}", Uri.EscapeDataString(this.ActiveWindow.TabText),
                Uri.EscapeDataString(this.ActiveTextBox.Text)));
        }

        private void tsmFileActionSendMailAsAttachment_Click(object sender, EventArgs e)
        {
            // The subject is escaped, but the attachment path is only quoted.
            Functions.ShellExecute(string.Format("mailto:?subject={0}&attachment=\"{1}\"", Uri.EscapeDataString(Path.GetFileName(this.ActiveFilename)), this.ActiveFilename));
        }

        private void tsmFileClosedFilesOpenAll_Click(object sender, EventArgs e)
        {
            // Iterates over a copy, so changes to ClosedFiles while documents open cannot break
            // the loop.
            foreach (string Filename in this.ClosedFiles.ToArray())
            {
                this.Factory.NewWindow(Filename);
            }
        }

        private void tsmFileExit_Click(object sender, EventArgs e)
        {
            // Goes through frmMain_FormClosing, so open documents are closed first and the exit
            // can be cancelled.
            this.Close();
        }

        private void tsmEditUndo_Click(object sender, EventArgs e)
        {
            // The code editor uses its own undo; any other document uses its text box, which the
            // menu's enablement guarantees is present.
            if (this.ActiveEditor != null)
            {
                this.ActiveEditor.CodeEditor.Undo();
                return;
            }
            this.ActiveTextBox.Undo();
        }

        /// <summary>
        /// Redo is enabled only for a code editor or a RichTextBox, which is what makes the cast on
        /// the fallback path hold.
        /// </summary>
        private void tsmEditRedo_Click(object sender, EventArgs e)
        {
            if (this.ActiveEditor != null)
            {
                this.ActiveEditor.CodeEditor.Redo();
                return;
            }
            ((RichTextBox)this.ActiveTextBox).Redo();
        }

        private void tsmEditCut_Click(object sender, EventArgs e)
        {
            // Cut, Copy and Paste act on TextBoxBase for both kinds of text document.
            this.ActiveTextBox.Cut();
        }

        private void tsmEditCopy_Click(object sender, EventArgs e)
        {
            this.ActiveTextBox.Copy();
        }

        private void tsmEditPaste_Click(object sender, EventArgs e)
        {
            this.ActiveTextBox.Paste();
        }

        private void tsmEditDelete_Click(object sender, EventArgs e)
        {
            if (this.ActiveEditor != null)
            {
                // The code editor deletes through its own selection object; other boxes replace
                // the selected text with nothing.
                this.ActiveEditor.CodeEditor.Selection.DeleteSelection();
            }
            else
            {
                this.ActiveTextBox.SelectedText = string.Empty;
            }
        }

        private void tsmEditClearAll_Click(object sender, EventArgs e)
        {
            if (this.ActiveEditor != null)
            {
                // Clear All empties the whole text, using each control's own Clear.
                this.ActiveEditor.CodeEditor.Clear();
            }
            else
            {
                this.ActiveTextBox.Clear();
            }
        }

        private void tsmEditSelectAll_Click(object sender, EventArgs e)
        {
            // Select All uses TextBoxBase for code and rich text editors alike.
            this.ActiveTextBox.SelectAll();
        }

        private void tsmEditCustomCopyDateTime_Click(object sender, EventArgs e)
        {
            // The local time, in the current culture's default format.
            Clipboard.SetText(DateTime.Now.ToString());
        }

        private void tsmEditCustomCopyFilename_Click(object sender, EventArgs e)
        {
            Clipboard.SetText(this.ActiveFilename);
        }

        private void tsmEditCustomCopyFilePath_Click(object sender, EventArgs e)
        {
            // Only the folder is copied: C:\a\b.txt gives C:\a.
            Clipboard.SetText(Path.GetDirectoryName(this.ActiveFilename));
        }

        private void tsmEditCustomCopyFile_Click(object sender, EventArgs e)
        {
            // The file goes on the clipboard as a file drop list, so pasting in the shell copies
            // the file itself.
            Clipboard.SetFileDropList(new System.Collections.Specialized.StringCollection { this.ActiveFilename });
        }

        private void tsmSearchFind_Click(object sender, EventArgs e)
        {
            // The search items are enabled only for code editors, so ActiveEditor is present in
            // these handlers.
            this.ActiveEditor.CodeEditor.ShowFind();
        }

        private void tsmSearchReplace_Click(object sender, EventArgs e)
        {
            this.ActiveEditor.CodeEditor.ShowReplace();
        }

        private void tsmSearchFindNext_Click(object sender, EventArgs e)
        {
            this.ActiveEditor.CodeEditor.FindNext();
        }

        private void tsmSearchFindPrevious_Click(object sender, EventArgs e)
        {
            this.ActiveEditor.CodeEditor.FindPrevious();
        }

        private void tsmViewToolbar_Click(object sender, EventArgs e)
        {
            // Each view toggle flips the visibility and copies the result into the item's check
            // mark.
            this.tsTools.Visible = !this.tsTools.Visible;
            this.tsmViewToolbar.Checked = this.tsTools.Visible;
        }

        private void tsmViewStatusBar_Click(object sender, EventArgs e)
        {
            this.ssStatus.Visible = !this.ssStatus.Visible;
            this.tsmViewStatusBar.Checked = this.ssStatus.Visible;
        }

        private void tsmViewAlwaysOnTop_Click(object sender, EventArgs e)
        {
            // TopMost keeps the window above other windows; the check mark follows it.
            this.TopMost = !this.TopMost;
            this.tsmViewAlwaysOnTop.Checked = this.TopMost;
        }

        private void tsmViewFont_Click(object sender, EventArgs e)
        {
            // Font changes are left to the document, whatever kind it is.
            this.ActiveWindow.SetViewFont();
        }

        private void tsmViewIncreaseFontSize_Click(object sender, EventArgs e)
        {
            this.ActiveWindow.IncreaseFontSize();
        }

        private void tsmViewDecreaseFontSize_Click(object sender, EventArgs e)
        {
            this.ActiveWindow.DecreaseFontSize();
        }

        private void tsmWindowPrevious_Click(object sender, EventArgs e)
        {
            // -1 and +1 move to the previous and next document, wrapping at the ends.
            this.ActivateDocument(-1);
        }

        private void tsmWindowNext_Click(object sender, EventArgs e)
        {
            this.ActivateDocument(1);
        }

        private void tsmWindowAutoHideAll_Click(object sender, EventArgs e)
        {
            // Iterates over a copy, so dock state changes made in the loop do not disturb the
            // enumeration.
            foreach (IDockContent Content in this.dkpClient.Contents.ToArray())
            {
                DockContentHandler Handler = Content.DockHandler;
                // Only contents whose toggled state would be auto-hide are changed, so docked
                // panels are hidden; contents already auto-hidden, and those whose toggled state
                // is not auto-hide, are left as they are.
                if (DockHelper.IsDockStateAutoHide(DockHelper.ToggleAutoHideState(Handler.DockState)))
                {
                    Handler.DockState = DockHelper.ToggleAutoHideState(Handler.DockState);
                }
            }
        }

        /// <summary>
        /// Each encoding item sets the encoding that the active editor saves in.
        /// </summary>
        private void tsmDefault_Click(object sender, EventArgs e)
        {
            // Maps each encoding item to its encoding. tsmUTF16BE uses UnicodeEncoding(true,
            // false), big-endian with no byte order mark, while BigEndianUnicode writes one;
            // Encoding.Default is the system's default encoding.
            Dictionary<ToolStripItem, Encoding> Encodings = new Dictionary<ToolStripItem, Encoding> {
                { this.tsmDefault, Encoding.Default }, { this.tsmASCII, Encoding.ASCII }, { this.tsmUnicode, Encoding.Unicode },
                { this.tsmBigEndianUnicode, Encoding.BigEndianUnicode }, { this.tsmUTF7, Encoding.UTF7 }, { this.tsmUTF8, Encoding.UTF8 },
                { this.tsmUTF16BE, new UnicodeEncoding(true, false) }, { this.tsmUTF32, Encoding.UTF32 } };
            // The sender must be one of the eight items in the map; any other item would throw
            // KeyNotFoundException.
            this.ActiveEditor.CodeEditor.Encoding = Encodings[(ToolStripItem)sender];
            // The drop-down text shows the new encoding's name at once.
            this.UpdateStatus();
        }

        private void tsbShowInBrowser_Click(object sender, EventArgs e)
        {
            // Shows the active file in a browser document by its path.
            this.OpenURL(this.ActiveFilename, string.Empty, true);
        }

        private void tsbShowTextInBrowser_Click(object sender, EventArgs e)
        {
            // Builds the page from the active text box's text, passing false for CheckReopened.
            this.OpenURL(string.Empty, this.ActiveTextBox.Text, false);
        }

        /// <summary>
        /// Each command type item chooses the type, checked, its image on the drop-down.
        /// </summary>
        private void tsmQuickFind_Click(object sender, EventArgs e)
        {
            // The array order defines the enum values: QuickFind 0, RunCommand 1, SearchOnline 2,
            // ShowDictionary 3, OpenURL 4.
            ToolStripMenuItem[] Types = { this.tsmQuickFind, this.tsmRunCommand, this.tsmSearchOnline, this.tsmShowDictionary, this.tsmOpenURL };
            this.CommandType = (CommandType)Array.IndexOf(Types, sender);
            foreach (ToolStripMenuItem Item in Types)
            {
                // Works like a radio group: only the clicked type stays checked.
                Item.Checked = Item == sender;
            }
            // The drop-down shows which mode the command box runs in.
            this.tsdbCommandType.Image = ((ToolStripItem)sender).Image;
            this.tsdbCommandType.ToolTipText = ((ToolStripItem)sender).Text;
        }

        private void tsbGo_Click(object sender, EventArgs e)
        {
            this.RunCommand();
        }

        private void tscbCommand_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter runs the command just as Go does.
            if (e.KeyCode == Keys.Enter)
            {
                this.RunCommand();
                // Suppressing the key keeps the combo box from handling the Enter itself.
                e.SuppressKeyPress = true;
            }
        }
        #endregion

        #region Class - Panel Method
        /// <summary>
        /// Shows the Output panel, listening to its OpenInEditor once per instance.
        /// </summary>
        private Output ShowOutput()
        {
            // Returns the single Output panel, creating it if needed; a panel closed and created
            // again is a new instance.
            Output Panel = Output.ShowSingleInstance(this.dkpClient);
            if (Panel != this.OutputPanel)
            {
                this.OutputPanel = Panel;
                // Clicking a find result opens its file at the match, through Output_OpenInEditor.
                Panel.OpenInEditor += new InfoEventHandler(this.Output_OpenInEditor);
            }
            return Panel;
        }

        private Explorer ShowExplorer()
        {
            Explorer Panel = Explorer.ShowSingleInstance(this.dkpClient);
            if (Panel != this.ExplorerPanel)
            {
                this.ExplorerPanel = Panel;
                // The Explorer panel opens folders as the project and files as documents.
                Panel.OpenInEditor += new InfoEventHandler(this.Explorer_OpenInEditor);
                // Its Find and Replace buttons show these dialogs, so they are listened to already.
                this.GetFindInFiles();
                // Both dialogs are created with their handlers attached before the panel's buttons
                // can show them.
                this.GetReplaceInFiles();
            }
            return Panel;
        }

        private Project ShowProject()
        {
            Project Panel = Project.ShowSingleInstance(this.dkpClient);
            if (Panel != this.ProjectPanel)
            {
                this.ProjectPanel = Panel;
                // Shares the Explorer handler, so a folder chosen in the project reopens as the
                // project and a file opens as a document.
                Panel.OpenInEditor += new InfoEventHandler(this.Explorer_OpenInEditor);
                // The project's find dialog arrives through this event, so its results reach the
                // Output panel too.
                Panel.FindInTreeOpened += new InfoEventHandler(this.Project_FindInTreeOpened);
            }
            return Panel;
        }

        private Forms.AddOn.SQLServer ShowSQLServer()
        {
            Forms.AddOn.SQLServer Panel = Forms.AddOn.SQLServer.ShowSingleInstance(this.dkpClient);
            if (Panel != this.SQLServerPanel)
            {
                this.SQLServerPanel = Panel;
                // Execute runs the active editor's SQL; exported scripts open in a new editor.
                Panel.ExecuteSQLClick += new EventHandler(this.SQLServer_ExecuteSQLClick);
                Panel.ScriptExported += new ScriptExportedEventHandler(this.SQLServer_ScriptExported);
            }
            return Panel;
        }

        private FindInFiles GetFindInFiles()
        {
            // Created without being shown, so callers can attach handlers before the dialog starts
            // a search.
            FindInFiles Dialog = FindInFiles.CreateSingleInstance(this);
            if (Dialog != this.FindInFilesDialog)
            {
                this.FindInFilesDialog = Dialog;
                // Find and replace dialogs share the same three handlers, so both report into the
                // same Output category.
                Dialog.FindStart += new InfoEventHandler(this.Find_Start);
                Dialog.TextFound += new InfoEventHandler(this.Find_TextFound);
                Dialog.FindFinished += new InfoEventHandler(this.Find_Finished);
            }
            return Dialog;
        }

        private ReplaceInFiles GetReplaceInFiles()
        {
            ReplaceInFiles Dialog = ReplaceInFiles.CreateSingleInstance(this);
            if (Dialog != this.ReplaceInFilesDialog)
            {
                this.ReplaceInFilesDialog = Dialog;
                Dialog.ReplaceStart += new InfoEventHandler(this.Find_Start);
                Dialog.TextReplaced += new InfoEventHandler(this.Find_TextFound);
                Dialog.ReplaceFinished += new InfoEventHandler(this.Find_Finished);
            }
            return Dialog;
        }

        /// <summary>
        /// The active document's folder, where a search in files starts.
        /// </summary>
        private string ActiveFolder
        {
            // For example, C:\a\b.txt gives C:\a; with no file on disk the search starts with an
            // empty folder.
            get { return this.ActiveFilename.Length > 0 ? Path.GetDirectoryName(this.ActiveFilename) : string.Empty; }
        }

        private void Explorer_OpenInEditor(object sender, InfoEventArgs e)
        {
            // Info carries a path. An existing folder opens as the project; anything else is
            // passed to NewWindow.
            string Target = (string)e.Info;
            if (Directory.Exists(Target))
            {
                this.ShowProject().OpenProject(Target);
            }
            else
            {
                this.Factory.NewWindow(Target);
            }
        }

        private void Output_OpenInEditor(object sender, InfoEventArgs e)
        {
            FindTextInfo Info = (FindTextInfo)e.Info;
            // Opens the hit's file at its row and column with its keyword; the true flag is passed
            // to Factory.NewEditor as given.
            this.Factory.NewEditor(Info.Filename, true, Info.Row, Info.Column, Info.Keyword);
        }

        private void Project_FindInTreeOpened(object sender, InfoEventArgs e)
        {
            FindInTree Dialog = (FindInTree)e.Info;
            // Each new FindInTree instance gets the three handlers once; an instance seen before
            // is skipped.
            if (Dialog != this.FindInTreeDialog)
            {
                this.FindInTreeDialog = Dialog;
                Dialog.FindStart += new InfoEventHandler(this.Find_Start);
                Dialog.TextFound += new InfoEventHandler(this.Find_TextFound);
                Dialog.FindFinished += new InfoEventHandler(this.Find_Finished);
            }
        }

        /// <summary>
        /// A find or replace in files starts: the find results are cleared and the progress runs.
        /// </summary>
        private void Find_Start(object sender, InfoEventArgs e)
        {
            // The category name comes from resources, so it follows the UI language.
            string Category = ResourceHelper.GetString("SFindResults");
            // The panel is shown first so its category can receive text.
            this.ShowOutput();
            // The empty text is added before ClearText, and e.Info is written after, so each run
            // starts with a cleared category headed by the start message.
            Output.AddText(string.Empty, Category);
            Output.ClearText(Category);
            Output.AddText((string)e.Info, Category);
            // The marquee runs until Find_Finished sets the bar back to Blocks.
            this.tspbProcess.Style = ProgressBarStyle.Marquee;
        }

        /// <summary>
        /// One line a match: file, row (from 1), column and the line's text, tab separated.
        /// </summary>
        private void Find_TextFound(object sender, InfoEventArgs e)
        {
            FindTextInfo Info = (FindTextInfo)e.Info;
            // The keyword is set for each match before its line is added.
            Output.FindWhat = Info.Keyword;
            // Only the row is made one-based: Row 0, Column 5 in a.txt gives "a.txt", 1, 5 and the
            // line's text, tab separated.
            Output.AddText(string.Format("{0}\t{1}\t{2}\t{3}", Info.Filename, Info.Row + 1, Info.Column, Info.Text), ResourceHelper.GetString("SFindResults"));
        }

        private void Find_Finished(object sender, InfoEventArgs e)
        {
            // The finishing message closes the results, and the progress bar stops.
            Output.AddText((string)e.Info, ResourceHelper.GetString("SFindResults"));
            this.tspbProcess.Style = ProgressBarStyle.Blocks;
        }

        /// <summary>
        /// Runs the active editor's selected text, or all its text, on the SQL panel's server and
        /// writes each result table, or the error, in the Output's SQL category.
        /// </summary>
        private void SQLServer_ExecuteSQLClick(object sender, EventArgs e)
        {
            // Without a code editor there is nothing to run.
            if (this.ActiveEditor == null)
            {
                return;
            }
            ImEditor.Controls.Editor Control = this.ActiveEditor.CodeEditor;
            // A selection runs alone; with no selection the whole text runs.
            string SQL = Control.SelectionLength > 0 ? Control.SelectedText : Control.Text;
            // Text that is empty or only whitespace is not sent.
            if (SQL.Trim().Length == 0)
            {
                return;
            }

            System.Data.DataSet Result;
            string Error;
            // The Output panel is shown before the query runs, so either result has a place to go.
            this.ShowOutput();
            // On failure, only the error text is written to the "SQL" category.
            if (!this.SQLServerPanel.ExecuteSQL(SQL, out Result, out Error))
            {
                Output.AddText(Error, "SQL");
                return;
            }
            foreach (System.Data.DataTable Table in Result.Tables)
            {
                StringBuilder Lines = new StringBuilder();
                // The first line holds the column names, tab separated.
                Lines.Append(string.Join("\t", Table.Columns.Cast<System.Data.DataColumn>().Select(Column => Column.ColumnName)));
                foreach (System.Data.DataRow Row in Table.Rows)
                {
                    // One tab-separated line per row; Convert.ToString turns DBNull into an empty
                    // string.
                    Lines.Append(Environment.NewLine).Append(string.Join("\t", Row.ItemArray.Select(Item => Convert.ToString(Item))));
                }
                // Ends with the row count from "SRowCount": a table of 3 rows formats it with 3.
                Lines.Append(Environment.NewLine).Append(string.Format(ResourceHelper.GetString("SRowCount"), Table.Rows.Count));
                // Each table is written as one block, in result order.
                Output.AddText(Lines.ToString(), "SQL");
            }
        }

        private void SQLServer_ScriptExported(object sender, ScriptExportedEventArgs e)
        {
            this.Factory.NewEditor();
            // Takes the last document in dock order as the editor just created.
            Editor Document = (Editor)this.MdiChildren.Last();
            Document.CodeEditor.Document.Text = e.Script;
            // Fills it with the exported script and applies SQL highlighting.
            Document.CodeEditor.SetHighlighting("SQL");
        }

        private void tsmViewWindowsExplorer_Click(object sender, EventArgs e)
        {
            this.ShowExplorer();
        }

        private void tsmViewWindowsProject_Click(object sender, EventArgs e)
        {
            this.ShowProject();
        }

        private void tsmViewWindowsOutput_Click(object sender, EventArgs e)
        {
            this.ShowOutput();
        }

        private void tsmViewWindowsSQLServer_Click(object sender, EventArgs e)
        {
            this.ShowSQLServer();
        }

        private void tsmViewWindowsCommand_Click(object sender, EventArgs e)
        {
            // The Command panel raises no events here, so it is not cached.
            Forms.AddOn.Command.ShowSingleInstance(this.dkpClient);
        }

        private void tsmFileOpenProject_Click(object sender, EventArgs e)
        {
            using (FolderBrowserDialog Dialog = new FolderBrowserDialog())
            {
                if (Dialog.ShowDialog(this) == DialogResult.OK)
                {
                    // The chosen folder opens in the Project panel, which is shown if needed.
                    this.ShowProject().OpenProject(Dialog.SelectedPath);
                }
            }
        }

        private void tsmSearchFindInFiles_Click(object sender, EventArgs e)
        {
            // Handlers are attached first, then the dialog is shown for all files from the active
            // document's folder.
            this.GetFindInFiles();
            FindInFiles.ShowSingleInstance(this, "*.*", this.ActiveFolder);
        }

        private void tsmSearchReplaceInFiles_Click(object sender, EventArgs e)
        {
            this.GetReplaceInFiles();
            // The same as Find in Files, for the replace dialog.
            ReplaceInFiles.ShowSingleInstance(this, "*.*", this.ActiveFolder);
        }
        #endregion

        #region Class - Favorite, Setting And Help Method
        private Favorite ShowFavorite()
        {
            // Handlers are attached once per Favorite panel instance, as with the other panels.
            Favorite Panel = Favorite.ShowSingleInstance(this.dkpClient);
            if (Panel != this.FavoritePanel)
            {
                this.FavoritePanel = Panel;
                // Opening a favorite goes through OpenFavorite; adding a file takes the active
                // file, and adding an address takes the command box text.
                Panel.OpenInEditor += (sender, e) => this.OpenFavorite((string)e.Info);
                Panel.AddFileClick += (sender, e) => Favorite.AddFavorite(this.ActiveFilename);
                Panel.AddURLClick += (sender, e) => Favorite.AddFavorite(this.tscbCommand.Text.Trim());
            }
            return Panel;
        }

        /// <summary>
        /// A favorite file opens in its document, a folder as the project, an address in a browser.
        /// </summary>
        private void OpenFavorite(string Entry)
        {
            // A file is tested before a folder, and an entry that is neither is treated as an
            // address.
            if (File.Exists(Entry))
            {
                this.Factory.NewWindow(Entry);
            }
            else if (Directory.Exists(Entry))
            {
                this.ShowProject().OpenProject(Entry);
            }
            else
            {
                this.OpenURL(Entry, string.Empty, true);
            }
        }

        private void tsmViewWindowsFavorite_Click(object sender, EventArgs e)
        {
            this.ShowFavorite();
        }

        /// <summary>
        /// The Favorites menu lists the favorites under Add To Favorites.
        /// </summary>
        private void tsmFavorite_DropDownOpening(object sender, EventArgs e)
        {
            // Rebuilt on each opening, so the list shows the current favorites.
            this.tsmFavorite.DropDownItems.Clear();
            ToolStripItem Add = this.tsmFavorite.DropDownItems.Add(ResourceHelper.GetString("FAddToFavorites"), ResourceHelper.LoadBitmap("AddFavorite"),
                (s, args) => Favorite.AddFavorite(this.ActiveFilename));
            // Adding is possible only when the active document has a file on disk.
            Add.Enabled = this.ActiveFilename.Length > 0;
            this.tsmFavorite.DropDownItems.Add(new ToolStripSeparator());
            foreach (string Entry in Favorite.GetFavorites())
            {
                // Copied so that each menu entry's handler opens its own favorite.
                string Current = Entry;
                this.tsmFavorite.DropDownItems.Add(Current, null, (s, args) => this.OpenFavorite(Current));
            }
        }

        private void tsmAdvancedSetting_Click(object sender, EventArgs e)
        {
            // Opens the settings dialog modally and disposes it after it closes.
            using (Other.Setting Dialog = new Other.Setting())
            {
                Dialog.ShowDialog(this);
            }
        }

        private void tsmAdvancedToolsSetting_Click(object sender, EventArgs e)
        {
            using (ToolsSetting Dialog = new ToolsSetting())
            {
                Dialog.ShowDialog(this);
            }
        }

        /// <summary>
        /// The chosen language is kept for the next start, when ResourceHelper reads it.
        /// </summary>
        private void tsmHelpLanguagesEnglish_Click(object sender, EventArgs e)
        {
            // English and Chinese share this handler; the sender decides which name is stored.
            this.Config.SetValue("UILanguage", sender == this.tsmHelpLanguagesEnglish ? "English" : "Chinese");
            this.tsmHelpLanguagesEnglish.Checked = sender == this.tsmHelpLanguagesEnglish;
            this.tsmHelpLanguagesChinese.Checked = sender == this.tsmHelpLanguagesChinese;
            // Tells the user the change applies after a restart.
            Functions.ShowMessageInfo(ResourceHelper.GetString("SLanguageChanged"));
        }

        private void tsmHelpAbout_Click(object sender, EventArgs e)
        {
            // The About dialog receives this form as owner and argument.
            using (About Dialog = new About(this))
            {
                Dialog.ShowDialog(this);
            }
        }

        private void tsmHelpVisitHomepage_Click(object sender, EventArgs e)
        {
            // The home page address comes from resources and opens in a browser document.
            this.OpenURL(ResourceHelper.GetString("AHomePage"), string.Empty, true);
        }

        private void tsmHelpContactAuthor_Click(object sender, EventArgs e)
        {
            // Hands a mailto address from resources to the shell's mail handler.
            Functions.ShellExecute("mailto:" + ResourceHelper.GetString("AAuthorEmail"));
        }

        private void tsmHelpCheckUpdate_Click(object sender, EventArgs e)
        {
            // Runs the update check as a modal dialog and disposes it after it closes.
            using (frmAutoUpdate Dialog = new frmAutoUpdate())
            {
                Dialog.ShowDialog(this);
            }
        }
        #endregion
    }
}
