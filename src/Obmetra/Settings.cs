using System;
using System.IO;
using System.Xml;
using System.Windows.Forms;
using System.Xml.XPath;
using Cynovan.Utils;

namespace Cynovan.Obmetra {
    /// <summary>Provides a place where application settings can be read and modified.</summary>
    /// <remarks>The Settings class encapsulates the loading of default settings, the loading of
    /// user settings, and the saving of user settings. The settings file is located in the same
    /// directory as the application, and its name is "Settings.xml".</remarks>
    static class Settings {
        private const byte SettingsFileBackupNumber = 2;

        /// <summary>
        /// Defaults come from the embedded resource and user values from Settings.xml beside the
        /// executable; a missing or malformed file makes this static constructor throw, so the type
        /// becomes unusable.
        /// </summary>
        static Settings() {
            _fileName = ApplicationCF.StartupPath + Path.DirectorySeparatorChar + "Settings.xml";
            _resource = new XmlDocument();
            _resource.LoadXml(Properties.Resources.DefaultSettings);
            _file = new XmlDocument();
            // No external entities or DTDs are resolved while loading the settings file.
            _file.XmlResolver = null;
            _file.Load(_fileName);
        }

        /// <summary>Returns true if the specified setting exists.</summary>
        public static bool Exists(string xpath, bool mustBeWritable) {
            return (SelectSingleNode(xpath, mustBeWritable) != null);
        }

        /// <summary>Converts the setting to a Boolean value.</summary>
        public static bool GetBool(string xpath) {
            // Booleans are stored as integers; any nonzero value counts as true, and non-numeric
            // text throws.
            return (Convert.ToInt32(GetNode(xpath, false).InnerText) != 0);
        }

        /// <summary>Converts the setting to a Int32 value.</summary>
        public static int GetInt32(string xpath) {
            return Convert.ToInt32(GetNode(xpath, false).InnerText);
        }

        /// <summary>Retrieves an XmlNode object that represents the specified node in the 
        /// settings file. If the node is not found in the settings file, and mustBeWriteable is
        /// false, a node will be retrieved from the resources as a fall back.</summary>
        public static XmlNode GetNode(string xpath) {
            return GetNode(xpath ,false);
        }

        /// <summary>Retrieves an XmlNode object that represents the specified node in the 
        /// settings file. If the node is not found in the settings file, and mustBeWriteable is
        /// false, a node will be retrieved from the resources as a fall back.</summary>
        public static XmlNode GetNode(string xpath, bool mustBeWritable) {
            // With mustBeWritable false a missing node falls back to the defaults resource; writes
            // pass true so they never change the resource copy, which Save does not persist.
            XmlNode node = SelectSingleNode(xpath, mustBeWritable);

            if (node == null) {
                throw new SettingsException(
                    "Setting.GetNode(\"" + xpath + "\", " + mustBeWritable.ToString() + "), " +
                    "node not found.");
            }

            return node;
        }

        /// <summary>Retrieves the string value for a setting.</summary>
        public static string GetString(string xpath) {
            return GetNode(xpath, false).InnerText;
        }

        /// <summary>Initializes the Settings class before first use. This only performs any 
        /// work when it is first called.</summary>
        public static void Initialize() {}

        /// <summary>Saves current settings to the settings file by name of Settings.xml, which
        /// is stored in the same directory as the application.</summary>
        public static void Save() {
            _file.Save(_fileName);
        }

        /// <summary>Selects all node that satifsfy the specified XPath expression, first looking
        /// in the settings file, and then in the resource is no settings were found in the file,
        /// and mustBeWritable is false.</summary>
        public static XmlNodeList SelectNodes(string xpath, bool mustBeWritable) {
            XmlNodeList result = _file.SelectNodes(xpath);

            // The fallback is all-or-nothing: if the file has even one match, no resource nodes
            // are merged in.
            if (result.Count == 0 && mustBeWritable == false) {
                result = _resource.SelectNodes(xpath);
            }

            return result;
        }

        /// <summary>Selects a single node that satisfies the specified XPath expression, first
        /// looking in the settings file, and then in the resource is no settings were found in
        /// the file, and mustBeWritable is false.</summary>
        private static XmlNode SelectSingleNode(string xpath, bool mustBeWritable) {
            XmlNode result = _file.SelectSingleNode(xpath);

            if (result == null && mustBeWritable == false) {
                result = _resource.SelectSingleNode(xpath);
            }

            return result;
        }

        /// <summary>Converts the value a bool and sets it as the text for the specified node.
        /// </summary>
        public static void SetBool(string xpath, bool value) {
            // Stored as 1 or 0, matching what GetBool reads back.
            GetNode(xpath, true).InnerText = Convert.ToInt32(value).ToString();
        }

        /// <summary>Converts the value a int and sets it as the text for the specified node.
        /// </summary>
        public static void SetInt32(string xpath, int value) {
            GetNode(xpath, true).InnerText = value.ToString();
        }

        /// <summary>Converts the value a string and sets it as the text for the specified node.
        /// </summary>
        public static void SetString(string xpath, string value) {
            GetNode(xpath, true).InnerText = value;
        }

        private static XmlDocument _file;
        private static string _fileName;
        private static XmlDocument _resource;
    }

    // class SettingsException
    // a general exception for the Settings class

    internal class SettingsException : Exception {

        internal SettingsException() {
        }

        internal SettingsException(string message) : base(message) {
        }

        internal SettingsException(string message, Exception inner) : base(message, inner) {
        }
    }
}
