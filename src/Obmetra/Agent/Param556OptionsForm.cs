/*
 * A modal dialog that edits one per-agent setting, the advanced password, kept in the Settings
 * store under the agent's name. EditOptions sets the title, loads the stored value, shows the
 * dialog centered on its parent, and writes the text back and saves the settings depending on the
 * dialog result.
 */
using System.Windows.Forms;
using Cynovan.Obmetra.Agent;

namespace Cynovan.Obmetra.Agent
{
    // Form to edit options related to the 556 program.
    public partial class Param556OptionsForm: Form
    {
        // Constructors:
        // -------------
        public Param556OptionsForm()
        {
            this.InitializeComponent();
        }


        // Behavior:
        // --------
        internal void EditOptions(string formTitle, string agentName)
        {
            this.Text = formTitle;
            this.LoadOptions(agentName);
            this.StartPosition = FormStartPosition.CenterParent;
            if (this.ShowDialog() == DialogResult.Cancel)
                this.SaveOptions(agentName);
        }

        private void LoadOptions(string agentName)
        {
            // The agent name is placed in the XPath predicate, so each agent keeps its own
            // AdvancedPassword node.
            this._advPassword.Text = Settings.GetString(string.Format("/Settings/Agents/Agent[@Name='{0}']/AdvancedPassword", agentName));
        }

        private void SaveOptions(string agentName)
        {
            Settings.SetString(string.Format("/Settings/Agents/Agent[@Name='{0}']/AdvancedPassword", agentName), this._advPassword.Text);
            Settings.Save();
        }
    }
}
