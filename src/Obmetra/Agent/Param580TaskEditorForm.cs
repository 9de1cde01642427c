/*
 * Provides a modal dialog that edits the Param section and Caption of a task XML element for the
 * agent that writes parameters to devices with rubric 580 or 581. EditTask sets up the
 * device-count field, loads the element's values into the controls and shows the form. Only after
 * OK does it write the controls back into the same element and return the device count, and
 * otherwise it returns 0. Range checks run per field on Validating and again in a fixed order when
 * the form closes. The OK button also compares the initial value with a configured warning value
 * before closing.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Xml;

using Cynovan.Utils;
using Cynovan.Utils.Gui;

namespace Cynovan.Obmetra.Agent
{
	public class Param580TaskEditorForm : Form
	{
		// construction
		public Param580TaskEditorForm()
		{
			// Both arrays go to GetIndex and SetIndex together with a combo box index, so each has
			// one entry per item added to its combo box in InitializeComponent, three here, in the
			// same order.
			MediumConversion = new int[] { 0, 6, 7 };
			OperatingModeConversion = new int[] { 0, 1, 2 };
			InitializeComponent();
		}

		// event handlers

		// if the warning level is reached, warn and conditionally
		// do not leave the editor
		private void _initialValue_Validating(object sender, CancelEventArgs e)
		{
			// 99999.999 m³ becomes 99999999 litres when the agent scales by 1000 and rounds, which
			// is the largest value its 4 BCD bytes (8 digits) can hold.
			Cynovan.Utils.Gui.Validate.WarnIfOutOfRange(_initialValue, 0, 99999.999,
				_initialValueLabel.Text, true, e);
		}

		// if the warning level is reached, warn and conditionally
		// do not leave the editor
		private void _pulseFactor_Validating(object sender, CancelEventArgs e)
		{
			// 9.999 scaled by 1000 gives 9999, the largest value that fits the 2 BCD bytes (4
			// digits) the agent sends.
			Cynovan.Utils.Gui.Validate.WarnIfOutOfRange(_pulseFactor, 0, 9.999,
				_pulseFactorLabel.Text, true, e);
		}

		// if value outside allowed range, warn and conditionally
		// do not leave the editor
		private void _radioAddress_Validating(object sender, CancelEventArgs e)
		{
			// 99999999 is the largest 8-digit number, which matches the D8 format that
			// SaveTaskInfo writes.
			Cynovan.Utils.Gui.Validate.WarnIfOutOfRange(_radioAddress, 0, 99999999,
				_radioAddressLabel.Text, false, e);
		}

		// let the user edit the radio address and other properties
		public int EditTask(string formTitle, XmlElement task, bool askNumberOfDevices)
		{
			// This is kept for the Load handler, which moves the focus to the radio address only
			// when the device count is asked for.
			_askNumberOfDevices = askNumberOfDevices;
			Text = formTitle;

			InitNumberOfDevices(askNumberOfDevices);
			LoadTaskInfo(task);

			StartPosition = FormStartPosition.CenterParent;
			// Only OK writes the controls back, so a cancelled dialog leaves the task unchanged
			// and returns 0 devices.
			if (ShowDialog() == DialogResult.OK)
			{
				SaveTaskInfo(task);
				return (int)_numberOfDevices.Value;
			}
			return 0;
		}

		// if appropriate fill and display the _numberOfDevices field
		protected void InitNumberOfDevices(bool askNumberOfDevices)
		{
			_numberOfDevicesLabel.Visible = askNumberOfDevices;
			_numberOfDevices.Visible = askNumberOfDevices;
			// The count is reset to 1 on every call, so when the field is hidden an accepted
			// dialog returns 1.
			_numberOfDevices.Value = 1;
		}

		// load the task information into the edit fields of the form
		protected virtual void LoadTaskInfo(XmlElement task)
		{
			// set radio address
			_taskTitle.Text = task.GetAttribute("Caption");
			// The task must already contain a Param/RadioAddr node, and SaveTaskInfo writes back
			// to the same node.
			_radioAddress.Text = task.SelectSingleNode("Param/RadioAddr").InnerText;

			// set parameters
			AgentParameter parameter = new AgentParameter(
				(XmlElement)task.SelectSingleNode("Param"));

			_idNumber.Text = parameter.GetUInt32("IdNumber", "D8");

			_medium.SelectedIndex = parameter.GetIndex("Medium",
				MediumConversion, 0);

			_initialValue.Text = parameter.GetDouble("InitialValue", "F3");
			_pulseFactor.Text = parameter.GetDouble("PulseFactor", "F3");
			_adjustClock.Checked = parameter.GetAction("AdjustClock");
			_operatingMode.SelectedIndex = parameter.GetIndex("OperatingMode",
				OperatingModeConversion, 0);
		}

		// privent leaving the editor if radio address field is invalid or warning
		// level is reached
		private void Param580TaskEditorForm_Closing(object sender, CancelEventArgs e)
		{
			// do radio address handling first, unless the dialog is cancelled
			if (!e.Cancel && DialogResult != DialogResult.Cancel)
			{
				// The checks run in order (radio address, initial value, pulse factor), and each
				// runs only if the previous one left e.Cancel false, so at most one warning is
				// shown per attempt.
				_radioAddress_Validating(_radioAddress, e);

				// if radio addr. ok then do the remaining validation
				if (!e.Cancel)
				{
					// do initial value field
					_initialValue_Validating(_initialValue, e);

					// if initial value ok then do the remaining validation
					if (!e.Cancel)
					{
						// do pulse factor field
						_pulseFactor_Validating(_pulseFactor, e);
					}
				}
			}
		}

		private void Param580TaskEditorForm_Load(object sender, EventArgs e)
		{
			if (_askNumberOfDevices)
			{
				_radioAddress.Focus();
				_radioAddress.SelectAll();
			}
		}

		// save the edit fields of the form to the task XML definition
		protected virtual void SaveTaskInfo(XmlElement task)
		{
			// get radio address
			task.SetAttribute("Caption", _taskTitle.Text);
			// The text is reparsed and zero-padded, so "123" is stored as "00000123".
			task.SelectSingleNode("Param/RadioAddr").InnerText =
				Convert.ToInt32(_radioAddress.Text).ToString("D8");

			// get parameters
			AgentParameter parameter = new AgentParameter(
				(XmlElement)task.SelectSingleNode("Param"));

			// D8 here means decimal integer 8 wide
			parameter.SetUInt32("IdNumber", _idNumber.Text, "D8");

			parameter.SetIndex("Medium", _medium.SelectedIndex, MediumConversion, 0);
			parameter.SetDouble("InitialValue", _initialValue.Text, "F3");
			parameter.SetDouble("PulseFactor", _pulseFactor.Text, "F3");
			parameter.SetAction("AdjustClock", _adjustClock.Checked);
			parameter.SetIndex("OperatingMode", _operatingMode.SelectedIndex,
				OperatingModeConversion, 0);
		}
	
		// accept only ASCII digts and decimal points
		private void UnsignedDecimal_KeyPress(object sender, KeyPressEventArgs e)
		{
			KeyPressFilter.UnsignedDecimal(e);
		}

		// accept only ASCII digts
		private void UnsignedInteger_KeyPress(object sender, KeyPressEventArgs e)
		{
			KeyPressFilter.UnsignedInteger(e);
		}

		private void _ok_Click(object sender, EventArgs e)
		{
			try
			{
				// An empty setting turns the warning-value check off.
				string warningValueText = Settings.GetString("/Settings/WarningValue");
				if (warningValueText.Length > 0)
				{
					// If either value fails to parse, for example an empty initial value, the
					// catch swallows the exception and the dialog still closes with OK.
					double warningValue = double.Parse(warningValueText);
					double currentValue = double.Parse(this._initialValue.Text);

					// With a warning value of 500 and an initial value of 600 the user is asked.
					// No returns and keeps the dialog open, and Yes closes it with OK.
					if (currentValue > warningValue)
					{
						string strWarning = "Der Startwert von " +
							currentValue + " m³ übersteigt die Warnstufe von " +
							warningValueText + " m³.\r\nVorgang fortsetzen?";

						DialogResult result = MessageBox.Show(strWarning, "Warnung",
							MessageBoxButtons.YesNo);

						if (result == DialogResult.Yes)
						{
							DialogResult = DialogResult.OK;
							Close();
							return;
						}
						else if (result == DialogResult.No)
							return;
					}
				}
			}
			catch
			{ }

			DialogResult = DialogResult.OK;
			Close();
		}

		private void _cancel_Click(object sender, EventArgs e)
		{
			// Setting Cancel first makes the Closing handler skip all validation.
			DialogResult = DialogResult.Cancel;
			Close();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
				components.Dispose();
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Param580TaskEditorForm));
			this._tabControl = new System.Windows.Forms.TabControl();
			this._deviceTab = new System.Windows.Forms.TabPage();
			this._numberOfDevices = new System.Windows.Forms.NumericUpDown();
			this._numberOfDevicesLabel = new System.Windows.Forms.Label();
			this._radioAddress = new System.Windows.Forms.TextBox();
			this._radioAddressLabel = new System.Windows.Forms.Label();
			this._taskTitle = new System.Windows.Forms.TextBox();
			this._taskTitleLabel = new System.Windows.Forms.Label();
			this._inputTab = new System.Windows.Forms.TabPage();
			this._pulseFactorLabel = new System.Windows.Forms.Label();
			this._initialValueLabel = new System.Windows.Forms.Label();
			this._mediumLabel = new System.Windows.Forms.Label();
			this._idNumberLabel = new System.Windows.Forms.Label();
			this._operatingModeLabel = new System.Windows.Forms.Label();
			this._LPerPulseLabel = new System.Windows.Forms.Label();
			this._m3Label = new System.Windows.Forms.Label();
			this._operatingMode = new System.Windows.Forms.ComboBox();
			this._adjustClock = new System.Windows.Forms.CheckBox();
			this._pulseFactor = new System.Windows.Forms.TextBox();
			this._initialValue = new System.Windows.Forms.TextBox();
			this._medium = new System.Windows.Forms.ComboBox();
			this._idNumber = new System.Windows.Forms.TextBox();
			this._ok = new System.Windows.Forms.Button();
			this._cancel = new System.Windows.Forms.Button();
			this._tabControl.SuspendLayout();
			this._deviceTab.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this._numberOfDevices)).BeginInit();
			this._inputTab.SuspendLayout();
			this.SuspendLayout();
			// 
			// _tabControl
			// 
			this._tabControl.AccessibleDescription = null;
			this._tabControl.AccessibleName = null;
			resources.ApplyResources(this._tabControl, "_tabControl");
			this._tabControl.BackgroundImage = null;
			this._tabControl.Controls.Add(this._deviceTab);
			this._tabControl.Controls.Add(this._inputTab);
			this._tabControl.Font = null;
			this._tabControl.Name = "_tabControl";
			this._tabControl.SelectedIndex = 0;
			// 
			// _deviceTab
			// 
			this._deviceTab.AccessibleDescription = null;
			this._deviceTab.AccessibleName = null;
			resources.ApplyResources(this._deviceTab, "_deviceTab");
			this._deviceTab.BackgroundImage = null;
			this._deviceTab.Controls.Add(this._numberOfDevices);
			this._deviceTab.Controls.Add(this._numberOfDevicesLabel);
			this._deviceTab.Controls.Add(this._radioAddress);
			this._deviceTab.Controls.Add(this._radioAddressLabel);
			this._deviceTab.Controls.Add(this._taskTitle);
			this._deviceTab.Controls.Add(this._taskTitleLabel);
			this._deviceTab.Font = null;
			this._deviceTab.Name = "_deviceTab";
			// 
			// _numberOfDevices
			// 
			this._numberOfDevices.AccessibleDescription = null;
			this._numberOfDevices.AccessibleName = null;
			resources.ApplyResources(this._numberOfDevices, "_numberOfDevices");
			this._numberOfDevices.Font = null;
			this._numberOfDevices.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
			this._numberOfDevices.Name = "_numberOfDevices";
			this._numberOfDevices.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
			this._numberOfDevices.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.UnsignedInteger_KeyPress);
			// 
			// _numberOfDevicesLabel
			// 
			this._numberOfDevicesLabel.AccessibleDescription = null;
			this._numberOfDevicesLabel.AccessibleName = null;
			resources.ApplyResources(this._numberOfDevicesLabel, "_numberOfDevicesLabel");
			this._numberOfDevicesLabel.Font = null;
			this._numberOfDevicesLabel.Name = "_numberOfDevicesLabel";
			// 
			// _radioAddress
			// 
			this._radioAddress.AccessibleDescription = null;
			this._radioAddress.AccessibleName = null;
			resources.ApplyResources(this._radioAddress, "_radioAddress");
			this._radioAddress.BackgroundImage = null;
			this._radioAddress.Font = null;
			this._radioAddress.Name = "_radioAddress";
			this._radioAddress.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.UnsignedInteger_KeyPress);
			this._radioAddress.Validating += new System.ComponentModel.CancelEventHandler(this._radioAddress_Validating);
			// 
			// _radioAddressLabel
			// 
			this._radioAddressLabel.AccessibleDescription = null;
			this._radioAddressLabel.AccessibleName = null;
			resources.ApplyResources(this._radioAddressLabel, "_radioAddressLabel");
			this._radioAddressLabel.Font = null;
			this._radioAddressLabel.Name = "_radioAddressLabel";
			// 
			// _taskTitle
			// 
			this._taskTitle.AccessibleDescription = null;
			this._taskTitle.AccessibleName = null;
			resources.ApplyResources(this._taskTitle, "_taskTitle");
			this._taskTitle.BackgroundImage = null;
			this._taskTitle.Font = null;
			this._taskTitle.Name = "_taskTitle";
			// 
			// _taskTitleLabel
			// 
			this._taskTitleLabel.AccessibleDescription = null;
			this._taskTitleLabel.AccessibleName = null;
			resources.ApplyResources(this._taskTitleLabel, "_taskTitleLabel");
			this._taskTitleLabel.Font = null;
			this._taskTitleLabel.Name = "_taskTitleLabel";
			// 
			// _inputTab
			// 
			this._inputTab.AccessibleDescription = null;
			this._inputTab.AccessibleName = null;
			resources.ApplyResources(this._inputTab, "_inputTab");
			this._inputTab.BackgroundImage = null;
			this._inputTab.Controls.Add(this._pulseFactorLabel);
			this._inputTab.Controls.Add(this._initialValueLabel);
			this._inputTab.Controls.Add(this._mediumLabel);
			this._inputTab.Controls.Add(this._idNumberLabel);
			this._inputTab.Controls.Add(this._operatingModeLabel);
			this._inputTab.Controls.Add(this._LPerPulseLabel);
			this._inputTab.Controls.Add(this._m3Label);
			this._inputTab.Controls.Add(this._operatingMode);
			this._inputTab.Controls.Add(this._adjustClock);
			this._inputTab.Controls.Add(this._pulseFactor);
			this._inputTab.Controls.Add(this._initialValue);
			this._inputTab.Controls.Add(this._medium);
			this._inputTab.Controls.Add(this._idNumber);
			this._inputTab.Font = null;
			this._inputTab.Name = "_inputTab";
			// 
			// _pulseFactorLabel
			// 
			this._pulseFactorLabel.AccessibleDescription = null;
			this._pulseFactorLabel.AccessibleName = null;
			resources.ApplyResources(this._pulseFactorLabel, "_pulseFactorLabel");
			this._pulseFactorLabel.Font = null;
			this._pulseFactorLabel.Name = "_pulseFactorLabel";
			// 
			// _initialValueLabel
			// 
			this._initialValueLabel.AccessibleDescription = null;
			this._initialValueLabel.AccessibleName = null;
			resources.ApplyResources(this._initialValueLabel, "_initialValueLabel");
			this._initialValueLabel.Font = null;
			this._initialValueLabel.Name = "_initialValueLabel";
			// 
			// _mediumLabel
			// 
			this._mediumLabel.AccessibleDescription = null;
			this._mediumLabel.AccessibleName = null;
			resources.ApplyResources(this._mediumLabel, "_mediumLabel");
			this._mediumLabel.Font = null;
			this._mediumLabel.Name = "_mediumLabel";
			// 
			// _idNumberLabel
			// 
			this._idNumberLabel.AccessibleDescription = null;
			this._idNumberLabel.AccessibleName = null;
			resources.ApplyResources(this._idNumberLabel, "_idNumberLabel");
			this._idNumberLabel.Font = null;
			this._idNumberLabel.Name = "_idNumberLabel";
			// 
			// _operatingModeLabel
			// 
			this._operatingModeLabel.AccessibleDescription = null;
			this._operatingModeLabel.AccessibleName = null;
			resources.ApplyResources(this._operatingModeLabel, "_operatingModeLabel");
			this._operatingModeLabel.Font = null;
			this._operatingModeLabel.Name = "_operatingModeLabel";
			// 
			// _LPerPulseLabel
			// 
			this._LPerPulseLabel.AccessibleDescription = null;
			this._LPerPulseLabel.AccessibleName = null;
			resources.ApplyResources(this._LPerPulseLabel, "_LPerPulseLabel");
			this._LPerPulseLabel.Font = null;
			this._LPerPulseLabel.Name = "_LPerPulseLabel";
			// 
			// _m3Label
			// 
			this._m3Label.AccessibleDescription = null;
			this._m3Label.AccessibleName = null;
			resources.ApplyResources(this._m3Label, "_m3Label");
			this._m3Label.Font = null;
			this._m3Label.Name = "_m3Label";
			// 
			// _operatingMode
			// 
			this._operatingMode.AccessibleDescription = null;
			this._operatingMode.AccessibleName = null;
			resources.ApplyResources(this._operatingMode, "_operatingMode");
			this._operatingMode.BackgroundImage = null;
			this._operatingMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this._operatingMode.Font = null;
			this._operatingMode.Items.AddRange(new object[] {
            resources.GetString("_operatingMode.Items"),
            resources.GetString("_operatingMode.Items1"),
            resources.GetString("_operatingMode.Items2")});
			this._operatingMode.Name = "_operatingMode";
			// 
			// _adjustClock
			// 
			this._adjustClock.AccessibleDescription = null;
			this._adjustClock.AccessibleName = null;
			resources.ApplyResources(this._adjustClock, "_adjustClock");
			this._adjustClock.BackgroundImage = null;
			this._adjustClock.Font = null;
			this._adjustClock.Name = "_adjustClock";
			// 
			// _pulseFactor
			// 
			this._pulseFactor.AccessibleDescription = null;
			this._pulseFactor.AccessibleName = null;
			resources.ApplyResources(this._pulseFactor, "_pulseFactor");
			this._pulseFactor.BackgroundImage = null;
			this._pulseFactor.Font = null;
			this._pulseFactor.Name = "_pulseFactor";
			this._pulseFactor.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.UnsignedDecimal_KeyPress);
			this._pulseFactor.Validating += new System.ComponentModel.CancelEventHandler(this._pulseFactor_Validating);
			// 
			// _initialValue
			// 
			this._initialValue.AccessibleDescription = null;
			this._initialValue.AccessibleName = null;
			resources.ApplyResources(this._initialValue, "_initialValue");
			this._initialValue.BackgroundImage = null;
			this._initialValue.Font = null;
			this._initialValue.Name = "_initialValue";
			this._initialValue.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.UnsignedDecimal_KeyPress);
			this._initialValue.Validating += new System.ComponentModel.CancelEventHandler(this._initialValue_Validating);
			// 
			// _medium
			// 
			this._medium.AccessibleDescription = null;
			this._medium.AccessibleName = null;
			resources.ApplyResources(this._medium, "_medium");
			this._medium.BackgroundImage = null;
			this._medium.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this._medium.Font = null;
			this._medium.Items.AddRange(new object[] {
            resources.GetString("_medium.Items"),
            resources.GetString("_medium.Items1"),
            resources.GetString("_medium.Items2")});
			this._medium.Name = "_medium";
			// 
			// _idNumber
			// 
			this._idNumber.AccessibleDescription = null;
			this._idNumber.AccessibleName = null;
			resources.ApplyResources(this._idNumber, "_idNumber");
			this._idNumber.BackgroundImage = null;
			this._idNumber.Font = null;
			this._idNumber.Name = "_idNumber";
			this._idNumber.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.UnsignedInteger_KeyPress);
			// 
			// _ok
			// 
			this._ok.AccessibleDescription = null;
			this._ok.AccessibleName = null;
			resources.ApplyResources(this._ok, "_ok");
			this._ok.BackgroundImage = null;
			this._ok.Font = null;
			this._ok.Name = "_ok";
			this._ok.UseVisualStyleBackColor = true;
			this._ok.Click += new System.EventHandler(this._ok_Click);
			// 
			// _cancel
			// 
			this._cancel.AccessibleDescription = null;
			this._cancel.AccessibleName = null;
			resources.ApplyResources(this._cancel, "_cancel");
			this._cancel.BackgroundImage = null;
			this._cancel.Font = null;
			this._cancel.CausesValidation = false;
			this._cancel.Name = "_cancel";
			this._cancel.UseVisualStyleBackColor = true;
			this._cancel.Click += new System.EventHandler(this._cancel_Click);
			// 
			// Param580TaskEditorForm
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
			this.Controls.Add(this._tabControl);
			this.Font = null;
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Icon = null;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "Param580TaskEditorForm";
			this.ShowInTaskbar = false;
			this.Load += new System.EventHandler(this.Param580TaskEditorForm_Load);
			this.Closing += new System.ComponentModel.CancelEventHandler(this.Param580TaskEditorForm_Closing);
			this._tabControl.ResumeLayout(false);
			this._deviceTab.ResumeLayout(false);
			this._deviceTab.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this._numberOfDevices)).EndInit();
			this._inputTab.ResumeLayout(false);
			this._inputTab.PerformLayout();
			this.ResumeLayout(false);

		}

		#endregion
		private bool _askNumberOfDevices;
		private readonly int[] MediumConversion;
		private readonly int[] OperatingModeConversion;
		private CheckBox _adjustClock;
		private TabPage _deviceTab;
		private TextBox _idNumber;
		private Label _idNumberLabel;
		private TextBox _initialValue;
		private Label _initialValueLabel;
		private TabPage _inputTab;
		private Label _LPerPulseLabel;
		private Label _m3Label;
		private ComboBox _medium;
		private Label _mediumLabel;
		private NumericUpDown _numberOfDevices;
		private Label _numberOfDevicesLabel;
		private ComboBox _operatingMode;
		private Label _operatingModeLabel;
		private TextBox _pulseFactor;
		private Label _pulseFactorLabel;
		private TextBox _radioAddress;
		private Label _radioAddressLabel;
		private TabControl _tabControl;
		private TextBox _taskTitle;
		private Label _taskTitleLabel;
		private Button _ok;
		private Button _cancel;
		// Required designer variable.
		private System.ComponentModel.IContainer components = null;
	}
}
