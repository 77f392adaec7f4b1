/*
 * Creates, finds and manages the MDI document windows shown in the owner form's docking panel.
 * Callers ask for a file to be opened, and NewWindow(string, bool) picks a window kind by file
 * extension. It then hands off to the matching NewEditor, NewRTFEditor, NewPhoto or NewBrowser
 * overload. Most of these first search the owner's MDI children for a window already showing the
 * same path, compared case-insensitively, and activate it instead of opening a duplicate. Untitled
 * documents draw their numbers from one shared counter, and the open methods log exceptions and
 * report failure as false instead of throwing.
 */
using System;

namespace ImEditor.Forms.Document
{
    public class WindowFactory
    {
        /// <summary>
        /// Last number handed out for an untitled document; it starts at 0 and only grows through
        /// MaxPage.
        /// </summary>
        private int maxPage;
        /// <summary>
        /// Held weakly so this factory does not keep the main form alive; once the form is
        /// collected, MainWindow reads as null.
        /// </summary>
        private WeakReference mainWindow;

        /// <summary>
        /// The owner form supplies the MDI children that are searched and the MainPanel that new
        /// windows are shown in.
        /// </summary>
        public WindowFactory(frmMain OwnerWindow)
        {
            maxPage = 0;
            MainWindow = OwnerWindow;
        }

        /// <summary>
        /// Each read increments the counter before returning it, so each read yields a new number:
        /// the first untitled window gets 1 and the next gets 2, across plain windows, editors and
        /// RTF editors alike. Reading it for any other purpose would skip a number.
        /// </summary>
        private int MaxPage => maxPage = (maxPage + 1);

        public frmMain MainWindow
        {
            // Returns null when the weakly held form has been collected.
            internal get => mainWindow.Target as frmMain;
            set => mainWindow = new WeakReference(value);
        }

        /// <summary>
        /// Opens an empty, untitled plain window. The title is formatted from the SDocumentTitle
        /// resource with the next counter value as its argument; any failure is logged and yields
        /// false.
        /// </summary>
        public bool NewWindow()
        {
            bool isOk = false;
            try
            {
                Window doc = new Window();
                doc.Title = string.Format(ImEditor.ResourceHelper.GetString("SDocumentTitle"), MaxPage);
                doc.Show(MainWindow.MainPanel);
                isOk = true;
            }
            catch (Exception ex)
            {
                ImEditor.Common.LogManager.WriteLog(ex.Message);
            }
            return isOk;
        }

        /// <summary>
        /// Trims the name and opens it with duplicate checking turned on; a null or empty name
        /// returns false without opening anything.
        /// </summary>
        public bool NewWindow(string Filename)
        {
            bool isOk = false;
            if (string.IsNullOrEmpty(Filename))
            {
                return isOk;
            }
            else
            {
                return NewWindow(Filename.Trim(), true);
            }
        }

        /// <summary>
        /// Main dispatch for opening a file. Example: " notes.TXT " is trimmed, exists and is not
        /// open; its extension lowercases to ".txt", which falls to the default case and opens in a
        /// text Editor.
        /// </summary>
        public bool NewWindow(string Filename, bool CheckReopened)
        {
            bool isOk = false;
            if (string.IsNullOrEmpty(Filename))
            {
                return isOk;
            }
            string sFilename = Filename.Trim();
            // A path that does not exist is not an error here: an empty untitled window opens
            // instead, and its result is returned.
            if (!System.IO.File.Exists(sFilename))
            {
                return NewWindow();
            }
            try
            {
                // Matches an open window of any kind by path, with both sides lowercased, and
                // brings the first match forward instead of opening a second copy.
                if (CheckReopened)
                {
                    foreach (System.Windows.Forms.Form frm in this.MainWindow.MdiChildren)
                    {
                        var doc = (Window)frm;
                        if (doc != null && doc.Filename.ToLower() == sFilename.ToLower())
                        {
                            doc.Activate();
                            return true;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // A failure during the duplicate search is logged, and the file is still opened
                // below.
                ImEditor.Common.LogManager.WriteLog(ex.Message);
            }
            try
            {
                // The extension is lowercased so ".JPG" and ".jpg" take the same branch; a file
                // with no extension yields an empty string and reaches the default case.
                string ext = System.IO.Path.GetExtension(sFilename).ToLower();
                switch (ext)
                {
                    case ".swf":
                        // The local path is passed as the browser's URL, with no text content.
                        isOk = NewBrowser(sFilename, string.Empty, CheckReopened);
                        break;
                    case ".bmp":
                    case ".jpe":
                    case ".jpg":
                    case ".jpeg":
                    case ".gif":
                    case ".png":
                    case ".ico":
                    case ".tif":
                    case ".tiff":
                    case ".wmf":
                    case ".jfif":
                        isOk = NewPhoto(sFilename, CheckReopened);
                        break;
                    case ".rtf":
                        isOk = NewRTFEditor(sFilename, CheckReopened);
                        break;
                    case ".doc":
                    case ".docx":
                    case ".xls":
                    case ".xlsx":
                    case ".ppt":
                    case ".pptx":
                    case ".pdf":
                        // These formats are handed to the shell to open in their associated
                        // program; no window is created, and true is reported once the call
                        // returns.
                        ImEditor.Common.Functions.ShellExecute(sFilename);
                        isOk = true;
                        break;
                    default:
                        // Any other extension, including none, is treated as text.
                        isOk = NewEditor(sFilename, CheckReopened);
                        break;
                }
            }
            catch (Exception ex)
            {
                ImEditor.Common.LogManager.WriteLog(ex.Message);
            }
            return isOk;
        }

        /// <summary>
        /// Opens an empty, untitled text editor; the tab tooltip is copied from the tab text after
        /// the title is set.
        /// </summary>
        public bool NewEditor()
        {
            bool isOk = false;
            try
            {
                Editor doc = new Editor();
                doc.Title = string.Format(ImEditor.ResourceHelper.GetString("SDocumentTitle"), MaxPage);
                doc.ToolTipText = doc.TabText;
                doc.Show(MainWindow.MainPanel);
                isOk = true;
            }
            catch (Exception ex)
            {
                ImEditor.Common.LogManager.WriteLog(ex.Message);
            }
            return isOk;
        }

        /// <summary>
        /// Opens an existing file in a new text editor without looking for an already open copy;
        /// returns false for an empty or missing path.
        /// </summary>
        public bool NewEditor(string Filename)
        {
            bool isOk = false;
            if (string.IsNullOrEmpty(Filename))
            {
                return isOk;
            }
            string sFilename = Filename.Trim();
            if (!System.IO.File.Exists(sFilename))
            {
                return isOk;
            }
            try
            {
                Editor doc = new Editor();
                doc.Open(sFilename);
                doc.Show(MainWindow.MainPanel);
                isOk = true;
            }
            catch (Exception ex)
            {
                ImEditor.Common.LogManager.WriteLog(ex.Message);
            }
            return isOk;
        }

        /// <summary>
        /// Like the single-path overload, but moves to LineNumber once the editor has been opened
        /// and shown.
        /// </summary>
        public bool NewEditor(string Filename, int LineNumber)
        {
            bool isOk = false;
            if (string.IsNullOrEmpty(Filename))
            {
                return isOk;
            }
            string sFilename = Filename.Trim();
            if (!System.IO.File.Exists(sFilename))
            {
                return isOk;
            }
            try
            {
                Editor doc = new Editor();
                doc.Open(sFilename);
                doc.Show(MainWindow.MainPanel);
                doc.GotoLine(LineNumber);
                isOk = true;
            }
            catch (Exception ex)
            {
                ImEditor.Common.LogManager.WriteLog(ex.Message);
            }
            return isOk;
        }

        /// <summary>
        /// Activates an open Editor on the same path, compared in lowercase, or opens a new one.
        /// Windows of other kinds with that path are ignored, so a file shown in a Photo window
        /// still gets its own Editor.
        /// </summary>
        public bool NewEditor(string Filename, bool CheckReopened)
        {
            bool isOk = false;
            if (string.IsNullOrEmpty(Filename))
            {
                return isOk;
            }
            string sFilename = Filename.Trim();
            if (!System.IO.File.Exists(sFilename))
            {
                return isOk;
            }
            try
            {
                if (CheckReopened)
                {
                    foreach (System.Windows.Forms.Form frm in this.MainWindow.MdiChildren)
                    {
                        var doc = (Window)frm;
                        if (doc is Editor && doc.Filename.ToLower() == sFilename.ToLower())
                        {
                            doc.Activate();
                            return true;
                        }
                    }
                }
                // The single-path overload trims the name and checks that the file exists again
                // before opening.
                return NewEditor(sFilename);
            }
            catch (Exception ex)
            {
                ImEditor.Common.LogManager.WriteLog(ex.Message);
            }
            return isOk;
        }

        /// <summary>
        /// When an open Editor is reused, it is activated and moved to LineNumber; otherwise the
        /// line-number overload opens a new editor and moves there.
        /// </summary>
        public bool NewEditor(string Filename, bool CheckReopened, int LineNumber)
        {
            bool isOk = false;
            if (string.IsNullOrEmpty(Filename))
            {
                return isOk;
            }
            string sFilename = Filename.Trim();
            if (!System.IO.File.Exists(sFilename))
            {
                return isOk;
            }
            try
            {
                if (CheckReopened)
                {
                    foreach (System.Windows.Forms.Form frm in this.MainWindow.MdiChildren)
                    {
                        var doc = (Window)frm;
                        if (doc is Editor && doc.Filename.ToLower() == sFilename.ToLower())
                        {
                            doc.Activate();
                            (doc as Editor).GotoLine(LineNumber);
                            return true;
                        }
                    }
                }
                return NewEditor(sFilename, LineNumber);
            }
            catch (Exception ex)
            {
                ImEditor.Common.LogManager.WriteLog(ex.Message);
            }
            return isOk;
        }

        /// <summary>
        /// Opens or reuses an editor and applies SetSelected with the line, column and text,
        /// whether the Editor was already open or is new.
        /// </summary>
        public bool NewEditor(string Filename, bool CheckReopened, int LineNumber, int Column, string SelectedText)
        {
            bool isOk = false;
            if (string.IsNullOrEmpty(Filename))
            {
                return isOk;
            }
            string sFilename = Filename.Trim();
            if (!System.IO.File.Exists(sFilename))
            {
                return isOk;
            }
            try
            {
                if (CheckReopened)
                {
                    foreach (System.Windows.Forms.Form frm in this.MainWindow.MdiChildren)
                    {
                        var doc = (Window)frm;
                        // Here the paths are compared with an ordinal, case-insensitive comparison
                        // rather than by lowercasing both sides.
                        if (doc is Editor && string.Compare(doc.Filename, sFilename, StringComparison.OrdinalIgnoreCase) == 0)
                        {
                            doc.Activate();
                            (doc as Editor).SetSelected(LineNumber, Column, SelectedText);
                            return true;
                        }
                    }
                }
                Editor editor = new Editor();
                editor.Open(sFilename);
                editor.Show(MainWindow.MainPanel);
                // The selection is applied after Show, the same order the line-number overloads
                // use for GotoLine.
                editor.SetSelected(LineNumber, Column, SelectedText);
                isOk = true;
            }
            catch (Exception ex)
            {
                ImEditor.Common.LogManager.WriteLog(ex.Message);
            }
            return isOk;
        }

        /// <summary>
        /// Opens an empty, untitled rich-text editor that is given the owner form; it draws its
        /// number from the same counter as the other untitled windows.
        /// </summary>
        public bool NewRTFEditor()
        {
            bool isOk = false;
            try
            {
                RTFEditor doc = new RTFEditor(MainWindow);
                doc.Title = string.Format(ImEditor.ResourceHelper.GetString("SDocumentTitle"), MaxPage);
                doc.ToolTipText = doc.TabText;
                doc.Show(MainWindow.MainPanel);
                isOk = true;
            }
            catch (Exception ex)
            {
                ImEditor.Common.LogManager.WriteLog(ex.Message);
            }
            return isOk;
        }

        /// <summary>
        /// Opens an existing file in a new rich-text editor without a duplicate check; returns
        /// false for an empty or missing path.
        /// </summary>
        public bool NewRTFEditor(string Filename)
        {
            bool isOk = false;
            if (string.IsNullOrEmpty(Filename))
            {
                return isOk;
            }
            string sFilename = Filename.Trim();
            if (!System.IO.File.Exists(sFilename))
            {
                return isOk;
            }
            try
            {
                RTFEditor doc = new RTFEditor(MainWindow);
                doc.Open(sFilename);
                doc.Show(MainWindow.MainPanel);
                isOk = true;
            }
            catch (Exception ex)
            {
                ImEditor.Common.LogManager.WriteLog(ex.Message);
            }
            return isOk;
        }

        /// <summary>
        /// Reuses an open RTFEditor on the same path, compared in lowercase; otherwise opens a new
        /// one through the single-path overload.
        /// </summary>
        public bool NewRTFEditor(string Filename, bool CheckReopened)
        {
            bool isOk = false;
            if (string.IsNullOrEmpty(Filename))
            {
                return isOk;
            }
            string sFilename = Filename.Trim();
            if (!System.IO.File.Exists(sFilename))
            {
                return isOk;
            }
            try
            {
                if (CheckReopened)
                {
                    foreach (System.Windows.Forms.Form frm in this.MainWindow.MdiChildren)
                    {
                        var doc = (Window)frm;
                        if (doc is RTFEditor && doc.Filename.ToLower() == sFilename.ToLower())
                        {
                            doc.Activate();
                            return true;
                        }
                    }
                }
                return NewRTFEditor(sFilename);
            }
            catch (Exception ex)
            {
                ImEditor.Common.LogManager.WriteLog(ex.Message);
            }
            return isOk;
        }

        /// <summary>
        /// Shows either a URL or raw text in a Browser window. URLInfo takes precedence, and
        /// TextInfo is used only when the URL is null, blank or about:blank.
        /// </summary>
        public bool NewBrowser(string URLInfo, string TextInfo, bool CheckReopened)
        {
            bool isOk = false;
            try
            {
                // A Browser is reused only when its current URL equals the trimmed URL, ignoring
                // case; it is navigated again and retitled with that URL.
                if (CheckReopened && !string.IsNullOrEmpty(URLInfo))
                {
                    foreach (System.Windows.Forms.Form frm in this.MainWindow.MdiChildren)
                    {
                        var doc = (Window)frm;
                        if (doc is Browser && string.Compare((doc as Browser).URL, URLInfo.Trim(), StringComparison.OrdinalIgnoreCase) == 0)
                        {
                            (doc as Browser).Navigate(URLInfo.Trim());
                            doc.Title = URLInfo.Trim();
                            doc.Activate();
                            return true;
                        }
                    }
                }
                // Example: "  about:BLANK " trims and lowercases to about:blank, so no URL browser
                // opens and the text branch is tried. When both the URL and the text are empty,
                // nothing opens and false is returned.
                if (URLInfo != null && URLInfo.Trim().Length > 0 && URLInfo.Trim().ToLower() != "about:blank")
                {
                    Browser doc = new Browser(MainWindow);
                    doc.Navigate(URLInfo.Trim());
                    doc.Show(MainWindow.MainPanel);
                    isOk = true;
                }
                else if (TextInfo.Length > 0)
                {
                    // Renders TextInfo directly rather than loading an address.
                    Browser doc = new Browser(MainWindow);
                    doc.NavigateText(TextInfo);
                    doc.Show(MainWindow.MainPanel);
                    isOk = true;
                }
            }
            catch (Exception ex)
            {
                ImEditor.Common.LogManager.WriteLog(ex.Message);
            }
            return isOk;
        }

        /// <summary>
        /// Opens a Photo window and fills it with a screen capture, taken after the window is
        /// shown.
        /// </summary>
        public bool NewPhoto()
        {
            bool isOk = false;
            try
            {
                Photo doc = new Photo();
                doc.Show(MainWindow.MainPanel);
                doc.CaptureScreen();
                isOk = true;
            }
            catch (Exception ex)
            {
                ImEditor.Common.LogManager.WriteLog(ex.Message);
            }
            return isOk;
        }

        /// <summary>
        /// Reuses an open Photo on the same path, compared in lowercase, or opens the image in a
        /// new Photo window. Blank or missing paths return false.
        /// </summary>
        public bool NewPhoto(string Filename, bool CheckReopened)
        {
            bool isOk = false;
            if (string.IsNullOrEmpty(Filename))
            {
                return isOk;
            }
            string  sFilename = Filename.Trim();
            if (sFilename.Length <= 0 || !System.IO.File.Exists(sFilename))
            {
                return false;
            }
            try
            {
                if (CheckReopened)
                {
                    foreach (System.Windows.Forms.Form frm in this.MainWindow.MdiChildren)
                    {
                        var doc = (Window)frm;
                        if (doc is Photo && doc.Filename.ToLower() == sFilename.ToLower())
                        {
                            doc.Activate();
                            return true;
                        }
                    }
                }
                Photo photo = new Photo();
                photo.Open(sFilename);
                photo.Show(MainWindow.MainPanel);
                isOk = true;
            }
            catch (Exception ex)
            {
                ImEditor.Common.LogManager.WriteLog(ex.Message);
            }
            return isOk;
        }

        /// <summary>
        /// Opens a comparison of two files. Only null names are rejected; the names are trimmed and
        /// passed on without an existence check, so the Difference window's Open handles them.
        /// </summary>
        public bool NewDifference(string LeftFilename, string RightFilename)
        {
            bool isOk = false;
            if (LeftFilename == null || RightFilename == null)
            {
                return isOk;
            }
            string leftFilename = LeftFilename.Trim();
            string rightFilename = RightFilename.Trim();
            try
            {
                Difference editor = new Difference();
                // Before opening, the file names of all open document windows are collected into
                // the comparison window's AllOpenFiles. Children that are not Windows, or that
                // have no file name, are skipped.
                foreach (System.Windows.Forms.Form frm in this.MainWindow.MdiChildren)
                {
                    if (frm is Window)
                    {
                        var fileName = (frm as Window).Filename;
                        if (!string.IsNullOrEmpty(fileName))
                        {
                            editor.AllOpenFiles.Add(fileName);
                        }
                    }
                }
                editor.Open(leftFilename, rightFilename);
                editor.Show(MainWindow.MainPanel);
                isOk = true;
            }
            catch (Exception ex)
            {
                ImEditor.Common.LogManager.WriteLog(ex.Message);
            }
            return isOk;
        }

        /// <summary>
        /// Save, SaveAs, Rename and the print methods below only guard against a null window and
        /// then pass the call to it.
        /// </summary>
        public bool Save(Window ActiveWindow)
        {
            if (ActiveWindow == null)
            {
                return false;
            }
            return ActiveWindow.Save();
        }

        public bool SaveAs(Window ActiveWindow)
        {
            if (ActiveWindow == null)
            {
                return false;
            }
            return ActiveWindow.SaveAs();
        }

        public bool SaveAs(Editor ActiveEditor, ImEditor.Controls.DocumentType FileType)
        {
            if (ActiveEditor == null)
            {
                return false;
            }
            return ActiveEditor.SaveAs(FileType);
        }

        /// <summary>
        /// Saves each MDI child in turn and stops at the first whose Save returns false. Windows
        /// saved earlier stay saved, and later ones are not attempted.
        /// </summary>
        public bool SaveAll()
        {
            foreach (System.Windows.Forms.Form frm in this.MainWindow.MdiChildren)
            {
                Window doc = (Window)frm;
                if (!doc.Save())
                {
                    return false;
                }
            }
            return true;
        }

        public bool SaveSelectedText(Editor ActiveEditor)
        {
            if (ActiveEditor == null)
            {
                return false;
            }
            return ActiveEditor.SaveSelectedText();
        }

        public bool SaveSelectedText(RTFEditor ActiveEditor)
        {
            if (ActiveEditor == null)
            {
                return false;
            }
            return ActiveEditor.SaveSelectedText();
        }

        public bool Rename(Window ActiveWindow, string NewFilename)
        {
            if (ActiveWindow == null)
            {
                return false;
            }
            return ActiveWindow.Rename(NewFilename);
        }

        public void Print(Window ActiveWindow)
        {
            if (ActiveWindow == null)
            {
                return;
            }
            ActiveWindow.Print();
        }

        public void PrintPreview(Window ActiveWindow)
        {
            if (ActiveWindow == null)
            {
                return;
            }
            ActiveWindow.PrintPreview();
        }

        public void PrintSetting(Window ActiveWindow)
        {
            if (ActiveWindow == null)
            {
                return;
            }
            ActiveWindow.PrintSetting();
        }

        /// <summary>
        /// UnLoad decides whether the window may go away; the window is closed only when it returns
        /// true, and that value is returned.
        /// </summary>
        public bool Close(Window ActiveWindow)
        {
            if (ActiveWindow == null)
            {
                return false;
            }
            bool isSave = ActiveWindow.UnLoad();
            if (isSave)
            {
                ActiveWindow.Close();
            }
            return isSave;
        }

        /// <summary>
        /// Finds the window by path and returns its UnLoad result; returns false when the name is
        /// empty or no window shows that file.
        /// </summary>
        public bool Close(string Filename)
        {
            if (string.IsNullOrEmpty(Filename))
            {
                return false;
            }
            Window doc = GetWindowFromFilename(Filename);
            if (doc == null)
            {
                return false;
            }
            return doc.UnLoad();
        }

        /// <summary>
        /// Unloads and closes Window children one by one and skips children of other types. The
        /// first refusal stops the loop and returns false, so windows closed so far stay closed and
        /// the rest stay open.
        /// </summary>
        public bool CloseAll()
        {
            foreach (System.Windows.Forms.Form frm in this.MainWindow.MdiChildren)
            {
                if (frm is Window)
                {
                    if ((frm as Window).UnLoad())
                    {
                        frm.Close();
                    }
                    else
                    {
                        return false;
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Calls UnLoad on every child except the given window and stops at the first that returns
        /// false; returns false for a null window.
        /// </summary>
        public bool CloseAllButThis(Window ActiveWindow)
        {
            if (ActiveWindow == null)
            {
                return false;
            }
            foreach (System.Windows.Forms.Form frm in this.MainWindow.MdiChildren)
            {
                Window doc = (Window)frm;
                if (!doc.Equals(ActiveWindow))
                {
                    if (!doc.UnLoad())
                    {
                        return false;
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Returns the first child whose file name matches, ignoring case by lowercasing both
        /// sides; returns null for an empty name or no match.
        /// </summary>
        public Window GetWindowFromFilename(string Filename)
        {
            if (string.IsNullOrEmpty(Filename))
            {
                return null;
            }
            foreach (System.Windows.Forms.Form frm in this.MainWindow.MdiChildren)
            {
                var doc = (Window)frm;
                if (doc != null && doc.Filename.ToLower() == Filename.ToLower())
                {
                    return doc;
                }
            }
            return null;
        }
    }
}
