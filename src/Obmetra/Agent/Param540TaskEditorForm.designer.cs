namespace Cynovan.Obmetra.Agent
{
    partial class Param540TaskEditorForm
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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Param540TaskEditorForm));
            this._tabControl = new System.Windows.Forms.TabControl();
            this._deviceTab = new System.Windows.Forms.TabPage();
            this._numberOfDevices = new System.Windows.Forms.NumericUpDown();
            this._numberOfDevicesLabel = new System.Windows.Forms.Label();
            this._radioAddress = new System.Windows.Forms.TextBox();
            this._radioAddressLabel = new System.Windows.Forms.Label();
            this._taskTitle = new System.Windows.Forms.TextBox();
            this._taskTitleLabel = new System.Windows.Forms.Label();
            this._input1Tab = new System.Windows.Forms.TabPage();
            this._information1Label = new System.Windows.Forms.Label();
            this._information1 = new System.Windows.Forms.TextBox();
            this._unit1 = new System.Windows.Forms.ComboBox();
            this._unit1Label = new System.Windows.Forms.Label();
            this._pulseFactor1Label = new System.Windows.Forms.Label();
            this._initialValue1Label = new System.Windows.Forms.Label();
            this._medium1Label = new System.Windows.Forms.Label();
            this._idNumber1Label = new System.Windows.Forms.Label();
            this._pulseFactor1Unit = new System.Windows.Forms.Label();
            this._initialValue1Unit = new System.Windows.Forms.Label();
            this._pulseFactor1 = new System.Windows.Forms.TextBox();
            this._initialValue1 = new System.Windows.Forms.TextBox();
            this._medium1 = new System.Windows.Forms.ComboBox();
            this._idNumber1 = new System.Windows.Forms.TextBox();
            this._input2Tab = new System.Windows.Forms.TabPage();
            this._information2 = new System.Windows.Forms.TextBox();
            this._unit2 = new System.Windows.Forms.ComboBox();
            this._pulseFactor2Unit = new System.Windows.Forms.Label();
            this._initialValue2Unit = new System.Windows.Forms.Label();
            this._pulseFactor2 = new System.Windows.Forms.TextBox();
            this._initialValue2 = new System.Windows.Forms.TextBox();
            this._medium2 = new System.Windows.Forms.ComboBox();
            this._idNumber2 = new System.Windows.Forms.TextBox();
            this._input3Tab = new System.Windows.Forms.TabPage();
            this._information3 = new System.Windows.Forms.TextBox();
            this._unit3 = new System.Windows.Forms.ComboBox();
            this._pulseFactor3Unit = new System.Windows.Forms.Label();
            this._initialValue3Unit = new System.Windows.Forms.Label();
            this._pulseFactor3 = new System.Windows.Forms.TextBox();
            this._initialValue3 = new System.Windows.Forms.TextBox();
            this._medium3 = new System.Windows.Forms.ComboBox();
            this._idNumber3 = new System.Windows.Forms.TextBox();
            this._input4Tab = new System.Windows.Forms.TabPage();
            this._information4 = new System.Windows.Forms.TextBox();
            this._unit4 = new System.Windows.Forms.ComboBox();
            this._pulseFactor4Unit = new System.Windows.Forms.Label();
            this._initialValue4Unit = new System.Windows.Forms.Label();
            this._pulseFactor4 = new System.Windows.Forms.TextBox();
            this._initialValue4 = new System.Windows.Forms.TextBox();
            this._medium4 = new System.Windows.Forms.ComboBox();
            this._idNumber4 = new System.Windows.Forms.TextBox();
            this._ok = new System.Windows.Forms.Button();
            this._cancel = new System.Windows.Forms.Button();
            this._tabControl.SuspendLayout();
            this._deviceTab.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._numberOfDevices)).BeginInit();
            this._input1Tab.SuspendLayout();
            this._input2Tab.SuspendLayout();
            this._input3Tab.SuspendLayout();
            this._input4Tab.SuspendLayout();
            this.SuspendLayout();
            // 
            // _tabControl
            // 
            this._tabControl.AccessibleDescription = null;
            this._tabControl.AccessibleName = null;
            resources.ApplyResources(this._tabControl, "_tabControl");
            this._tabControl.BackgroundImage = null;
            this._tabControl.Controls.Add(this._deviceTab);
            this._tabControl.Controls.Add(this._input1Tab);
            this._tabControl.Controls.Add(this._input2Tab);
            this._tabControl.Controls.Add(this._input3Tab);
            this._tabControl.Controls.Add(this._input4Tab);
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
            // _input1Tab
            // 
            this._input1Tab.AccessibleDescription = null;
            this._input1Tab.AccessibleName = null;
            resources.ApplyResources(this._input1Tab, "_input1Tab");
            this._input1Tab.BackgroundImage = null;
            this._input1Tab.Controls.Add(this._information1Label);
            this._input1Tab.Controls.Add(this._information1);
            this._input1Tab.Controls.Add(this._unit1);
            this._input1Tab.Controls.Add(this._unit1Label);
            this._input1Tab.Controls.Add(this._pulseFactor1Label);
            this._input1Tab.Controls.Add(this._initialValue1Label);
            this._input1Tab.Controls.Add(this._medium1Label);
            this._input1Tab.Controls.Add(this._idNumber1Label);
            this._input1Tab.Controls.Add(this._pulseFactor1Unit);
            this._input1Tab.Controls.Add(this._initialValue1Unit);
            this._input1Tab.Controls.Add(this._pulseFactor1);
            this._input1Tab.Controls.Add(this._initialValue1);
            this._input1Tab.Controls.Add(this._medium1);
            this._input1Tab.Controls.Add(this._idNumber1);
            this._input1Tab.Font = null;
            this._input1Tab.Name = "_input1Tab";
            // 
            // _information1Label
            // 
            this._information1Label.AccessibleDescription = null;
            this._information1Label.AccessibleName = null;
            resources.ApplyResources(this._information1Label, "_information1Label");
            this._information1Label.Font = null;
            this._information1Label.Name = "_information1Label";
            // 
            // _information1
            // 
            this._information1.AccessibleDescription = null;
            this._information1.AccessibleName = null;
            resources.ApplyResources(this._information1, "_information1");
            this._information1.BackgroundImage = null;
            this._information1.Font = null;
            this._information1.Name = "_information1";
            // 
            // _unit1
            // 
            this._unit1.AccessibleDescription = null;
            this._unit1.AccessibleName = null;
            resources.ApplyResources(this._unit1, "_unit1");
            this._unit1.BackgroundImage = null;
            this._unit1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this._unit1.Font = null;
            this._unit1.Items.AddRange(new object[] {
            resources.GetString("_unit1.Items"),
            resources.GetString("_unit1.Items1"),
            resources.GetString("_unit1.Items2"),
            resources.GetString("_unit1.Items3"),
            resources.GetString("_unit1.Items4"),
            resources.GetString("_unit1.Items5"),
            resources.GetString("_unit1.Items6"),
            resources.GetString("_unit1.Items7"),
            resources.GetString("_unit1.Items8"),
            resources.GetString("_unit1.Items9")});
            this._unit1.Name = "_unit1";
            this._unit1.Tag = "1";
            this._unit1.SelectedIndexChanged += new System.EventHandler(this._unit_SelectedIndexChanged);
            // 
            // _unit1Label
            // 
            this._unit1Label.AccessibleDescription = null;
            this._unit1Label.AccessibleName = null;
            resources.ApplyResources(this._unit1Label, "_unit1Label");
            this._unit1Label.Font = null;
            this._unit1Label.Name = "_unit1Label";
            // 
            // _pulseFactor1Label
            // 
            this._pulseFactor1Label.AccessibleDescription = null;
            this._pulseFactor1Label.AccessibleName = null;
            resources.ApplyResources(this._pulseFactor1Label, "_pulseFactor1Label");
            this._pulseFactor1Label.Font = null;
            this._pulseFactor1Label.Name = "_pulseFactor1Label";
            // 
            // _initialValue1Label
            // 
            this._initialValue1Label.AccessibleDescription = null;
            this._initialValue1Label.AccessibleName = null;
            resources.ApplyResources(this._initialValue1Label, "_initialValue1Label");
            this._initialValue1Label.Font = null;
            this._initialValue1Label.Name = "_initialValue1Label";
            // 
            // _medium1Label
            // 
            this._medium1Label.AccessibleDescription = null;
            this._medium1Label.AccessibleName = null;
            resources.ApplyResources(this._medium1Label, "_medium1Label");
            this._medium1Label.Font = null;
            this._medium1Label.Name = "_medium1Label";
            // 
            // _idNumber1Label
            // 
            this._idNumber1Label.AccessibleDescription = null;
            this._idNumber1Label.AccessibleName = null;
            resources.ApplyResources(this._idNumber1Label, "_idNumber1Label");
            this._idNumber1Label.Font = null;
            this._idNumber1Label.Name = "_idNumber1Label";
            // 
            // _pulseFactor1Unit
            // 
            this._pulseFactor1Unit.AccessibleDescription = null;
            this._pulseFactor1Unit.AccessibleName = null;
            resources.ApplyResources(this._pulseFactor1Unit, "_pulseFactor1Unit");
            this._pulseFactor1Unit.Font = null;
            this._pulseFactor1Unit.Name = "_pulseFactor1Unit";
            // 
            // _initialValue1Unit
            // 
            this._initialValue1Unit.AccessibleDescription = null;
            this._initialValue1Unit.AccessibleName = null;
            resources.ApplyResources(this._initialValue1Unit, "_initialValue1Unit");
            this._initialValue1Unit.Font = null;
            this._initialValue1Unit.Name = "_initialValue1Unit";
            // 
            // _pulseFactor1
            // 
            this._pulseFactor1.AccessibleDescription = null;
            this._pulseFactor1.AccessibleName = null;
            resources.ApplyResources(this._pulseFactor1, "_pulseFactor1");
            this._pulseFactor1.BackgroundImage = null;
            this._pulseFactor1.Font = null;
            this._pulseFactor1.Name = "_pulseFactor1";
            this._pulseFactor1.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.SignedFloat_KeyPress);
            this._pulseFactor1.Validating += new System.ComponentModel.CancelEventHandler(this._pulseFactor_Validating);
            // 
            // _initialValue1
            // 
            this._initialValue1.AccessibleDescription = null;
            this._initialValue1.AccessibleName = null;
            resources.ApplyResources(this._initialValue1, "_initialValue1");
            this._initialValue1.BackgroundImage = null;
            this._initialValue1.Font = null;
            this._initialValue1.Name = "_initialValue1";
            this._initialValue1.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.SignedFloat_KeyPress);
            this._initialValue1.Validating += new System.ComponentModel.CancelEventHandler(this._initialValue_Validating);
            // 
            // _medium1
            // 
            this._medium1.AccessibleDescription = null;
            this._medium1.AccessibleName = null;
            resources.ApplyResources(this._medium1, "_medium1");
            this._medium1.BackgroundImage = null;
            this._medium1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this._medium1.Font = null;
            this._medium1.Items.AddRange(new object[] {
            resources.GetString("_medium1.Items"),
            resources.GetString("_medium1.Items1"),
            resources.GetString("_medium1.Items2"),
            resources.GetString("_medium1.Items3"),
            resources.GetString("_medium1.Items4"),
            resources.GetString("_medium1.Items5"),
            resources.GetString("_medium1.Items6"),
            resources.GetString("_medium1.Items7"),
            resources.GetString("_medium1.Items8"),
            resources.GetString("_medium1.Items9")});
            this._medium1.Name = "_medium1";
            this._medium1.Tag = "";
            // 
            // _idNumber1
            // 
            this._idNumber1.AccessibleDescription = null;
            this._idNumber1.AccessibleName = null;
            resources.ApplyResources(this._idNumber1, "_idNumber1");
            this._idNumber1.BackgroundImage = null;
            this._idNumber1.Font = null;
            this._idNumber1.Name = "_idNumber1";
            this._idNumber1.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.UnsignedInteger_KeyPress);
            // 
            // _input2Tab
            // 
            this._input2Tab.AccessibleDescription = null;
            this._input2Tab.AccessibleName = null;
            resources.ApplyResources(this._input2Tab, "_input2Tab");
            this._input2Tab.BackgroundImage = null;
            this._input2Tab.Controls.Add(this._information2);
            this._input2Tab.Controls.Add(this._unit2);
            this._input2Tab.Controls.Add(this._pulseFactor2Unit);
            this._input2Tab.Controls.Add(this._initialValue2Unit);
            this._input2Tab.Controls.Add(this._pulseFactor2);
            this._input2Tab.Controls.Add(this._initialValue2);
            this._input2Tab.Controls.Add(this._medium2);
            this._input2Tab.Controls.Add(this._idNumber2);
            this._input2Tab.Font = null;
            this._input2Tab.Name = "_input2Tab";
            // 
            // _information2
            // 
            this._information2.AccessibleDescription = null;
            this._information2.AccessibleName = null;
            resources.ApplyResources(this._information2, "_information2");
            this._information2.BackgroundImage = null;
            this._information2.Font = null;
            this._information2.Name = "_information2";
            // 
            // _unit2
            // 
            this._unit2.AccessibleDescription = null;
            this._unit2.AccessibleName = null;
            resources.ApplyResources(this._unit2, "_unit2");
            this._unit2.BackgroundImage = null;
            this._unit2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this._unit2.Font = null;
            this._unit2.Name = "_unit2";
            this._unit2.Tag = "2";
            this._unit2.SelectedIndexChanged += new System.EventHandler(this._unit_SelectedIndexChanged);
            // 
            // _pulseFactor2Unit
            // 
            this._pulseFactor2Unit.AccessibleDescription = null;
            this._pulseFactor2Unit.AccessibleName = null;
            resources.ApplyResources(this._pulseFactor2Unit, "_pulseFactor2Unit");
            this._pulseFactor2Unit.Font = null;
            this._pulseFactor2Unit.Name = "_pulseFactor2Unit";
            // 
            // _initialValue2Unit
            // 
            this._initialValue2Unit.AccessibleDescription = null;
            this._initialValue2Unit.AccessibleName = null;
            resources.ApplyResources(this._initialValue2Unit, "_initialValue2Unit");
            this._initialValue2Unit.Font = null;
            this._initialValue2Unit.Name = "_initialValue2Unit";
            // 
            // _pulseFactor2
            // 
            this._pulseFactor2.AccessibleDescription = null;
            this._pulseFactor2.AccessibleName = null;
            resources.ApplyResources(this._pulseFactor2, "_pulseFactor2");
            this._pulseFactor2.BackgroundImage = null;
            this._pulseFactor2.Font = null;
            this._pulseFactor2.Name = "_pulseFactor2";
            this._pulseFactor2.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.SignedFloat_KeyPress);
            this._pulseFactor2.Validating += new System.ComponentModel.CancelEventHandler(this._pulseFactor_Validating);
            // 
            // _initialValue2
            // 
            this._initialValue2.AccessibleDescription = null;
            this._initialValue2.AccessibleName = null;
            resources.ApplyResources(this._initialValue2, "_initialValue2");
            this._initialValue2.BackgroundImage = null;
            this._initialValue2.Font = null;
            this._initialValue2.Name = "_initialValue2";
            this._initialValue2.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.SignedFloat_KeyPress);
            this._initialValue2.Validating += new System.ComponentModel.CancelEventHandler(this._initialValue_Validating);
            // 
            // _medium2
            // 
            this._medium2.AccessibleDescription = null;
            this._medium2.AccessibleName = null;
            resources.ApplyResources(this._medium2, "_medium2");
            this._medium2.BackgroundImage = null;
            this._medium2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this._medium2.Font = null;
            this._medium2.Name = "_medium2";
            this._medium2.Tag = "";
            // 
            // _idNumber2
            // 
            this._idNumber2.AccessibleDescription = null;
            this._idNumber2.AccessibleName = null;
            resources.ApplyResources(this._idNumber2, "_idNumber2");
            this._idNumber2.BackgroundImage = null;
            this._idNumber2.Font = null;
            this._idNumber2.Name = "_idNumber2";
            this._idNumber2.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.UnsignedInteger_KeyPress);
            // 
            // _input3Tab
            // 
            this._input3Tab.AccessibleDescription = null;
            this._input3Tab.AccessibleName = null;
            resources.ApplyResources(this._input3Tab, "_input3Tab");
            this._input3Tab.BackgroundImage = null;
            this._input3Tab.Controls.Add(this._information3);
            this._input3Tab.Controls.Add(this._unit3);
            this._input3Tab.Controls.Add(this._pulseFactor3Unit);
            this._input3Tab.Controls.Add(this._initialValue3Unit);
            this._input3Tab.Controls.Add(this._pulseFactor3);
            this._input3Tab.Controls.Add(this._initialValue3);
            this._input3Tab.Controls.Add(this._medium3);
            this._input3Tab.Controls.Add(this._idNumber3);
            this._input3Tab.Font = null;
            this._input3Tab.Name = "_input3Tab";
            // 
            // _information3
            // 
            this._information3.AccessibleDescription = null;
            this._information3.AccessibleName = null;
            resources.ApplyResources(this._information3, "_information3");
            this._information3.BackgroundImage = null;
            this._information3.Font = null;
            this._information3.Name = "_information3";
            // 
            // _unit3
            // 
            this._unit3.AccessibleDescription = null;
            this._unit3.AccessibleName = null;
            resources.ApplyResources(this._unit3, "_unit3");
            this._unit3.BackgroundImage = null;
            this._unit3.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this._unit3.Font = null;
            this._unit3.Name = "_unit3";
            this._unit3.Tag = "3";
            this._unit3.SelectedIndexChanged += new System.EventHandler(this._unit_SelectedIndexChanged);
            // 
            // _pulseFactor3Unit
            // 
            this._pulseFactor3Unit.AccessibleDescription = null;
            this._pulseFactor3Unit.AccessibleName = null;
            resources.ApplyResources(this._pulseFactor3Unit, "_pulseFactor3Unit");
            this._pulseFactor3Unit.Font = null;
            this._pulseFactor3Unit.Name = "_pulseFactor3Unit";
            // 
            // _initialValue3Unit
            // 
            this._initialValue3Unit.AccessibleDescription = null;
            this._initialValue3Unit.AccessibleName = null;
            resources.ApplyResources(this._initialValue3Unit, "_initialValue3Unit");
            this._initialValue3Unit.Font = null;
            this._initialValue3Unit.Name = "_initialValue3Unit";
            // 
            // _pulseFactor3
            // 
            this._pulseFactor3.AccessibleDescription = null;
            this._pulseFactor3.AccessibleName = null;
            resources.ApplyResources(this._pulseFactor3, "_pulseFactor3");
            this._pulseFactor3.BackgroundImage = null;
            this._pulseFactor3.Font = null;
            this._pulseFactor3.Name = "_pulseFactor3";
            this._pulseFactor3.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.SignedFloat_KeyPress);
            this._pulseFactor3.Validating += new System.ComponentModel.CancelEventHandler(this._pulseFactor_Validating);
            // 
            // _initialValue3
            // 
            this._initialValue3.AccessibleDescription = null;
            this._initialValue3.AccessibleName = null;
            resources.ApplyResources(this._initialValue3, "_initialValue3");
            this._initialValue3.BackgroundImage = null;
            this._initialValue3.Font = null;
            this._initialValue3.Name = "_initialValue3";
            this._initialValue3.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.SignedFloat_KeyPress);
            this._initialValue3.Validating += new System.ComponentModel.CancelEventHandler(this._initialValue_Validating);
            // 
            // _medium3
            // 
            this._medium3.AccessibleDescription = null;
            this._medium3.AccessibleName = null;
            resources.ApplyResources(this._medium3, "_medium3");
            this._medium3.BackgroundImage = null;
            this._medium3.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this._medium3.Font = null;
            this._medium3.Name = "_medium3";
            this._medium3.Tag = "";
            // 
            // _idNumber3
            // 
            this._idNumber3.AccessibleDescription = null;
            this._idNumber3.AccessibleName = null;
            resources.ApplyResources(this._idNumber3, "_idNumber3");
            this._idNumber3.BackgroundImage = null;
            this._idNumber3.Font = null;
            this._idNumber3.Name = "_idNumber3";
            this._idNumber3.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.UnsignedInteger_KeyPress);
            // 
            // _input4Tab
            // 
            this._input4Tab.AccessibleDescription = null;
            this._input4Tab.AccessibleName = null;
            resources.ApplyResources(this._input4Tab, "_input4Tab");
            this._input4Tab.BackgroundImage = null;
            this._input4Tab.Controls.Add(this._information4);
            this._input4Tab.Controls.Add(this._unit4);
            this._input4Tab.Controls.Add(this._pulseFactor4Unit);
            this._input4Tab.Controls.Add(this._initialValue4Unit);
            this._input4Tab.Controls.Add(this._pulseFactor4);
            this._input4Tab.Controls.Add(this._initialValue4);
            this._input4Tab.Controls.Add(this._medium4);
            this._input4Tab.Controls.Add(this._idNumber4);
            this._input4Tab.Font = null;
            this._input4Tab.Name = "_input4Tab";
            // 
            // _information4
            // 
            this._information4.AccessibleDescription = null;
            this._information4.AccessibleName = null;
            resources.ApplyResources(this._information4, "_information4");
            this._information4.BackgroundImage = null;
            this._information4.Font = null;
            this._information4.Name = "_information4";
            // 
            // _unit4
            // 
            this._unit4.AccessibleDescription = null;
            this._unit4.AccessibleName = null;
            resources.ApplyResources(this._unit4, "_unit4");
            this._unit4.BackgroundImage = null;
            this._unit4.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this._unit4.Font = null;
            this._unit4.Name = "_unit4";
            this._unit4.Tag = "4";
            this._unit4.SelectedIndexChanged += new System.EventHandler(this._unit_SelectedIndexChanged);
            // 
            // _pulseFactor4Unit
            // 
            this._pulseFactor4Unit.AccessibleDescription = null;
            this._pulseFactor4Unit.AccessibleName = null;
            resources.ApplyResources(this._pulseFactor4Unit, "_pulseFactor4Unit");
            this._pulseFactor4Unit.Font = null;
            this._pulseFactor4Unit.Name = "_pulseFactor4Unit";
            // 
            // _initialValue4Unit
            // 
            this._initialValue4Unit.AccessibleDescription = null;
            this._initialValue4Unit.AccessibleName = null;
            resources.ApplyResources(this._initialValue4Unit, "_initialValue4Unit");
            this._initialValue4Unit.Font = null;
            this._initialValue4Unit.Name = "_initialValue4Unit";
            // 
            // _pulseFactor4
            // 
            this._pulseFactor4.AccessibleDescription = null;
            this._pulseFactor4.AccessibleName = null;
            resources.ApplyResources(this._pulseFactor4, "_pulseFactor4");
            this._pulseFactor4.BackgroundImage = null;
            this._pulseFactor4.Font = null;
            this._pulseFactor4.Name = "_pulseFactor4";
            this._pulseFactor4.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.SignedFloat_KeyPress);
            this._pulseFactor4.Validating += new System.ComponentModel.CancelEventHandler(this._pulseFactor_Validating);
            // 
            // _initialValue4
            // 
            this._initialValue4.AccessibleDescription = null;
            this._initialValue4.AccessibleName = null;
            resources.ApplyResources(this._initialValue4, "_initialValue4");
            this._initialValue4.BackgroundImage = null;
            this._initialValue4.Font = null;
            this._initialValue4.Name = "_initialValue4";
            this._initialValue4.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.SignedFloat_KeyPress);
            this._initialValue4.Validating += new System.ComponentModel.CancelEventHandler(this._initialValue_Validating);
            // 
            // _medium4
            // 
            this._medium4.AccessibleDescription = null;
            this._medium4.AccessibleName = null;
            resources.ApplyResources(this._medium4, "_medium4");
            this._medium4.BackgroundImage = null;
            this._medium4.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this._medium4.Font = null;
            this._medium4.Name = "_medium4";
            this._medium4.Tag = "";
            // 
            // _idNumber4
            // 
            this._idNumber4.AccessibleDescription = null;
            this._idNumber4.AccessibleName = null;
            resources.ApplyResources(this._idNumber4, "_idNumber4");
            this._idNumber4.BackgroundImage = null;
            this._idNumber4.Font = null;
            this._idNumber4.Name = "_idNumber4";
            this._idNumber4.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.UnsignedInteger_KeyPress);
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
            // Param540TaskEditorForm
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
            this.Name = "Param540TaskEditorForm";
            this.ShowInTaskbar = false;
            this.Load += new System.EventHandler(this.Param540TaskEditorForm_Load);
            this.Closing += new System.ComponentModel.CancelEventHandler(this.Param540TaskEditorForm_Closing);
            this._tabControl.ResumeLayout(false);
            this._deviceTab.ResumeLayout(false);
            this._deviceTab.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this._numberOfDevices)).EndInit();
            this._input1Tab.ResumeLayout(false);
            this._input1Tab.PerformLayout();
            this._input2Tab.ResumeLayout(false);
            this._input2Tab.PerformLayout();
            this._input3Tab.ResumeLayout(false);
            this._input3Tab.PerformLayout();
            this._input4Tab.ResumeLayout(false);
            this._input4Tab.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TabControl _tabControl;
        private System.Windows.Forms.TabPage _deviceTab;
        private System.Windows.Forms.TabPage _input1Tab;
        private System.Windows.Forms.Label _information1Label;
        private System.Windows.Forms.TextBox _information1;
        private System.Windows.Forms.ComboBox _unit1;
        private System.Windows.Forms.Label _unit1Label;
        private System.Windows.Forms.Label _pulseFactor1Label;
        private System.Windows.Forms.Label _initialValue1Label;
        private System.Windows.Forms.Label _medium1Label;
        private System.Windows.Forms.Label _idNumber1Label;
        private System.Windows.Forms.Label _pulseFactor1Unit;
        private System.Windows.Forms.Label _initialValue1Unit;
        private System.Windows.Forms.TextBox _pulseFactor1;
        private System.Windows.Forms.TextBox _initialValue1;
        private System.Windows.Forms.ComboBox _medium1;
        private System.Windows.Forms.TextBox _idNumber1;
        private System.Windows.Forms.TabPage _input2Tab;
        private System.Windows.Forms.TextBox _information2;
        private System.Windows.Forms.ComboBox _unit2;
        private System.Windows.Forms.Label _pulseFactor2Unit;
        private System.Windows.Forms.Label _initialValue2Unit;
        private System.Windows.Forms.TextBox _pulseFactor2;
        private System.Windows.Forms.TextBox _initialValue2;
        private System.Windows.Forms.ComboBox _medium2;
        private System.Windows.Forms.TextBox _idNumber2;
        private System.Windows.Forms.TabPage _input3Tab;
        private System.Windows.Forms.TextBox _information3;
        private System.Windows.Forms.ComboBox _unit3;
        private System.Windows.Forms.Label _pulseFactor3Unit;
        private System.Windows.Forms.Label _initialValue3Unit;
        private System.Windows.Forms.TextBox _pulseFactor3;
        private System.Windows.Forms.TextBox _initialValue3;
        private System.Windows.Forms.ComboBox _medium3;
        private System.Windows.Forms.TextBox _idNumber3;
        private System.Windows.Forms.TabPage _input4Tab;
        private System.Windows.Forms.TextBox _information4;
        private System.Windows.Forms.ComboBox _unit4;
        private System.Windows.Forms.Label _pulseFactor4Unit;
        private System.Windows.Forms.Label _initialValue4Unit;
        private System.Windows.Forms.TextBox _pulseFactor4;
        private System.Windows.Forms.TextBox _initialValue4;
        private System.Windows.Forms.ComboBox _medium4;
        private System.Windows.Forms.TextBox _idNumber4;
        private System.Windows.Forms.Button _ok;
        private System.Windows.Forms.Button _cancel;
        private System.Windows.Forms.NumericUpDown _numberOfDevices;
        private System.Windows.Forms.Label _numberOfDevicesLabel;
        private System.Windows.Forms.TextBox _radioAddress;
        private System.Windows.Forms.Label _radioAddressLabel;
        private System.Windows.Forms.TextBox _taskTitle;
        private System.Windows.Forms.Label _taskTitleLabel;
        private System.Windows.Forms.Label[] _initialValueUnit;
        private System.Windows.Forms.Label[] _pulseFactorUnit;
        private System.Windows.Forms.TextBox[] _initialValue;
        private System.Windows.Forms.TextBox[] _pulseFactor;
        private System.Windows.Forms.TextBox[] _information;
        private System.Windows.Forms.ComboBox[] _unit;
        private System.Windows.Forms.ComboBox[] _medium;
        private System.Windows.Forms.TextBox[] _idNumber;
        private System.Windows.Forms.TabPage[] _inputTab;
        private Microsoft.WindowsCE.Forms.InputPanel _inputPanel;
        private bool _askNumberOfDevices;
        private readonly string[] MediumConversion = { string.Empty, "ELE", "GAS", "HCA", "HEA", "HWA", "OIL", "STE", "WAT", "OTH" };
        private readonly string[] UnitConversion = { string.Empty, "(1)", "L", "m3", "Wh", "kWh", "MWh", "kJ", "MJ", "GJ" }; 
    }
}
