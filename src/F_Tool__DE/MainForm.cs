/*
 * Main window of the tool. It loads the task document from items.xml, lists the available agents
 * and shows a local index.html page. Picking an agent finds or creates that agent's Task element
 * and lets the agent edit it. It may then run the task through Agency, and it always stores the
 * task back in the document and saves it straight away. The buttons open modal dialogs for
 * settings, the serial port, options, agent options and warning rules.
 */
#region Using directives

using Cynovan.Obmetra.Gui;
using Tool636;
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using Cynovan.Utils;
using Cynovan.Obmetra.Agent;
using Cynovan.Obmetra.Road;

#endregion

namespace F_Tool__DE
{
    public class MainForm : Form
    {
        private System.Windows.Forms.ListBox listBox1;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.WebBrowser webBrowser1;
        private System.Windows.Forms.Button _AgentOptions;
        private System.Windows.Forms.Button _SerialPort;
        private System.Windows.Forms.Button _Options;
        private System.Windows.Forms.Button _Warnings;

        /// <summary>
        /// Task document shared by every selection; it is loaded in the constructor and written to
        /// disk after each selection.
        /// </summary>
        private RoadDocument _road = new RoadDocument();

        private System.ComponentModel.IContainer components = null;

        public MainForm()
        {
            // The controls must exist before the list box is filled, and before the browser Url
            // set below replaces the empty relative Url given in InitializeComponent.
            InitializeComponent();

            // Première étape, mettre à jour la liste des stations disponibles
            _road.LoadFromApplicationPath("items.xml");
            Agency.FillListBox(listBox1);


            // Load URL
            // The page lies beside the program, like items.xml, whatever the current directory.
            this.webBrowser1.Url = new Uri(String.Format("file:///{0}/index.html", ApplicationCF.StartupPath));
        }


        private void listBox1_SelectedIndexChanged(object sender, EventArgs e)
        {
            Agent agent = listBox1.SelectedItem as Agent;
            if (agent != null)
            {
                agent._browser = this.webBrowser1;

                bool runTasks = true;

                // This is the first Task element anywhere in the document whose Agent attribute
                // equals the agent's name; null sends the agent down the create path.
                XmlNode task = _road.Document.SelectSingleNode("descendant-or-self::Task[@Agent='" + agent.Name + "']");
                if (task == null)
                {
                    task = _road.Document.CreateDocumentFragment();
                    // The agent fills the empty fragment. A result of zero or less means nothing
                    // to run, yet the fragment is still appended and saved below.
                    if (agent.CreateTask(task as XmlDocumentFragment) <= 0)
                        runTasks = false;
                }
                else
                {
                    if (!agent.EditTask(task as XmlElement))
                        runTasks = false;
                }

                // descendant-or-self finds the task itself and any nested Task elements; for a
                // fragment only its Task descendants match.
                XmlNodeList tasks = task.SelectNodes("descendant-or-self::Task");

                if (runTasks)
                {
                    foreach (XmlElement child in tasks)
                    {
                        child.SetAttribute("Status", "ToDo");
                        child.SelectSingleNode("Data").RemoveAll();
                        ExtraXml.RemoveChildElement(child, "Warnings");
                    }

                    Agency.DoTask(this, tasks);
                }

                foreach (XmlElement child in tasks)
                {
                    Agency.DisplayTaskProperties(child);
                }

                // AppendChild moves an existing task to the end of the root element, or moves a
                // fragment's children into it, so the task just handled ends up last.
                _road.Document.DocumentElement.AppendChild(task);

                _road.Save();
            }
        }

        private void button1_Click_1(object sender, EventArgs e)
        {            
            // ShowDialog does not dispose the form on close, hence the explicit Dispose after each
            // modal dialog here and in the two handlers below.
            SettingsForm frm = new SettingsForm();
            frm.StartPosition = FormStartPosition.CenterParent;
            frm.ShowDialog();
            frm.Dispose();
        }

        private void _AgentOptions_Click(object sender, EventArgs e)
        {
            Cynovan.Obmetra.Agent.Agency.AgentOptions();
        }

        private void _SerialPort_Click(object sender, EventArgs e)
        {
            SerialPortForm frm = new SerialPortForm();            
            frm.ShowDialog();
            frm.Dispose();
        }

        private void _Options_Click(object sender, EventArgs e)
        {
            Cynovan.Obmetra.Gui.OptionsForm frm = new OptionsForm();            
            frm.ShowDialog();
            frm.Dispose();
        }

        private void _Warnings_Click(object sender, EventArgs e)
        {
            Agency.EditWarningRules();
        }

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
            this.listBox1 = new System.Windows.Forms.ListBox();
            this.panel3 = new System.Windows.Forms.Panel();
            this._Warnings = new System.Windows.Forms.Button();
            this._Options = new System.Windows.Forms.Button();
            this._SerialPort = new System.Windows.Forms.Button();
            this._AgentOptions = new System.Windows.Forms.Button();
            this.button1 = new System.Windows.Forms.Button();
            this.panel1 = new System.Windows.Forms.Panel();
            this.webBrowser1 = new System.Windows.Forms.WebBrowser();
            this.panel3.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // listBox1
            // 
            this.listBox1.AccessibleDescription = null;
            this.listBox1.AccessibleName = null;
            resources.ApplyResources(this.listBox1, "listBox1");
            this.listBox1.BackgroundImage = null;
            this.listBox1.FormattingEnabled = true;
            this.listBox1.Name = "listBox1";
            this.listBox1.SelectedIndexChanged += new System.EventHandler(this.listBox1_SelectedIndexChanged);
            // 
            // panel3
            // 
            this.panel3.AccessibleDescription = null;
            this.panel3.AccessibleName = null;
            resources.ApplyResources(this.panel3, "panel3");
            this.panel3.BackgroundImage = null;
            this.panel3.Controls.Add(this._Warnings);
            this.panel3.Controls.Add(this._Options);
            this.panel3.Controls.Add(this._SerialPort);
            this.panel3.Controls.Add(this._AgentOptions);
            this.panel3.Controls.Add(this.button1);
            this.panel3.Controls.Add(this.listBox1);
            this.panel3.Font = null;
            this.panel3.Name = "panel3";
            // 
            // _Warnings
            // 
            this._Warnings.AccessibleDescription = null;
            this._Warnings.AccessibleName = null;
            resources.ApplyResources(this._Warnings, "_Warnings");
            this._Warnings.BackgroundImage = null;
            this._Warnings.Font = null;
            this._Warnings.Name = "_Warnings";
            this._Warnings.UseVisualStyleBackColor = true;
            this._Warnings.Click += new System.EventHandler(this._Warnings_Click);
            // 
            // _Options
            // 
            this._Options.AccessibleDescription = null;
            this._Options.AccessibleName = null;
            resources.ApplyResources(this._Options, "_Options");
            this._Options.BackgroundImage = null;
            this._Options.Font = null;
            this._Options.Name = "_Options";
            this._Options.UseVisualStyleBackColor = true;
            this._Options.Click += new System.EventHandler(this._Options_Click);
            // 
            // _SerialPort
            // 
            this._SerialPort.AccessibleDescription = null;
            this._SerialPort.AccessibleName = null;
            resources.ApplyResources(this._SerialPort, "_SerialPort");
            this._SerialPort.BackgroundImage = null;
            this._SerialPort.Font = null;
            this._SerialPort.Name = "_SerialPort";
            this._SerialPort.UseVisualStyleBackColor = true;
            this._SerialPort.Click += new System.EventHandler(this._SerialPort_Click);
            // 
            // _AgentOptions
            // 
            this._AgentOptions.AccessibleDescription = null;
            this._AgentOptions.AccessibleName = null;
            resources.ApplyResources(this._AgentOptions, "_AgentOptions");
            this._AgentOptions.BackgroundImage = null;
            this._AgentOptions.Font = null;
            this._AgentOptions.Name = "_AgentOptions";
            this._AgentOptions.UseVisualStyleBackColor = true;
            this._AgentOptions.Click += new System.EventHandler(this._AgentOptions_Click);
            // 
            // button1
            // 
            this.button1.AccessibleDescription = null;
            this.button1.AccessibleName = null;
            resources.ApplyResources(this.button1, "button1");
            this.button1.BackgroundImage = null;
            this.button1.Font = null;
            this.button1.Name = "button1";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click_1);
            // 
            // panel1
            // 
            this.panel1.AccessibleDescription = null;
            this.panel1.AccessibleName = null;
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.BackgroundImage = null;
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel1.Controls.Add(this.webBrowser1);
            this.panel1.Font = null;
            this.panel1.Name = "panel1";
            // 
            // webBrowser1
            // 
            this.webBrowser1.AccessibleDescription = null;
            this.webBrowser1.AccessibleName = null;
            resources.ApplyResources(this.webBrowser1, "webBrowser1");
            this.webBrowser1.MinimumSize = new System.Drawing.Size(20, 20);
            this.webBrowser1.Name = "webBrowser1";
            this.webBrowser1.Url = new System.Uri("", System.UriKind.Relative);
            // 
            // MainForm
            // 
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = null;
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.panel3);
            this.Font = null;
            this.Name = "MainForm";
            this.panel3.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
} // F_Tool__DE
