/*
 * A dialog for one agent setting: a default password held in the shared Settings store under the
 * agent's entry. EditOptions titles the form, loads the stored value, shows the dialog modally,
 * and writes the value back as eight zero-padded digits depending on the dialog result. Key
 * presses are filtered to unsigned digits. The same 0 to 99999999 range check runs when the field
 * validates and when the form closes.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Cynovan.Obmetra.Properties;
using Cynovan.Utils;
using Cynovan.Utils.Gui;

namespace Cynovan.Obmetra.Agent
{
    public class Param566OptionsForm : System.Windows.Forms.Form
    {
        private System.Windows.Forms.MainMenu mainMenu1;
        private System.Windows.Forms.TextBox _defaultPassword;
        private System.Windows.Forms.Label _defaultPasswordLabel;
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        public Param566OptionsForm()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
        }

        private void LoadOptions(string agentName)
        {
            // The XPath picks DefaultPassword under the Agent element whose Name attribute equals
            // agentName.
            _defaultPassword.Text = Settings.GetString(string.Format("/Settings/Agents/Agent[@Name='{0}']/DefaultPassword", agentName));
        }

        private void SaveOptions(string agentName)
        {
            // The text is parsed as an integer and stored with D8 padding, e.g. "42" becomes
            // "00000042"; Save then persists the store.
            Settings.SetString(string.Format("/Settings/Agents/Agent[@Name='{0}']/DefaultPassword", agentName), Convert.ToInt32(_defaultPassword.Text).ToString("D8"));
            Settings.Save();
        }

        internal void EditOptions(string formTitle, string agentName)
        {
            Text = formTitle;
            LoadOptions(agentName);
            // Values are written back only when ShowDialog returns Cancel; any other result leaves
            // Settings unchanged.
            if (ShowDialog() == DialogResult.Cancel)
            {
                SaveOptions(agentName);
            }
        }

        private void UnsignedInteger_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            Cynovan.Utils.Gui.KeyPressFilter.UnsignedInteger(e);
        }

        private void _defaultPassword_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // 99999999 is the largest eight-digit value, which keeps the D8 format in SaveOptions
            // at exactly eight digits.
            Cynovan.Utils.Gui.Validate.WarnIfOutOfRange((TextBox)sender, 0, 99999999, _defaultPasswordLabel.Text, false, e);
        }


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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Param566OptionsForm));
            this.mainMenu1 = new System.Windows.Forms.MainMenu(this.components);
            this._defaultPassword = new System.Windows.Forms.TextBox();
            this._defaultPasswordLabel = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // _defaultPassword
            // 
            resources.ApplyResources(this._defaultPassword, "_defaultPassword");
            this._defaultPassword.Name = "_defaultPassword";
            this._defaultPassword.KeyPress += new System.Windows.Forms.KeyPressEventHandler(UnsignedInteger_KeyPress);
            this._defaultPassword.Validating += new System.ComponentModel.CancelEventHandler(_defaultPassword_Validating);
            // 
            // _defaultPasswordLabel
            // 
            resources.ApplyResources(this._defaultPasswordLabel, "_defaultPasswordLabel");
            this._defaultPasswordLabel.Name = "_defaultPasswordLabel";
            // 
            // Param566OptionsForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this._defaultPassword);
            this.Controls.Add(this._defaultPasswordLabel);
            this.Menu = this.mainMenu1;
            this.MinimizeBox = false;
            this.Name = "Param566OptionsForm";
            this.Closing += new System.ComponentModel.CancelEventHandler(this.Param566OptionsForm_Closing);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        private void Param566OptionsForm_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // The check is skipped when closing is already cancelled; otherwise a failed range
            // check can set e.Cancel and keep the form open.
            if (!e.Cancel)
            {
                _defaultPassword_Validating(_defaultPassword, e);
            }
        }
  }
}
