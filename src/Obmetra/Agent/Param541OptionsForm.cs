/*
 * Shows a dialog for one agent's default password: the value is loaded from that agent's settings
 * entry before the dialog opens and may be written back, padded to eight digits, after it closes.
 * Keystrokes are filtered to unsigned integers, and the range check runs both when the box loses
 * focus and again as the form closes.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace Cynovan.Obmetra.Agent
{
	public class Param541OptionsForm : Form
	{
		public Param541OptionsForm()
		{
			InitializeComponent();
		}

		void _defaultPassword_Validating(object sender, CancelEventArgs e)
		{
			Utils.Gui.Validate.WarnIfOutOfRange(_defaultPassword, 0.0, 99999999.0, _defaultPasswordLabel.Text, false, e);
		}

		internal void EditOptions(string formTitle, string agentName)
		{
			Text = formTitle;
			LoadOptions(agentName);
			StartPosition = FormStartPosition.CenterParent;
			if (ShowDialog() == DialogResult.Cancel)
				SaveOptions(agentName);
		}

		void LoadOptions(string agentName)
		{
			_defaultPassword.Text = Settings.GetString(string.Format("/Settings/Agents/Agent[@Name='{0}']/DefaultPassword", agentName));
		}

		void Param541OptionsForm_Closing(object sender, CancelEventArgs e)
		{
			if (e.Cancel)
				return;

			// Repeats the range check at close, so a value typed without leaving the box can still
			// cancel the close.
			_defaultPassword_Validating(_defaultPassword, e);
		}

		void SaveOptions(string agentName)
		{
			int password = Convert.ToInt32(_defaultPassword.Text);
			// D8 pads to eight digits, so an entry of 42 is stored as 00000042.
			Settings.SetString(string.Format("/Settings/Agents/Agent[@Name='{0}']/DefaultPassword", agentName), password.ToString("D8"));
			Settings.Save();
		}

		void UnsignedInteger_KeyPress(object sender, KeyPressEventArgs e)
		{
			Utils.Gui.KeyPressFilter.UnsignedInteger(e);
		}

		protected override void Dispose(bool disposing)
		{
			if( disposing && components != null )
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private System.Windows.Forms.TextBox _defaultPassword;
		private System.Windows.Forms.Label _defaultPasswordLabel;
		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.MainMenu mainMenu1;

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.mainMenu1 = new System.Windows.Forms.MainMenu(components);
			
			this._defaultPassword = new System.Windows.Forms.TextBox();
			this._defaultPasswordLabel = new System.Windows.Forms.Label();
			this.SuspendLayout();
			this._defaultPassword.Location = new System.Drawing.Point(154, 13);
			this._defaultPassword.MaxLength = 8;
			this._defaultPassword.Name = "_defaultPassword";
			this._defaultPassword.Size = new System.Drawing.Size(83, 20);
			this._defaultPassword.TabIndex = 1;
			this._defaultPassword.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.UnsignedInteger_KeyPress);
			this._defaultPassword.Validating += new System.ComponentModel.CancelEventHandler(this._defaultPassword_Validating);
			this._defaultPasswordLabel.Location = new System.Drawing.Point(3, 14);
			this._defaultPasswordLabel.Name = "_defaultPasswordLabel";
			this._defaultPasswordLabel.Size = new System.Drawing.Size(145, 20);
			this._defaultPasswordLabel.TabIndex = 2;
			this._defaultPasswordLabel.Text = "Default Password:";
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.AutoScroll = true;
			this.ClientSize = new System.Drawing.Size(240, 268);
			this.Controls.Add(this._defaultPassword);
			this.Controls.Add(this._defaultPasswordLabel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Menu = this.mainMenu1;
			this.MinimizeBox = false;
			this.Name = "Param541OptionsForm";
			this.Text = "Son541 Param";
			this.Closing += new System.ComponentModel.CancelEventHandler(this.Param541OptionsForm_Closing);
			this.ResumeLayout(false);
			this.PerformLayout();
		}	
	}
}
