/*
 * Lets the user choose which warnings apply to each agent, stored in Settings. Agents fill a list
 * box, and choosing one loads that agent's captioned warnings as check boxes. Each check box's Tag
 * holds the XPath of its Apply attribute, so the save step writes the check state back to the same
 * setting. Changing the agent saves the current check boxes before the next list is loaded, and
 * the last list is saved once the modal dialog closes.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Xml;

namespace Cynovan.Obmetra.Agent
{
	/// <summary>
	/// Edit the main program configuration/warning rules.
	/// </summary>
	public class WarningRulesForm : Form
	{
		private ListBox _agents;
		private ListView _warnings;
		private Label _warningsLabel;
		private Label label1;
		private MainMenu mainMenu1;
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Constructor.
		/// </summary>
		public WarningRulesForm()
		{
			InitializeComponent();
		}

		private void _agents_SelectedIndexChanged(object sender, EventArgs e)
		{
			// The save must run before the load, because the load clears _warnings and the
			// previous agent's edits would be lost. On the first selection the list is empty, so
			// nothing is written.
			SaveWarningSelection();
			LoadWarningList(((Agent)_agents.Items[_agents.SelectedIndex]).Name);
		}

		/// <summary>
		/// Show this form as a modal.
		/// </summary>
		/// <param name="agents">A list of editable agents.</param>
		internal void EditWarningRules(AgentList agents)
		{
			foreach (Agent agent in agents)
			{
				_agents.Items.Add(agent);
			}

			StartPosition = FormStartPosition.CenterParent;
			ShowDialog();
			// The list still shown when the dialog closes is saved here, whatever the DialogResult
			// is.
			SaveWarningSelection();
			Settings.Save();
		}

		/// <summary>
		/// Load warnings from the configuration file.
		/// </summary>
		/// <param name="agentName">The type of agent, example 592-P, 638, etc.</param>
		private void LoadWarningList(string agentName)
		{
			_warnings.Items.Clear();

			// Only select warnings with a caption.  Those without the caption are hidden.
			foreach (XmlElement warning in Settings.SelectNodes(string.Format(
				"/Settings/Agents/Agent[@Name='{0}']/Warnings/Warning[Caption]", agentName), false))
			{
				// Each item's path names the warning's exact Apply attribute. For example, agent
				// 638 and code 5 give .../Agent[@Name='638']/Warnings/Warning[@Code='5']/@Apply.
				string xpath = string.Format(
					"/Settings/Agents/Agent[@Name='{0}']/Warnings/Warning[@Code='{1}']/@Apply",
					agentName, warning.GetAttribute("Code"));
				ListViewItem item = new ListViewItem(warning.SelectSingleNode("Caption").InnerText);
				item.Checked = Settings.GetBool(xpath);
				item.Tag = xpath;
				_warnings.Items.Add(item);
			}
		}

		/// <summary>
		/// Save all _warnings to the configuration file.
		/// </summary>
		private void SaveWarningSelection()
		{
			foreach (ListViewItem item in _warnings.Items)
			{
				Settings.SetBool((string) item.Tag, item.Checked);
			}
		}
		#region Windows Form Designer generated code

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}
		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WarningRulesForm));
			this.mainMenu1 = new System.Windows.Forms.MainMenu(this.components);
			this._warningsLabel = new System.Windows.Forms.Label();
			this._warnings = new System.Windows.Forms.ListView();
			this.label1 = new System.Windows.Forms.Label();
			this._agents = new System.Windows.Forms.ListBox();
			this.SuspendLayout();
			// 
			// mainMenu1
			// 
			resources.ApplyResources(this.mainMenu1, "mainMenu1");
			// 
			// _warningsLabel
			// 
			this._warningsLabel.AccessibleDescription = null;
			this._warningsLabel.AccessibleName = null;
			resources.ApplyResources(this._warningsLabel, "_warningsLabel");
			this._warningsLabel.Font = null;
			this._warningsLabel.Name = "_warningsLabel";
			// 
			// _warnings
			// 
			this._warnings.AccessibleDescription = null;
			this._warnings.AccessibleName = null;
			resources.ApplyResources(this._warnings, "_warnings");
			this._warnings.BackgroundImage = null;
			this._warnings.CheckBoxes = true;
			this._warnings.Font = null;
			this._warnings.Name = "_warnings";
			this._warnings.UseCompatibleStateImageBehavior = false;
			this._warnings.View = System.Windows.Forms.View.SmallIcon;
			// 
			// label1
			// 
			this.label1.AccessibleDescription = null;
			this.label1.AccessibleName = null;
			resources.ApplyResources(this.label1, "label1");
			this.label1.Font = null;
			this.label1.Name = "label1";
			// 
			// _agents
			// 
			this._agents.AccessibleDescription = null;
			this._agents.AccessibleName = null;
			resources.ApplyResources(this._agents, "_agents");
			this._agents.BackgroundImage = null;
			this._agents.DisplayMember = "Caption";
			this._agents.Font = null;
			this._agents.Name = "_agents";
			this._agents.SelectedIndexChanged += new System.EventHandler(this._agents_SelectedIndexChanged);
			// 
			// WarningRulesForm
			// 
			this.AccessibleDescription = null;
			this.AccessibleName = null;
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.BackgroundImage = null;
			this.Controls.Add(this._agents);
			this.Controls.Add(this.label1);
			this.Controls.Add(this._warnings);
			this.Controls.Add(this._warningsLabel);
			this.Font = null;
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Icon = null;
			this.MaximizeBox = false;
			this.Menu = this.mainMenu1;
			this.MinimizeBox = false;
			this.Name = "WarningRulesForm";
			this.ShowInTaskbar = false;
			this.ResumeLayout(false);

		}
		#endregion

		#endregion
	}
}
