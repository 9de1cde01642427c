namespace Cynovan.Obmetra.Agent {
    partial class Param556OptionsForm {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Param556OptionsForm));
            this._advPasswordLabel = new System.Windows.Forms.Label();
            this._advPassword = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // _advPasswordLabel
            // 
            this._advPasswordLabel.AccessibleDescription = null;
            this._advPasswordLabel.AccessibleName = null;
            resources.ApplyResources(this._advPasswordLabel, "_advPasswordLabel");
            this._advPasswordLabel.Font = null;
            this._advPasswordLabel.Name = "_advPasswordLabel";
            // 
            // _advPassword
            // 
            this._advPassword.AccessibleDescription = null;
            this._advPassword.AccessibleName = null;
            resources.ApplyResources(this._advPassword, "_advPassword");
            this._advPassword.BackgroundImage = null;
            this._advPassword.Font = null;
            this._advPassword.Name = "_advPassword";
            // 
            // Param556OptionsForm
            // 
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackgroundImage = null;
            this.Controls.Add(this._advPassword);
            this.Controls.Add(this._advPasswordLabel);
            this.Font = null;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = null;
            this.MinimizeBox = false;
            this.Name = "Param556OptionsForm";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label _advPasswordLabel;
        private System.Windows.Forms.TextBox _advPassword;
    }
}
