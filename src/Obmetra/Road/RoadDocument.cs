using System;
using System.IO;
using System.Xml;
using System.Globalization;
using System.Windows.Forms;
using Cynovan.Utils;

namespace Cynovan.Obmetra.Road {
    /// <summary>Represents a task list in XML format. We shall refer to these task lists as
    /// "road files", meaning road map, because they represent a series of tasks which should
    /// be followed.</summary>
    public class RoadDocument {
        private const byte RoadFileBackupNumber = 2;

        public RoadDocument() {
            _document.XmlResolver = null;
        }

        /// <summary>
        /// Accepts only a root named Road with a Version from 4.0 up to but not including 5.0; a
        /// lowercase road root gets its own error.
        /// </summary>
        private void CheckForSupportedFormat() {
            /*
             * just in case, but not very likely:
             */
            if (_document.SelectSingleNode("/road") != null) {
                throw new ApplicationException(Properties.Resources.Error912RoadFile);
            }

            string versionString;
            double version;

            /*
             * get the file version
             */
            /*
             * in the event of any exception by these statements, it means the road file is bad or
             * corrupt, probably because it was produced by something other than this class
             */
            try {
                versionString = _document.SelectSingleNode("/Road/@Version").InnerText;
                // Invariant culture so a version such as 4.1 parses the same under any regional
                // setting; only digits and a decimal point are allowed.
                version = double.Parse(versionString, NumberStyles.AllowDecimalPoint,
                    NumberFormatInfo.InvariantInfo);
            } catch (Exception exc) {
                throw new ApplicationException(Properties.Resources.ErrorBadRoadFileFormat, exc);
            }

            if (version < 4.0 || version >= 5.0) {
                throw new ApplicationException(
                    string.Format(Properties.Resources.ErrorRoadFileVersion, versionString));
            }
        }

        /// <summary>
        /// Load a new road map into memory from an embedded resource. This is almost like
        /// creating a new road map.
        /// </summary>
        public void Load() {
            Load(new StringReader(Properties.Resources.NewRoad));
        }

        /// <summary>
        /// Loads a road map from a text reader object, which could read from, for 
        /// example, an embedded resource.
        /// </summary>
        public void Load(TextReader reader) {
            try {
                _document.Load(reader);
            } catch (XmlException exc) {
                throw new ApplicationException(Properties.Resources.ErrorBadRoadFileFormat, exc);
            }

            CheckForSupportedFormat();
            // Runs after the format check so a rejected file is never modified.
            RemoveEmptyWarnings();
        }

        /// <summary>Loads the specified road map from the local directory.</summary>
        public void LoadFromApplicationPath(string filename) {
            _path = ApplicationCF.StartupPath + "\\" + filename;

            try {
                _document.Load(_path);
            } catch (Exception) {
                // An unreadable or missing file is replaced by an empty Task document and then
                // written to disk, overwriting the bad file.
                _document.LoadXml("<Task/>");
            }

            Save();
        }

        /// <summary>Loads a road map from a specified filename.</summary>
        public void Load(string path) {
            _path = path;

            try {
                _document.Load(_path);
            } catch (XmlException exc) {
                throw new ApplicationException(Properties.Resources.ErrorBadRoadFileFormat, exc);
            }

            CheckForSupportedFormat();
            RemoveEmptyWarnings();
        }

        /// <summary>Removes empty warning nodes in the existing XML document, if any.</summary>
        private void RemoveEmptyWarnings() {
            XmlElement warningNode;

            XmlNodeList warningNodes =
                _document.DocumentElement.SelectNodes("descendant::Info/child::Warning");

            // SelectNodes may read its matches lazily, so Count reads them all before any node is
            // removed.
            for (int i = 0; i < warningNodes.Count; i++) {
                warningNode = (XmlElement) warningNodes[i];
                if (warningNode.InnerText.Trim()==string.Empty) {
                    warningNode.ParentNode.RemoveChild(warningNode);
                }
            }
        }

        /// <summary>Saves the road map to a file.</summary>
        public void Save() {
            _document.Save(_path);
        }

        /// <summary>An Xml Document object used to represent the road map.</summary>
        public XmlDocument Document {
            get {
                return _document;
            }
        }

        /// <summary>A string that represents the name of the file from which the current road
        /// map was read, or to which it will be saved.</summary>
        public string Path {
            get {
                return _path;
            }
            set {
                _path = value;
            }
        }

        XmlDocument _document = new XmlDocument();
        string _path = string.Empty;
    }
}
