/*
 * Offers the system's serial port names in an editable list, prefilled with the stored choice;
 * only an OK close stores the trimmed text and saves the settings.
 */
using System;
using System.IO.Ports;
using System.Windows.Forms;
using Cynovan.Obmetra;

namespace Tool636
{
	/// <summary>
	/// Chooses the serial port of the 636 modem. The list holds the machine's ports; a name that
	/// is not listed, such as a pty link, can be typed.
	/// </summary>
	public class SerialPortForm : Form
	{
		public SerialPortForm()
		{
			InitializeComponent();
			_portName.Items.AddRange(SerialPort.GetPortNames());
			// The stored name is shown even when it is not among the listed ports, because the
			// DropDown style lets the box hold any text.
			_portName.Text = Settings.GetString("/Settings/SerialPort");
		}

		void SerialPortForm_Closed(object sender, EventArgs e)
		{
			if (DialogResult != DialogResult.OK)
				return;
			Settings.SetString("/Settings/SerialPort", _portName.Text.Trim());
			Settings.Save();
		}

		private System.Windows.Forms.ComboBox _portName;
		private System.Windows.Forms.Label _portNameLabel;
		private System.Windows.Forms.Button _ok;
		private System.Windows.Forms.Button _cancel;

		private void InitializeComponent()
		{
			this._portName = new System.Windows.Forms.ComboBox();
			this._portNameLabel = new System.Windows.Forms.Label();
			this._ok = new System.Windows.Forms.Button();
			this._cancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			this._portNameLabel.Location = new System.Drawing.Point(12, 15);
			this._portNameLabel.Name = "_portNameLabel";
			this._portNameLabel.Size = new System.Drawing.Size(130, 20);
			this._portNameLabel.TabIndex = 0;
			this._portNameLabel.Text = "Serielle Schnittstelle";
			this._portName.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDown;
			this._portName.Location = new System.Drawing.Point(148, 12);
			this._portName.Name = "_portName";
			this._portName.Size = new System.Drawing.Size(150, 21);
			this._portName.TabIndex = 1;
			this._ok.DialogResult = System.Windows.Forms.DialogResult.OK;
			this._ok.Location = new System.Drawing.Point(142, 50);
			this._ok.Name = "_ok";
			this._ok.Size = new System.Drawing.Size(75, 25);
			this._ok.TabIndex = 2;
			this._ok.Text = "OK";
			this._cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this._cancel.Location = new System.Drawing.Point(223, 50);
			this._cancel.Name = "_cancel";
			this._cancel.Size = new System.Drawing.Size(75, 25);
			this._cancel.TabIndex = 3;
			this._cancel.Text = "Abbrechen";
			this.AcceptButton = this._ok;
			this.CancelButton = this._cancel;
			this.ClientSize = new System.Drawing.Size(310, 87);
			this.Controls.Add(this._portNameLabel);
			this.Controls.Add(this._portName);
			this.Controls.Add(this._ok);
			this.Controls.Add(this._cancel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "SerialPortForm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Serielle Schnittstelle";
			this.Closed += new System.EventHandler(this.SerialPortForm_Closed);
			this.ResumeLayout(false);
		}
	}
}
