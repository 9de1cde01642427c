/*
 * Shows a modal Windows Forms dialog that edits one task XML element and the settings held in its
 * Param child. EditTask stores the call context, resets the device count, and fills every control
 * from the XML through AgentParameter and global Settings in LoadTaskInfo. It then shows the
 * dialog, and only on OK does it write the controls back in SaveTaskInfo. Before an OK close is
 * allowed, the Closing handler reruns the field validations in a fixed order. Combo indexes are
 * translated to stored values through small conversion arrays, and a single context menu serves
 * every text box.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using Cynovan.Utils.Gui;
using Cynovan.Obmetra.Properties;

namespace Cynovan.Obmetra.Agent
{
	/// <summary>
	/// LoadTaskInfo and SaveTaskInfo are virtual so they can be overridden, and every control field
	/// is private.
	/// </summary>
	public class Param566TaskEditorForm : System.Windows.Forms.Form
	{

		private System.Windows.Forms.MainMenu mainMenu1;
		private System.Windows.Forms.TabControl _tabControl;
		private System.Windows.Forms.TabPage _deviceTab;
		private System.Windows.Forms.NumericUpDown _numberOfDevices;
		private System.Windows.Forms.Label _numberOfDevicesLabel;
		private System.Windows.Forms.TextBox _radioAddress;
		private System.Windows.Forms.Label _radioAddressLabel;
		private System.Windows.Forms.TextBox _taskTitle;
		private System.Windows.Forms.Label _taskTitleLabel;
		private System.Windows.Forms.TabPage _basic1Tab;
		private System.Windows.Forms.TabPage _adv1Tab;
		private System.Windows.Forms.TabPage _adv2Tab;
		private System.Windows.Forms.TabPage _radioTab;
		private System.Windows.Forms.CheckBox _adjustClock;
		private System.Windows.Forms.TextBox _kqFactor;
		private System.Windows.Forms.TextBox _kcFactor;
		private System.Windows.Forms.Label _kqFactorLabel;
		private System.Windows.Forms.Label _kcFactorLabel;
		private System.Windows.Forms.TabPage _basic2Tab;
		private System.Windows.Forms.Label _noteLabel;
		private System.Windows.Forms.Label _displayScaleLabel;
		private System.Windows.Forms.ComboBox _displayScale;
		private System.Windows.Forms.ComboBox _zeroingMode;
		private System.Windows.Forms.Label _zeroingModeLabel;
		private System.Windows.Forms.Label _kqFactorUnit;

        /// <summary>
        /// Element i is the value for combo index i. Its three elements match the three items of
        /// _zeroingMode, and it is passed to both GetIndex and SetIndex with default index 0.
        /// </summary>
        private readonly int[] ZeroingModeConversion = { -1, 0, 2 };

        /// <summary>
        /// This array is shared by five three-item combos: skip next set day, measurement
        /// principle, summer period, suppress summer counting and AES encryption. Each of them must
        /// keep exactly three items to stay in step with it.
        /// </summary>
        private readonly int[] ThreeStatesConversion = { -1, 0, 1  };

        /// <summary>
        /// Its nine elements line up with the nine items of _daysOfMonth.
        /// </summary>
        private readonly int[] DaysOfMonthConversion = { -1, 1, 3, 7, 15, 31, 63, 127, 255 };

        /// <summary>
        /// Marker value for StartCountingDate. LoadTaskInfo maps a stored date equal to it to combo
        /// index 1, and SaveTaskInfo writes it for index 1. It equals _startDate.MinDate, so the
        /// picker can always hold it.
        /// </summary>
        private readonly DateTime SleepUntilButtonPressed = new DateTime(2000, 1, 1);

        /// <summary>
        /// Set by EditTask. It is only read again by the duplicate check in the Closing handler.
        /// </summary>
        private XmlElement _task;

        /// <summary>
        /// Read by the Load handler to decide whether the radio address gets the focus.
        /// </summary>
        private bool _isNewTask;

        /// <summary>
        /// Multiplied by the device count to give the span passed to the duplicate-task check.
        /// </summary>
        private uint _radioAddressIncrement;

        /// <summary>
        /// Passed unchanged to the RadioAddress key filter and validation helpers.
        /// </summary>
        private string _rubricPattern;

        private System.Windows.Forms.Label _setDayFormat;
        private System.Windows.Forms.TextBox _setDay;
        private System.Windows.Forms.Label _setDayLabel;
        private System.Windows.Forms.Button _cancel;
        private System.Windows.Forms.Label _passwordLabel;
        private System.Windows.Forms.TextBox _password;
        private System.Windows.Forms.ComboBox _measurementPrinciple;
        private System.Windows.Forms.Label _measurementPrincipleLabel;
        private System.Windows.Forms.CheckBox _resetFraud;
        private System.Windows.Forms.ComboBox _summerPeriod;
        private System.Windows.Forms.Label _summerPeriodLabel;
        private System.Windows.Forms.Label _note2Label;
        private System.Windows.Forms.Label _winterStartFormat;
        private System.Windows.Forms.TextBox _winterStart;
        private System.Windows.Forms.Label _winterStartLabel;
        private System.Windows.Forms.Label _summerStartFormat;
        private System.Windows.Forms.TextBox _summerStart;
        private System.Windows.Forms.Label _summerStartLabel;
        private System.Windows.Forms.Label _suppressSummerCountingLabel;
        private System.Windows.Forms.ComboBox _suppressSummerCounting;
        private System.Windows.Forms.ComboBox _skipNextSetday;
        private System.Windows.Forms.Label _skipNextSetdayLabel;
        private System.Windows.Forms.ComboBox _displayCost;
        private System.Windows.Forms.Label _displayCostLabel;
        private System.Windows.Forms.Label _costPerUnitLabel;
        private System.Windows.Forms.TextBox _costPerUnit;
        private System.Windows.Forms.CheckBox _changePassword;
        private System.Windows.Forms.TextBox _newPassword;
        private System.Windows.Forms.ComboBox _daysOfMonth;
        private System.Windows.Forms.Label _daysOfMonthLabel;
        private System.Windows.Forms.ComboBox _aesEncryption;
        private System.Windows.Forms.Label _aesKeyLabel;
        private System.Windows.Forms.Label _aesEncryptionLabel;
        private System.Windows.Forms.TextBox _aesKey;
        private System.Windows.Forms.DateTimePicker _startDate;
        private System.Windows.Forms.ComboBox _startCountingDate;
        private System.Windows.Forms.Label _startCountingDateLabel;
        private System.Windows.Forms.ComboBox _aesKeySelect;
        private System.Windows.Forms.ContextMenu _textBoxMenu;
        private MenuItem _cutMenuItem;
        private MenuItem _copyMenuItem;
        private MenuItem _pasteMenuItem;
        private MenuItem _clearMenuItem;
        private MenuItem _selectAllMenuItem;
        private Button _ok;
        /// <summary>
        /// True when the set day text was non-empty at load time or at the last focus. It lets
        /// _setDay_Validating show the zeroing warning only when a set day is newly entered.
        /// </summary>
        private bool _setDayDefined;
        private IContainer components = null;

		/// <summary>
		/// The three tabs are only detached from the tab control. Their controls still exist, so
		/// LoadTaskInfo and SaveTaskInfo keep reading and writing those values, and the Closing
		/// validations keep running on them.
		/// </summary>
		public Param566TaskEditorForm()
		{
			InitializeComponent();
            Cynovan.Utils.Gui.ExtraTabControl.TagTabPages(_tabControl);
            // The format labels show the localized month/day pattern. SaveTaskInfo parses the
            // summer and winter dates with ShortMonthDayParseFormat instead.
            _setDayFormat.Text = Cynovan.Utils.ExtraDateTime.LocalizedShortMonthDayPattern;
            _summerStartFormat.Text = Cynovan.Utils.ExtraDateTime.LocalizedShortMonthDayPattern;
            _winterStartFormat.Text = Cynovan.Utils.ExtraDateTime.LocalizedShortMonthDayPattern;
            // The Contains guard matters because IndexOf returns -1 for a missing page, and
            // RemoveAt(-1) throws ArgumentOutOfRangeException.
            if (_tabControl.TabPages.Contains(_adv1Tab))
            {
                _tabControl.TabPages.RemoveAt(_tabControl.TabPages.IndexOf(_adv1Tab));
            }
            if (_tabControl.TabPages.Contains(_adv2Tab))
            {
                _tabControl.TabPages.RemoveAt(_tabControl.TabPages.IndexOf(_adv2Tab));
            }
            if (_tabControl.TabPages.Contains(_radioTab))
            {
                _tabControl.TabPages.RemoveAt(_tabControl.TabPages.IndexOf(_radioTab));
            }
        }

        /// <summary>
        /// The count is visible only for new tasks but is always reset to 1. Editing an existing
        /// task therefore returns 1 when OK is pressed.
        /// </summary>
        protected void InitNumberOfDevices(Boolean isNewTask)
        {
            _numberOfDevicesLabel.Visible = isNewTask;
            _numberOfDevices.Visible = isNewTask;
            _numberOfDevices.Value = 1;
        }

        /// <summary>
        /// Expects task to contain Param and Param/RadioAddr elements, because SelectSingleNode
        /// results are used without a null check. Setting a combo's SelectedIndex here raises its
        /// SelectedIndexChanged handler, which shows or hides the dependent controls.
        /// </summary>
        protected virtual void LoadTaskInfo(XmlElement task, Boolean isNewTask)
        {
            // Basic tab
            _taskTitle.Text = task.GetAttribute("Caption");
            _radioAddress.Text = task.SelectSingleNode("Param/RadioAddr").InnerText;
            AgentParameter param = new AgentParameter((XmlElement)task.SelectSingleNode("Param"));
            // The value is formatted with "D8", which pads to eight digits (1234 becomes
            // 00001234).
            _password.Text = param.GetUInt32("Password", "D8");
            if (String.IsNullOrEmpty(_password.Text))
            {   // If password-less device, fill it with default password
                _password.Text = Settings.GetString("/Settings/Agents/Agent[@Name='http://www.cynovan.com/Son566-param']/DefaultPassword");
            }
            // A new task takes the global default. An existing task keeps the action stored in its
            // parameters.
            if (isNewTask)
            {
                _adjustClock.Checked = Settings.GetBool("/Settings/AdjustDeviceClockByDefault");
            }
            else
            {
                _adjustClock.Checked = param.GetAction("AdjustClock");
            }
            // Both factors start at 1. The Closing handler validates these boxes even when they
            // are hidden, and 1 lies inside both allowed ranges.
            _kcFactor.Text = 1.0.ToString("G7");
            _kqFactor.Text = 1.0.ToString("G7");
            Double kc, kq;
            // Index 0 is used unless both factors are present. If either factor is zero, index 1
            // is chosen. Otherwise index 2 is chosen and both values are shown; for example, Kc=2
            // and Kq=0 gives index 1.
            if (param.TryGetDouble("KcFactor", out kc) && param.TryGetDouble("KqFactor", out kq))
            {
                if (kc == 0.0 || kq == 0.0)
                {
                    // The handler fired here does not show its warning, because the form is not
                    // yet Visible during loading.
                    _displayScale.SelectedIndex = 1;
                }
                else
                {
                    _displayScale.SelectedIndex = 2;
                    _kcFactor.Text = param.GetDouble("KcFactor", "G7");
                    _kqFactor.Text = param.GetDouble("KqFactor", "G7");
                }
            }
            else
            {
                _displayScale.SelectedIndex = 0;
            }
            _setDay.Text = param.GetMonthDay("SetDay");
            _setDayDefined = !String.IsNullOrEmpty(_setDay.Text);
            // The stored value is looked up in the conversion array, and combo index 0 is the
            // fallback.
            _skipNextSetday.SelectedIndex = param.GetIndex("SkipNextSetDay", ThreeStatesConversion, 0);
            _zeroingMode.SelectedIndex = param.GetIndex("ZeroingMode", ZeroingModeConversion, 0);

            // Adv1 tab
            _measurementPrinciple.SelectedIndex = param.GetIndex("MeasurementPrinciple", ThreeStatesConversion, 0);
            _summerPeriod.SelectedIndex = param.GetIndex("SummerPeriod", ThreeStatesConversion, 0);
            _summerStart.Text = param.GetMonthDay("SummerPeriod/@SummerStart");
            // The year 2000 only serves to build a DateTime; the text shows day and month alone.
            // The defaults are 15 May for summer start and 15 October for winter start.
            if (String.IsNullOrEmpty(_summerStart.Text))
            {   // Provide default summer start date
                _summerStart.Text = new DateTime(2000, 5, 15).ToString(Cynovan.Utils.ExtraDateTime.ShortMonthDayPattern);
            }
            _winterStart.Text = param.GetMonthDay("SummerPeriod/@WinterStart");
            if (String.IsNullOrEmpty(_winterStart.Text))
            {   // Provide default winter start date
                _winterStart.Text = new DateTime(2000, 10, 15).ToString(Cynovan.Utils.ExtraDateTime.ShortMonthDayPattern);
            }
            _suppressSummerCounting.SelectedIndex = param.GetIndex("SuppressSummerCounting", ThreeStatesConversion, 0);

            // Adv2 tab
            DateTime start;
            // No stored date gives index 0, the marker date gives index 1, and any other date
            // gives index 2 with the picker set to it. Setting DateTimePicker.Value outside
            // 2000-01-01..2099-12-31 throws ArgumentOutOfRangeException.
            if (param.TryGetDate("StartCountingDate", out start))
            {
                if (start.Equals(SleepUntilButtonPressed))
                {
                    _startCountingDate.SelectedIndex = 1;
                }
                else
                {
                    _startCountingDate.SelectedIndex = 2;
                    _startDate.Value = start;
                }
            }
            else
            {
                _startCountingDate.SelectedIndex = 0;
            }
            _resetFraud.Checked = param.GetAction("ResetFraud");
            Double costPerUnit;
            // Uses the same three cases as the display scale: absent, zero, or a value shown with
            // G7. The text box has no default and is validated on close only for index 2.
            if (param.TryGetDouble("CostPerUnit", out costPerUnit))
            {
                if (costPerUnit == 0.0)
                {
                    _displayCost.SelectedIndex = 1;
                }
                else
                {
                    _displayCost.SelectedIndex = 2;
                    _costPerUnit.Text = costPerUnit.ToString("G7");
                }
            }
            else
            {
                _displayCost.SelectedIndex = 0;
            }
            UInt32 newPassword;
            // The box is checked only when a NewPassword value parses. Setting Checked raises
            // CheckStateChanged, which shows or hides the text box before its text is filled.
            _changePassword.Checked = param.TryGetUInt32("NewPassword", out newPassword);
            _newPassword.Text = param.GetUInt32("NewPassword", "D8");

            // Radio tab
            _daysOfMonth.SelectedIndex = param.GetIndex("DaysOfMonthWithRadioEnabled", DaysOfMonthConversion, 0);
            _aesEncryption.SelectedIndex = param.GetIndex("AesEncryption", ThreeStatesConversion, 0);
            // The key is normalized with Trim and ToUpper and then parsed. Both length bounds are
            // 16, so only a 16-byte key is accepted.
            _aesKey.Text = param.GetString("AesKey", String.Empty).Trim().ToUpper();
            Byte[] aesKey;
            if (!Cynovan.Utils.ByteArray.TryParse(_aesKey.Text, out aesKey, 16, 16))
            {
                _aesKeySelect.SelectedIndex = 0;
            }
            else
            {
                // BitConverter.ToString joins bytes with dashes, which are replaced by spaces; for
                // example, bytes 0x0A and 0xFF become "0A FF".
                _aesKey.Text = BitConverter.ToString(aesKey).Replace('-', ' ');
                Byte[] otherAesKey;
                // Configured keys 1 to 3 are tried in order and the first equal one wins. A valid
                // key that matches none of them selects index 4. A missing or malformed key
                // selects index 0, whose handler then empties the text box.
                if (Cynovan.Utils.ByteArray.TryParse(Settings.GetString("/Settings/AesKeys/AesKey[@Item='1']"), out otherAesKey, 16, 16) && Cynovan.Utils.ByteArray.IsEqual(aesKey, otherAesKey))
                {
                    _aesKeySelect.SelectedIndex = 1;
                }
                else if (Cynovan.Utils.ByteArray.TryParse(Settings.GetString("/Settings/AesKeys/AesKey[@Item='2']"), out otherAesKey, 16, 16) && Cynovan.Utils.ByteArray.IsEqual(aesKey, otherAesKey))
                {
                    _aesKeySelect.SelectedIndex = 2;
                }
                else if (Cynovan.Utils.ByteArray.TryParse(Settings.GetString("/Settings/AesKeys/AesKey[@Item='3']"), out otherAesKey, 16, 16) && Cynovan.Utils.ByteArray.IsEqual(aesKey, otherAesKey))
                {
                    _aesKeySelect.SelectedIndex = 3;
                }
                else
                {
                    _aesKeySelect.SelectedIndex = 4;
                }
            }

            // Select "Basic 1" tab by default
            _tabControl.SelectedIndex = 0;
        }

        /// <summary>
        /// Runs only after an OK close has passed the Closing validations. Convert.ToInt32 throws
        /// FormatException on non-numeric text; "42" is written as "00000042".
        /// </summary>
        protected virtual void SaveTaskInfo(XmlElement task)
        {
            // Basic tab
            task.SetAttribute("Caption", _taskTitle.Text);
            task.SelectSingleNode("Param/RadioAddr").InnerText = Convert.ToInt32(_radioAddress.Text).ToString("D8");

            // Param element
            AgentParameter param = new AgentParameter((XmlElement)task.SelectSingleNode("Param"));
            param.SetUInt32("Password", _password.Text, "D8");
            param.SetAction("AdjustClock", _adjustClock.Checked);
            // The three cases written here mirror the three that LoadTaskInfo reads back: empty
            // strings, "0" for both factors, or the two G7-formatted values.
            switch (_displayScale.SelectedIndex)
            {
                case 0:
                    param.SetString("KcFactor", String.Empty);
                    param.SetString("KqFactor", String.Empty);
                    break;
                case 1:
                    param.SetString("KcFactor", "0");
                    param.SetString("KqFactor", "0");
                    break;
                case 2:
                    param.SetDouble("KcFactor", _kcFactor.Text, "G7");
                    param.SetDouble("KqFactor", _kqFactor.Text, "G7");
                    break;
            }
            param.SetMonthDay("SetDay", _setDay.Text);
            param.SetIndex("SkipNextSetDay", _skipNextSetday.SelectedIndex, ThreeStatesConversion, 0);
            param.SetIndex("ZeroingMode", _zeroingMode.SelectedIndex, ZeroingModeConversion, 0);
            param.SetIndex("MeasurementPrinciple", _measurementPrinciple.SelectedIndex, ThreeStatesConversion, 0);
            // The element that SetIndex returns is stripped of attributes first. The dates are
            // then re-added only for index 2, so choosing another mode drops the old SummerStart
            // and WinterStart.
            XmlElement summerPeriod = param.SetIndex("SummerPeriod", _summerPeriod.SelectedIndex, ThreeStatesConversion, 0);
            if (summerPeriod != null)
            {
                summerPeriod.Attributes.RemoveAll();
            }
            if (_summerPeriod.SelectedIndex == 2)
            {
                // With a null provider, ParseExact uses the current culture. The result is then
                // written in param.IsoDateFormat using the invariant culture.
                DateTime summerStart = DateTime.ParseExact(_summerStart.Text, Cynovan.Utils.ExtraDateTime.ShortMonthDayParseFormat, null);
                DateTime winterStart = DateTime.ParseExact(_winterStart.Text, Cynovan.Utils.ExtraDateTime.ShortMonthDayParseFormat, null);
                summerPeriod.SetAttribute("SummerStart", summerStart.ToString(param.IsoDateFormat, DateTimeFormatInfo.InvariantInfo));
                summerPeriod.SetAttribute("WinterStart", winterStart.ToString(param.IsoDateFormat, DateTimeFormatInfo.InvariantInfo));
            }
            param.SetIndex("SuppressSummerCounting", _suppressSummerCounting.SelectedIndex, ThreeStatesConversion, 0);
            // Index 1 stores the marker date by writing it into the picker. Index 0 passes false
            // to SetDate, and index 2 stores the picked date.
            if (_startCountingDate.SelectedIndex == 1)
            {
                _startDate.Value = SleepUntilButtonPressed;  // Initialize with a valid date
            }
            param.SetDate("StartCountingDate", _startCountingDate.SelectedIndex != 0, _startDate.Value);
            param.SetAction("ResetFraud", _resetFraud.Checked);
            switch (_displayCost.SelectedIndex)
            {
                case 0:
                    param.SetString("CostPerUnit", String.Empty);
                    break;
                case 1:
                    param.SetString("CostPerUnit", "0");
                    break;
                case 2:
                    param.SetDouble("CostPerUnit", _costPerUnit.Text, "G7");
                    break;
            }
            // The text box is empty when Change password is unchecked, because its
            // CheckStateChanged handler clears it.
            param.SetUInt32("NewPassword", _newPassword.Text, "D8");
            param.SetIndex("DaysOfMonthWithRadioEnabled", _daysOfMonth.SelectedIndex, DaysOfMonthConversion, 0);
            param.SetIndex("AesEncryption", _aesEncryption.SelectedIndex, ThreeStatesConversion, 0);
            Byte[] aesKey;
            // A valid key is stored in its normalized spaced form and an empty box clears the
            // value. Any other text leaves the stored key as it was.
            if (Cynovan.Utils.ByteArray.TryParse(_aesKey.Text, out aesKey, 16, 16))
            {
                param.SetString("AesKey", BitConverter.ToString(aesKey).Replace('-', ' '));
            }
            else if (_aesKey.Text.Length == 0)
            {
                param.SetString("AesKey", String.Empty);
            }
        }

        /// <summary>
        /// Returns 0 when the dialog is cancelled, otherwise the device count, which is at least 1.
        /// The context fields must be set before ShowDialog, because the Load and Closing handlers
        /// read them.
        /// </summary>
        public int EditTask(string formTitle, XmlElement task, Boolean isNewTask, UInt32 radioAddressIncrement, string rubricPattern)
        {
        	_task = task;
            _isNewTask = isNewTask;
            _radioAddressIncrement = radioAddressIncrement;
            _rubricPattern = rubricPattern;

            this.Text = formTitle;
            InitNumberOfDevices(isNewTask);
            LoadTaskInfo(task, isNewTask);

            if (ShowDialog() == DialogResult.OK)
            {
                SaveTaskInfo(task);
                return (int)_numberOfDevices.Value;
            }
            return 0;
        }

        #region KeyPress filtering

        /// <summary>
        /// Each KeyPress handler passes the event to the matching shared filter, which can reject
        /// typed characters.
        /// </summary>
        private void UnsignedInteger_KeyPress(object sender, KeyPressEventArgs e)
        {
        	Cynovan.Utils.Gui.KeyPressFilter.UnsignedInteger(e);
        }

        private void UnsignedDecimal_KeyPress(object sender, KeyPressEventArgs e)
        {
        	Cynovan.Utils.Gui.KeyPressFilter.UnsignedDecimal(e);
        }

        private void Date_KeyPress(object sender, KeyPressEventArgs e)
        {
			Cynovan.Utils.Gui.KeyPressFilter.Date(e);
        }

        private void HexaByteArray_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            Cynovan.Utils.Gui.KeyPressFilter.HexaByteArray(e);
        }

        #endregion

        #region Validating

        /// <summary>
        /// Shared by the radio address Validating event and the Closing handler, which calls it
        /// without the Cancel-focus check.
        /// </summary>
        private void RadioAddressValidating(CancelEventArgs e)
        {
            RadioAddress.WarnIfInvalid(_radioAddress, _rubricPattern, _radioAddressLabel.Text, e);
        }

        /// <summary>
        /// Moves a 29 February choice back one day. For example, 29 Feb 2024 becomes 28 Feb 2024,
        /// and the year is kept.
        /// </summary>
        private void Feb29NotAllowed_ValueChanged(object sender, EventArgs e)
        {
            // 2000 is a leap year
            DateTimePicker dateTimePicker = (DateTimePicker)sender;
            if (dateTimePicker.Value.Month == 2 && dateTimePicker.Value.Day == 29)
            {
                dateTimePicker.Value = new DateTime(dateTimePicker.Value.Year, 2, 28);
            }
        }

        #endregion Validating

        #region Events

        #region Custom behaviour
        private void _radioAddress_KeyPress(object sender, KeyPressEventArgs e)
        {
            RadioAddress.KeyPress(_radioAddress, e, _rubricPattern, _radioAddressLabel.Text);
        }

        private void _radioAddress_Validating(object sender, CancelEventArgs e)
        {
            // Don't ask the user to correct the data if cancel button is clicked
            if (_cancel.Focused)
            {
                return;
            }

            RadioAddressValidating(e);
        }

        private void _password_Validating(object sender, CancelEventArgs e)
        {
            // Don't ask the user to correct the data if cancel button is clicked
            if (_cancel.Focused)
            {
                return;
            }

            // The upper bound 99999999 is the largest eight-digit value, which matches the D8
            // format used for storage.
            Cynovan.Utils.Gui.Validate.WarnIfOutOfRange(
                _password, 0.0, 99999999.0, _passwordLabel.Text, false, e);
        }

        /// <summary>
        /// The factor text boxes are hidden and their labels disabled unless index 2 is chosen. The
        /// warning appears only once the form is Visible, so changes made during loading stay
        /// silent.
        /// </summary>
        private void _displayScale_SelectedIndexChanged(object sender, EventArgs e)
        {
            Boolean enable = _displayScale.SelectedIndex == 2;
            _kcFactorLabel.Enabled = enable;
            _kcFactor.Visible = enable;
            _kqFactorLabel.Enabled = enable;
            _kqFactor.Visible = enable;
            _kqFactorUnit.Enabled = enable;
            if (_displayScale.SelectedIndex != 0 && Visible)
            {
                MessageBox.Show(
                    Resources.Agent_Param556_ChangeKcKq,
                    Resources.WarningTitle);
            }
        }

        private void _kcFactor_Validating(object sender, CancelEventArgs e)
        {
            // Allowed ranges are Kc from 0.1 to 10 and Kq from 0.001 to 100.
            Cynovan.Utils.Gui.Validate.WarnIfOutOfRange(_kcFactor, 0.1, 10.0, _kcFactorLabel.Text, false, e);
        }

        private void _kqFactor_Validating(object sender, CancelEventArgs e)
        {
            Cynovan.Utils.Gui.Validate.WarnIfOutOfRange(_kqFactor, 0.001, 100.0, _kqFactorLabel.Text, false, e);
        }

        /// <summary>
        /// Takes a snapshot when the field gains focus, so a set day that was already present does
        /// not trigger the zeroing warning.
        /// </summary>
        private void _setDay_GotFocus(object sender, EventArgs e)
        {
            _setDayDefined = !String.IsNullOrEmpty(_setDay.Text);
        }

        /// <summary>
        /// If a set day was empty and now has text while zeroing mode is not index 1, the warning
        /// is shown and the focus moves to zeroing mode. The flag is then set, so the next
        /// validation of the same text passes. For example, loading with no set day and typing
        /// "15/06" warns once.
        /// </summary>
        private void _setDay_Validating(object sender, CancelEventArgs e)
        {
            Cynovan.Utils.Gui.Validate.WarnIfInvalidMonthDay(_setDay, _setDayLabel.Text, true, e);
            if (e.Cancel)
            {   // Invalid date
                return;
            }
            if (!_setDayDefined && !String.IsNullOrEmpty(_setDay.Text) && _zeroingMode.SelectedIndex != 1 && _zeroingMode.SelectedIndex != 3)
            {
                MessageBox.Show(
                    Resources.Agent_Param556_CheckZeroing,
                    Resources.WarningTitle );
                _setDayDefined = true;
                e.Cancel = true;
                _zeroingMode.Focus();
            }
        }

        /// <summary>
        /// The summer and winter date fields are shown only for index 2, the same index that
        /// SaveTaskInfo and the Closing handler test.
        /// </summary>
        private void _summerPeriod_SelectedIndexChanged(object sender, EventArgs e)
        {
            Boolean enable = _summerPeriod.SelectedIndex == 2;
            _summerStartLabel.Enabled = enable;
            _summerStart.Visible = enable;
            _summerStartFormat.Enabled = enable;
            _winterStartLabel.Enabled = enable;
            _winterStart.Visible = enable;
            _winterStartFormat.Enabled = enable;
        }

        private void _summerStart_Validating(object sender, CancelEventArgs e)
        {
            Cynovan.Utils.Gui.Validate.WarnIfInvalidMonthDay(_summerStart, _summerStartLabel.Text, false, e);
        }

        private void _winterStart_Validating(object sender, CancelEventArgs e)
        {
            Cynovan.Utils.Gui.Validate.WarnIfInvalidMonthDay(_winterStart, _winterStartLabel.Text, false, e);
        }

        /// <summary>
        /// The picker is enabled only for index 2, which stores an explicit date.
        /// </summary>
        private void _startCountingDate_SelectedIndexChanged(object sender, EventArgs e)
        {
            _startDate.Enabled = _startCountingDate.SelectedIndex == 2;
        }

        private void _displayCost_SelectedIndexChanged(object sender, EventArgs e)
        {
            Boolean enable = _displayCost.SelectedIndex == 2;
            _costPerUnit.Visible = enable;
            _costPerUnitLabel.Enabled = enable;
        }

        private void _costPerUnit_Validating(object sender, CancelEventArgs e)
        {
            Cynovan.Utils.Gui.Validate.WarnIfOutOfRange(_costPerUnit, 0.0001, 10.0, _costPerUnitLabel.Text, false, e);
        }

        /// <summary>
        /// Clearing the text on uncheck makes SaveTaskInfo write an empty new password.
        /// </summary>
        private void _changePassword_CheckStateChanged(object sender, EventArgs e)
        {
            _newPassword.Visible = _changePassword.Checked;
            if (!_changePassword.Checked)
            {
                _newPassword.Text = String.Empty;
            }
        }

        /// <summary>
        /// Index 0 empties the key and makes it read-only. Indexes 1 to 3 copy configured key Item
        /// n, using the index in the XPath, or an empty string if that key is not valid; the box
        /// stays read-only. Index 4 makes the box editable and focuses it, and default also covers
        /// index -1.
        /// </summary>
        private void _aesKeySelect_SelectedIndexChanged(object sender, EventArgs e)
        {
            switch (_aesKeySelect.SelectedIndex)
            {
                case 0:
                    _aesKey.Text = String.Empty;
                    _aesKey.ReadOnly = true;
                    break;
                case 1:
                case 2:
                case 3:
                    Byte[] aesKey;
                    if (Cynovan.Utils.ByteArray.TryParse(Settings.GetString("/Settings/AesKeys/AesKey[@Item='" + _aesKeySelect.SelectedIndex + "']"), out aesKey, 16, 16))
                    {
                        _aesKey.Text = BitConverter.ToString(aesKey).Replace('-', ' ');
                    }
                    else
                    {
                        _aesKey.Text = String.Empty;
                    }
                    _aesKey.ReadOnly = true;
                    break;
                case 4:
                    _aesKey.ReadOnly = false;
                    _aesKey.Focus();
                    break;
                default:
                    _aesKey.Text = String.Empty;
                    _aesKey.ReadOnly = true;
                    break;
            }
        }

        private void _aesKey_Validating(object sender, CancelEventArgs e)
        {
            Cynovan.Utils.Gui.Validate.WarnIfInvalidAes128Key(_aesKey, true, e);
        }

        /// <summary>
        /// For a new task, the radio address gets the focus with its text selected, ready to be
        /// overwritten.
        /// </summary>
        private void Param566TaskEditorForm_Load(object sender, EventArgs e)
        {
            if (_isNewTask)
            {
                _radioAddress.Focus();
                _radioAddress.SelectAll();
            }
        }

        /// <summary>
        /// Checks run one after another and stop at the first failure, so at most one warning
        /// appears per attempt. Kc and Kq are always checked, while the summer dates, cost and new
        /// password are checked only when active. The duplicate check comes last, with a span of
        /// device count times increment; for example, 3 devices with increment 2 gives 6.
        /// </summary>
        private void Param566TaskEditorForm_Closing(object sender, CancelEventArgs e)
        {
            if (DialogResult == DialogResult.Cancel)
            {   // Click on cancel button or click on exit menu item
                return;
            }

            // A control's own Validating handler may already have cancelled the close.
            if (e.Cancel)
            {   // Another control was not ready to pass the focus
                return;
            }
            RadioAddressValidating(e);
            if (e.Cancel)
            {   // radio address invalid
                return;
            }
            _password_Validating(_password, e);
            if (e.Cancel)
            {   // password invalid or empty
                return;
            }
            _kcFactor_Validating(_kcFactor, e);
            if (e.Cancel)
            {   // Kc factor invalid
                return;
            }
            _kqFactor_Validating(_kqFactor, e);
            if (e.Cancel)
            {   // Kq factor invalid
                return;
            }
            _setDay_Validating(_setDay, e);
            if (e.Cancel)
            {   // Set day invalid
                return;
            }
            if (_summerPeriod.SelectedIndex == 2)
            {
                _summerStart_Validating(_summerStart, e);
                if (e.Cancel)
                {   // summer start invalid
                    return;
                }
                _winterStart_Validating(_winterStart, e);
                if (e.Cancel)
                {   // winter start invalid
                    return;
                }
            }
            if (_displayCost.SelectedIndex == 2)
            {   // Cost per unit is enabled
                _costPerUnit_Validating(_costPerUnit, e);
                if (e.Cancel)
                {   // Cost per unit invalid
                    return;
                }
            }
            if (_changePassword.Checked)
            {
                Cynovan.Utils.Gui.Validate.WarnIfOutOfRange(
                    _newPassword, 0.0, 99999999.0, _changePassword.Text, false, e);
                if (e.Cancel)
                {   // New password invalid or empty
                    return;
                }
            }
            _aesKey_Validating(_aesKey, e);
            if (e.Cancel)
            {   // Aes key invalid
                return;
            }
            if (Settings.GetBool("/Settings/PreventDuplicates"))
            {
                TaskEditorFormValidate.WarnIfDuplicateTask(_radioAddress, (uint)_numberOfDevices.Value * _radioAddressIncrement, _task, e);
            }      
        }

        /// <summary>
        /// One context menu is shared by every text box, so each handler finds its target through
        /// ContextMenu.SourceControl.
        /// </summary>
        private void _cutMenuItem_Click(object sender, EventArgs e)
        {
            MenuItem menuItem = sender as MenuItem;
            ContextMenu contextMenu = menuItem.Parent as ContextMenu;
            TextBox textBox = contextMenu.SourceControl as TextBox;
            Clipboard.SetDataObject(textBox.SelectedText);
            textBox.SelectedText = String.Empty;
        }

        private void _copyMenuItem_Click(object sender, EventArgs e)
        {
            MenuItem menuItem = sender as MenuItem;
            ContextMenu contextMenu = menuItem.Parent as ContextMenu;
            TextBox textBox = contextMenu.SourceControl as TextBox;
            Clipboard.SetDataObject(textBox.SelectedText);
        }

        private void _pasteMenuItem_Click(object sender, EventArgs e)
        {
            MenuItem menuItem = sender as MenuItem;
            ContextMenu contextMenu = menuItem.Parent as ContextMenu;
            TextBox textBox = contextMenu.SourceControl as TextBox;
            IDataObject dataObject = Clipboard.GetDataObject();
            // Only text-format clipboard data is pasted, and it replaces the current selection.
            if (dataObject.GetDataPresent(DataFormats.Text))
            {
                textBox.SelectedText = (String)dataObject.GetData(DataFormats.Text);
            }
        }

        private void _clearMenuItem_Click(object sender, EventArgs e)
        {
            MenuItem menuItem = sender as MenuItem;
            ContextMenu contextMenu = menuItem.Parent as ContextMenu;
            TextBox textBox = contextMenu.SourceControl as TextBox;
            textBox.SelectedText = String.Empty;
        }

        private void _selectAllMenuItem_Click(object sender, EventArgs e)
        {
            MenuItem menuItem = sender as MenuItem;
            ContextMenu contextMenu = menuItem.Parent as ContextMenu;
            TextBox textBox = contextMenu.SourceControl as TextBox;
            textBox.SelectAll();
        }

        /// <summary>
        /// Cut, Copy and Clear need a selection, Paste needs text on the clipboard, and Select all
        /// needs non-empty text.
        /// </summary>
        private void _textBoxMenu_Popup(object sender, EventArgs e)
        {
            ContextMenu contextMenu = sender as ContextMenu;
            TextBox textBox = contextMenu.SourceControl as TextBox;
            _cutMenuItem.Enabled = textBox.SelectedText.Length > 0;
            _copyMenuItem.Enabled = textBox.SelectedText.Length > 0;
            _pasteMenuItem.Enabled = Clipboard.GetDataObject().GetDataPresent(DataFormats.Text);
            _clearMenuItem.Enabled = textBox.SelectedText.Length > 0;
            _selectAllMenuItem.Enabled = textBox.Text.Length > 0;
        }

        #endregion Custom behaviour
        #endregion Events

        /// <summary>
        /// Releases the components container, which owns the main menu, before the base form
        /// disposes its controls.
        /// </summary>
        protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

        /// <summary>
        /// Builds all six tabs and wires every handler. OK and Cancel carry DialogResult values
        /// that close the dialog and raise Closing. Enter and Esc map to OK and Cancel through
        /// AcceptButton and CancelButton. The combo item counts set here must stay in step with the
        /// conversion arrays and the index tests.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Param566TaskEditorForm));
            this.mainMenu1 = new System.Windows.Forms.MainMenu(this.components);
            this._tabControl = new System.Windows.Forms.TabControl();
            this._deviceTab = new System.Windows.Forms.TabPage();
            this._password = new System.Windows.Forms.TextBox();
            this._textBoxMenu = new System.Windows.Forms.ContextMenu();
            this._cutMenuItem = new System.Windows.Forms.MenuItem();
            this._copyMenuItem = new System.Windows.Forms.MenuItem();
            this._pasteMenuItem = new System.Windows.Forms.MenuItem();
            this._clearMenuItem = new System.Windows.Forms.MenuItem();
            this._selectAllMenuItem = new System.Windows.Forms.MenuItem();
            this._passwordLabel = new System.Windows.Forms.Label();
            this._numberOfDevices = new System.Windows.Forms.NumericUpDown();
            this._numberOfDevicesLabel = new System.Windows.Forms.Label();
            this._radioAddress = new System.Windows.Forms.TextBox();
            this._radioAddressLabel = new System.Windows.Forms.Label();
            this._taskTitle = new System.Windows.Forms.TextBox();
            this._taskTitleLabel = new System.Windows.Forms.Label();
            this._basic1Tab = new System.Windows.Forms.TabPage();
            this._kqFactorUnit = new System.Windows.Forms.Label();
            this._displayScale = new System.Windows.Forms.ComboBox();
            this._displayScaleLabel = new System.Windows.Forms.Label();
            this._kqFactorLabel = new System.Windows.Forms.Label();
            this._kcFactorLabel = new System.Windows.Forms.Label();
            this._adjustClock = new System.Windows.Forms.CheckBox();
            this._kqFactor = new System.Windows.Forms.TextBox();
            this._kcFactor = new System.Windows.Forms.TextBox();
            this._basic2Tab = new System.Windows.Forms.TabPage();
            this._skipNextSetday = new System.Windows.Forms.ComboBox();
            this._skipNextSetdayLabel = new System.Windows.Forms.Label();
            this._setDayLabel = new System.Windows.Forms.Label();
            this._setDayFormat = new System.Windows.Forms.Label();
            this._setDay = new System.Windows.Forms.TextBox();
            this._zeroingMode = new System.Windows.Forms.ComboBox();
            this._zeroingModeLabel = new System.Windows.Forms.Label();
            this._noteLabel = new System.Windows.Forms.Label();
            this._adv1Tab = new System.Windows.Forms.TabPage();
            this._suppressSummerCountingLabel = new System.Windows.Forms.Label();
            this._suppressSummerCounting = new System.Windows.Forms.ComboBox();
            this._note2Label = new System.Windows.Forms.Label();
            this._winterStartFormat = new System.Windows.Forms.Label();
            this._winterStart = new System.Windows.Forms.TextBox();
            this._winterStartLabel = new System.Windows.Forms.Label();
            this._summerStartFormat = new System.Windows.Forms.Label();
            this._summerStart = new System.Windows.Forms.TextBox();
            this._summerStartLabel = new System.Windows.Forms.Label();
            this._summerPeriod = new System.Windows.Forms.ComboBox();
            this._summerPeriodLabel = new System.Windows.Forms.Label();
            this._measurementPrinciple = new System.Windows.Forms.ComboBox();
            this._measurementPrincipleLabel = new System.Windows.Forms.Label();
            this._adv2Tab = new System.Windows.Forms.TabPage();
            this._startDate = new System.Windows.Forms.DateTimePicker();
            this._startCountingDate = new System.Windows.Forms.ComboBox();
            this._startCountingDateLabel = new System.Windows.Forms.Label();
            this._newPassword = new System.Windows.Forms.TextBox();
            this._changePassword = new System.Windows.Forms.CheckBox();
            this._costPerUnitLabel = new System.Windows.Forms.Label();
            this._costPerUnit = new System.Windows.Forms.TextBox();
            this._displayCost = new System.Windows.Forms.ComboBox();
            this._displayCostLabel = new System.Windows.Forms.Label();
            this._resetFraud = new System.Windows.Forms.CheckBox();
            this._radioTab = new System.Windows.Forms.TabPage();
            this._aesKeySelect = new System.Windows.Forms.ComboBox();
            this._aesKey = new System.Windows.Forms.TextBox();
            this._aesKeyLabel = new System.Windows.Forms.Label();
            this._aesEncryptionLabel = new System.Windows.Forms.Label();
            this._aesEncryption = new System.Windows.Forms.ComboBox();
            this._daysOfMonth = new System.Windows.Forms.ComboBox();
            this._daysOfMonthLabel = new System.Windows.Forms.Label();
            this._cancel = new System.Windows.Forms.Button();
            this._ok = new System.Windows.Forms.Button();
            this._tabControl.SuspendLayout();
            this._deviceTab.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._numberOfDevices)).BeginInit();
            this._basic1Tab.SuspendLayout();
            this._basic2Tab.SuspendLayout();
            this._adv1Tab.SuspendLayout();
            this._adv2Tab.SuspendLayout();
            this._radioTab.SuspendLayout();
            this.SuspendLayout();
            // 
            // mainMenu1
            // 
            resources.ApplyResources(this.mainMenu1, "mainMenu1");
            // 
            // _tabControl
            // 
            resources.ApplyResources(this._tabControl, "_tabControl");
            this._tabControl.Controls.Add(this._deviceTab);
            this._tabControl.Controls.Add(this._basic1Tab);
            this._tabControl.Controls.Add(this._basic2Tab);
            this._tabControl.Controls.Add(this._adv1Tab);
            this._tabControl.Controls.Add(this._adv2Tab);
            this._tabControl.Controls.Add(this._radioTab);
            this._tabControl.Name = "_tabControl";
            this._tabControl.SelectedIndex = 0;
            // 
            // _deviceTab
            // 
            resources.ApplyResources(this._deviceTab, "_deviceTab");
            this._deviceTab.Controls.Add(this._password);
            this._deviceTab.Controls.Add(this._passwordLabel);
            this._deviceTab.Controls.Add(this._numberOfDevices);
            this._deviceTab.Controls.Add(this._numberOfDevicesLabel);
            this._deviceTab.Controls.Add(this._radioAddress);
            this._deviceTab.Controls.Add(this._radioAddressLabel);
            this._deviceTab.Controls.Add(this._taskTitle);
            this._deviceTab.Controls.Add(this._taskTitleLabel);
            this._deviceTab.Name = "_deviceTab";
            // 
            // _password
            // 
            resources.ApplyResources(this._password, "_password");
            this._password.ContextMenu = this._textBoxMenu;
            this._password.Name = "_password";
            this._password.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.UnsignedInteger_KeyPress);
            this._password.Validating += new System.ComponentModel.CancelEventHandler(this._password_Validating);
            // 
            // _textBoxMenu
            // 
            this._textBoxMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this._cutMenuItem,
            this._copyMenuItem,
            this._pasteMenuItem,
            this._clearMenuItem,
            this._selectAllMenuItem});
            this._textBoxMenu.Popup += new System.EventHandler(this._textBoxMenu_Popup);
            resources.ApplyResources(this._textBoxMenu, "_textBoxMenu");
            // 
            // _cutMenuItem
            // 
            resources.ApplyResources(this._cutMenuItem, "_cutMenuItem");
            this._cutMenuItem.Index = 0;
            this._cutMenuItem.Click += new System.EventHandler(this._cutMenuItem_Click);
            // 
            // _copyMenuItem
            // 
            resources.ApplyResources(this._copyMenuItem, "_copyMenuItem");
            this._copyMenuItem.Index = 1;
            this._copyMenuItem.Click += new System.EventHandler(this._copyMenuItem_Click);
            // 
            // _pasteMenuItem
            // 
            resources.ApplyResources(this._pasteMenuItem, "_pasteMenuItem");
            this._pasteMenuItem.Index = 2;
            this._pasteMenuItem.Click += new System.EventHandler(this._pasteMenuItem_Click);
            // 
            // _clearMenuItem
            // 
            resources.ApplyResources(this._clearMenuItem, "_clearMenuItem");
            this._clearMenuItem.Index = 3;
            this._clearMenuItem.Click += new System.EventHandler(this._clearMenuItem_Click);
            // 
            // _selectAllMenuItem
            // 
            resources.ApplyResources(this._selectAllMenuItem, "_selectAllMenuItem");
            this._selectAllMenuItem.Index = 4;
            this._selectAllMenuItem.Click += new System.EventHandler(this._selectAllMenuItem_Click);
            // 
            // _passwordLabel
            // 
            resources.ApplyResources(this._passwordLabel, "_passwordLabel");
            this._passwordLabel.Name = "_passwordLabel";
            // 
            // _numberOfDevices
            // 
            resources.ApplyResources(this._numberOfDevices, "_numberOfDevices");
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
            // 
            // _numberOfDevicesLabel
            // 
            resources.ApplyResources(this._numberOfDevicesLabel, "_numberOfDevicesLabel");
            this._numberOfDevicesLabel.Name = "_numberOfDevicesLabel";
            // 
            // _radioAddress
            // 
            resources.ApplyResources(this._radioAddress, "_radioAddress");
            this._radioAddress.ContextMenu = this._textBoxMenu;
            this._radioAddress.Name = "_radioAddress";
            this._radioAddress.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this._radioAddress_KeyPress);
            this._radioAddress.Validating += new System.ComponentModel.CancelEventHandler(this._radioAddress_Validating);
            // 
            // _radioAddressLabel
            // 
            resources.ApplyResources(this._radioAddressLabel, "_radioAddressLabel");
            this._radioAddressLabel.Name = "_radioAddressLabel";
            // 
            // _taskTitle
            // 
            resources.ApplyResources(this._taskTitle, "_taskTitle");
            this._taskTitle.ContextMenu = this._textBoxMenu;
            this._taskTitle.Name = "_taskTitle";
            // 
            // _taskTitleLabel
            // 
            resources.ApplyResources(this._taskTitleLabel, "_taskTitleLabel");
            this._taskTitleLabel.Name = "_taskTitleLabel";
            // 
            // _basic1Tab
            // 
            resources.ApplyResources(this._basic1Tab, "_basic1Tab");
            this._basic1Tab.Controls.Add(this._kqFactorUnit);
            this._basic1Tab.Controls.Add(this._displayScale);
            this._basic1Tab.Controls.Add(this._displayScaleLabel);
            this._basic1Tab.Controls.Add(this._kqFactorLabel);
            this._basic1Tab.Controls.Add(this._kcFactorLabel);
            this._basic1Tab.Controls.Add(this._adjustClock);
            this._basic1Tab.Controls.Add(this._kqFactor);
            this._basic1Tab.Controls.Add(this._kcFactor);
            this._basic1Tab.Name = "_basic1Tab";
            // 
            // _kqFactorUnit
            // 
            resources.ApplyResources(this._kqFactorUnit, "_kqFactorUnit");
            this._kqFactorUnit.Name = "_kqFactorUnit";
            // 
            // _displayScale
            // 
            resources.ApplyResources(this._displayScale, "_displayScale");
            this._displayScale.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this._displayScale.Items.AddRange(new object[] {
            resources.GetString("_displayScale.Items"),
            resources.GetString("_displayScale.Items1"),
            resources.GetString("_displayScale.Items2")});
            this._displayScale.Name = "_displayScale";
            this._displayScale.SelectedIndexChanged += new System.EventHandler(this._displayScale_SelectedIndexChanged);
            // 
            // _displayScaleLabel
            // 
            resources.ApplyResources(this._displayScaleLabel, "_displayScaleLabel");
            this._displayScaleLabel.Name = "_displayScaleLabel";
            // 
            // _kqFactorLabel
            // 
            resources.ApplyResources(this._kqFactorLabel, "_kqFactorLabel");
            this._kqFactorLabel.Name = "_kqFactorLabel";
            // 
            // _kcFactorLabel
            // 
            resources.ApplyResources(this._kcFactorLabel, "_kcFactorLabel");
            this._kcFactorLabel.Name = "_kcFactorLabel";
            // 
            // _adjustClock
            // 
            resources.ApplyResources(this._adjustClock, "_adjustClock");
            this._adjustClock.Name = "_adjustClock";
            // 
            // _kqFactor
            // 
            resources.ApplyResources(this._kqFactor, "_kqFactor");
            this._kqFactor.ContextMenu = this._textBoxMenu;
            this._kqFactor.Name = "_kqFactor";
            this._kqFactor.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.UnsignedDecimal_KeyPress);
            this._kqFactor.Validating += new System.ComponentModel.CancelEventHandler(this._kqFactor_Validating);
            // 
            // _kcFactor
            // 
            resources.ApplyResources(this._kcFactor, "_kcFactor");
            this._kcFactor.ContextMenu = this._textBoxMenu;
            this._kcFactor.Name = "_kcFactor";
            this._kcFactor.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.UnsignedDecimal_KeyPress);
            this._kcFactor.Validating += new System.ComponentModel.CancelEventHandler(this._kcFactor_Validating);
            // 
            // _basic2Tab
            // 
            resources.ApplyResources(this._basic2Tab, "_basic2Tab");
            this._basic2Tab.Controls.Add(this._skipNextSetday);
            this._basic2Tab.Controls.Add(this._skipNextSetdayLabel);
            this._basic2Tab.Controls.Add(this._setDayLabel);
            this._basic2Tab.Controls.Add(this._setDayFormat);
            this._basic2Tab.Controls.Add(this._setDay);
            this._basic2Tab.Controls.Add(this._zeroingMode);
            this._basic2Tab.Controls.Add(this._zeroingModeLabel);
            this._basic2Tab.Controls.Add(this._noteLabel);
            this._basic2Tab.Name = "_basic2Tab";
            // 
            // _skipNextSetday
            // 
            resources.ApplyResources(this._skipNextSetday, "_skipNextSetday");
            this._skipNextSetday.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this._skipNextSetday.Items.AddRange(new object[] {
            resources.GetString("_skipNextSetday.Items"),
            resources.GetString("_skipNextSetday.Items1"),
            resources.GetString("_skipNextSetday.Items2")});
            this._skipNextSetday.Name = "_skipNextSetday";
            // 
            // _skipNextSetdayLabel
            // 
            resources.ApplyResources(this._skipNextSetdayLabel, "_skipNextSetdayLabel");
            this._skipNextSetdayLabel.Name = "_skipNextSetdayLabel";
            // 
            // _setDayLabel
            // 
            resources.ApplyResources(this._setDayLabel, "_setDayLabel");
            this._setDayLabel.Name = "_setDayLabel";
            // 
            // _setDayFormat
            // 
            resources.ApplyResources(this._setDayFormat, "_setDayFormat");
            this._setDayFormat.Name = "_setDayFormat";
            // 
            // _setDay
            // 
            resources.ApplyResources(this._setDay, "_setDay");
            this._setDay.ContextMenu = this._textBoxMenu;
            this._setDay.Name = "_setDay";
            this._setDay.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.Date_KeyPress);
            this._setDay.GotFocus += new System.EventHandler(this._setDay_GotFocus);
            this._setDay.Validating += new System.ComponentModel.CancelEventHandler(this._setDay_Validating);
            // 
            // _zeroingMode
            // 
            resources.ApplyResources(this._zeroingMode, "_zeroingMode");
            this._zeroingMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this._zeroingMode.Items.AddRange(new object[] {
            resources.GetString("_zeroingMode.Items"),
            resources.GetString("_zeroingMode.Items1"),
            resources.GetString("_zeroingMode.Items2")});
            this._zeroingMode.Name = "_zeroingMode";
            // 
            // _zeroingModeLabel
            // 
            resources.ApplyResources(this._zeroingModeLabel, "_zeroingModeLabel");
            this._zeroingModeLabel.Name = "_zeroingModeLabel";
            // 
            // _noteLabel
            // 
            resources.ApplyResources(this._noteLabel, "_noteLabel");
            this._noteLabel.Name = "_noteLabel";
            // 
            // _adv1Tab
            // 
            resources.ApplyResources(this._adv1Tab, "_adv1Tab");
            this._adv1Tab.Controls.Add(this._suppressSummerCountingLabel);
            this._adv1Tab.Controls.Add(this._suppressSummerCounting);
            this._adv1Tab.Controls.Add(this._note2Label);
            this._adv1Tab.Controls.Add(this._winterStartFormat);
            this._adv1Tab.Controls.Add(this._winterStart);
            this._adv1Tab.Controls.Add(this._winterStartLabel);
            this._adv1Tab.Controls.Add(this._summerStartFormat);
            this._adv1Tab.Controls.Add(this._summerStart);
            this._adv1Tab.Controls.Add(this._summerStartLabel);
            this._adv1Tab.Controls.Add(this._summerPeriod);
            this._adv1Tab.Controls.Add(this._summerPeriodLabel);
            this._adv1Tab.Controls.Add(this._measurementPrinciple);
            this._adv1Tab.Controls.Add(this._measurementPrincipleLabel);
            this._adv1Tab.Name = "_adv1Tab";
            // 
            // _suppressSummerCountingLabel
            // 
            resources.ApplyResources(this._suppressSummerCountingLabel, "_suppressSummerCountingLabel");
            this._suppressSummerCountingLabel.Name = "_suppressSummerCountingLabel";
            // 
            // _suppressSummerCounting
            // 
            resources.ApplyResources(this._suppressSummerCounting, "_suppressSummerCounting");
            this._suppressSummerCounting.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this._suppressSummerCounting.Items.AddRange(new object[] {
            resources.GetString("_suppressSummerCounting.Items"),
            resources.GetString("_suppressSummerCounting.Items1"),
            resources.GetString("_suppressSummerCounting.Items2")});
            this._suppressSummerCounting.Name = "_suppressSummerCounting";
            // 
            // _note2Label
            // 
            resources.ApplyResources(this._note2Label, "_note2Label");
            this._note2Label.Name = "_note2Label";
            // 
            // _winterStartFormat
            // 
            resources.ApplyResources(this._winterStartFormat, "_winterStartFormat");
            this._winterStartFormat.Name = "_winterStartFormat";
            // 
            // _winterStart
            // 
            resources.ApplyResources(this._winterStart, "_winterStart");
            this._winterStart.ContextMenu = this._textBoxMenu;
            this._winterStart.Name = "_winterStart";
            this._winterStart.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.Date_KeyPress);
            this._winterStart.Validating += new System.ComponentModel.CancelEventHandler(this._winterStart_Validating);
            // 
            // _winterStartLabel
            // 
            resources.ApplyResources(this._winterStartLabel, "_winterStartLabel");
            this._winterStartLabel.Name = "_winterStartLabel";
            // 
            // _summerStartFormat
            // 
            resources.ApplyResources(this._summerStartFormat, "_summerStartFormat");
            this._summerStartFormat.Name = "_summerStartFormat";
            // 
            // _summerStart
            // 
            resources.ApplyResources(this._summerStart, "_summerStart");
            this._summerStart.ContextMenu = this._textBoxMenu;
            this._summerStart.Name = "_summerStart";
            this._summerStart.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.Date_KeyPress);
            this._summerStart.Validating += new System.ComponentModel.CancelEventHandler(this._summerStart_Validating);
            // 
            // _summerStartLabel
            // 
            resources.ApplyResources(this._summerStartLabel, "_summerStartLabel");
            this._summerStartLabel.Name = "_summerStartLabel";
            // 
            // _summerPeriod
            // 
            resources.ApplyResources(this._summerPeriod, "_summerPeriod");
            this._summerPeriod.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this._summerPeriod.Items.AddRange(new object[] {
            resources.GetString("_summerPeriod.Items"),
            resources.GetString("_summerPeriod.Items1"),
            resources.GetString("_summerPeriod.Items2")});
            this._summerPeriod.Name = "_summerPeriod";
            this._summerPeriod.SelectedIndexChanged += new System.EventHandler(this._summerPeriod_SelectedIndexChanged);
            // 
            // _summerPeriodLabel
            // 
            resources.ApplyResources(this._summerPeriodLabel, "_summerPeriodLabel");
            this._summerPeriodLabel.Name = "_summerPeriodLabel";
            // 
            // _measurementPrinciple
            // 
            resources.ApplyResources(this._measurementPrinciple, "_measurementPrinciple");
            this._measurementPrinciple.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this._measurementPrinciple.Items.AddRange(new object[] {
            resources.GetString("_measurementPrinciple.Items"),
            resources.GetString("_measurementPrinciple.Items1"),
            resources.GetString("_measurementPrinciple.Items2")});
            this._measurementPrinciple.Name = "_measurementPrinciple";
            // 
            // _measurementPrincipleLabel
            // 
            resources.ApplyResources(this._measurementPrincipleLabel, "_measurementPrincipleLabel");
            this._measurementPrincipleLabel.Name = "_measurementPrincipleLabel";
            // 
            // _adv2Tab
            // 
            resources.ApplyResources(this._adv2Tab, "_adv2Tab");
            this._adv2Tab.Controls.Add(this._startDate);
            this._adv2Tab.Controls.Add(this._startCountingDate);
            this._adv2Tab.Controls.Add(this._startCountingDateLabel);
            this._adv2Tab.Controls.Add(this._newPassword);
            this._adv2Tab.Controls.Add(this._changePassword);
            this._adv2Tab.Controls.Add(this._costPerUnitLabel);
            this._adv2Tab.Controls.Add(this._costPerUnit);
            this._adv2Tab.Controls.Add(this._displayCost);
            this._adv2Tab.Controls.Add(this._displayCostLabel);
            this._adv2Tab.Controls.Add(this._resetFraud);
            this._adv2Tab.Name = "_adv2Tab";
            // 
            // _startDate
            // 
            resources.ApplyResources(this._startDate, "_startDate");
            this._startDate.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this._startDate.MaxDate = new System.DateTime(2099, 12, 31, 0, 0, 0, 0);
            this._startDate.MinDate = new System.DateTime(2000, 1, 1, 0, 0, 0, 0);
            this._startDate.Name = "_startDate";
            // 
            // _startCountingDate
            // 
            resources.ApplyResources(this._startCountingDate, "_startCountingDate");
            this._startCountingDate.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this._startCountingDate.Items.AddRange(new object[] {
            resources.GetString("_startCountingDate.Items"),
            resources.GetString("_startCountingDate.Items1"),
            resources.GetString("_startCountingDate.Items2")});
            this._startCountingDate.Name = "_startCountingDate";
            this._startCountingDate.SelectedIndexChanged += new System.EventHandler(this._startCountingDate_SelectedIndexChanged);
            // 
            // _startCountingDateLabel
            // 
            resources.ApplyResources(this._startCountingDateLabel, "_startCountingDateLabel");
            this._startCountingDateLabel.Name = "_startCountingDateLabel";
            // 
            // _newPassword
            // 
            resources.ApplyResources(this._newPassword, "_newPassword");
            this._newPassword.ContextMenu = this._textBoxMenu;
            this._newPassword.Name = "_newPassword";
            this._newPassword.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.UnsignedInteger_KeyPress);
            // 
            // _changePassword
            // 
            resources.ApplyResources(this._changePassword, "_changePassword");
            this._changePassword.Name = "_changePassword";
            this._changePassword.CheckStateChanged += new System.EventHandler(this._changePassword_CheckStateChanged);
            // 
            // _costPerUnitLabel
            // 
            resources.ApplyResources(this._costPerUnitLabel, "_costPerUnitLabel");
            this._costPerUnitLabel.Name = "_costPerUnitLabel";
            // 
            // _costPerUnit
            // 
            resources.ApplyResources(this._costPerUnit, "_costPerUnit");
            this._costPerUnit.ContextMenu = this._textBoxMenu;
            this._costPerUnit.Name = "_costPerUnit";
            this._costPerUnit.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.UnsignedDecimal_KeyPress);
            this._costPerUnit.Validating += new System.ComponentModel.CancelEventHandler(this._costPerUnit_Validating);
            // 
            // _displayCost
            // 
            resources.ApplyResources(this._displayCost, "_displayCost");
            this._displayCost.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this._displayCost.Items.AddRange(new object[] {
            resources.GetString("_displayCost.Items"),
            resources.GetString("_displayCost.Items1"),
            resources.GetString("_displayCost.Items2")});
            this._displayCost.Name = "_displayCost";
            this._displayCost.SelectedIndexChanged += new System.EventHandler(this._displayCost_SelectedIndexChanged);
            // 
            // _displayCostLabel
            // 
            resources.ApplyResources(this._displayCostLabel, "_displayCostLabel");
            this._displayCostLabel.Name = "_displayCostLabel";
            // 
            // _resetFraud
            // 
            resources.ApplyResources(this._resetFraud, "_resetFraud");
            this._resetFraud.Name = "_resetFraud";
            // 
            // _radioTab
            // 
            resources.ApplyResources(this._radioTab, "_radioTab");
            this._radioTab.Controls.Add(this._aesKeySelect);
            this._radioTab.Controls.Add(this._aesKey);
            this._radioTab.Controls.Add(this._aesKeyLabel);
            this._radioTab.Controls.Add(this._aesEncryptionLabel);
            this._radioTab.Controls.Add(this._aesEncryption);
            this._radioTab.Controls.Add(this._daysOfMonth);
            this._radioTab.Controls.Add(this._daysOfMonthLabel);
            this._radioTab.Name = "_radioTab";
            // 
            // _aesKeySelect
            // 
            resources.ApplyResources(this._aesKeySelect, "_aesKeySelect");
            this._aesKeySelect.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this._aesKeySelect.Items.AddRange(new object[] {
            resources.GetString("_aesKeySelect.Items"),
            resources.GetString("_aesKeySelect.Items1"),
            resources.GetString("_aesKeySelect.Items2"),
            resources.GetString("_aesKeySelect.Items3"),
            resources.GetString("_aesKeySelect.Items4")});
            this._aesKeySelect.Name = "_aesKeySelect";
            this._aesKeySelect.SelectedIndexChanged += new System.EventHandler(this._aesKeySelect_SelectedIndexChanged);
            // 
            // _aesKey
            // 
            resources.ApplyResources(this._aesKey, "_aesKey");
            this._aesKey.ContextMenu = this._textBoxMenu;
            this._aesKey.Name = "_aesKey";
            this._aesKey.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.HexaByteArray_KeyPress);
            this._aesKey.Validating += new System.ComponentModel.CancelEventHandler(this._aesKey_Validating);
            // 
            // _aesKeyLabel
            // 
            resources.ApplyResources(this._aesKeyLabel, "_aesKeyLabel");
            this._aesKeyLabel.Name = "_aesKeyLabel";
            // 
            // _aesEncryptionLabel
            // 
            resources.ApplyResources(this._aesEncryptionLabel, "_aesEncryptionLabel");
            this._aesEncryptionLabel.Name = "_aesEncryptionLabel";
            // 
            // _aesEncryption
            // 
            resources.ApplyResources(this._aesEncryption, "_aesEncryption");
            this._aesEncryption.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this._aesEncryption.Items.AddRange(new object[] {
            resources.GetString("_aesEncryption.Items"),
            resources.GetString("_aesEncryption.Items1"),
            resources.GetString("_aesEncryption.Items2")});
            this._aesEncryption.Name = "_aesEncryption";
            // 
            // _daysOfMonth
            // 
            resources.ApplyResources(this._daysOfMonth, "_daysOfMonth");
            this._daysOfMonth.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this._daysOfMonth.Items.AddRange(new object[] {
            resources.GetString("_daysOfMonth.Items"),
            resources.GetString("_daysOfMonth.Items1"),
            resources.GetString("_daysOfMonth.Items2"),
            resources.GetString("_daysOfMonth.Items3"),
            resources.GetString("_daysOfMonth.Items4"),
            resources.GetString("_daysOfMonth.Items5"),
            resources.GetString("_daysOfMonth.Items6"),
            resources.GetString("_daysOfMonth.Items7"),
            resources.GetString("_daysOfMonth.Items8")});
            this._daysOfMonth.Name = "_daysOfMonth";
            // 
            // _daysOfMonthLabel
            // 
            resources.ApplyResources(this._daysOfMonthLabel, "_daysOfMonthLabel");
            this._daysOfMonthLabel.Name = "_daysOfMonthLabel";
            // 
            // _cancel
            // 
            resources.ApplyResources(this._cancel, "_cancel");
            this._cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this._cancel.Name = "_cancel";
            // 
            // _ok
            // 
            resources.ApplyResources(this._ok, "_ok");
            this._ok.DialogResult = System.Windows.Forms.DialogResult.OK;
            this._ok.Name = "_ok";
            this._ok.UseVisualStyleBackColor = true;
            // 
            // Param566TaskEditorForm
            // 
            this.AcceptButton = this._ok;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.CancelButton = this._cancel;
            this.Controls.Add(this._ok);
            this.Controls.Add(this._cancel);
            this.Controls.Add(this._tabControl);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.Menu = this.mainMenu1;
            this.MinimizeBox = false;
            this.Name = "Param566TaskEditorForm";
            this.Closing += new System.ComponentModel.CancelEventHandler(this.Param566TaskEditorForm_Closing);
            this.Load += new System.EventHandler(this.Param566TaskEditorForm_Load);
            this.ShowInTaskbar = false;
            this._tabControl.ResumeLayout(false);
            this._deviceTab.ResumeLayout(false);
            this._deviceTab.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this._numberOfDevices)).EndInit();
            this._basic1Tab.ResumeLayout(false);
            this._basic1Tab.PerformLayout();
            this._basic2Tab.ResumeLayout(false);
            this._basic2Tab.PerformLayout();
            this._adv1Tab.ResumeLayout(false);
            this._adv1Tab.PerformLayout();
            this._adv2Tab.ResumeLayout(false);
            this._adv2Tab.PerformLayout();
            this._radioTab.ResumeLayout(false);
            this._radioTab.PerformLayout();
            this.ResumeLayout(false);

        }
    }
}
