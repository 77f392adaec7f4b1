/*
 * Loads images and localized strings from two embedded resource sets, choosing the UI culture once
 * from the UILanguage setting in AppConfig. The static constructor runs before any member is first
 * used, so it also checks the product name and version and shows an error and exits on a mismatch.
 * String and stream lookups set the calling thread's UI culture to the chosen language first.
 */
using System;
using System.Text;
using System.Resources;
using System.Globalization;
using System.Drawing;
using System.IO;
using System.Threading;
using ImEditor.Setting;

namespace ImEditor
{
    public class ResourceHelper
    {
        static ResourceManager ImageManager;
        static ResourceManager StringManager;

        public static CultureInfo Language = null;

        static ResourceHelper()
        {
            ImageManager = new ResourceManager("ImEditor.Resource.Images",
               typeof(ImEditor.Resource.Images).Assembly);
            StringManager = new ResourceManager("ImEditor.Resource.Strings",
               typeof(ImEditor.Resource.Strings).Assembly);

            AppConfig config = new AppConfig();
            string lang = config.GetValue("UILanguage", "Chinese").Trim().ToLower();
            // Only "english", in any case or padding, selects en-US; every other value falls
            // through to zh-CHS.
            switch (lang)
            {
                case "english":
                    Language = new CultureInfo("en-US");
                    break;
                case "chinese":
                default:
                    Language = new CultureInfo("zh-CHS");
                    break;
            }

            string info = 
                string.Format("{0} {1}", System.Windows.Forms.Application.ProductName, System.Windows.Forms.Application.ProductVersion);
            if (!(info.StartsWith("ImEditor 2.0") || info.StartsWith("ImEditor.Update")))
            {
                // Works here because StringManager and Language are already assigned above.
                string errorString = GetString("SErrorProductVersion");
                System.Windows.Forms.MessageBox.Show(errorString, "Error",
                    System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);

                System.Windows.Forms.Application.Exit();
            }
        }

        public static Bitmap LoadBitmap(string name)
        {
            object Object=ImageManager.GetObject(name);
            // A resource that isn't a Bitmap throws InvalidCastException; a null lookup result
            // returns null.
            return (Bitmap)Object;
        }

        public static Icon LoadIcon(string name)
        {
            object Object=ImageManager.GetObject(name);
            return (Icon)Object;
        }

        public static string GetString(string name)
        {
            // Sets the culture the manager uses to pick resources, and it stays set on the thread
            // for later code.
            Thread.CurrentThread.CurrentUICulture = Language;
            string res = StringManager.GetString(name);
            if (!string.IsNullOrEmpty(res))
            {
                // Stored text holds escaped sequences, so "a\\r\\nb" becomes two lines.
                res = res.Replace("\\r\\n", "\r\n").Replace("\\t", "\t");
            }

            return res;
        }

        public static Stream GetStream(string name)
        {
            Thread.CurrentThread.CurrentUICulture = Language;
            // Returns null for a missing or non-stream resource instead of throwing.
            return StringManager.GetObject(name) as Stream;
        }
    }
}
