namespace Cynovan.Obmetra.Agent
{
    partial class AgentSelectorForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AgentSelectorForm));
            this._labelSelectAnAgent = new System.Windows.Forms.Label();
            this._agentListBox = new System.Windows.Forms.ListBox();
            this._ok = new System.Windows.Forms.Button();
            this._cancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // _labelSelectAnAgent
            // 
            this._labelSelectAnAgent.AccessibleDescription = null;
            this._labelSelectAnAgent.AccessibleName = null;
            resources.ApplyResources(this._labelSelectAnAgent, "_labelSelectAnAgent");
            this._labelSelectAnAgent.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(128)))));
            this._labelSelectAnAgent.Font = null;
            this._labelSelectAnAgent.Name = "_labelSelectAnAgent";
            // 
            // _agentListBox
            // 
            this._agentListBox.AccessibleDescription = null;
            this._agentListBox.AccessibleName = null;
            resources.ApplyResources(this._agentListBox, "_agentListBox");
            this._agentListBox.BackgroundImage = null;
            this._agentListBox.DisplayMember = "Caption";
            this._agentListBox.Font = null;
            this._agentListBox.Name = "_agentListBox";
            // 
            // _ok
            // 
            this._ok.AccessibleDescription = null;
            this._ok.AccessibleName = null;
            resources.ApplyResources(this._ok, "_ok");
            this._ok.BackgroundImage = null;
            this._ok.DialogResult = System.Windows.Forms.DialogResult.OK;
            this._ok.Font = null;
            this._ok.Name = "_ok";
            this._ok.UseVisualStyleBackColor = true;
            // 
            // _cancel
            // 
            this._cancel.AccessibleDescription = null;
            this._cancel.AccessibleName = null;
            resources.ApplyResources(this._cancel, "_cancel");
            this._cancel.BackgroundImage = null;
            this._cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this._cancel.Font = null;
            this._cancel.Name = "_cancel";
            this._cancel.UseVisualStyleBackColor = true;
            // 
            // AgentSelectorForm
            // 
            this.AcceptButton = this._ok;
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackgroundImage = null;
            this.CancelButton = this._cancel;
            this.Controls.Add(this._cancel);
            this.Controls.Add(this._ok);
            this.Controls.Add(this._agentListBox);
            this.Controls.Add(this._labelSelectAnAgent);
            this.Font = null;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = null;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AgentSelectorForm";
            this.ShowInTaskbar = false;
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.ListBox _agentListBox;
        private System.Windows.Forms.Label _labelSelectAnAgent;
        private System.Windows.Forms.Button _ok;
        private System.Windows.Forms.Button _cancel;
    }
}
