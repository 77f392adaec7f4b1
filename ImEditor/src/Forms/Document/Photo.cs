/*
 * Shows an image in a zoomed picture box that fills the window. The image comes from a file or
 * from a grab of the primary screen, and it is written back in the format its file extension
 * names. Open and SaveAs both go through SetFilename, so the filename, title and tooltip change
 * together. CaptureScreen sets only a title and leaves Filename as it was. Save falls back to
 * SaveAs while no filename is set, and GetFormat picks the encoder again at every save.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Forms;
using ImEditor.Common;

namespace ImEditor.Forms.Document
{
    /// <summary>
    /// An image document: a file, or a capture of the whole screen.
    /// </summary>
    public class Photo : Window
    {
        #region Class - Designer
        private System.ComponentModel.IContainer components;
        private PictureBox pbPhoto;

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
            this.pbPhoto = new PictureBox();
            this.SuspendLayout();
            // 
            // pbPhoto
            // 
            this.pbPhoto.Dock = DockStyle.Fill;
            this.pbPhoto.Name = "pbPhoto";
            this.pbPhoto.SizeMode = PictureBoxSizeMode.Zoom;
            // 
            // Photo
            // 
            this.ClientSize = new System.Drawing.Size(292, 273);
            this.Controls.Add(this.pbPhoto);
            this.Name = "Photo";
            this.ResumeLayout(false);
        }
        #endregion

        #region Class - Construction
        public Photo()
        {
            this.InitializeComponent();
        }
        #endregion

        #region Class - Public Property
        /// <summary>
        /// Null until Open or CaptureScreen has put an image into the picture box.
        /// </summary>
        public Image Image
        {
            get { return this.pbPhoto.Image; }
        }
        #endregion

        #region Class - Public Method
        /// <summary>
        /// Read errors surface as exceptions from File.ReadAllBytes or Bitmap; no path returns
        /// false.
        /// </summary>
        public bool Open(string Filename)
        {
            // The file is read into memory so that it is not kept locked.
            this.pbPhoto.Image = new Bitmap(new MemoryStream(File.ReadAllBytes(Filename)));
            // Runs only after the bitmap was built, so a failed load leaves the filename and title
            // unchanged.
            this.SetFilename(Filename);
            return true;
        }

        public void CaptureScreen()
        {
            // Only the primary screen is grabbed. A 1920x1080 primary screen gives a 1920x1080
            // bitmap, whatever other monitors show.
            Rectangle Bounds = Screen.PrimaryScreen.Bounds;
            Bitmap Capture = new Bitmap(Bounds.Width, Bounds.Height);
            // Only the Graphics is disposed here; the bitmap stays alive because the picture box
            // keeps showing it.
            using (Graphics Canvas = Graphics.FromImage(Capture))
            {
                Canvas.CopyFromScreen(Bounds.Location, Point.Empty, Bounds.Size);
            }
            this.pbPhoto.Image = Capture;
            this.Title = string.Format(ResourceHelper.GetString("SCaptureTitle"), DateTime.Now);
        }

        public override bool Save()
        {
            if (string.IsNullOrEmpty(this.Filename))
            {
                return this.SaveAs();
            }
            // The format comes from the name's extension alone, so a name ending ".jpeg" writes
            // JPEG whichever filter was picked.
            this.pbPhoto.Image.Save(this.Filename, GetFormat(this.Filename));
            return true;
        }

        public override bool SaveAs()
        {
            string NewFilename = Functions.GetSaveFilename("PNG (*.png)|*.png|JPEG (*.jpg)|*.jpg|BMP (*.bmp)|*.bmp|GIF (*.gif)|*.gif|TIFF (*.tif)|*.tif");
            if (string.IsNullOrEmpty(NewFilename))
            {
                return false;
            }
            // Setting the name first lets Save see a non-empty Filename, so it writes the file
            // instead of calling SaveAs again.
            this.SetFilename(NewFilename);
            return this.Save();
        }

        public override void LoadResource()
        {
            this.Icon = ResourceHelper.LoadIcon("App");
        }
        #endregion

        #region Class - Private Method
        /// <summary>
        /// The image format that the file's extension names; PNG when it names none.
        /// </summary>
        private static ImageFormat GetFormat(string Filename)
        {
            // GetExtension keeps the dot and ToLower folds case, so "A.JPG" matches ".jpg". A name
            // with no extension gives "" and falls to PNG.
            switch (Path.GetExtension(Filename).ToLower())
            {
                case ".jpg":
                case ".jpe":
                case ".jpeg":
                case ".jfif":
                    return ImageFormat.Jpeg;
                case ".bmp":
                    return ImageFormat.Bmp;
                case ".gif":
                    return ImageFormat.Gif;
                case ".tif":
                case ".tiff":
                    return ImageFormat.Tiff;
                case ".ico":
                    return ImageFormat.Icon;
                default:
                    return ImageFormat.Png;
            }
        }

        private void SetFilename(string NewFilename)
        {
            this.Filename = NewFilename;
            this.Title = Path.GetFileName(NewFilename);
            this.ToolTipText = NewFilename;
        }
        #endregion
    }
}
