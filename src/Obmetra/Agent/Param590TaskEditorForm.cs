/*
 * Modal dialog that shows one task element's caption, radio address and Param values, and writes
 * them back only when it is closed with OK. EditTask drives the sequence: it sets up the
 * device-count controls, fills the fields through LoadTaskInfo, shows the dialog, and on OK calls
 * SaveTaskInfo on the same element. The radio address is range-checked when its box loses focus
 * and again when the form closes, so an out-of-range value keeps the dialog open. LoadTaskInfo and
 * SaveTaskInfo are virtual and touch the same Param children, so an override of one must stay in
 * step with the other.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Text;
using System.Xml;
using System.Xml.XPath;
using System.Windows.Forms;

using Cynovan.Mbus;
using Cynovan.Utils;
using Cynovan.Utils.Gui;

namespace Cynovan.Obmetra.Agent {
    /// <summary>
    /// Dialog to edit the TASK (device) parameters.
    /// </summary>
    public class Param590TaskEditorForm : Form
    {
        /// <summary>
        /// Set by EditTask before the dialog is shown; the Load handler reads it to decide whether
        /// to put the cursor into the radio address box.
        /// </summary>
        private bool _askNumberOfDevices;

        /// <summary>
        /// Each array has three entries, one per item the designer adds to the matching combo box,
        /// and is passed to AgentParameter with the combo index and a default of 0 both when
        /// loading and when saving.
        /// </summary>
        private readonly int[] MediumConversion = { 0, 6, 7 };
        private readonly int[] OperatingModeConversion = { 0, 1, 2 };


        public Param590TaskEditorForm()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
        }


        private void _radioAddress_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // The range 0 to 99999999 allows up to eight decimal digits. Passing e lets an
            // out-of-range value cancel the focus change, and the Closing handler reuses this
            // method to cancel the close.
            Cynovan.Utils.Gui.Validate.WarnIfOutOfRange(_radioAddress, 0, 99999999, _radioAddressLabel.Text, false, e);
        }


        /// <summary>
        /// Returns the chosen device count on OK and 0 on cancel, so 0 means nothing was saved.
        /// With askNumberOfDevices false the count control is hidden but still reset to 1, so OK
        /// returns 1.
        /// </summary>
        public int EditTask(string formTitle, XmlElement task, bool askNumberOfDevices)
        {
            _askNumberOfDevices = askNumberOfDevices;
            Text = formTitle;
            InitNumberOfDevices(askNumberOfDevices);
            LoadTaskInfo(task);
            StartPosition = FormStartPosition.CenterParent;
            if (ShowDialog() == DialogResult.OK) {
                SaveTaskInfo(task);
                return (int) _numberOfDevices.Value;
            }
            else
                return 0;
        }


        protected void InitNumberOfDevices(bool askNumberOfDevices)
        {
            _numberOfDevicesLabel.Visible = askNumberOfDevices;
            _numberOfDevices.Visible = askNumberOfDevices;
            // Reset on every call because the control keeps its value between uses of the form;
            // its designer minimum is also 1.
            _numberOfDevices.Value = 1;
        }


        protected virtual void LoadTaskInfo(XmlElement task)
        {
            _taskTitle.Text = task.GetAttribute("Caption");
            // The task must already contain Param/RadioAddr; this method and SaveTaskInfo both
            // read that node without a null check.
            _radioAddress.Text = task.SelectSingleNode("Param/RadioAddr").InnerText;
            AgentParameter agentParam = new AgentParameter((XmlElement)task.SelectSingleNode("Param"));
            _medium.SelectedIndex = agentParam.GetIndex("Medium", MediumConversion, 0);
            _initialValue.Text = agentParam.GetUInt32("InitialValue", "D");
            _adjustClock.Checked = agentParam.GetAction("AdjustClock");
            _operatingMode.SelectedIndex = agentParam.GetIndex("OperatingMode", OperatingModeConversion, 0);
        }


        private void Param590TaskEditorForm_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Checks the address again when the dialog closes, because OK can be pressed without
            // the address box ever losing focus. Setting e.Cancel keeps the dialog open. A
            // cancelled dialog is not checked.
            if (!e.Cancel && DialogResult != DialogResult.Cancel) {
                _radioAddress_Validating(_radioAddress, e);
            }
        }


        private void Param590TaskEditorForm_Load(object sender, EventArgs e)
        {
            // The address box gets focus with its text selected only when the device count is
            // asked for, so typing replaces the loaded address.
            if (_askNumberOfDevices) {
                _radioAddress.Focus();
                _radioAddress.SelectAll();
            }
        }


        protected virtual void SaveTaskInfo(XmlElement task)
        {
            task.SetAttribute("Caption", _taskTitle.Text);
            // The text has passed the 0..99999999 check, so it fits an int; D8 pads it to eight
            // digits, e.g. 4711 becomes 00004711.
            task.SelectSingleNode("Param/RadioAddr").InnerText =
                Convert.ToInt32(_radioAddress.Text).ToString("D8");
            AgentParameter agentParam = new AgentParameter((XmlElement) task.SelectSingleNode("Param"));
            agentParam.SetIndex("Medium", _medium.SelectedIndex, MediumConversion, 0);
            // Passes format D6 here, where LoadTaskInfo passes D for the same value.
            agentParam.SetUInt32("InitialValue", _initialValue.Text, "D6");
            agentParam.SetAction("AdjustClock", _adjustClock.Checked);
            agentParam.SetIndex("OperatingMode", _operatingMode.SelectedIndex, OperatingModeConversion, 0);
        }


        private void UnsignedInteger_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Shared by the device count, radio address and initial value boxes, so all three
            // accept only what KeyPressFilter allows for unsigned integers.
            KeyPressFilter.UnsignedInteger(e);
        }


        #region Windows Form Designer generated code

        private TabControl _tabControl;
        private TabPage _deviceTab;
        private NumericUpDown _numberOfDevices;
        private Label _numberOfDevicesLabel;
        private TextBox _radioAddress;
        private Label _radioAddressLabel;
        private TextBox _taskTitle;
        private Label _taskTitleLabel;
        private TabPage _inputTab;
        private TextBox _initialValue;
        private Label _initialValueLabel;
        private ComboBox _medium;
        private Label _mediumLabel;
        private ComboBox _operatingMode;
        private Label _operatingModeLabel;
        private Button _ok;
        /// <summary>
        /// The designer turns CausesValidation off for this button, so pressing Cancel does not run
        /// the address check that would otherwise block leaving the address box.
        /// </summary>
        private Button _cancel;
        private Label _m3Label;
        private CheckBox _adjustClock;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing) {
                if (components != null) {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Vom Windows Form-Designer generierter Code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Param590TaskEditorForm));
            this._tabControl = new System.Windows.Forms.TabControl();
            this._deviceTab = new System.Windows.Forms.TabPage();
            this._numberOfDevices = new System.Windows.Forms.NumericUpDown();
            this._numberOfDevicesLabel = new System.Windows.Forms.Label();
            this._radioAddress = new System.Windows.Forms.TextBox();
            this._radioAddressLabel = new System.Windows.Forms.Label();
            this._taskTitle = new System.Windows.Forms.TextBox();
            this._taskTitleLabel = new System.Windows.Forms.Label();
            this._inputTab = new System.Windows.Forms.TabPage();
            this._initialValueLabel = new System.Windows.Forms.Label();
            this._mediumLabel = new System.Windows.Forms.Label();
            this._operatingModeLabel = new System.Windows.Forms.Label();
            this._m3Label = new System.Windows.Forms.Label();
            this._operatingMode = new System.Windows.Forms.ComboBox();
            this._adjustClock = new System.Windows.Forms.CheckBox();
            this._initialValue = new System.Windows.Forms.TextBox();
            this._medium = new System.Windows.Forms.ComboBox();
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
            this._numberOfDevices.KeyPress += new KeyPressEventHandler(this.UnsignedInteger_KeyPress);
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
            this._radioAddress.Validating += new CancelEventHandler(this._radioAddress_Validating);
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
            this._inputTab.Controls.Add(this._initialValueLabel);
            this._inputTab.Controls.Add(this._mediumLabel);
            this._inputTab.Controls.Add(this._operatingModeLabel);
            this._inputTab.Controls.Add(this._m3Label);
            this._inputTab.Controls.Add(this._operatingMode);
            this._inputTab.Controls.Add(this._adjustClock);
            this._inputTab.Controls.Add(this._initialValue);
            this._inputTab.Controls.Add(this._medium);
            this._inputTab.Font = null;
            this._inputTab.Name = "_inputTab";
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
            // _operatingModeLabel
            // 
            this._operatingModeLabel.AccessibleDescription = null;
            this._operatingModeLabel.AccessibleName = null;
            resources.ApplyResources(this._operatingModeLabel, "_operatingModeLabel");
            this._operatingModeLabel.Font = null;
            this._operatingModeLabel.Name = "_operatingModeLabel";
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
            // _initialValue
            // 
            this._initialValue.AccessibleDescription = null;
            this._initialValue.AccessibleName = null;
            resources.ApplyResources(this._initialValue, "_initialValue");
            this._initialValue.BackgroundImage = null;
            this._initialValue.Font = null;
            this._initialValue.Name = "_initialValue";
            this._initialValue.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.UnsignedInteger_KeyPress);
            // 
            // _medium
            // 
            this._medium.AccessibleDescription = null;
            this._medium.AccessibleName = null;
            resources.ApplyResources(this._medium, "_medium");
            this._medium.BackgroundImage = null;
            this._medium.Font = null;
            this._medium.Items.AddRange(new object[] {
            resources.GetString("_medium.Items"),
            resources.GetString("_medium.Items1"),
            resources.GetString("_medium.Items2")});
            this._medium.Name = "_medium";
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
            this._cancel.CausesValidation = false;
            this._cancel.Name = "_cancel";
            this._cancel.UseVisualStyleBackColor = true;
            // 
            // Param590TaskEditorForm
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
            this.Name = "Param590TaskEditorForm";
            this.ShowInTaskbar = false;
            this.Load += new System.EventHandler(this.Param590TaskEditorForm_Load);
            this.Closing += new System.ComponentModel.CancelEventHandler(this.Param590TaskEditorForm_Closing);
            this._tabControl.ResumeLayout(false);
            this._deviceTab.ResumeLayout(false);
            this._deviceTab.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this._numberOfDevices)).EndInit();
            this._inputTab.ResumeLayout(false);
            this._inputTab.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        #endregion
    }
}
