/*
 * Edits one stored value, the warning level, as text. Keystrokes are filtered to unsigned
 * decimals, and the field is range-checked against 0 to 99999.999 when it is validated and again
 * when OK closes the form. The trimmed text is saved only after an OK close.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Cynovan.Obmetra;

namespace Tool636
{
	/// <summary>
	/// Edits the start-value warning level that the 580 editor checks; empty means no warning.
	/// </summary>
	public class SettingsForm : Form
	{
		public SettingsForm()
		{
			InitializeComponent();
			_warningValue.Text = Settings.GetString("/Settings/WarningValue");
		}

		void _warningValue_Validating(object sender, CancelEventArgs e)
		{
			Cynovan.Utils.Gui.Validate.WarnIfOutOfRange(_warningValue, 0, 99999.999, _warningValueLabel.Text, true, e);
		}

		void SettingsForm_Closing(object sender, CancelEventArgs e)
		{
			if (e.Cancel || DialogResult != DialogResult.OK)
				return;
			// Runs the check once more on an OK close and hands on e, so the check can cancel the
			// close.
			_warningValue_Validating(_warningValue, e);
		}

		void SettingsForm_Closed(object sender, EventArgs e)
		{
			if (DialogResult != DialogResult.OK)
				return;
			Settings.SetString("/Settings/WarningValue", _warningValue.Text.Trim());
			Settings.Save();
		}

		void UnsignedDecimal_KeyPress(object sender, KeyPressEventArgs e)
		{
			Cynovan.Utils.Gui.KeyPressFilter.UnsignedDecimal(e);
		}

		private System.Windows.Forms.TextBox _warningValue;
		private System.Windows.Forms.Label _warningValueLabel;
		private System.Windows.Forms.Button _ok;
		private System.Windows.Forms.Button _cancel;

		private void InitializeComponent()
		{
			this._warningValue = new System.Windows.Forms.TextBox();
			this._warningValueLabel = new System.Windows.Forms.Label();
			this._ok = new System.Windows.Forms.Button();
			this._cancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			this._warningValueLabel.Location = new System.Drawing.Point(12, 15);
			this._warningValueLabel.Name = "_warningValueLabel";
			this._warningValueLabel.Size = new System.Drawing.Size(210, 20);
			this._warningValueLabel.TabIndex = 0;
			this._warningValueLabel.Text = "Warnstufe für den Startwert (m³)";
			this._warningValue.Location = new System.Drawing.Point(228, 12);
			this._warningValue.MaxLength = 9;
			this._warningValue.Name = "_warningValue";
			this._warningValue.Size = new System.Drawing.Size(100, 20);
			this._warningValue.TabIndex = 1;
			this._warningValue.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.UnsignedDecimal_KeyPress);
			this._warningValue.Validating += new System.ComponentModel.CancelEventHandler(this._warningValue_Validating);
			this._ok.DialogResult = System.Windows.Forms.DialogResult.OK;
			this._ok.Location = new System.Drawing.Point(172, 50);
			this._ok.Name = "_ok";
			this._ok.Size = new System.Drawing.Size(75, 25);
			this._ok.TabIndex = 2;
			this._ok.Text = "OK";
			this._cancel.CausesValidation = false;
			this._cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this._cancel.Location = new System.Drawing.Point(253, 50);
			this._cancel.Name = "_cancel";
			this._cancel.Size = new System.Drawing.Size(75, 25);
			this._cancel.TabIndex = 3;
			this._cancel.Text = "Abbrechen";
			this.AcceptButton = this._ok;
			this.CancelButton = this._cancel;
			this.ClientSize = new System.Drawing.Size(340, 87);
			this.Controls.Add(this._warningValueLabel);
			this.Controls.Add(this._warningValue);
			this.Controls.Add(this._ok);
			this.Controls.Add(this._cancel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "SettingsForm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Einstellungen";
			this.Closing += new System.ComponentModel.CancelEventHandler(this.SettingsForm_Closing);
			this.Closed += new System.EventHandler(this.SettingsForm_Closed);
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
