/*
 * A docked panel listing favorites stored as one newline-joined AppConfig value named "Favorites".
 * The static methods read and rewrite that value on every call, so AddFavorite works whether the
 * panel is open or not, and it updates the list only when an instance exists. The toolbar add
 * buttons only raise AddFileClick and AddURLClick and add nothing themselves. Remove rewrites the
 * stored value from the list, and a double-click raises OpenInEditor with the selected entry.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using WeifenLuo.WinFormsUI.Docking;

using ImEditor.Common;
using ImEditor.Setting;

namespace ImEditor.FavoriteView
{
    /// <summary>
    /// Docked list of favorite files, folders and addresses, kept in AppConfig. Only one instance
    /// exists at a time, tracked by the static Instance field.
    /// </summary>
    public class Favorite : DockContent
    {
        #region Class - Designer
        private IContainer components;
        private ToolStrip tsAction;
        private ToolStripButton tsbAddFile;
        private ToolStripButton tsbAddURL;
        private ToolStripButton tsbRemove;
        private ListBox lstFavorite;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.tsAction = new ToolStrip();
            this.tsbAddFile = new ToolStripButton();
            this.tsbAddURL = new ToolStripButton();
            this.tsbRemove = new ToolStripButton();
            this.lstFavorite = new ListBox();
            this.tsAction.SuspendLayout();
            this.SuspendLayout();
            // 
            // tsAction
            // 
            this.tsAction.Items.AddRange(new ToolStripItem[] {
                this.tsbAddFile,
                this.tsbAddURL,
                this.tsbRemove});
            this.tsAction.Location = new Point(0, 0);
            this.tsAction.Name = "tsAction";
            this.tsAction.Size = new Size(292, 25);
            this.tsAction.TabIndex = 2;
            // 
            // tsbAddFile
            // 
            this.tsbAddFile.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.tsbAddFile.Name = "tsbAddFile";
            this.tsbAddFile.Size = new Size(23, 22);
            this.tsbAddFile.Click += new EventHandler(this.tsbAddFile_Click);
            // 
            // tsbAddURL
            // 
            this.tsbAddURL.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.tsbAddURL.Name = "tsbAddURL";
            this.tsbAddURL.Size = new Size(23, 22);
            this.tsbAddURL.Click += new EventHandler(this.tsbAddURL_Click);
            // 
            // tsbRemove
            // 
            this.tsbRemove.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.tsbRemove.Name = "tsbRemove";
            this.tsbRemove.Size = new Size(23, 22);
            this.tsbRemove.Click += new EventHandler(this.tsbRemove_Click);
            // 
            // lstFavorite
            // 
            this.lstFavorite.Dock = DockStyle.Fill;
            this.lstFavorite.IntegralHeight = false;
            this.lstFavorite.Location = new Point(0, 25);
            this.lstFavorite.Name = "lstFavorite";
            this.lstFavorite.Size = new Size(292, 247);
            this.lstFavorite.TabIndex = 3;
            this.lstFavorite.MouseDoubleClick += new MouseEventHandler(this.lstFavorite_MouseDoubleClick);
            // 
            // Favorite
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(292, 272);
            this.Controls.Add(this.lstFavorite);
            this.Controls.Add(this.tsAction);
            this.Name = "Favorite";
            this.TabText = "Favorite";
            this.Text = "Favorite";
            this.FormClosed += new FormClosedEventHandler(this.Favorite_FormClosed);
            this.Load += new EventHandler(this.Favorite_Load);
            this.tsAction.ResumeLayout(false);
            this.tsAction.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion

        #region Class - Private Field
        /// <summary>
        /// Set on the first ShowSingleInstance call and cleared on FormClosed, so the call after a
        /// close builds a new panel.
        /// </summary>
        private static Favorite Instance;
        #endregion

        #region Class - Public Event
        /// <summary>
        /// Raised with the entry to open: a file, a folder or an address.
        /// </summary>
        public event InfoEventHandler OpenInEditor;

        /// <summary>
        /// The add buttons ask the owner for the active document's file or the typed address.
        /// </summary>
        public event EventHandler AddFileClick;

        public event EventHandler AddURLClick;
        #endregion

        #region Class - Construction
        public Favorite()
        {
            this.InitializeComponent();
            this.TabText = ResourceHelper.GetString("SFavorite");
            // The list is filled from the stored value here, during construction, not in Load.
            this.lstFavorite.Items.AddRange(GetFavorites().ToArray());
        }

        /// <summary>
        /// The first call creates the panel and docks it on the right; later calls show and focus
        /// the same instance.
        /// </summary>
        public static Favorite ShowSingleInstance(DockPanel OwnerPanel)
        {
            if (Instance == null)
            {
                Instance = new Favorite();
                // DockRight applies only when the panel is created.
                Instance.Show(OwnerPanel, DockState.DockRight);
            }
            else
            {
                // Showing without a dock state leaves the panel where the user last put it.
                Instance.Show(OwnerPanel);
                Instance.Focus();
            }

            return Instance;
        }
        #endregion

        #region Class - Public Method
        /// <summary>
        /// The favorites kept in AppConfig, one a line.
        /// </summary>
        public static List<string> GetFavorites()
        {
            // The value is split on LF with empty pieces dropped: "a\nb" gives [a, b], and a
            // missing or empty value gives an empty list.
            return new AppConfig().GetValue("Favorites", string.Empty).Split(new[] { '\n' }, StringSplitOptions.RemoveEmptyEntries).ToList();
        }

        /// <summary>
        /// Adds an entry once, keeps it and lists it in the open panel.
        /// </summary>
        public static void AddFavorite(string Entry)
        {
            List<string> Favorites = GetFavorites();
            // Null or empty entries are ignored. Duplicates are found by exact, case-sensitive
            // string equality, so "C:\a" and "c:\a" are both kept.
            if (string.IsNullOrEmpty(Entry) || Favorites.Contains(Entry))
            {
                return;
            }
            Favorites.Add(Entry);
            // The entry is stored first, so it persists even when no panel is open to show it.
            SaveFavorites(Favorites);
            if (Instance != null)
            {
                Instance.lstFavorite.Items.Add(Entry);
            }
        }
        #endregion

        #region Class - Private Method
        private static void SaveFavorites(List<string> Favorites)
        {
            // Joining with LF mirrors the split in GetFavorites.
            new AppConfig().SetValue("Favorites", string.Join("\n", Favorites));
        }

        private void Favorite_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Clearing the field lets ShowSingleInstance create a fresh panel after this one
            // closes.
            Instance = null;
        }

        private void Favorite_Load(object sender, EventArgs e)
        {
            // The images and tooltips come from resources when the panel loads, after
            // construction.
            this.tsbAddFile.Image = ResourceHelper.LoadBitmap("AddFavorite");
            this.tsbAddURL.Image = ResourceHelper.LoadBitmap("AddURL");
            this.tsbRemove.Image = ResourceHelper.LoadBitmap("Delete");
            this.tsbAddFile.ToolTipText = ResourceHelper.GetString("FAddToFavorites");
            this.tsbAddURL.ToolTipText = ResourceHelper.GetString("FAddURL");
            this.tsbRemove.ToolTipText = ResourceHelper.GetString("FRemoveFavorite");
        }

        private void tsbAddFile_Click(object sender, EventArgs e)
        {
            // With no subscriber, the click does nothing.
            if (this.AddFileClick != null)
            {
                this.AddFileClick(this, e);
            }
        }

        private void tsbAddURL_Click(object sender, EventArgs e)
        {
            if (this.AddURLClick != null)
            {
                this.AddURLClick(this, e);
            }
        }

        private void tsbRemove_Click(object sender, EventArgs e)
        {
            if (this.lstFavorite.SelectedItem != null)
            {
                this.lstFavorite.Items.Remove(this.lstFavorite.SelectedItem);
                // The list's remaining items become the stored value, in their listed order.
                SaveFavorites(this.lstFavorite.Items.Cast<string>().ToList());
            }
        }

        private void lstFavorite_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            if (this.lstFavorite.SelectedItem != null && this.OpenInEditor != null)
            {
                // The sender is the list box, not the panel, and Info holds the entry string.
                this.OpenInEditor(this.lstFavorite, new InfoEventArgs(this.lstFavorite.SelectedItem));
            }
        }
        #endregion
    }
}
