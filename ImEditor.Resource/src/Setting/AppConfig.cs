/*
 * Reads and writes named string settings. Every call reloads the whole file, and SetValue saves it
 * at once, so no state is held between calls. The int and float getters read the stored text
 * through the string getter and parse it with the invariant culture. SetValue creates the Setting
 * element under the root when it is missing.
 */
using System;
using System.Globalization;
using System.IO;
using System.Windows.Forms;
using System.Xml;

namespace ImEditor.Setting
{
    /// <summary>
    /// Program settings, kept as Setting elements with a Name attribute in one plain XML file
    /// beside the program. A missing or unreadable value gives the caller's default.
    /// </summary>
    public class AppConfig
    {
        #region Class - Private Property
        private string SettingFilename
        {
            get
            {
                return Path.Combine(Application.StartupPath, "ImEditor.Setting.xml");
            }
        }
        #endregion

        #region Class - Public Method
        public string GetValue(string Name, string DefaultValue)
        {
            try
            {
                // A null Name throws inside this try, and so does a failing query, so both end in
                // the catch and return DefaultValue.
                XmlNode Node = this.LoadSetting().SelectSingleNode(this.GetPath(Name));
                return Node == null ? DefaultValue : Node.InnerText;
            }
            catch (Exception)
            {
                return DefaultValue;
            }
        }

        public int GetValue(string Name, int DefaultValue)
        {
            int Value;
            // Empty or unparsable text fails TryParse: "12" gives 12, but "12.5" or a missing
            // setting gives DefaultValue.
            return int.TryParse(this.GetValue(Name, string.Empty), NumberStyles.Integer, CultureInfo.InvariantCulture, out Value) ? Value : DefaultValue;
        }

        public float GetValue(string Name, float DefaultValue)
        {
            float Value;
            // Parsing with the invariant culture reads "1.5" as 1.5 whatever the user's locale is;
            // "1,5" is not read as 1.5.
            return float.TryParse(this.GetValue(Name, string.Empty), NumberStyles.Float, CultureInfo.InvariantCulture, out Value) ? Value : DefaultValue;
        }

        public void SetValue(string Name, string Value)
        {
            // If the file was missing or unreadable, LoadSetting returned an empty Settings root,
            // and the Save below writes the file as that root plus this one setting.
            XmlDocument Document = this.LoadSetting();
            XmlNode Node = Document.SelectSingleNode(this.GetPath(Name));
            if (Node == null)
            {
                XmlElement Element = Document.CreateElement("Setting");
                Element.SetAttribute("Name", Name);
                Node = Document.DocumentElement.AppendChild(Element);
            }

            // A null Value is stored as empty text.
            Node.InnerText = Value ?? string.Empty;
            Document.Save(this.SettingFilename);
        }
        #endregion

        #region Class - Private Method
        private string GetPath(string Name)
        {
            // Apostrophes are stripped because the name is placed inside a single-quoted XPath
            // literal.
            return string.Format("/Settings/Setting[@Name='{0}']", Name.Replace("'", string.Empty));
        }

        private XmlDocument LoadSetting()
        {
            XmlDocument Document = new XmlDocument();
            try
            {
                // Any load failure, such as no file yet or malformed XML, starts from an empty
                // Settings root instead.
                Document.Load(this.SettingFilename);
            }
            catch (Exception)
            {
                Document.LoadXml("<Settings />");
            }

            return Document;
        }
        #endregion
    }
}
