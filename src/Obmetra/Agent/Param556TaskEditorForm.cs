/*
 * A modal Windows Forms dialog edits one task's XML element. EditTask prepares the device-count
 * field and calls LoadTaskInfo, which reads the element's Param child through AgentParameter into
 * the controls. It then shows the dialog; on OK, SaveTaskInfo writes the controls back into the
 * same element and the device count is returned. Combo box positions are turned into stored values
 * through the conversion arrays, and each setting uses the same array for load and save. Event
 * handlers show or enable dependent fields and clamp 29 February, and the Closing handler reruns
 * the range checks before the dialog may close.
 */
namespace Cynovan.Obmetra.Agent {
	using System;
	using System.ComponentModel;
	using System.Drawing;
	using System.Globalization;
	using System.Windows.Forms;
	using System.Xml;
	using Cynovan.Utils;
	using Cynovan.Utils.Gui;
    using Validate = Cynovan.Utils.Gui.Validate;

	/// <summary>
	/// Editor of a <c>Param556</c> task.
	/// </summary>
	public class Param556TaskEditorForm : System.Windows.Forms.Form {

		#region Constants

		/// <summary>
		/// Each conversion array is ordered to match the items of the combo box it is used with, so
		/// a SelectedIndex is a position in the array. The same array goes to GetIndex on load and
		/// SetIndex on save, so reordering entries or items changes both directions at once.
		/// </summary>
		private readonly int[] ThreeStatesConversion = new int[] { -1, 0, 1 };
		private readonly int[] ZeroingModeConversion = new int[] { -1, 0, 1, 2, 3, 4 };
		private readonly int[] LongDisplayTimeConversion = new int[] { -1, 2, 3, 4, 5, 6, 7 };
		/// <summary>
		/// Has 15 entries for the 15 items of the position 2 combo box, while the next array has 16
		/// entries for positions 3 to 8. SaveLcdItem writes the entry directly: index 4 on position
		/// 2 writes Display="146", and index 4 on position 5 writes Display="30".
		/// </summary>
		private readonly int[] LcdDisplay2Conversion = new int[] { 1, 20, 30, 146, 210, 10, 34, 43, 59, 2, 3, 4, 5, 6, 7 };
		private readonly int[] LcdDisplay3To8Conversion = new int[] { 0, 1, 20, 30, 146, 210, 10, 34, 43, 59, 2, 3, 4, 5, 6, 7 };
		/// <summary>
		/// Has two entries for the two duration items, so the stored Duration equals the selected
		/// index.
		/// </summary>
		private readonly int[] LcdDurationConversion = new int[] { 0, 1 };
		/// <summary>
		/// LoadTaskInfo compares the until-date picker to this value with full DateTime equality,
		/// so only this exact midnight date selects sleep option 1.
		/// </summary>
		private readonly DateTime SleepUntilButtonPressed = new DateTime(2000, 1, 1);

		#endregion


		#region Data members

		/// <summary>
		/// Set by EditTask before ShowDialog and read by the Load handler, which runs later when
		/// the dialog appears.
		/// </summary>
		private bool _askNumberOfDevices;
		private IContainer components = null;
		private CheckBox _adjustClock;
		private TabPage _adv1Tab;
		private TabPage _adv2Tab;
		private TabPage _basic1Tab;
		private TabPage _basic2Tab;
		private CheckBox _changeLcd;
		private CheckBox _changeSetDay;
		private ComboBox _coldCounting;
		private Label _coldCountingLabel;
		private TabPage _deviceTab;
		private ComboBox _displayScale;
		private Label _displayScaleLabel;
		private TextBox _idNumber;
		private Label _idNumberLabel;
		private TextBox _kcFactor;
		private Label _kcFactorLabel;
		private TextBox _kqFactor;
		private Label _kqFactorLabel;
		/// <summary>
		/// The three arrays are filled in the constructor with eight controls each, and index i is
		/// LCD position i + 1. _changeLcd_CheckStateChanged relies on all three having the same
		/// length.
		/// </summary>
		private ComboBox[] _lcdDisplay;
		private ComboBox _lcdDisplay1;
		private ComboBox _lcdDisplay2;
		private ComboBox _lcdDisplay3;
		private ComboBox _lcdDisplay4;
		private ComboBox _lcdDisplay5;
		private ComboBox _lcdDisplay6;
		private ComboBox _lcdDisplay7;
		private ComboBox _lcdDisplay8;
		private ComboBox[] _lcdDuration;
		private ComboBox _lcdDuration1;
		private ComboBox _lcdDuration2;
		private ComboBox _lcdDuration3;
		private ComboBox _lcdDuration4;
		private ComboBox _lcdDuration5;
		private ComboBox _lcdDuration6;
		private ComboBox _lcdDuration7;
		private ComboBox _lcdDuration8;
		private Label[] _lcdPosition;
		private Label _lcdPosition1;
		private Label _lcdPosition2;
		private Label _lcdPosition3;
		private Label _lcdPosition4;
		private Label _lcdPosition5;
		private Label _lcdPosition6;
		private Label _lcdPosition7;
		private Label _lcdPosition8;
		private ComboBox _lcdSchedule;
		private Label _lcdScheduleLabel;
		private TabPage _lcdTab;
		private ComboBox _longDisplayTime;
		private Label _longDisplayTimeLabel;
		private ComboBox _measurementPrinciple;
		private Label _measurementPrincipleLabel;
		private Label _noteLabel;
		private NumericUpDown _numberOfDevices;
		private Label _numberOfDevicesLabel;
		private TextBox _radioAddress;
		private Label _radioAddressLabel;
		private CheckBox _resetFraudDuration;
		private CheckBox _resetMaxTemperature;
		private ComboBox _rollingLcd;
		private Label _rollingLcdLabel;
		private DateTimePicker _setDay;
		private ComboBox _sleepMode;
		private Label _sleepModeLabel;
		private ComboBox _storagePeriod;
		private Label _storagePeriodLabel;
		private ComboBox _summerPeriod;
		private Label _summerPeriodLabel;
		private DateTimePicker _summerStart;
		private Label _summerStartLabel;
		private ComboBox _suppressSummerCounting;
		private Label _suppressSummerCountingLabel;
		private TabControl _tabControl;
		private TextBox _taskTitle;
		private Label _taskTitleLabel;
		private DateTimePicker _untilDate;
		private Label _untilDateLabel;
		private DateTimePicker _winterStart;
		private Label _winterStartLabel;
		private ComboBox _zeroingMode;
		private Label _zeroingModeLabel;
		private System.Windows.Forms.Label label8;
		private Button _ok;
		private Button _cancel;

		#endregion


		#region Object life

		/// <summary>
		/// Initializes a new instance of the <see cref="Cynovan.Obmetra.Agent.Param556TaskEditorForm"/> class.
		/// </summary>
		public Param556TaskEditorForm() {
			// Must run first, because the arrays below collect control fields that are null until
			// it creates them.
			InitializeComponent();
			_lcdPosition = new Label[] { _lcdPosition1, _lcdPosition2, _lcdPosition3, _lcdPosition4, _lcdPosition5, _lcdPosition6, _lcdPosition7, _lcdPosition8 };
			_lcdDisplay = new ComboBox[] { _lcdDisplay1, _lcdDisplay2, _lcdDisplay3, _lcdDisplay4, _lcdDisplay5, _lcdDisplay6, _lcdDisplay7, _lcdDisplay8 };
			_lcdDuration = new ComboBox[] { _lcdDuration1, _lcdDuration2, _lcdDuration3, _lcdDuration4, _lcdDuration5, _lcdDuration6, _lcdDuration7, _lcdDuration8 };
			// Only the position 3 combo box gets items from the resources, so its 16 items are
			// copied into positions 4 to 8. Positions 3 to 8 therefore share one list and one
			// conversion array.
			for (int i = 3; i < _lcdDisplay.Length; i++)
				foreach (object item in _lcdDisplay[2].Items)
					_lcdDisplay[i].Items.Add(item);
			// Positions 2 to 8 get the two items of the position 1 duration box.
			for (int i = 1; i < _lcdDuration.Length; i++)
				foreach (object item in _lcdDuration[0].Items)
					_lcdDuration[i].Items.Add(item);
		}

		#endregion


		#region Methods

		/// <summary>
		/// Enables or disables the label, display box and duration box of all eight rows together.
		/// </summary>
		private void _changeLcd_CheckStateChanged(object sender, System.EventArgs e) {
			bool enabled = _changeLcd.Checked;
			for (int i = 0; i < _lcdDisplay.Length; i++) {
				_lcdPosition[i].Enabled = enabled;
				_lcdDisplay[i].Enabled = enabled;
				_lcdDuration[i].Enabled = enabled;
			}
		}


		/// <summary>
		/// Only visibility changes, and SaveTaskInfo passes the checkbox state with the date, so a
		/// hidden date is not applied.
		/// </summary>
		private void _changeSetDay_CheckStateChanged(object sender, System.EventArgs e) {
			_setDay.Visible = _changeSetDay.Checked;
		}


		private void _displayScale_SelectedIndexChanged(object sender, System.EventArgs e) {
			// Only choice 2 lets the user type the factors. For choices 0 and 1, SaveTaskInfo
			// ignores the text boxes.
			bool enabled = _displayScale.SelectedIndex == 2;
			_kcFactorLabel.Enabled = enabled;
			_kcFactor.Visible = enabled;
			_kqFactorLabel.Enabled = enabled;
			_kqFactor.Visible = enabled;
		}


		private void _kcFactor_Validating(object sender, System.ComponentModel.CancelEventArgs e) {
			// Also called from the Closing handler, so the 0.1 to 10 range is checked on OK even
			// if the box was never focused.
			Cynovan.Utils.Gui.Validate.WarnIfOutOfRange(_kcFactor, 0.1, 10, _kcFactorLabel.Text, false, e);
		}


		private void _kqFactor_Validating(object sender, System.ComponentModel.CancelEventArgs e) {
			Cynovan.Utils.Gui.Validate.WarnIfOutOfRange(_kqFactor, 0.001, 100, _kqFactorLabel.Text, false, e);
		}


		private void _radioAddress_Validating(object sender, System.ComponentModel.CancelEventArgs e) {
			// The upper bound is the largest eight-digit number, which matches the "D8" padding
			// SaveTaskInfo applies to the address.
			Cynovan.Utils.Gui.Validate.WarnIfOutOfRange(_radioAddress, 0, 99999999, _radioAddressLabel.Text, false, e);
		}


		private void _sleepMode_SelectedIndexChanged(object sender, System.EventArgs e) {
			// Choice 1 needs no date, because SaveTaskInfo writes the sentinel date for it.
			_untilDateLabel.Enabled = _sleepMode.SelectedIndex == 2;
			_untilDate.Visible = _sleepMode.SelectedIndex == 2;
		}


		private void _summerPeriod_SelectedIndexChanged(object sender, System.EventArgs e) {
			// SaveTaskInfo writes the SummerStart and WinterStart attributes only for this same
			// choice 2.
			bool enabled = _summerPeriod.SelectedIndex == 2;
			_summerStartLabel.Enabled = enabled;
			_summerStart.Visible = enabled;
			_winterStartLabel.Enabled = enabled;
			_winterStart.Visible = enabled;
		}


		/// <summary>
		/// Opens this form to allow the user to edit a <c>Param556</c> task.
		/// </summary>
		/// <param name="formTitle">The title of this form.</param>
		/// <param name="task"><c>Task</c> element.</param>
		/// <param name="radioAddressIncrement">Increment between two radio addresses.</param>
		/// <param name="rubricPattern">Rubric XML file name, used to apply filters on variables.</param>
		/// <returns>
		///		The number of tasks to insert in the XML project file.
		///		<c>0</c> means no new task.
		/// </returns>
		public int EditTask(string formTitle, XmlElement task, bool isNewTask, uint radioAddressIncrement, string rubricPattern) {
			// The device count is asked only for a new task that may add several devices.
			bool askNumberOfDevices = isNewTask && radioAddressIncrement > 0;
			// Stored for the Load handler, which runs inside ShowDialog.
			_askNumberOfDevices = askNumberOfDevices;
			Text = formTitle;
			// Resets the spinner to 1, so an edit or a single new task returns 1 on OK even though
			// the spinner is hidden.
			InitNumberOfDevices(askNumberOfDevices);
			// Controls are filled before ShowDialog, and their handlers run while they are set, so
			// dependent fields match the loaded values.
			LoadTaskInfo(task);
			StartPosition = FormStartPosition.CenterParent;
			// The element is changed only on OK. On Cancel it stays untouched and 0 tells the
			// caller to insert nothing.
			if (ShowDialog() == DialogResult.OK) {
				SaveTaskInfo(task);
				return (int) _numberOfDevices.Value;
			} else
				return 0;
		}


		private void Feb29NotAllowed_ValueChanged(object sender, System.EventArgs e) {
			DateTimePicker dateTimePicker = (DateTimePicker) sender;
			// Moves 29 February back to the 28th of the same year, for example 2024-02-29 becomes
			// 2024-02-28. Setting Value raises this handler again, but the new date passes the
			// test, so it does not loop. It is wired to the set-day, summer-start and winter-start
			// pickers.
			if (dateTimePicker.Value.Month == 2 && dateTimePicker.Value.Day == 29)
				dateTimePicker.Value = new DateTime(dateTimePicker.Value.Year, 2, 28);
		}


		/// <summary>
		/// Prepare the form to ask for the number of devices.
		/// Ask = true => the form will be shown in "create several tasks' mode".
		/// Ask = false => the form is shown in "edit an existing task" mode or "create a single task" mode.
		/// </summary>
		/// <param name="askNumberOfDevices">
		/// <c>true</c> to ask the number of devices.
		/// <c>false</c> to not ask the number of devices.
		/// </param>
		protected void InitNumberOfDevices(bool askNumberOfDevices) {
			_numberOfDevicesLabel.Visible = askNumberOfDevices;
			_numberOfDevices.Visible = askNumberOfDevices;
			// The value 1 is also the spinner's designer minimum.
			_numberOfDevices.Value = 1;
		}


		/// <summary>
		/// Loads task information into GUI controls.
		/// </summary>
		/// <param name="task"><c>Task</c> element.</param>
		protected virtual void LoadTaskInfo(XmlElement task) {
			_taskTitle.Text = task.GetAttribute("Caption");
			// Requires a Param/RadioAddr node. Without one, InnerText is read on null and an
			// exception is thrown.
			_radioAddress.Text = task.SelectSingleNode("Param/RadioAddr").InnerText;
			AgentParameter parameter = new AgentParameter((XmlElement) task.SelectSingleNode("Param"));
			// P1
			_idNumber.Text = parameter.GetUInt32("IdNumber", "D8");
			// These defaults of 1 stay when the factors are not loaded. They also pass both range
			// checks, which the Closing handler runs even when the boxes are hidden.
			_kcFactor.Text = 1D.ToString("G7");
			_kqFactor.Text = 1D.ToString("G7");
			double kcFactor, kqFactor;
			// Both factors must parse, or choice 0 is used. If either one is zero, choice 1 is
			// used: KcFactor=0 with KqFactor=2.5 gives choice 1 and keeps the text boxes at 1.
			if (parameter.TryGetDouble("KcFactor", out kcFactor) && parameter.TryGetDouble("KqFactor", out kqFactor)) {
				if (kcFactor == 0 || kqFactor == 0)
					_displayScale.SelectedIndex = 1;	// Display Kc and Kq
				else {
					_displayScale.SelectedIndex = 2;	// Set Kc and Kq
					_kcFactor.Text = parameter.GetDouble("KcFactor", "G7");
					_kqFactor.Text = parameter.GetDouble("KqFactor", "G7");
				}
			} else
				_displayScale.SelectedIndex = 0;		// Leave unchanged
			// P2
			DateTime day;
			// The checkbox shows whether SetDay is present. The picker below is filled either way,
			// so it is ready if the box is ticked.
			_changeSetDay.Checked = parameter.TryGetDate("SetDay", out day);
			_setDay.Value = parameter.GetDate("SetDay", 6, 30);
			_adjustClock.Checked = parameter.GetAction("AdjustClock");
			_summerPeriod.SelectedIndex = parameter.GetIndex("SummerPeriod", ThreeStatesConversion, 0);
			_summerStart.Value = parameter.GetDate("SummerPeriod/@SummerStart", 5, 15);
			_winterStart.Value = parameter.GetDate("SummerPeriod/@WinterStart", 10, 15);
			// P3
			_resetMaxTemperature.Checked = parameter.GetAction("ResetMaxTemperature");
			_resetFraudDuration.Checked = parameter.GetAction("ResetFraudDuration");
			_zeroingMode.SelectedIndex = parameter.GetIndex("ZeroingMode", ZeroingModeConversion, 0);
			_storagePeriod.SelectedIndex = parameter.GetIndex("StoragePeriod", ThreeStatesConversion, 0);
			// The picker defaults to tomorrow. When the stored date equals the sentinel, choice 1
			// is selected and the picker is set back to tomorrow, so the sentinel date is never
			// shown or reused as a real choice 2 date.
			_untilDate.Value = parameter.GetDate("SleepMode/@UntilDate", DateTime.Today.AddDays(1));
			if (parameter.GetAction("SleepMode")) {
				if (_untilDate.Value == SleepUntilButtonPressed) {
					_sleepMode.SelectedIndex = 1;
					_untilDate.Value = DateTime.Today.AddDays(1);
				} else
					_sleepMode.SelectedIndex = 2;
			} else
				_sleepMode.SelectedIndex = 0;
			// P4
			_measurementPrinciple.SelectedIndex = parameter.GetIndex("MeasurementPrinciple", ThreeStatesConversion, 0);
			_coldCounting.SelectedIndex = parameter.GetIndex("ColdCounting", ThreeStatesConversion, 0);
			_suppressSummerCounting.SelectedIndex = parameter.GetIndex("SuppressSummerCounting", ThreeStatesConversion, 0);
			_lcdSchedule.SelectedIndex = parameter.GetIndex("LcdSchedule", ThreeStatesConversion, 0);
			_rollingLcd.SelectedIndex = parameter.GetIndex("RollingLcd", ThreeStatesConversion, 0);
			_longDisplayTime.SelectedIndex = parameter.GetIndex("LongDisplayTime", LongDisplayTimeConversion, 0);
			// LCD
			_changeLcd.Checked = parameter.Element.SelectSingleNode("Lcd") != null;
			// Position 1 has a single item, and SaveTaskInfo always writes Display 1 for it.
			_lcdDisplay[0].SelectedIndex = 0;
			_lcdDisplay[1].SelectedIndex = parameter.GetIndex("Lcd/Item[@Position='2']/@Display", LcdDisplay2Conversion, 1);
			// The last argument is the fallback when the item is absent, and positions 3 to 8 pass
			// their own position number.
			for (int i = 3; i <= _lcdDisplay.Length; i++)
				_lcdDisplay[i - 1].SelectedIndex = parameter.GetIndex(string.Format("Lcd/Item[@Position='{0}']/@Display", i), LcdDisplay3To8Conversion, i);
			for (int i = 1; i <= _lcdDuration.Length; i++)
				_lcdDuration[i - 1].SelectedIndex = parameter.GetIndex(string.Format("Lcd/Item[@Position='{0}']/@Duration", i), LcdDurationConversion, 0);
			// The two advanced tabs and the LCD tab are taken out of the tab control, leaving the
			// device and two basic tabs. The Contains checks let a second load run without error.
			// The controls on the removed tabs still hold the loaded values, and SaveTaskInfo
			// still writes them back.
			if (_tabControl.TabPages.Contains(_adv1Tab))
				_tabControl.TabPages.RemoveAt(_tabControl.TabPages.IndexOf(_adv1Tab));
			if (_tabControl.TabPages.Contains(_adv2Tab))
				_tabControl.TabPages.RemoveAt(_tabControl.TabPages.IndexOf(_adv2Tab));
			if (_tabControl.TabPages.Contains(_lcdTab))
				_tabControl.TabPages.RemoveAt(_tabControl.TabPages.IndexOf(_lcdTab));
			// Opens the dialog on the first remaining tab.
			_tabControl.SelectedIndex = 0;
		}


		private void Param556TaskEditorForm_Closing(object sender, System.ComponentModel.CancelEventArgs e) {
			// The checks stop at the first failure, so only one warning shows and the close is
			// cancelled. A cancelled dialog is not checked.
			if (!e.Cancel && DialogResult != DialogResult.Cancel) {
				// The form's own event args are passed, so a failed check sets e.Cancel, cancels
				// the close and keeps the dialog open for correction.
				_radioAddress_Validating(_radioAddress, e);
				if (!e.Cancel) {
					_kcFactor_Validating(_kcFactor, e);
					if (!e.Cancel)
						_kqFactor_Validating(_kqFactor, e);
				}
			}
		}


		private void Param556TaskEditorForm_Load(object sender, System.EventArgs e) {
			// Only when several devices may be added does the radio address get focus with its
			// text selected, ready for the next address to be typed.
			if (_askNumberOfDevices) {
				_radioAddress.Focus();
				_radioAddress.SelectAll();
			}
		}


		private void SaveLcdItem(XmlElement lcd, int position, int display, int duration) {
			// The item is created by the Lcd element's owner document so it can be appended there,
			// and items follow call order, positions 1 to 8.
			XmlElement item = lcd.OwnerDocument.CreateElement("Item");
			item.SetAttribute("Position", position.ToString());
			item.SetAttribute("Display", display.ToString());
			item.SetAttribute("Duration", duration.ToString());
			lcd.AppendChild(item);
		}


		/// <summary>
		/// Saves task information from GUI controls back into the <c>Task</c> element.
		/// </summary>
		/// <param name="task"><c>Task</c> element.</param>
		protected virtual void SaveTaskInfo(XmlElement task) {
			task.SetAttribute("Caption", _taskTitle.Text);
			// The address is rewritten as eight digits, so "42" becomes "00000042".
			// Convert.ToInt32 throws on text it cannot parse as an integer.
			task.SelectSingleNode("Param/RadioAddr").InnerText = Convert.ToInt32(_radioAddress.Text).ToString("D8");
			AgentParameter parameter = new AgentParameter((XmlElement) task.SelectSingleNode("Param"));
			// P1
			parameter.SetUInt32("IdNumber", _idNumber.Text, "D8");
			// Each case mirrors LoadTaskInfo: case 1 writes 0 for both factors, which loads back
			// as choice 1, and case 2 writes the typed values with "G7".
			switch (_displayScale.SelectedIndex) {
				case 0:
					parameter.SetString("KcFactor", String.Empty);
					parameter.SetString("KqFactor", String.Empty);
					break;
				case 1:
					parameter.SetString("KcFactor", "0");	// Display
					parameter.SetString("KqFactor", "0");	// Display
					break;
				case 2:
					parameter.SetDouble("KcFactor", _kcFactor.Text, "G7");
					parameter.SetDouble("KqFactor", _kqFactor.Text, "G7");
					break;
			}
			// P2
			parameter.SetDate("SetDay", _changeSetDay.Checked, _setDay.Value);
			parameter.SetAction("AdjustClock", _adjustClock.Checked);
			// SetIndex returns the element, which gets the two dates in invariant ISO form only
			// for choice 2.
			XmlElement summerPeriod = parameter.SetIndex("SummerPeriod", _summerPeriod.SelectedIndex, ThreeStatesConversion, 0);
			if (_summerPeriod.SelectedIndex == 2) {
				summerPeriod.SetAttribute("SummerStart", _summerStart.Value.ToString(parameter.IsoDateFormat, DateTimeFormatInfo.InvariantInfo));
				summerPeriod.SetAttribute("WinterStart", _winterStart.Value.ToString(parameter.IsoDateFormat, DateTimeFormatInfo.InvariantInfo));
			}
			// P3
			parameter.SetAction("ResetMaxTemperature", _resetMaxTemperature.Checked);
			parameter.SetAction("ResetFraudDuration", _resetFraudDuration.Checked);
			parameter.SetIndex("ZeroingMode", _zeroingMode.SelectedIndex, ZeroingModeConversion, 0);
			parameter.SetIndex("StoragePeriod", _storagePeriod.SelectedIndex, ThreeStatesConversion, 0);
			// Option 1 writes the sentinel date so LoadTaskInfo can recognise it.
			XmlElement sleepMode = parameter.SetAction("SleepMode", _sleepMode.SelectedIndex != 0);
			switch (_sleepMode.SelectedIndex) {
				case 1:
					sleepMode.SetAttribute("UntilDate", SleepUntilButtonPressed.ToString(parameter.IsoDateFormat, DateTimeFormatInfo.InvariantInfo));
					break;
				case 2:
					sleepMode.SetAttribute("UntilDate", _untilDate.Value.ToString(parameter.IsoDateFormat, DateTimeFormatInfo.InvariantInfo));
					break;
			}
			// P4
			parameter.SetIndex("MeasurementPrinciple", _measurementPrinciple.SelectedIndex, ThreeStatesConversion, 0);
			parameter.SetIndex("ColdCounting", _coldCounting.SelectedIndex, ThreeStatesConversion, 0);
			parameter.SetIndex("SuppressSummerCounting", _suppressSummerCounting.SelectedIndex, ThreeStatesConversion, 0);
			parameter.SetIndex("LcdSchedule", _lcdSchedule.SelectedIndex, ThreeStatesConversion, 0);
			parameter.SetIndex("RollingLcd", _rollingLcd.SelectedIndex, ThreeStatesConversion, 0);
			parameter.SetIndex("LongDisplayTime", _longDisplayTime.SelectedIndex, LongDisplayTimeConversion, 0);
			// LCD
			ExtraXml.RemoveChildElement(parameter.Element, "Lcd");
			if (_changeLcd.Checked) {
				XmlElement lcd = parameter.Element.OwnerDocument.CreateElement("Lcd");
				parameter.Element.AppendChild(lcd);
				// Position 1 always stores Display 1, matching its one-item combo box.
				SaveLcdItem(lcd, 1, 1, LcdDurationConversion[_lcdDuration[0].SelectedIndex]);
				SaveLcdItem(lcd, 2, LcdDisplay2Conversion[_lcdDisplay[1].SelectedIndex], LcdDurationConversion[_lcdDuration[1].SelectedIndex]);
				// Positions 3 to 8 share LcdDisplay3To8Conversion, because their combo boxes share
				// the copied item list.
				for (int i = 3; i <= _lcdDisplay.Length; i++)
					SaveLcdItem(lcd, i, LcdDisplay3To8Conversion[_lcdDisplay[i - 1].SelectedIndex], LcdDurationConversion[_lcdDuration[i - 1].SelectedIndex]);
			}
		}


		private void UnsignedDecimal_KeyPress(object sender, KeyPressEventArgs e) {
			// Wired to the two factor boxes. The integer filter below serves the device count,
			// radio address and ID number.
			KeyPressFilter.UnsignedDecimal(e);
		}


		private void UnsignedInteger_KeyPress(object sender, KeyPressEventArgs e) {
			KeyPressFilter.UnsignedInteger(e);
		}

		#endregion

		#region From the Windows Form Designer
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing) {
            // The components container is disposed only on an explicit Dispose, not from a
            // finalizer. Base disposal of the controls follows in every case.
            if( disposing ) {
                if (components != null) {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() {
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Param556TaskEditorForm));
			this._tabControl = new System.Windows.Forms.TabControl();
			this._deviceTab = new System.Windows.Forms.TabPage();
			this._numberOfDevices = new System.Windows.Forms.NumericUpDown();
			this._numberOfDevicesLabel = new System.Windows.Forms.Label();
			this._radioAddress = new System.Windows.Forms.TextBox();
			this._radioAddressLabel = new System.Windows.Forms.Label();
			this._taskTitle = new System.Windows.Forms.TextBox();
			this._taskTitleLabel = new System.Windows.Forms.Label();
			this._basic1Tab = new System.Windows.Forms.TabPage();
			this._displayScale = new System.Windows.Forms.ComboBox();
			this._displayScaleLabel = new System.Windows.Forms.Label();
			this._kqFactorLabel = new System.Windows.Forms.Label();
			this._kcFactorLabel = new System.Windows.Forms.Label();
			this._idNumberLabel = new System.Windows.Forms.Label();
			this._adjustClock = new System.Windows.Forms.CheckBox();
			this._kqFactor = new System.Windows.Forms.TextBox();
			this._kcFactor = new System.Windows.Forms.TextBox();
			this._idNumber = new System.Windows.Forms.TextBox();
			this._basic2Tab = new System.Windows.Forms.TabPage();
			this._noteLabel = new System.Windows.Forms.Label();
			this._changeSetDay = new System.Windows.Forms.CheckBox();
			this._winterStartLabel = new System.Windows.Forms.Label();
			this._summerStartLabel = new System.Windows.Forms.Label();
			this._summerPeriodLabel = new System.Windows.Forms.Label();
			this._summerPeriod = new System.Windows.Forms.ComboBox();
			this._winterStart = new System.Windows.Forms.DateTimePicker();
			this._summerStart = new System.Windows.Forms.DateTimePicker();
			this._setDay = new System.Windows.Forms.DateTimePicker();
			this._adv1Tab = new System.Windows.Forms.TabPage();
			this._sleepModeLabel = new System.Windows.Forms.Label();
			this._sleepMode = new System.Windows.Forms.ComboBox();
			this._untilDateLabel = new System.Windows.Forms.Label();
			this._storagePeriodLabel = new System.Windows.Forms.Label();
			this._zeroingModeLabel = new System.Windows.Forms.Label();
			this._untilDate = new System.Windows.Forms.DateTimePicker();
			this._storagePeriod = new System.Windows.Forms.ComboBox();
			this._zeroingMode = new System.Windows.Forms.ComboBox();
			this._resetFraudDuration = new System.Windows.Forms.CheckBox();
			this._resetMaxTemperature = new System.Windows.Forms.CheckBox();
			this._adv2Tab = new System.Windows.Forms.TabPage();
			this._changeLcd = new System.Windows.Forms.CheckBox();
			this.label8 = new System.Windows.Forms.Label();
			this._longDisplayTimeLabel = new System.Windows.Forms.Label();
			this._rollingLcdLabel = new System.Windows.Forms.Label();
			this._lcdScheduleLabel = new System.Windows.Forms.Label();
			this._suppressSummerCountingLabel = new System.Windows.Forms.Label();
			this._coldCountingLabel = new System.Windows.Forms.Label();
			this._measurementPrincipleLabel = new System.Windows.Forms.Label();
			this._longDisplayTime = new System.Windows.Forms.ComboBox();
			this._rollingLcd = new System.Windows.Forms.ComboBox();
			this._lcdSchedule = new System.Windows.Forms.ComboBox();
			this._suppressSummerCounting = new System.Windows.Forms.ComboBox();
			this._coldCounting = new System.Windows.Forms.ComboBox();
			this._measurementPrinciple = new System.Windows.Forms.ComboBox();
			this._lcdTab = new System.Windows.Forms.TabPage();
			this._lcdPosition8 = new System.Windows.Forms.Label();
			this._lcdPosition7 = new System.Windows.Forms.Label();
			this._lcdPosition6 = new System.Windows.Forms.Label();
			this._lcdPosition5 = new System.Windows.Forms.Label();
			this._lcdPosition4 = new System.Windows.Forms.Label();
			this._lcdPosition3 = new System.Windows.Forms.Label();
			this._lcdPosition2 = new System.Windows.Forms.Label();
			this._lcdPosition1 = new System.Windows.Forms.Label();
			this._lcdDuration8 = new System.Windows.Forms.ComboBox();
			this._lcdDisplay8 = new System.Windows.Forms.ComboBox();
			this._lcdDuration7 = new System.Windows.Forms.ComboBox();
			this._lcdDisplay7 = new System.Windows.Forms.ComboBox();
			this._lcdDuration6 = new System.Windows.Forms.ComboBox();
			this._lcdDisplay6 = new System.Windows.Forms.ComboBox();
			this._lcdDuration5 = new System.Windows.Forms.ComboBox();
			this._lcdDisplay5 = new System.Windows.Forms.ComboBox();
			this._lcdDuration4 = new System.Windows.Forms.ComboBox();
			this._lcdDisplay4 = new System.Windows.Forms.ComboBox();
			this._lcdDuration3 = new System.Windows.Forms.ComboBox();
			this._lcdDisplay3 = new System.Windows.Forms.ComboBox();
			this._lcdDuration2 = new System.Windows.Forms.ComboBox();
			this._lcdDisplay2 = new System.Windows.Forms.ComboBox();
			this._lcdDuration1 = new System.Windows.Forms.ComboBox();
			this._lcdDisplay1 = new System.Windows.Forms.ComboBox();
			this._ok = new System.Windows.Forms.Button();
			this._cancel = new System.Windows.Forms.Button();
			this._tabControl.SuspendLayout();
			this._deviceTab.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this._numberOfDevices)).BeginInit();
			this._basic1Tab.SuspendLayout();
			this._basic2Tab.SuspendLayout();
			this._adv1Tab.SuspendLayout();
			this._adv2Tab.SuspendLayout();
			this._lcdTab.SuspendLayout();
			this.SuspendLayout();
			// 
			// _tabControl
			// 
			this._tabControl.AccessibleDescription = null;
			this._tabControl.AccessibleName = null;
			resources.ApplyResources(this._tabControl, "_tabControl");
			this._tabControl.BackgroundImage = null;
			this._tabControl.Controls.Add(this._deviceTab);
			this._tabControl.Controls.Add(this._basic1Tab);
			this._tabControl.Controls.Add(this._basic2Tab);
			this._tabControl.Controls.Add(this._adv1Tab);
			this._tabControl.Controls.Add(this._adv2Tab);
			this._tabControl.Controls.Add(this._lcdTab);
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
			// _basic1Tab
			// 
			this._basic1Tab.AccessibleDescription = null;
			this._basic1Tab.AccessibleName = null;
			resources.ApplyResources(this._basic1Tab, "_basic1Tab");
			this._basic1Tab.BackgroundImage = null;
			this._basic1Tab.Controls.Add(this._displayScale);
			this._basic1Tab.Controls.Add(this._displayScaleLabel);
			this._basic1Tab.Controls.Add(this._kqFactorLabel);
			this._basic1Tab.Controls.Add(this._kcFactorLabel);
			this._basic1Tab.Controls.Add(this._idNumberLabel);
			this._basic1Tab.Controls.Add(this._adjustClock);
			this._basic1Tab.Controls.Add(this._kqFactor);
			this._basic1Tab.Controls.Add(this._kcFactor);
			this._basic1Tab.Controls.Add(this._idNumber);
			this._basic1Tab.Font = null;
			this._basic1Tab.Name = "_basic1Tab";
			// 
			// _displayScale
			// 
			this._displayScale.AccessibleDescription = null;
			this._displayScale.AccessibleName = null;
			resources.ApplyResources(this._displayScale, "_displayScale");
			this._displayScale.BackgroundImage = null;
			this._displayScale.Items.AddRange(new object[] {
            resources.GetString("_displayScale.Items"),
            resources.GetString("_displayScale.Items1"),
            resources.GetString("_displayScale.Items2")});
			this._displayScale.Name = "_displayScale";
			this._displayScale.SelectedIndexChanged += new System.EventHandler(this._displayScale_SelectedIndexChanged);
			// 
			// _displayScaleLabel
			// 
			this._displayScaleLabel.AccessibleDescription = null;
			this._displayScaleLabel.AccessibleName = null;
			resources.ApplyResources(this._displayScaleLabel, "_displayScaleLabel");
			this._displayScaleLabel.Name = "_displayScaleLabel";
			// 
			// _kqFactorLabel
			// 
			this._kqFactorLabel.AccessibleDescription = null;
			this._kqFactorLabel.AccessibleName = null;
			resources.ApplyResources(this._kqFactorLabel, "_kqFactorLabel");
			this._kqFactorLabel.Name = "_kqFactorLabel";
			// 
			// _kcFactorLabel
			// 
			this._kcFactorLabel.AccessibleDescription = null;
			this._kcFactorLabel.AccessibleName = null;
			resources.ApplyResources(this._kcFactorLabel, "_kcFactorLabel");
			this._kcFactorLabel.Name = "_kcFactorLabel";
			// 
			// _idNumberLabel
			// 
			this._idNumberLabel.AccessibleDescription = null;
			this._idNumberLabel.AccessibleName = null;
			resources.ApplyResources(this._idNumberLabel, "_idNumberLabel");
			this._idNumberLabel.Name = "_idNumberLabel";
			// 
			// _adjustClock
			// 
			this._adjustClock.AccessibleDescription = null;
			this._adjustClock.AccessibleName = null;
			resources.ApplyResources(this._adjustClock, "_adjustClock");
			this._adjustClock.BackgroundImage = null;
			this._adjustClock.Name = "_adjustClock";
			// 
			// _kqFactor
			// 
			this._kqFactor.AccessibleDescription = null;
			this._kqFactor.AccessibleName = null;
			resources.ApplyResources(this._kqFactor, "_kqFactor");
			this._kqFactor.BackgroundImage = null;
			this._kqFactor.Name = "_kqFactor";
			this._kqFactor.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.UnsignedDecimal_KeyPress);
			this._kqFactor.Validating += new System.ComponentModel.CancelEventHandler(this._kqFactor_Validating);
			// 
			// _kcFactor
			// 
			this._kcFactor.AccessibleDescription = null;
			this._kcFactor.AccessibleName = null;
			resources.ApplyResources(this._kcFactor, "_kcFactor");
			this._kcFactor.BackgroundImage = null;
			this._kcFactor.Name = "_kcFactor";
			this._kcFactor.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.UnsignedDecimal_KeyPress);
			this._kcFactor.Validating += new System.ComponentModel.CancelEventHandler(this._kcFactor_Validating);
			// 
			// _idNumber
			// 
			this._idNumber.AccessibleDescription = null;
			this._idNumber.AccessibleName = null;
			resources.ApplyResources(this._idNumber, "_idNumber");
			this._idNumber.BackgroundImage = null;
			this._idNumber.Name = "_idNumber";
			this._idNumber.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.UnsignedInteger_KeyPress);
			// 
			// _basic2Tab
			// 
			this._basic2Tab.AccessibleDescription = null;
			this._basic2Tab.AccessibleName = null;
			resources.ApplyResources(this._basic2Tab, "_basic2Tab");
			this._basic2Tab.BackgroundImage = null;
			this._basic2Tab.Controls.Add(this._noteLabel);
			this._basic2Tab.Controls.Add(this._changeSetDay);
			this._basic2Tab.Controls.Add(this._winterStartLabel);
			this._basic2Tab.Controls.Add(this._summerStartLabel);
			this._basic2Tab.Controls.Add(this._summerPeriodLabel);
			this._basic2Tab.Controls.Add(this._summerPeriod);
			this._basic2Tab.Controls.Add(this._winterStart);
			this._basic2Tab.Controls.Add(this._summerStart);
			this._basic2Tab.Controls.Add(this._setDay);
			this._basic2Tab.Font = null;
			this._basic2Tab.Name = "_basic2Tab";
			// 
			// _noteLabel
			// 
			this._noteLabel.AccessibleDescription = null;
			this._noteLabel.AccessibleName = null;
			resources.ApplyResources(this._noteLabel, "_noteLabel");
			this._noteLabel.Name = "_noteLabel";
			// 
			// _changeSetDay
			// 
			this._changeSetDay.AccessibleDescription = null;
			this._changeSetDay.AccessibleName = null;
			resources.ApplyResources(this._changeSetDay, "_changeSetDay");
			this._changeSetDay.BackgroundImage = null;
			this._changeSetDay.Name = "_changeSetDay";
			this._changeSetDay.CheckStateChanged += new System.EventHandler(this._changeSetDay_CheckStateChanged);
			// 
			// _winterStartLabel
			// 
			this._winterStartLabel.AccessibleDescription = null;
			this._winterStartLabel.AccessibleName = null;
			resources.ApplyResources(this._winterStartLabel, "_winterStartLabel");
			this._winterStartLabel.Name = "_winterStartLabel";
			// 
			// _summerStartLabel
			// 
			this._summerStartLabel.AccessibleDescription = null;
			this._summerStartLabel.AccessibleName = null;
			resources.ApplyResources(this._summerStartLabel, "_summerStartLabel");
			this._summerStartLabel.Name = "_summerStartLabel";
			// 
			// _summerPeriodLabel
			// 
			this._summerPeriodLabel.AccessibleDescription = null;
			this._summerPeriodLabel.AccessibleName = null;
			resources.ApplyResources(this._summerPeriodLabel, "_summerPeriodLabel");
			this._summerPeriodLabel.Name = "_summerPeriodLabel";
			// 
			// _summerPeriod
			// 
			this._summerPeriod.AccessibleDescription = null;
			this._summerPeriod.AccessibleName = null;
			resources.ApplyResources(this._summerPeriod, "_summerPeriod");
			this._summerPeriod.BackgroundImage = null;
			this._summerPeriod.Items.AddRange(new object[] {
            resources.GetString("_summerPeriod.Items"),
            resources.GetString("_summerPeriod.Items1"),
            resources.GetString("_summerPeriod.Items2")});
			this._summerPeriod.Name = "_summerPeriod";
			this._summerPeriod.SelectedIndexChanged += new System.EventHandler(this._summerPeriod_SelectedIndexChanged);
			// 
			// _winterStart
			// 
			this._winterStart.AccessibleDescription = null;
			this._winterStart.AccessibleName = null;
			resources.ApplyResources(this._winterStart, "_winterStart");
			this._winterStart.BackgroundImage = null;
			this._winterStart.CalendarFont = null;
			this._winterStart.CustomFormat = null;
			this._winterStart.Format = System.Windows.Forms.DateTimePickerFormat.Short;
			this._winterStart.Name = "_winterStart";
			this._winterStart.ValueChanged += new System.EventHandler(this.Feb29NotAllowed_ValueChanged);
			// 
			// _summerStart
			// 
			this._summerStart.AccessibleDescription = null;
			this._summerStart.AccessibleName = null;
			resources.ApplyResources(this._summerStart, "_summerStart");
			this._summerStart.BackgroundImage = null;
			this._summerStart.CalendarFont = null;
			this._summerStart.CustomFormat = null;
			this._summerStart.Format = System.Windows.Forms.DateTimePickerFormat.Short;
			this._summerStart.Name = "_summerStart";
			this._summerStart.ValueChanged += new System.EventHandler(this.Feb29NotAllowed_ValueChanged);
			// 
			// _setDay
			// 
			this._setDay.AccessibleDescription = null;
			this._setDay.AccessibleName = null;
			resources.ApplyResources(this._setDay, "_setDay");
			this._setDay.BackgroundImage = null;
			this._setDay.CalendarFont = null;
			this._setDay.CustomFormat = null;
			this._setDay.Format = System.Windows.Forms.DateTimePickerFormat.Short;
			this._setDay.Name = "_setDay";
			this._setDay.ValueChanged += new System.EventHandler(this.Feb29NotAllowed_ValueChanged);
			// 
			// _adv1Tab
			// 
			this._adv1Tab.AccessibleDescription = null;
			this._adv1Tab.AccessibleName = null;
			resources.ApplyResources(this._adv1Tab, "_adv1Tab");
			this._adv1Tab.BackgroundImage = null;
			this._adv1Tab.Controls.Add(this._sleepModeLabel);
			this._adv1Tab.Controls.Add(this._sleepMode);
			this._adv1Tab.Controls.Add(this._untilDateLabel);
			this._adv1Tab.Controls.Add(this._storagePeriodLabel);
			this._adv1Tab.Controls.Add(this._zeroingModeLabel);
			this._adv1Tab.Controls.Add(this._untilDate);
			this._adv1Tab.Controls.Add(this._storagePeriod);
			this._adv1Tab.Controls.Add(this._zeroingMode);
			this._adv1Tab.Controls.Add(this._resetFraudDuration);
			this._adv1Tab.Controls.Add(this._resetMaxTemperature);
			this._adv1Tab.Font = null;
			this._adv1Tab.Name = "_adv1Tab";
			// 
			// _sleepModeLabel
			// 
			this._sleepModeLabel.AccessibleDescription = null;
			this._sleepModeLabel.AccessibleName = null;
			resources.ApplyResources(this._sleepModeLabel, "_sleepModeLabel");
			this._sleepModeLabel.Name = "_sleepModeLabel";
			// 
			// _sleepMode
			// 
			this._sleepMode.AccessibleDescription = null;
			this._sleepMode.AccessibleName = null;
			resources.ApplyResources(this._sleepMode, "_sleepMode");
			this._sleepMode.BackgroundImage = null;
			this._sleepMode.Items.AddRange(new object[] {
            resources.GetString("_sleepMode.Items"),
            resources.GetString("_sleepMode.Items1"),
            resources.GetString("_sleepMode.Items2")});
			this._sleepMode.Name = "_sleepMode";
			this._sleepMode.SelectedIndexChanged += new System.EventHandler(this._sleepMode_SelectedIndexChanged);
			// 
			// _untilDateLabel
			// 
			this._untilDateLabel.AccessibleDescription = null;
			this._untilDateLabel.AccessibleName = null;
			resources.ApplyResources(this._untilDateLabel, "_untilDateLabel");
			this._untilDateLabel.Name = "_untilDateLabel";
			// 
			// _storagePeriodLabel
			// 
			this._storagePeriodLabel.AccessibleDescription = null;
			this._storagePeriodLabel.AccessibleName = null;
			resources.ApplyResources(this._storagePeriodLabel, "_storagePeriodLabel");
			this._storagePeriodLabel.Name = "_storagePeriodLabel";
			// 
			// _zeroingModeLabel
			// 
			this._zeroingModeLabel.AccessibleDescription = null;
			this._zeroingModeLabel.AccessibleName = null;
			resources.ApplyResources(this._zeroingModeLabel, "_zeroingModeLabel");
			this._zeroingModeLabel.Name = "_zeroingModeLabel";
			// 
			// _untilDate
			// 
			this._untilDate.AccessibleDescription = null;
			this._untilDate.AccessibleName = null;
			resources.ApplyResources(this._untilDate, "_untilDate");
			this._untilDate.BackgroundImage = null;
			this._untilDate.CalendarFont = null;
			this._untilDate.CustomFormat = null;
			this._untilDate.Format = System.Windows.Forms.DateTimePickerFormat.Short;
			this._untilDate.Name = "_untilDate";
			// 
			// _storagePeriod
			// 
			this._storagePeriod.AccessibleDescription = null;
			this._storagePeriod.AccessibleName = null;
			resources.ApplyResources(this._storagePeriod, "_storagePeriod");
			this._storagePeriod.BackgroundImage = null;
			this._storagePeriod.Items.AddRange(new object[] {
            resources.GetString("_storagePeriod.Items"),
            resources.GetString("_storagePeriod.Items1"),
            resources.GetString("_storagePeriod.Items2")});
			this._storagePeriod.Name = "_storagePeriod";
			// 
			// _zeroingMode
			// 
			this._zeroingMode.AccessibleDescription = null;
			this._zeroingMode.AccessibleName = null;
			resources.ApplyResources(this._zeroingMode, "_zeroingMode");
			this._zeroingMode.BackgroundImage = null;
			this._zeroingMode.Items.AddRange(new object[] {
            resources.GetString("_zeroingMode.Items"),
            resources.GetString("_zeroingMode.Items1"),
            resources.GetString("_zeroingMode.Items2"),
            resources.GetString("_zeroingMode.Items3"),
            resources.GetString("_zeroingMode.Items4"),
            resources.GetString("_zeroingMode.Items5")});
			this._zeroingMode.Name = "_zeroingMode";
			// 
			// _resetFraudDuration
			// 
			this._resetFraudDuration.AccessibleDescription = null;
			this._resetFraudDuration.AccessibleName = null;
			resources.ApplyResources(this._resetFraudDuration, "_resetFraudDuration");
			this._resetFraudDuration.BackgroundImage = null;
			this._resetFraudDuration.Name = "_resetFraudDuration";
			// 
			// _resetMaxTemperature
			// 
			this._resetMaxTemperature.AccessibleDescription = null;
			this._resetMaxTemperature.AccessibleName = null;
			resources.ApplyResources(this._resetMaxTemperature, "_resetMaxTemperature");
			this._resetMaxTemperature.BackgroundImage = null;
			this._resetMaxTemperature.Name = "_resetMaxTemperature";
			// 
			// _adv2Tab
			// 
			this._adv2Tab.AccessibleDescription = null;
			this._adv2Tab.AccessibleName = null;
			resources.ApplyResources(this._adv2Tab, "_adv2Tab");
			this._adv2Tab.BackgroundImage = null;
			this._adv2Tab.Controls.Add(this._changeLcd);
			this._adv2Tab.Controls.Add(this.label8);
			this._adv2Tab.Controls.Add(this._longDisplayTimeLabel);
			this._adv2Tab.Controls.Add(this._rollingLcdLabel);
			this._adv2Tab.Controls.Add(this._lcdScheduleLabel);
			this._adv2Tab.Controls.Add(this._suppressSummerCountingLabel);
			this._adv2Tab.Controls.Add(this._coldCountingLabel);
			this._adv2Tab.Controls.Add(this._measurementPrincipleLabel);
			this._adv2Tab.Controls.Add(this._longDisplayTime);
			this._adv2Tab.Controls.Add(this._rollingLcd);
			this._adv2Tab.Controls.Add(this._lcdSchedule);
			this._adv2Tab.Controls.Add(this._suppressSummerCounting);
			this._adv2Tab.Controls.Add(this._coldCounting);
			this._adv2Tab.Controls.Add(this._measurementPrinciple);
			this._adv2Tab.Font = null;
			this._adv2Tab.Name = "_adv2Tab";
			// 
			// _changeLcd
			// 
			this._changeLcd.AccessibleDescription = null;
			this._changeLcd.AccessibleName = null;
			resources.ApplyResources(this._changeLcd, "_changeLcd");
			this._changeLcd.BackgroundImage = null;
			this._changeLcd.Name = "_changeLcd";
			this._changeLcd.CheckStateChanged += new System.EventHandler(this._changeLcd_CheckStateChanged);
			// 
			// label8
			// 
			this.label8.AccessibleDescription = null;
			this.label8.AccessibleName = null;
			resources.ApplyResources(this.label8, "label8");
			this.label8.Name = "label8";
			// 
			// _longDisplayTimeLabel
			// 
			this._longDisplayTimeLabel.AccessibleDescription = null;
			this._longDisplayTimeLabel.AccessibleName = null;
			resources.ApplyResources(this._longDisplayTimeLabel, "_longDisplayTimeLabel");
			this._longDisplayTimeLabel.Name = "_longDisplayTimeLabel";
			// 
			// _rollingLcdLabel
			// 
			this._rollingLcdLabel.AccessibleDescription = null;
			this._rollingLcdLabel.AccessibleName = null;
			resources.ApplyResources(this._rollingLcdLabel, "_rollingLcdLabel");
			this._rollingLcdLabel.Name = "_rollingLcdLabel";
			// 
			// _lcdScheduleLabel
			// 
			this._lcdScheduleLabel.AccessibleDescription = null;
			this._lcdScheduleLabel.AccessibleName = null;
			resources.ApplyResources(this._lcdScheduleLabel, "_lcdScheduleLabel");
			this._lcdScheduleLabel.Name = "_lcdScheduleLabel";
			// 
			// _suppressSummerCountingLabel
			// 
			this._suppressSummerCountingLabel.AccessibleDescription = null;
			this._suppressSummerCountingLabel.AccessibleName = null;
			resources.ApplyResources(this._suppressSummerCountingLabel, "_suppressSummerCountingLabel");
			this._suppressSummerCountingLabel.Name = "_suppressSummerCountingLabel";
			// 
			// _coldCountingLabel
			// 
			this._coldCountingLabel.AccessibleDescription = null;
			this._coldCountingLabel.AccessibleName = null;
			resources.ApplyResources(this._coldCountingLabel, "_coldCountingLabel");
			this._coldCountingLabel.Name = "_coldCountingLabel";
			// 
			// _measurementPrincipleLabel
			// 
			this._measurementPrincipleLabel.AccessibleDescription = null;
			this._measurementPrincipleLabel.AccessibleName = null;
			resources.ApplyResources(this._measurementPrincipleLabel, "_measurementPrincipleLabel");
			this._measurementPrincipleLabel.Name = "_measurementPrincipleLabel";
			// 
			// _longDisplayTime
			// 
			this._longDisplayTime.AccessibleDescription = null;
			this._longDisplayTime.AccessibleName = null;
			resources.ApplyResources(this._longDisplayTime, "_longDisplayTime");
			this._longDisplayTime.BackgroundImage = null;
			this._longDisplayTime.Items.AddRange(new object[] {
            resources.GetString("_longDisplayTime.Items"),
            resources.GetString("_longDisplayTime.Items1"),
            resources.GetString("_longDisplayTime.Items2"),
            resources.GetString("_longDisplayTime.Items3"),
            resources.GetString("_longDisplayTime.Items4"),
            resources.GetString("_longDisplayTime.Items5"),
            resources.GetString("_longDisplayTime.Items6")});
			this._longDisplayTime.Name = "_longDisplayTime";
			// 
			// _rollingLcd
			// 
			this._rollingLcd.AccessibleDescription = null;
			this._rollingLcd.AccessibleName = null;
			resources.ApplyResources(this._rollingLcd, "_rollingLcd");
			this._rollingLcd.BackgroundImage = null;
			this._rollingLcd.Items.AddRange(new object[] {
            resources.GetString("_rollingLcd.Items"),
            resources.GetString("_rollingLcd.Items1"),
            resources.GetString("_rollingLcd.Items2")});
			this._rollingLcd.Name = "_rollingLcd";
			// 
			// _lcdSchedule
			// 
			this._lcdSchedule.AccessibleDescription = null;
			this._lcdSchedule.AccessibleName = null;
			resources.ApplyResources(this._lcdSchedule, "_lcdSchedule");
			this._lcdSchedule.BackgroundImage = null;
			this._lcdSchedule.Items.AddRange(new object[] {
            resources.GetString("_lcdSchedule.Items"),
            resources.GetString("_lcdSchedule.Items1"),
            resources.GetString("_lcdSchedule.Items2")});
			this._lcdSchedule.Name = "_lcdSchedule";
			// 
			// _suppressSummerCounting
			// 
			this._suppressSummerCounting.AccessibleDescription = null;
			this._suppressSummerCounting.AccessibleName = null;
			resources.ApplyResources(this._suppressSummerCounting, "_suppressSummerCounting");
			this._suppressSummerCounting.BackgroundImage = null;
			this._suppressSummerCounting.Items.AddRange(new object[] {
            resources.GetString("_suppressSummerCounting.Items"),
            resources.GetString("_suppressSummerCounting.Items1"),
            resources.GetString("_suppressSummerCounting.Items2")});
			this._suppressSummerCounting.Name = "_suppressSummerCounting";
			// 
			// _coldCounting
			// 
			this._coldCounting.AccessibleDescription = null;
			this._coldCounting.AccessibleName = null;
			resources.ApplyResources(this._coldCounting, "_coldCounting");
			this._coldCounting.BackgroundImage = null;
			this._coldCounting.Items.AddRange(new object[] {
            resources.GetString("_coldCounting.Items"),
            resources.GetString("_coldCounting.Items1"),
            resources.GetString("_coldCounting.Items2")});
			this._coldCounting.Name = "_coldCounting";
			// 
			// _measurementPrinciple
			// 
			this._measurementPrinciple.AccessibleDescription = null;
			this._measurementPrinciple.AccessibleName = null;
			resources.ApplyResources(this._measurementPrinciple, "_measurementPrinciple");
			this._measurementPrinciple.BackgroundImage = null;
			this._measurementPrinciple.Items.AddRange(new object[] {
            resources.GetString("_measurementPrinciple.Items"),
            resources.GetString("_measurementPrinciple.Items1"),
            resources.GetString("_measurementPrinciple.Items2")});
			this._measurementPrinciple.Name = "_measurementPrinciple";
			// 
			// _lcdTab
			// 
			this._lcdTab.AccessibleDescription = null;
			this._lcdTab.AccessibleName = null;
			resources.ApplyResources(this._lcdTab, "_lcdTab");
			this._lcdTab.BackgroundImage = null;
			this._lcdTab.Controls.Add(this._lcdPosition8);
			this._lcdTab.Controls.Add(this._lcdPosition7);
			this._lcdTab.Controls.Add(this._lcdPosition6);
			this._lcdTab.Controls.Add(this._lcdPosition5);
			this._lcdTab.Controls.Add(this._lcdPosition4);
			this._lcdTab.Controls.Add(this._lcdPosition3);
			this._lcdTab.Controls.Add(this._lcdPosition2);
			this._lcdTab.Controls.Add(this._lcdPosition1);
			this._lcdTab.Controls.Add(this._lcdDuration8);
			this._lcdTab.Controls.Add(this._lcdDisplay8);
			this._lcdTab.Controls.Add(this._lcdDuration7);
			this._lcdTab.Controls.Add(this._lcdDisplay7);
			this._lcdTab.Controls.Add(this._lcdDuration6);
			this._lcdTab.Controls.Add(this._lcdDisplay6);
			this._lcdTab.Controls.Add(this._lcdDuration5);
			this._lcdTab.Controls.Add(this._lcdDisplay5);
			this._lcdTab.Controls.Add(this._lcdDuration4);
			this._lcdTab.Controls.Add(this._lcdDisplay4);
			this._lcdTab.Controls.Add(this._lcdDuration3);
			this._lcdTab.Controls.Add(this._lcdDisplay3);
			this._lcdTab.Controls.Add(this._lcdDuration2);
			this._lcdTab.Controls.Add(this._lcdDisplay2);
			this._lcdTab.Controls.Add(this._lcdDuration1);
			this._lcdTab.Controls.Add(this._lcdDisplay1);
			this._lcdTab.Font = null;
			this._lcdTab.Name = "_lcdTab";
			// 
			// _lcdPosition8
			// 
			this._lcdPosition8.AccessibleDescription = null;
			this._lcdPosition8.AccessibleName = null;
			resources.ApplyResources(this._lcdPosition8, "_lcdPosition8");
			this._lcdPosition8.Name = "_lcdPosition8";
			// 
			// _lcdPosition7
			// 
			this._lcdPosition7.AccessibleDescription = null;
			this._lcdPosition7.AccessibleName = null;
			resources.ApplyResources(this._lcdPosition7, "_lcdPosition7");
			this._lcdPosition7.Name = "_lcdPosition7";
			// 
			// _lcdPosition6
			// 
			this._lcdPosition6.AccessibleDescription = null;
			this._lcdPosition6.AccessibleName = null;
			resources.ApplyResources(this._lcdPosition6, "_lcdPosition6");
			this._lcdPosition6.Name = "_lcdPosition6";
			// 
			// _lcdPosition5
			// 
			this._lcdPosition5.AccessibleDescription = null;
			this._lcdPosition5.AccessibleName = null;
			resources.ApplyResources(this._lcdPosition5, "_lcdPosition5");
			this._lcdPosition5.Name = "_lcdPosition5";
			// 
			// _lcdPosition4
			// 
			this._lcdPosition4.AccessibleDescription = null;
			this._lcdPosition4.AccessibleName = null;
			resources.ApplyResources(this._lcdPosition4, "_lcdPosition4");
			this._lcdPosition4.Name = "_lcdPosition4";
			// 
			// _lcdPosition3
			// 
			this._lcdPosition3.AccessibleDescription = null;
			this._lcdPosition3.AccessibleName = null;
			resources.ApplyResources(this._lcdPosition3, "_lcdPosition3");
			this._lcdPosition3.Name = "_lcdPosition3";
			// 
			// _lcdPosition2
			// 
			this._lcdPosition2.AccessibleDescription = null;
			this._lcdPosition2.AccessibleName = null;
			resources.ApplyResources(this._lcdPosition2, "_lcdPosition2");
			this._lcdPosition2.Name = "_lcdPosition2";
			// 
			// _lcdPosition1
			// 
			this._lcdPosition1.AccessibleDescription = null;
			this._lcdPosition1.AccessibleName = null;
			resources.ApplyResources(this._lcdPosition1, "_lcdPosition1");
			this._lcdPosition1.Name = "_lcdPosition1";
			// 
			// _lcdDuration8
			// 
			this._lcdDuration8.AccessibleDescription = null;
			this._lcdDuration8.AccessibleName = null;
			resources.ApplyResources(this._lcdDuration8, "_lcdDuration8");
			this._lcdDuration8.BackgroundImage = null;
			this._lcdDuration8.Name = "_lcdDuration8";
			// 
			// _lcdDisplay8
			// 
			this._lcdDisplay8.AccessibleDescription = null;
			this._lcdDisplay8.AccessibleName = null;
			resources.ApplyResources(this._lcdDisplay8, "_lcdDisplay8");
			this._lcdDisplay8.BackgroundImage = null;
			this._lcdDisplay8.Name = "_lcdDisplay8";
			// 
			// _lcdDuration7
			// 
			this._lcdDuration7.AccessibleDescription = null;
			this._lcdDuration7.AccessibleName = null;
			resources.ApplyResources(this._lcdDuration7, "_lcdDuration7");
			this._lcdDuration7.BackgroundImage = null;
			this._lcdDuration7.Name = "_lcdDuration7";
			// 
			// _lcdDisplay7
			// 
			this._lcdDisplay7.AccessibleDescription = null;
			this._lcdDisplay7.AccessibleName = null;
			resources.ApplyResources(this._lcdDisplay7, "_lcdDisplay7");
			this._lcdDisplay7.BackgroundImage = null;
			this._lcdDisplay7.Name = "_lcdDisplay7";
			// 
			// _lcdDuration6
			// 
			this._lcdDuration6.AccessibleDescription = null;
			this._lcdDuration6.AccessibleName = null;
			resources.ApplyResources(this._lcdDuration6, "_lcdDuration6");
			this._lcdDuration6.BackgroundImage = null;
			this._lcdDuration6.Name = "_lcdDuration6";
			// 
			// _lcdDisplay6
			// 
			this._lcdDisplay6.AccessibleDescription = null;
			this._lcdDisplay6.AccessibleName = null;
			resources.ApplyResources(this._lcdDisplay6, "_lcdDisplay6");
			this._lcdDisplay6.BackgroundImage = null;
			this._lcdDisplay6.Name = "_lcdDisplay6";
			// 
			// _lcdDuration5
			// 
			this._lcdDuration5.AccessibleDescription = null;
			this._lcdDuration5.AccessibleName = null;
			resources.ApplyResources(this._lcdDuration5, "_lcdDuration5");
			this._lcdDuration5.BackgroundImage = null;
			this._lcdDuration5.Name = "_lcdDuration5";
			// 
			// _lcdDisplay5
			// 
			this._lcdDisplay5.AccessibleDescription = null;
			this._lcdDisplay5.AccessibleName = null;
			resources.ApplyResources(this._lcdDisplay5, "_lcdDisplay5");
			this._lcdDisplay5.BackgroundImage = null;
			this._lcdDisplay5.Name = "_lcdDisplay5";
			// 
			// _lcdDuration4
			// 
			this._lcdDuration4.AccessibleDescription = null;
			this._lcdDuration4.AccessibleName = null;
			resources.ApplyResources(this._lcdDuration4, "_lcdDuration4");
			this._lcdDuration4.BackgroundImage = null;
			this._lcdDuration4.Name = "_lcdDuration4";
			// 
			// _lcdDisplay4
			// 
			this._lcdDisplay4.AccessibleDescription = null;
			this._lcdDisplay4.AccessibleName = null;
			resources.ApplyResources(this._lcdDisplay4, "_lcdDisplay4");
			this._lcdDisplay4.BackgroundImage = null;
			this._lcdDisplay4.Name = "_lcdDisplay4";
			// 
			// _lcdDuration3
			// 
			this._lcdDuration3.AccessibleDescription = null;
			this._lcdDuration3.AccessibleName = null;
			resources.ApplyResources(this._lcdDuration3, "_lcdDuration3");
			this._lcdDuration3.BackgroundImage = null;
			this._lcdDuration3.Name = "_lcdDuration3";
			// 
			// _lcdDisplay3
			// 
			this._lcdDisplay3.AccessibleDescription = null;
			this._lcdDisplay3.AccessibleName = null;
			resources.ApplyResources(this._lcdDisplay3, "_lcdDisplay3");
			this._lcdDisplay3.BackgroundImage = null;
			this._lcdDisplay3.Items.AddRange(new object[] {
            resources.GetString("_lcdDisplay3.Items"),
            resources.GetString("_lcdDisplay3.Items1"),
            resources.GetString("_lcdDisplay3.Items2"),
            resources.GetString("_lcdDisplay3.Items3"),
            resources.GetString("_lcdDisplay3.Items4"),
            resources.GetString("_lcdDisplay3.Items5"),
            resources.GetString("_lcdDisplay3.Items6"),
            resources.GetString("_lcdDisplay3.Items7"),
            resources.GetString("_lcdDisplay3.Items8"),
            resources.GetString("_lcdDisplay3.Items9"),
            resources.GetString("_lcdDisplay3.Items10"),
            resources.GetString("_lcdDisplay3.Items11"),
            resources.GetString("_lcdDisplay3.Items12"),
            resources.GetString("_lcdDisplay3.Items13"),
            resources.GetString("_lcdDisplay3.Items14"),
            resources.GetString("_lcdDisplay3.Items15")});
			this._lcdDisplay3.Name = "_lcdDisplay3";
			// 
			// _lcdDuration2
			// 
			this._lcdDuration2.AccessibleDescription = null;
			this._lcdDuration2.AccessibleName = null;
			resources.ApplyResources(this._lcdDuration2, "_lcdDuration2");
			this._lcdDuration2.BackgroundImage = null;
			this._lcdDuration2.Name = "_lcdDuration2";
			// 
			// _lcdDisplay2
			// 
			this._lcdDisplay2.AccessibleDescription = null;
			this._lcdDisplay2.AccessibleName = null;
			resources.ApplyResources(this._lcdDisplay2, "_lcdDisplay2");
			this._lcdDisplay2.BackgroundImage = null;
			this._lcdDisplay2.Items.AddRange(new object[] {
            resources.GetString("_lcdDisplay2.Items"),
            resources.GetString("_lcdDisplay2.Items1"),
            resources.GetString("_lcdDisplay2.Items2"),
            resources.GetString("_lcdDisplay2.Items3"),
            resources.GetString("_lcdDisplay2.Items4"),
            resources.GetString("_lcdDisplay2.Items5"),
            resources.GetString("_lcdDisplay2.Items6"),
            resources.GetString("_lcdDisplay2.Items7"),
            resources.GetString("_lcdDisplay2.Items8"),
            resources.GetString("_lcdDisplay2.Items9"),
            resources.GetString("_lcdDisplay2.Items10"),
            resources.GetString("_lcdDisplay2.Items11"),
            resources.GetString("_lcdDisplay2.Items12"),
            resources.GetString("_lcdDisplay2.Items13"),
            resources.GetString("_lcdDisplay2.Items14")});
			this._lcdDisplay2.Name = "_lcdDisplay2";
			// 
			// _lcdDuration1
			// 
			this._lcdDuration1.AccessibleDescription = null;
			this._lcdDuration1.AccessibleName = null;
			resources.ApplyResources(this._lcdDuration1, "_lcdDuration1");
			this._lcdDuration1.BackgroundImage = null;
			this._lcdDuration1.Items.AddRange(new object[] {
            resources.GetString("_lcdDuration1.Items"),
            resources.GetString("_lcdDuration1.Items1")});
			this._lcdDuration1.Name = "_lcdDuration1";
			// 
			// _lcdDisplay1
			// 
			this._lcdDisplay1.AccessibleDescription = null;
			this._lcdDisplay1.AccessibleName = null;
			resources.ApplyResources(this._lcdDisplay1, "_lcdDisplay1");
			this._lcdDisplay1.BackgroundImage = null;
			this._lcdDisplay1.Items.AddRange(new object[] {
            resources.GetString("_lcdDisplay1.Items")});
			this._lcdDisplay1.Name = "_lcdDisplay1";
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
			// Param556TaskEditorForm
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
			this.Name = "Param556TaskEditorForm";
			this.ShowInTaskbar = false;
			this.Load += new System.EventHandler(this.Param556TaskEditorForm_Load);
			this.Closing += new System.ComponentModel.CancelEventHandler(this.Param556TaskEditorForm_Closing);
			this._tabControl.ResumeLayout(false);
			this._deviceTab.ResumeLayout(false);
			this._deviceTab.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this._numberOfDevices)).EndInit();
			this._basic1Tab.ResumeLayout(false);
			this._basic1Tab.PerformLayout();
			this._basic2Tab.ResumeLayout(false);
			this._adv1Tab.ResumeLayout(false);
			this._adv2Tab.ResumeLayout(false);
			this._lcdTab.ResumeLayout(false);
			this.ResumeLayout(false);
		}
        #endregion
	} // Param556TaskEditorForm
} // Cynovan.Obmetra.Agent
