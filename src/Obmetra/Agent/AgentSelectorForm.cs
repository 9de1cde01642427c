/*
 * Modal dialog that lists agents by caption and returns the one the user picks, or null when the
 * dialog is cancelled.
 */
using System.Windows.Forms;

namespace Cynovan.Obmetra.Agent
{
    public partial class AgentSelectorForm : Form
    {
        #region Constructors

        public AgentSelectorForm()
        {
            InitializeComponent();
        }

        #endregion

        #region Methods

        internal Agent SelectAnAgent(AgentList list)
        {
            _agentListBox.Items.Clear();
            StartPosition = FormStartPosition.CenterParent;
            foreach (Agent agent in list)
            {
                _agentListBox.Items.Add(agent);
            }
            // The list must hold at least one agent, because the first entry is preselected.
            _agentListBox.SetSelected(0, true);
            if (ShowDialog() == DialogResult.OK)
            {
                return (Agent)_agentListBox.SelectedItem;
            }
            return null;
        }

        #endregion
    }
}
