using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using ImEditor.Forms;
using ImEditor.Forms.Document;

namespace ImEditor.Tests
{
    /// <summary>
    /// Starts a real main window, reaches its private items, and answers the modal dialogs that a
    /// command opens, so that none stays open.
    /// </summary>
    static class AppHelper
    {
        private static readonly string Stubs = System.IO.Path.GetFullPath(System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../../stubs/bin"));

        /// <summary>
        /// Builds the syntax list once, as the program's start does.
        /// </summary>
        static AppHelper()
        {
            Activator.CreateInstance(typeof(frmMain).Assembly.GetType("ImEditor.Controls.SyntaxLoader"), true);
        }

        public static frmMain NewMain()
        {
            Environment.SetEnvironmentVariable("PATH", Stubs + ":" + Environment.GetEnvironmentVariable("PATH"));
            Environment.SetEnvironmentVariable("ComSpec", System.IO.Path.Combine(Stubs, "cmd"));
            frmMain Main = new frmMain(new string[0]);
            Main.Show();
            Application.DoEvents();
            return Main;
        }

        /// <summary>
        /// Closes every document unmodified, then the window.
        /// </summary>
        public static void Close(frmMain Main)
        {
            foreach (Form Document in Main.MdiChildren)
            {
                if (Document is Editor)
                {
                    ((Editor)Document).CodeEditor.Document.Modified = false;
                }
            }
            // Panels and find dialogs are kept in static instances, which closing them clears.
            foreach (Form Panel in Main.MainPanel.Contents.OfType<Form>().Where(Item => !(Item is Window)).ToArray())
            {
                Panel.Close();
            }
            foreach (Type Dialog in new Type[] { typeof(ImEditor.FindReplace.FindInFiles), typeof(ImEditor.FindReplace.ReplaceInFiles), typeof(ImEditor.FindReplace.FindInTree) })
            {
                FieldInfo Instance = Dialog.GetField("Instance", BindingFlags.Static | BindingFlags.NonPublic);
                ((Form)Instance.GetValue(null))?.Dispose();
                Instance.SetValue(null, null);
            }
            Main.Close();
            Main.Dispose();
        }

        /// <summary>
        /// The document shown in the document pane; under Mono the panel's ActiveDocument follows
        /// one focus change behind.
        /// </summary>
        public static Form Active(frmMain Main)
        {
            return (Form)Main.MainPanel.ActiveDocumentPane.ActiveContent;
        }

        /// <summary>
        /// Opens a file as the program does, and lets the window follow.
        /// </summary>
        public static Window Open(frmMain Main, string Filename)
        {
            new WindowFactory(Main).NewWindow(Filename);
            Application.DoEvents();
            return (Window)Active(Main);
        }

        public static object Call(object Owner, string Name, params object[] Arguments)
        {
            return Owner.GetType().GetMethod(Name, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(Owner, Arguments);
        }

        public static T Field<T>(object Owner, string Name)
        {
            return (T)Owner.GetType().GetField(Name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(Owner);
        }

        public static void Click(object Owner, string Name)
        {
            Field<ToolStripItem>(Owner, Name).PerformClick();
            Application.DoEvents();
        }

        /// <summary>
        /// Runs Body; each modal dialog that it opens is handed to Answer, which must close it.
        /// </summary>
        public static void Answer(Action Body, params Action<Form>[] Answers)
        {
            int Next = 0;
            Form[] Before = Application.OpenForms.Cast<Form>().ToArray();
            using (Timer Watch = new Timer())
            {
                Watch.Interval = 100;
                Watch.Tick += (sender, e) =>
                {
                    Form Dialog = Application.OpenForms.Cast<Form>().FirstOrDefault(Item => !Before.Contains(Item) && Item.Modal && Item.Visible);
                    if (Dialog != null && Next < Answers.Length)
                    {
                        Answers[Next++](Dialog);
                    }
                };
                Watch.Start();
                Body();
            }
        }

        /// <summary>
        /// Runs Body and answers each message box that it shows with the button of the next text;
        /// gives the number of boxes answered.
        /// </summary>
        public static int Prompts(Action Body, params string[] Texts)
        {
            int Count = 0;
            Answer(Body, Texts.Select(Text => (Action<Form>)(Dialog => { Count++; Button(Text)(Dialog); })).ToArray());
            return Count;
        }

        /// <summary>
        /// Answers a file dialog with a full file name.
        /// </summary>
        public static Action<Form> FileName(string Filename)
        {
            return Dialog =>
            {
                Label Prompt = Controls<Label>(Dialog).First(Item => Item.Text.StartsWith("File name"));
                ComboBox Box = Controls<ComboBox>(Dialog).Where(Item => !(Item.GetType().Name == "DirComboBox"))
                    .OrderBy(Item => Math.Abs(Item.Top - Prompt.Top)).First();
                Box.Text = Filename;
                Controls<Button>(Dialog).First(Item => Item.Text == "Save" || Item.Text == "Open").PerformClick();
            };
        }

        /// <summary>
        /// Answers a message box or a small dialog with the button of that text.
        /// </summary>
        public static Action<Form> Button(string Text)
        {
            return Dialog => Controls<Button>(Dialog).First(Item => Item.Text.Replace("&", string.Empty) == Text).PerformClick();
        }

        public static System.Collections.Generic.IEnumerable<T> Controls<T>(Control Parent) where T : Control
        {
            foreach (Control Child in Parent.Controls)
            {
                if (Child is T)
                {
                    yield return (T)Child;
                }
                foreach (T Inner in Controls<T>(Child))
                {
                    yield return Inner;
                }
            }
        }
    }
}
