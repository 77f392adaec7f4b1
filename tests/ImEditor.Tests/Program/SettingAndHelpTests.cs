/*
 * Checks features whose state outlives one window: favorites, editor and tools settings, the
 * interface language, the About dialog and the update check. Tests that change stored values
 * through AppConfig read the current ones first and write them back in their finally blocks, so
 * later tests start from the same values. CheckUpdate runs the update dialog against a local HTTP
 * listener from UpdateServer.Server that serves a chosen release version and download link, and
 * polls the dialog until its tip leaves the checking text.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using ImEditor.FavoriteView;
using ImEditor.Forms;
using ImEditor.Forms.Document;
using ImEditor.Forms.Other;
using ImEditor.Setting;
using ImEditor.Update;
using Xunit;

namespace ImEditor.Tests.Program
{
    public class SettingAndHelpTests
    {
        [Fact]
        public void AFavoriteIsKeptListedAndOpened()
        {
            string Filename = TestHelper.NewFile(TestHelper.NewFolder(), "a.txt", "a");
            frmMain Main = AppHelper.NewMain();
            try
            {
                AppHelper.Open(Main, Filename);
                // The favorite is added from the panel, which is then closed and reopened, so the
                // list check runs on a newly opened panel.
                AppHelper.Click(Main, "tsbFavorite");
                Favorite Panel = Main.MainPanel.Contents.OfType<Favorite>().Single();
                TestHelper.Find<ToolStrip>(Panel, "tsAction").Items["tsbAddFile"].PerformClick();
                Panel.Close();
                AppHelper.Click(Main, "tsbFavorite");
                ListBox List = TestHelper.Find<ListBox>(Main.MainPanel.Contents.OfType<Favorite>().Single(), "lstFavorite");
                Assert.Contains(Filename, List.Items.Cast<string>());

                // The file is closed so that the Favorite menu entry must reopen it.
                AppHelper.Click(Main, "tsmFileClose");
                ToolStripMenuItem Menu = AppHelper.Field<ToolStripMenuItem>(Main, "tsmFavorite");
                // The drop-down is shown first so its entries are there before the one whose text
                // is the path is clicked.
                Menu.ShowDropDown();
                Menu.DropDownItems.Cast<ToolStripItem>().Single(Item => Item.Text == Filename).PerformClick();
                Menu.HideDropDown();
                Application.DoEvents();
                Assert.Equal(Filename, ((Window)AppHelper.Active(Main)).Filename);

                List.SelectedItem = Filename;
                TestHelper.Find<ToolStrip>(List.Parent, "tsAction").Items["tsbRemove"].PerformClick();
                // Removing through the panel must also drop the path from what GetFavorites
                // returns.
                Assert.DoesNotContain(Filename, Favorite.GetFavorites());
            }
            finally
            {
                AppHelper.Close(Main);
            }
        }

        [Fact]
        public void SettingsSavedByOKAreReadByANewEditor()
        {
            AppConfig Config = new AppConfig();
            string[] Names = { "TabSize", "EditorFontName", "SearchURL" };
            // Current values are read with defaults and restored in the finally block, in the same
            // order as Names.
            string[] Kept = { Config.GetValue("TabSize", 4).ToString(), Config.GetValue("EditorFontName", "Tahoma"), Config.GetValue("SearchURL", ToolsSetting.SearchURL) };
            frmMain Main = AppHelper.NewMain();
            try
            {
                AppHelper.Answer(() => AppHelper.Click(Main, "tsmAdvancedSetting"), Dialog =>
                {
                    // Both settings dialogs are confirmed with OK, and a document created
                    // afterwards picks up the new tab size and font.
                    TestHelper.Find<NumericUpDown>(Dialog, "nudTabSize").Value = 7;
                    TestHelper.Find<ComboBox>(Dialog, "cmbEditorFontName").Text = "Courier New";
                    TestHelper.Find<Button>(Dialog, "btnOK").PerformClick();
                });
                AppHelper.Answer(() => AppHelper.Click(Main, "tsmAdvancedToolsSetting"), Dialog =>
                {
                    TestHelper.Find<TextBox>(Dialog, "txtSearchURL").Text = "http://localhost/?q={0}";
                    TestHelper.Find<Button>(Dialog, "btnOK").PerformClick();
                });
                AppHelper.Click(Main, "tsmFileNew");
                ImEditor.Controls.Editor Control = ((Forms.Document.Editor)AppHelper.Active(Main)).CodeEditor;
                Assert.Equal(7, Control.TabSize);
                Assert.Equal("Courier New", Control.FontName);

                AppHelper.Field<ToolStripComboBox>(Main, "tscbCommand").Text = "x";
                AppHelper.Click(Main, "tsmSearchOnline");
                AppHelper.Click(Main, "tsbGo");
                Assert.Equal("http://localhost/?q=x", ((Browser)AppHelper.Active(Main)).URL);
            }
            finally
            {
                AppHelper.Close(Main);
                // Names and Kept line up by index, so each setting gets back its own earlier
                // value.
                for (int i = 0; i < Names.Length; i++)
                {
                    Config.SetValue(Names[i], Kept[i]);
                }
            }
        }

        [Fact]
        public void ChoosingALanguageKeepsItAndChecksIt()
        {
            AppConfig Config = new AppConfig();
            string Kept = Config.GetValue("UILanguage", "Chinese");
            frmMain Main = AppHelper.NewMain();
            try
            {
                // Choosing English shows a message answered with OK; the choice is stored as
                // UILanguage and only its menu item stays checked.
                AppHelper.Answer(() => AppHelper.Click(Main, "tsmHelpLanguagesEnglish"), AppHelper.Button("OK"));
                Assert.Equal("English", Config.GetValue("UILanguage", string.Empty));
                Assert.True(AppHelper.Field<ToolStripMenuItem>(Main, "tsmHelpLanguagesEnglish").Checked);
                Assert.False(AppHelper.Field<ToolStripMenuItem>(Main, "tsmHelpLanguagesChinese").Checked);
            }
            finally
            {
                AppHelper.Close(Main);
                Config.SetValue("UILanguage", Kept);
            }
        }

        [Fact]
        public void AboutShowsTheProductAndItsLinks()
        {
            frmMain Main = AppHelper.NewMain();
            try
            {
                using (About Dialog = new About(Main))
                {
                    Dialog.Show();
                    Assert.Contains("ImEditor  2.0.0", TestHelper.Find<Label>(Dialog, "lblCopyRight").Text);
                    LinkLabel Links = TestHelper.Find<LinkLabel>(Dialog, "llblLinks");
                    // The link data are the home page resource and a mailto link built from the
                    // author email resource, in that order.
                    Assert.Equal(new object[] { ResourceHelper.GetString("AHomePage"), "mailto:" + ResourceHelper.GetString("AAuthorEmail") },
                        Links.Links.Cast<LinkLabel.Link>().Select(Link => Link.LinkData));
                    // The click handler is invoked by name with the first link, which must open
                    // the home page in a Browser document.
                    AppHelper.Call(Dialog, "llblLinks_LinkClicked", Links, new LinkLabelLinkClickedEventArgs(Links.Links[0]));
                    Dialog.Close();
                }
                Assert.Equal(ResourceHelper.GetString("AHomePage"), ((Browser)AppHelper.Active(Main)).URL);
            }
            finally
            {
                AppHelper.Close(Main);
            }
        }

        /// <summary>
        /// Returns the update dialog's tip text once the check ends and hands out its link label; a
        /// given URL replaces the listener's address so other pages can be checked.
        /// </summary>
        private static string CheckUpdate(string ReleaseVersion, out LinkLabel Link, string URL = null)
        {
            AppConfig Config = new AppConfig();
            string Kept = Config.GetValue("UpdateURL", "http://updates.example/update.xml");
            // The port is picked at random from 18000 to 18999.
            int Port = 18000 + new Random().Next(1000);
            // The program's start shows and closes the splash before any window.
            ImEditor.Addin.Splasher.Show();
            ImEditor.Addin.Splasher.Close();
            // The listener serves ReleaseVersion with a download link built from it, e.g. 2.1.0
            // gives ".../ImEditor-2.1.0.zip"; it is disposed when the using block ends.
            using (System.Net.HttpListener Server = UpdateServer.Server.Start(Port, ReleaseVersion, "http://127.0.0.1/ImEditor-" + ReleaseVersion + ".zip"))
            {
                // UpdateURL points at the listener's update.xml unless a URL was passed.
                Config.SetValue("UpdateURL", URL ?? string.Format("http://127.0.0.1:{0}/update.xml", Port));
                frmAutoUpdate Dialog = new frmAutoUpdate();
                try
                {
                    Dialog.Show();
                    Label Tip = TestHelper.Find<Label>(Dialog, "lblTip");
                    // The tip is polled every 20 ms while it still shows the checking text, for at
                    // most 10 seconds; DoEvents lets the dialog show the result.
                    DateTime Until = DateTime.Now.AddSeconds(10);
                    while (Tip.Text == ResourceHelper.GetString("SCheckNewVersion") && DateTime.Now < Until)
                    {
                        Application.DoEvents();
                        System.Threading.Thread.Sleep(20);
                    }
                    Link = TestHelper.Find<LinkLabel>(Dialog, "llblUpdateURL");
                    return Tip.Text;
                }
                finally
                {
                    // The dialog is closed and the saved UpdateURL restored even when the check
                    // throws.
                    Dialog.Close();
                    Config.SetValue("UpdateURL", Kept);
                }
            }
        }

        [Fact]
        public void CheckUpdateTellsOfANewerReleaseOrNone()
        {
            LinkLabel Link;
            Assert.Equal(string.Format(ResourceHelper.GetString("SNewVersionAvailable"), "2.1.0"), CheckUpdate("2.1.0", out Link));
            // The newer release's download link becomes the label's link data.
            Assert.Equal("http://127.0.0.1/ImEditor-2.1.0.zip", Link.Links[0].LinkData);
            // A release equal to the version the About dialog shows gives the no-update text.
            Assert.Equal(ResourceHelper.GetString("SNoUpdateInfo"), CheckUpdate("2.0.0", out Link));
            // 10.0.0 against 2.0.0 checks that versions compare by number, since as text "10"
            // sorts before "2".
            Assert.Equal(string.Format(ResourceHelper.GetString("SNewVersionAvailable"), "10.0.0"), CheckUpdate("10.0.0", out Link));
            // A page that is not the update file is reported, not left at "checking".
            string Page = new Uri(TestHelper.NewFile(TestHelper.NewFolder(), "update.xml", "<html><body>Error")).AbsoluteUri;
            Assert.NotEqual(ResourceHelper.GetString("SCheckNewVersion"), CheckUpdate("2.1.0", out Link, Page));
        }
    }
}
