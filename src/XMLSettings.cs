using System;
using System.Globalization;
using System.Xml;

namespace ClearTerminal
{
    /// <summary>
    /// Settings kept in an XML file (.cts):
    /// &lt;ClearTerminalSettings&gt;&lt;Setting name="FontName"&gt;Courier New&lt;/Setting&gt;...&lt;/ClearTerminalSettings&gt;.
    /// Every value is stored as text; numbers are written and parsed in the invariant culture.
    /// </summary>
    class XMLSettings : ISaveAndRestore
    {
        private const string ROOT_ELEMENT = "ClearTerminalSettings";
        private const string SETTING_ELEMENT = "Setting";
        private const string NAME_ATTRIBUTE = "name";

        protected string FileName;
        private XmlDocument doc;

        public XMLSettings(string fileName)
        {
            FileName = fileName;
            InitializeNew();
        }

        public override string ToString()
        {
            return string.Format("XML File: {0}", FileName);
        }

        /// <summary>
        /// Starts an empty document, dropping any values set or loaded before.
        /// </summary>
        public void InitializeNew()
        {
            doc = new XmlDocument();
            doc.AppendChild(doc.CreateXmlDeclaration("1.0", "utf-8", null));
            doc.AppendChild(doc.CreateElement(ROOT_ELEMENT));
        }

        /// <summary>
        /// Throws when the file is missing, is not XML, or is not a settings file. The current
        /// document is replaced only when the file is good. Whitespace is kept, so values made
        /// of spaces come back as written.
        /// </summary>
        public void Load()
        {
            XmlDocument newDoc = new XmlDocument();
            newDoc.PreserveWhitespace = true;
            newDoc.Load(FileName);

            if (newDoc.DocumentElement == null || newDoc.DocumentElement.Name != ROOT_ELEMENT)
            {
                throw new XmlException(string.Format("'{0}' is not a ClearTerminal settings file.", FileName));
            }

            doc = newDoc;
        }

        public void Save()
        {
            XmlWriterSettings writerSettings = new XmlWriterSettings();
            writerSettings.Indent = true;

            using (XmlWriter writer = XmlWriter.Create(FileName, writerSettings))
            {
                doc.Save(writer);
            }
        }

        /// <summary>
        /// error is true both when the value is missing and when it is not an integer.
        /// </summary>
        public int ReadInt(string keyName, out bool error)
        {
            int value = 0;
            string text = ReadString(keyName);

            error = (text == null) || !int.TryParse(text, NumberStyles.Integer, CultureInfo.InvariantCulture, out value);

            return value;
        }

        /// <summary>
        /// Returns null when missing.
        /// </summary>
        public string ReadString(string keyName)
        {
            XmlElement setting = FindSetting(keyName);

            if (setting == null) return null;

            return setting.InnerText;
        }

        /// <summary>
        /// Stores the value's text under keyName, replacing an earlier value of that name.
        /// </summary>
        public bool SetKeyValue(string keyName, object value)
        {
            XmlElement setting = FindSetting(keyName);

            if (setting == null)
            {
                setting = doc.CreateElement(SETTING_ELEMENT);
                setting.SetAttribute(NAME_ATTRIBUTE, keyName);
                doc.DocumentElement.AppendChild(setting);
            }

            setting.InnerText = Convert.ToString(value, CultureInfo.InvariantCulture);

            return true;
        }

        public bool KeyExists(string keyName)
        {
            return FindSetting(keyName) != null;
        }

        private XmlElement FindSetting(string keyName)
        {
            foreach (XmlNode node in doc.DocumentElement.ChildNodes)
            {
                XmlElement element = node as XmlElement;

                if (element != null && element.Name == SETTING_ELEMENT && element.GetAttribute(NAME_ATTRIBUTE) == keyName)
                    return element;
            }

            return null;
        }
    }
}
