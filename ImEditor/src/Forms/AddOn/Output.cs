/*
 * Shows text messages in a dockable panel, grouped by category. Each AddText call appends the
 * message to the text box and stores a row of ID, category and text in OutputInfo. Picking a
 * category rebuilds the text box from that category's rows. The static members act on the single
 * Instance that ShowSingleInstance creates and FormClosed clears, so a window must be shown first.
 * The open button and a double click read a find-result line at the caret and raise OpenInEditor.
 */
using System;
using System.Data;
using System.Drawing;
using System.Text;
using System.IO;
using System.Windows.Forms;
using ImEditor.FindReplace;
using ImEditor.Common;

namespace ImEditor.Forms.AddOn {
    public partial class Output : WeifenLuo.WinFormsUI.Docking.DockContent {

        // events
        public event InfoEventHandler OpenInEditor;

        private static Output Instance = null;
        /// <summary>
        /// Search keyword handed to OpenInEditor with each opened result; it is shared by all
        /// instances and reset to empty whenever an Output is constructed.
        /// </summary>
        public static string FindWhat = string.Empty;

        /// <summary>
        /// Default category name, taken from the same resource string as the tab text; it is used
        /// when AddText gets no category.
        /// </summary>
        private string OutputCategory;
        /// <summary>
        /// Messages added and not yet cleared, of every category, so switching categories can
        /// rebuild the text box.
        /// </summary>
        private DataTable OutputInfo;

        public Output() {
            InitializeComponent();
            this.TabText = ResourceHelper.GetString("SOutput");            
            OutputCategory = ResourceHelper.GetString("SOutput");
            FindWhat=string.Empty;

            // create table structure for output information
            OutputInfo = new DataTable();
            // Column types come from sample values: ID is an int, and Category and Info are
            // strings.
            OutputInfo.Columns.Add(new DataColumn("ID", 1234.GetType()));
            OutputInfo.Columns.Add(new DataColumn("Category", "123".GetType()));
            OutputInfo.Columns.Add(new DataColumn("Info", "123".GetType()));
        }

        public static Output ShowSingleInstance(WeifenLuo.WinFormsUI.Docking.DockPanel OwnerPanel) {
            if (Instance == null) {
                Instance = new Output();
                Instance.Show(OwnerPanel, WeifenLuo.WinFormsUI.Docking.DockState.DockBottom);
            } else {
                Instance.Show(OwnerPanel);
                Instance.Focus();
            }
            return Instance;
        }

        private void Output_FormClosed(object sender, FormClosedEventArgs e) {
            Instance = null;
        }
        
        public static bool IsCreated {
            get {
                return (Instance == null ? false : true);
            }
        }

        /// <summary>
        /// Writes to the shared Instance's box, not necessarily this one's, then moves the caret to
        /// the end and scrolls there. Null or empty text is skipped.
        /// </summary>
        public void AddLine(string TextInfo) {
            if (Instance == null)
                throw (new Exception("The instance has not been created."));

            if (!string.IsNullOrEmpty(TextInfo)) {
                Instance.txtOutput.AppendText(TextInfo);                
                Instance.txtOutput.SelectionStart = txtOutput.TextLength;
                Instance.txtOutput.ScrollToCaret();
            }
        }

        /// <summary>
        /// Switches to the default category first. If that changes the selection, the handler
        /// rebuilds the box from stored rows before this message is appended and stored, so the
        /// message appears once.
        /// </summary>
        public static void AddText(string OutputInfo) {
            if (Instance==null)
                throw (new Exception("The instance has not been created."));

            // change category
            Instance.tscmbCategory.SelectedIndex = Instance.tscmbCategory.Items.IndexOf(Instance.OutputCategory);

            // add message
            Instance.AddLine(Environment.NewLine);
            Instance.AddLine(OutputInfo);

            // add to table 
            DataRow NewRowInfo = Instance.OutputInfo.NewRow();
            // ID is the row count before adding: 0 for an empty table, 1 for the next row.
            NewRowInfo["ID"] = Instance.OutputInfo.Rows.Count;
            NewRowInfo["Category"] = Instance.OutputCategory;
            NewRowInfo["Info"] = OutputInfo;
            Instance.OutputInfo.Rows.Add(NewRowInfo);
        }

        /// <summary>
        /// Blank or null categories fall back to the default, and others are trimmed, so "  Build "
        /// becomes "Build". A new name is added to the combo box before it is selected.
        /// </summary>
        public static void AddText(string OutputInfo,string Category) {
            if (Instance == null)
                throw (new Exception("The instance has not been created."));

            // create and change category
            string strCategory = (Category == null || 
                                  Category.Trim().Length <= 0 ? 
                                  Instance.OutputCategory : Category.Trim());

            // IndexOf matches items exactly, including case, while filtering and clearing ignore
            // case, so "Build" and "build" become two items that show the same rows.
            if (Instance.tscmbCategory.Items.IndexOf(strCategory) < 0 )
                Instance.tscmbCategory.Items.Add(strCategory);

            Instance.tscmbCategory.SelectedIndex = Instance.tscmbCategory.Items.IndexOf(strCategory);

            // add message
            Instance.AddLine(Environment.NewLine);
            Instance.AddLine(OutputInfo);

            // add to table 
            DataRow NewRowInfo = Instance.OutputInfo.NewRow();
            NewRowInfo["ID"] = Instance.OutputInfo.Rows.Count;
            NewRowInfo["Category"] = strCategory;
            NewRowInfo["Info"] = OutputInfo;
            Instance.OutputInfo.Rows.Add(NewRowInfo);
        }

        /// <summary>
        /// Removes every row and all text but keeps the combo box items; it reads Instance
        /// directly, so a window must exist.
        /// </summary>
        public static void ClearText() {
            Instance.OutputInfo.Rows.Clear();
            Instance.txtOutput.Clear();
        }

        public static void ClearOutputText() {
            ClearText(Instance.OutputCategory);
        }
        
        public static void ClearText(string Category) {
            // Walks backward so that removing a row does not shift the rows still to be checked.
            // The text box is cleared whole afterward.
            for (int i = Instance.OutputInfo.Rows.Count - 1; i >= 0; i--) {
                if (string.Compare(Instance.OutputInfo.Rows[i]["Category"].ToString(),Category,StringComparison.OrdinalIgnoreCase)==0) {
                    Instance.OutputInfo.Rows.Remove(Instance.OutputInfo.Rows[i]);
                }
            }
            Instance.txtOutput.Clear();
        }

        /// <summary>
        /// Seeds the combo box with only the default category and selects it, which runs the
        /// rebuild handler, then loads localized text, icons and tooltips.
        /// </summary>
        private void Output_Load(object sender, System.EventArgs e) {

            // initial combobox categories
            tscmbCategory.Items.Clear();
            tscmbCategory.Items.Add(OutputCategory);
            tscmbCategory.SelectedIndex = 0;
            txtOutput.Text = string.Empty;

            // localization
            lblCategory.Text = ResourceHelper.GetString("FShowOutputFrom");

            // initial tools icons
            tsbOpen.Image = ResourceHelper.LoadBitmap("Open");
            tsbExport.Image = ResourceHelper.LoadBitmap("Export");
            tsbDelete.Image = ResourceHelper.LoadBitmap("ClearText");
            tsbClear.Image = ResourceHelper.LoadBitmap("Delete");
            tsbWordWrap.Image = ResourceHelper.LoadBitmap("WordWrap");

            // initial tips
            tsbOpen.ToolTipText = ResourceHelper.GetString("FOpenTooltip");
            tsbExport.ToolTipText = ResourceHelper.GetString("FExportTooltip");
            tsbDelete.ToolTipText = ResourceHelper.GetString("FDeleteTooltip");
            tsbClear.ToolTipText = ResourceHelper.GetString("FClearTooltip");
            tsbWordWrap.ToolTipText = ResourceHelper.GetString("FWordWrapTooltip");

            // set word wrap
            txtOutput.WordWrap = tsbWordWrap.Checked;
        }



        //
        // toolbar and menu 
        //
        private void tscmbCategory_SelectedIndexChanged(object sender, System.EventArgs e) {
            // The index is -1 when nothing is selected.
            if (tscmbCategory.SelectedIndex < 0)
                return;

            string strCategory = tscmbCategory.SelectedItem.ToString();
            txtOutput.Text = string.Empty;

            // Rows without a category are skipped, and each matching Info is followed by a
            // newline, in table order.
            foreach (DataRow oRow in OutputInfo.Rows) {
                if (!oRow.IsNull("Category")) {
                    if (string.Compare(strCategory, oRow["Category"].ToString(), StringComparison.OrdinalIgnoreCase) == 0) {
                        txtOutput.Text += oRow["Info"].ToString()+System.Environment.NewLine;
                    }
                }
            }


        }

        /// <summary>
        /// Acts only when the selected category equals the find-results resource string, ignoring
        /// case.
        /// </summary>
        private void tsbOpen_Click(object sender, System.EventArgs e) {            
            string strFindResults = ResourceHelper.GetString("SFindResults");

            // If the current category is not FindResults, this funcion will be not useful.
            if (string.Compare(tscmbCategory.Text, strFindResults, StringComparison.OrdinalIgnoreCase) != 0)
                return;

            // If WordWrap is true, we must modify this state properly.
            if (txtOutput.WordWrap == true) {
                // The button is unchecked as well, so its state matches the text box.
                tsbWordWrap.Checked = false;
                txtOutput.WordWrap = false;
            }

            // get current line: the line breaks before the caret are counted, since Mono's
            // GetLineFromCharIndex counts lines from 1.
            int i = txtOutput.Text.Substring(0, txtOutput.SelectionStart).Split('\n').Length - 1;
            // A caret in the third line has two line feeds before it, so i is 2.
            if (i < 0 || i >= txtOutput.Lines.Length)
                return;

            // result line[filename row column], filename may contains ' '.
            string strCurrentLine = txtOutput.Lines[i];
            // Fields are file, 1-based row, column and at least one more: "a b.txt", 12, 5, text
            // gives Row 11 and Column 5. File.Exists checks the untrimmed name, and int.Parse
            // throws on a non-numeric row or column.
            string[] arrCurrentLine = strCurrentLine.Split("\t".ToCharArray());
            if (arrCurrentLine.Length < 4 || !File.Exists(arrCurrentLine[0]))
                return;

            // show info
            if (OpenInEditor!=null) {
                FindTextInfo oFindTextInfo = new FindTextInfo();
                oFindTextInfo.Filename = arrCurrentLine[0].Trim();
                oFindTextInfo.Row = int.Parse(arrCurrentLine[1]) - 1;
                oFindTextInfo.Column = int.Parse(arrCurrentLine[2]);
                oFindTextInfo.Keyword = FindWhat;

                OpenInEditor(txtOutput, new InfoEventArgs(oFindTextInfo));
            }
            
        }

        /// <summary>
        /// Saves only the text currently shown, overwriting the file in the default encoding;
        /// WriteLine adds a final newline. An empty file name skips saving.
        /// </summary>
        private void tsbtnSave_Click(object sender, System.EventArgs e) {
            string FileFilter = "Text Files (*.txt)|*.txt|All Files (*.*)|*.*";
            string FileName = Functions.GetSaveFilename(FileFilter);
            if (!string.IsNullOrEmpty(FileName)) {
                using (TextWriter tw = new StreamWriter(FileName, false, Encoding.Default)) {
                    tw.WriteLine(txtOutput.Text);
                }
            }
        }

        private void tsbtnClear_Click(object sender, System.EventArgs e) {
            if (tscmbCategory.SelectedIndex < 0)
                return;

            ClearText(tscmbCategory.SelectedItem.ToString());
        }

        private void tsbtnClearAll_Click(object sender, System.EventArgs e) {
            ClearText();
        }

        private void tsbtnWordWrap_Click(object sender, System.EventArgs e) {
            // CheckOnClick flips Checked before Click is raised, so this reads the new state.
            txtOutput.WordWrap = tsbWordWrap.Checked;
        }

        private void txtOutput_MouseDoubleClick(object sender, MouseEventArgs e) {
            // Reuses the open handler, which ignores its arguments.
            tsbOpen_Click(null,null);
        }



    }
}
