/*
 * Base for agents that build, edit, display and record the results of XML task elements. Each
 * agent's caption, form title and warning flag are read from the Settings node whose Name
 * attribute matches the agent's name. A new task is made by importing that agent's template into
 * the caller's fragment and opening an editor dialog. The dialog can return a device count, which
 * turns one template into several tasks with stepped radio addresses. Subclasses supply display
 * and execution, and results are written under each task's Data element with a timestamp.
 */
using System;
using System.Text;
using System.Xml;

using Cynovan.Utils;

namespace Cynovan.Obmetra.Agent
{
    internal abstract class Agent
    {
        #region Fields

        /// <summary>
        /// Must be assigned before ShowTaskProperties is called, because that method writes the
        /// transformed HTML straight into it.
        /// </summary>
        public System.Windows.Forms.WebBrowser _browser;

        private string _caption;

        private string _formTitle;

        private bool _hasWarningRules;

        private string _name;

        #endregion

        #region Constructors

        private Agent()
        {
        }

        internal Agent(string name)
        {
            _name = name;
            // LoadAgentInfo is virtual and runs from this base constructor, so an override
            // executes before the derived constructor's body has run.
            LoadAgentInfo();
        }

        #endregion

        #region Methods

        internal virtual int CreateTask(XmlDocumentFragment container)
        {
            // ImportNode copies the template into the fragment's owner document, and the settings
            // node itself is neither appended nor changed.
            XmlNode newTask = container.OwnerDocument.ImportNode(GetTaskTemplate(), true);
            container.AppendChild(newTask);
            int nDevices = EditTask((XmlElement)newTask, /* askNumberOfDevices */ true);
            // Each extra device clones the previous copy and adds RadioAddressIncrement to its
            // address, written as eight digits. With a first address of 00001000, an increment of
            // 1 and three devices, the tasks get 00001000, 00001001 and 00001002. A count of 0 or
            // 1 adds no copies.
            for (int i = 2; i <= nDevices; i++)
            {
                newTask = newTask.CloneNode(/* deep */ true);
                XmlNode addr = newTask.SelectSingleNode("Param/RadioAddr");
                addr.InnerText = (Convert.ToUInt32(addr.InnerText) + RadioAddressIncrement).ToString("D8");
                container.AppendChild(newTask);
            }
            return nDevices;
        }

        internal virtual void EditOptions()
        {
        }

        internal virtual bool EditTask(XmlElement task)
        {
            // Editing an existing task never asks for a device count, and any positive count is
            // treated as a completed edit.
            return EditTask(task, false) > 0;
        }

        protected virtual int EditTask(XmlElement task, bool askNumberOfDevices)
        {
            TaskEditorForm dlg = new TaskEditorForm();
            int nDevices = dlg.EditTask(FormTitle, task, askNumberOfDevices);
            dlg.Dispose();
            return nDevices;
        }

        protected virtual XmlElement GetTaskTemplate()
        {
            // The agent name goes into the XPath literal unchanged, so it must not contain a
            // single quote.
            return (XmlElement)Settings.GetNode(
                "/Settings/Agents/Agent[@Name='" + Name + "']/Template/Task");
        }

        protected virtual void LoadAgentInfo()
        {
            _caption = Settings.GetString(
                string.Format("/Settings/Agents/Agent[@Name='{0}']/Caption", Name));
            _formTitle = Settings.GetString(
                string.Format("/Settings/Agents/Agent[@Name='{0}']/FormTitle", Name));
            _hasWarningRules = Settings.Exists(
                string.Format("/Settings/Agents/Agent[@Name='{0}']/Warnings", Name), false);
        }

        protected virtual void ShowTaskProperties(XmlElement task, string xslStylesheet)
        {
            // Stylesheet text may refer to files by the default XSL path; when the current path
            // differs, every occurrence is rewritten before the transform.
            if (Agency.CurrentPathForXsl != Agency.DefaultPathForXsl)
            {
                xslStylesheet = xslStylesheet.Replace(Agency.DefaultPathForXsl, Agency.CurrentPathForXsl);
            }

            _browser.DocumentText = Cynovan.Utils.ExtraXml.XslTransformation(task.OuterXml, xslStylesheet);
        }

        protected virtual void WriteResultDateToXml(XmlElement data)
        {
            // Read once, so the text and all the attributes describe the same instant of local
            // time.
            DateTime now = DateTime.Now;
            XmlElement elResultDate = ExtraXml.GetElementOrCreate(data, "ResultDate");
            // Built by hand as yyyy-MM-ddTHH:mm:ss with zero padding, so the result does not
            // depend on the current culture; a time of 9:05:03 is written as 09:05:03.
            elResultDate.InnerText = now.Year.ToString("D4") + '-'
                + now.Month.ToString("D2") + '-' + now.Day.ToString("D2") + 'T'
                + now.Hour.ToString("D2") + ':' + now.Minute.ToString("D2") + ':'
                + now.Second.ToString("D2");
            elResultDate.SetAttribute("Year", now.Year.ToString("D4"));
            elResultDate.SetAttribute("YearMod100", (now.Year % 100).ToString("D2"));
            elResultDate.SetAttribute("Month", now.Month.ToString("D2"));
            elResultDate.SetAttribute("Day", now.Day.ToString("D2"));
            elResultDate.SetAttribute("Hour", now.Hour.ToString("D2"));
            elResultDate.SetAttribute("Minute", now.Minute.ToString("D2"));
            elResultDate.SetAttribute("Second", now.Second.ToString("D2"));
        }

        protected virtual void WriteResultToXml(XmlElement task, TaskResult resultCode)
        {
            XmlElement data = ExtraXml.GetElementOrCreate(task, "Data");
            XmlElement result = ExtraXml.GetElementOrCreate(data, "Result");
            // Stores the enum member name of the result code.
            result.InnerText = resultCode.ToString();
            WriteResultDateToXml(data);
        }

        #endregion

        #region Properties

        public string Caption
        {
            get { return _caption; }
        }

        /// <summary>
        /// Used wherever an agent is listed as an object, so it returns the configured caption.
        /// </summary>
        public override string ToString()
        {
            return _caption;
        }

        internal string FormTitle
        {
            get { return _formTitle; }
        }

        /// <summary>
        /// False by default, matching the empty EditOptions here.
        /// </summary>
        internal virtual bool HasOptions
        {
            get { return false; }
        }

        internal bool HasWarningRules
        {
            get { return _hasWarningRules; }
        }

        internal string Name
        {
            get { return _name; }
        }

        /// <summary>
        /// Step added for each extra device in CreateTask.
        /// </summary>
        protected virtual uint RadioAddressIncrement
        {
            get { return 1; }
        }

        protected abstract string RubricPattern
        {
            get;
        }

        #endregion

        #region Abstract Methods

        internal abstract void DisplayTaskProperties(XmlElement task);

        internal abstract bool DoTask(XmlElement task, Modem636 modem);

        #endregion
    }
}
