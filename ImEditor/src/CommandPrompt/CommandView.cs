/*
 * A multiline TextBox that acts as a console. Text before PromptEnd is the fixed transcript, and
 * the text after it is the line being typed. OnKeyDown keeps edits after that point, hands the
 * typed text to Run on Enter, and swaps it for history entries on up and down. Run echoes the line
 * and records it. It handles cd itself, because a child process cannot change this control's
 * folder, and sends other lines to a new interpreter process that it waits on. It ends by writing
 * a fresh prompt.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace ImEditor.CommandPrompt
{
    /// <summary>
    /// A command prompt: it shows the current folder as a prompt, and Enter runs the typed line
    /// through the command interpreter that ComSpec names, showing its output and errors.
    /// "cd folder" changes the current folder; up and down recall earlier lines.
    /// </summary>
    public class CommandView : TextBox
    {
        #region Class - Construction
        public CommandView()
        {
            this.Multiline = true;
            this.ScrollBars = ScrollBars.Both;
            this.WordWrap = false;
            // The starting folder is the process's current directory. CurrentFolder is only ever
            // passed on as a child's working directory; it never changes the process's own
            // directory.
            this.CurrentFolder = Environment.CurrentDirectory;
            this.History = new List<string>();
            // The first prompt is written here, so PromptEnd is set before any key arrives.
            this.ShowPrompt();
        }
        #endregion

        #region Class - Public Property
        public Color ShellTextBackColor
        {
            get { return this.BackColor; }
            set { this.BackColor = value; }
        }

        public Color ShellTextForeColor
        {
            get { return this.ForeColor; }
            set { this.ForeColor = value; }
        }

        public Font ShellTextFont
        {
            get { return this.Font; }
            set { this.Font = value; }
        }

        public string CurrentFolder { get; private set; }
        #endregion

        #region Class - Private Field
        private List<string> History;
        /// <summary>
        /// HistoryIndex ranges from 0 to History.Count. Count means past the newest entry, so the
        /// first Up shows the last line run.
        /// </summary>
        private int HistoryIndex;
        /// <summary>
        /// The character index just after the latest prompt's "&gt;"; everything before it is
        /// treated as read-only transcript.
        /// </summary>
        private int PromptEnd;
        #endregion

        #region Class - Public Method
        /// <summary>
        /// Runs a line as if it were typed at the prompt.
        /// </summary>
        public void Run(string Line)
        {
            // When called from OnKeyDown, the typed text has already been cut from the box; it is
            // put back here with a newline, so the transcript shows it.
            this.AppendText(Line + Environment.NewLine);
            Line = Line.Trim();
            if (Line.Length > 0)
            {
                // Blank lines are not recorded, but the index is reset past the end after every
                // run.
                this.History.Add(Line);
            }
            this.HistoryIndex = this.History.Count;

            // Only "cd" exactly, or a line starting with "cd " in any letter case, is handled
            // here; "cdx" goes to the interpreter.
            if (Line == "cd" || Line.StartsWith("cd ", StringComparison.OrdinalIgnoreCase))
            {
                // Surrounding quotes are removed. Path.Combine returns the second part when it is
                // absolute, so both "cd sub" and "cd C:\x" work. A bare "cd" combines with an
                // empty string and names the current folder.
                string Target = Path.Combine(this.CurrentFolder, Line.Substring(2).Trim().Trim('"'));
                if (Directory.Exists(Target))
                {
                    // GetFullPath resolves "..", so "cd .." from C:\a\b gives C:\a.
                    this.CurrentFolder = Path.GetFullPath(Target);
                }
                else if (Line.Length > 2)
                {
                    // A bare "cd" has length 2, so it never reports a missing folder.
                    this.AppendText(string.Format(ResourceHelper.GetString("SFolderNotFound"), Target) + Environment.NewLine);
                }
            }
            else if (Line.Length > 0)
            {
                this.AppendText(this.Execute(Line));
            }
            this.ShowPrompt();
        }
        #endregion

        #region Class - Private Method
        private void ShowPrompt()
        {
            this.AppendText(this.CurrentFolder + ">");
            // Everything typed after this index forms the next line; the caret is placed there.
            this.PromptEnd = this.TextLength;
            this.Select(this.PromptEnd, 0);
        }

        /// <summary>
        /// Runs "%ComSpec% /c line" in the current folder and returns its output and errors.
        /// </summary>
        private string Execute(string Line)
        {
            // If ComSpec is unset, the code falls back to cmd.exe. "/c" runs the one line and then
            // exits.
            ProcessStartInfo Info = new ProcessStartInfo(Environment.GetEnvironmentVariable("ComSpec") ?? "cmd.exe", "/c " + Line);
            Info.WorkingDirectory = this.CurrentFolder;
            Info.UseShellExecute = false;
            Info.CreateNoWindow = true;
            Info.RedirectStandardOutput = true;
            Info.RedirectStandardError = true;
            try
            {
                using (Process Shell = Process.Start(Info))
                {
                    // Errors are read asynchronously while output is read synchronously, so
                    // neither pipe can fill up and stall the child while the other is being
                    // drained.
                    Task<string> Errors = Shell.StandardError.ReadToEndAsync();
                    string Output = Shell.StandardOutput.ReadToEnd();
                    Shell.WaitForExit();
                    // Errors follow all output rather than being interleaved. Bare LFs become the
                    // platform newline, so LF-only output shows as separate lines.
                    return (Output + Errors.Result).Replace("\r\n", "\n").Replace("\n", Environment.NewLine);
                }
            }
            catch (Exception Error)
            {
                // A failure to start the interpreter is shown as text in the transcript instead of
                // being thrown.
                return Error.Message + Environment.NewLine;
            }
        }

        private void ShowHistory(int Step)
        {
            int Index = this.HistoryIndex + Step;
            // Moves outside the list are ignored: Up at the oldest entry and Down at the newest
            // leave the line as it is.
            if (Index < 0 || Index >= this.History.Count)
            {
                return;
            }
            this.HistoryIndex = Index;
            // The text after the prompt is replaced by the recalled entry.
            this.Select(this.PromptEnd, this.TextLength - this.PromptEnd);
            this.SelectedText = this.History[Index];
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                case Keys.Enter:
                    // Math.Min guards against a text shorter than PromptEnd; the typed part is cut
                    // off because Run appends it again.
                    string Line = this.Text.Substring(Math.Min(this.PromptEnd, this.TextLength));
                    this.Text = this.Text.Substring(0, this.PromptEnd);
                    this.Run(Line);
                    // Suppressed so the TextBox does not add its own line break after Run has
                    // written the new prompt.
                    e.SuppressKeyPress = true;
                    break;
                case Keys.Up:
                    this.ShowHistory(-1);
                    e.SuppressKeyPress = true;
                    break;
                case Keys.Down:
                    this.ShowHistory(1);
                    e.SuppressKeyPress = true;
                    break;
                case Keys.Back:
                case Keys.Left:
                    // The prompt and the lines above it stay as they are.
                    e.SuppressKeyPress = this.SelectionStart <= this.PromptEnd && this.SelectionLength == 0;
                    break;
                default:
                    // Any other key pressed with the caret inside the transcript first moves the
                    // caret to the end, so the typing lands after the prompt.
                    if (this.SelectionStart < this.PromptEnd)
                    {
                        this.Select(this.TextLength, 0);
                    }
                    break;
            }
            // The base is called for every key, so KeyDown subscribers still see suppressed keys.
            base.OnKeyDown(e);
        }
        #endregion
    }
}
