/*
 * A modal editor that fills a set of tabbed Windows Forms controls from the "Param" child of a
 * task XML element, checks the input, and writes the values back when the dialog is accepted.
 * EditTask drives the sequence: it resets the device count, calls LoadTaskInfo, shows the dialog,
 * and on OK calls SaveTaskInfo. Selection handlers keep dependent controls consistent while the
 * user edits: the function combos add or remove tab pages and recompute the second fraud setting.
 * The unit combos index a family of ten-entry lookup tables that give each value's resolution,
 * display format and unit label. The Closing handler runs the field validators again so that a
 * field never focused is still checked.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Xml;

using Cynovan.Obmetra.Properties;
using Cynovan.Utils;
using Cynovan.Utils.Gui;

namespace Cynovan.Obmetra.Agent
{
	public class Param541TaskEditorForm : Form
	{
		/// <summary>
		/// Display format for initial values, one per unit index. Entry 0 is "G" because index 0
		/// has no resolution; the other entries fix the decimals to the resolution, e.g. index 2
		/// (0.01 m3) formats with F2.
		/// </summary>
		readonly string[] InitialValueFormat;
		/// <summary>
		/// Rounding step for initial values per unit index. Entry 0 is NaN, so any arithmetic with
		/// it yields NaN; the validators skip rounding when the unit index is 0.
		/// </summary>
		internal static readonly double[] InitialValueResolution;
		/// <summary>
		/// Unit text shown next to the counter 1, counter 2 and reversal initial-value boxes.
		/// </summary>
		readonly string[] InitialValueUnit;
		/// <summary>
		/// One byte per unit index, kept in the same order as UnitConversion.
		/// </summary>
		internal static readonly byte[] InitialValueVif;

		/// <summary>
		/// Combo position i pairs with the value at index i. Position 0 pairs with -1, and the
		/// later values are not in order: position 4 pairs with 7 and position 5 with 6.
		/// </summary>
		readonly int[] MediumConversion;

		internal static readonly byte[] PulseFactorFirstVif;
		readonly string[] PulseFactorFormat;
		/// <summary>
		/// Smallest allowed pulse factor per unit index; the validators accept the range [step,
		/// step*9999]. For example, index 4 (1 m3) has step 0.001, so it accepts 0.001 to 9.999 m³
		/// per pulse.
		/// </summary>
		internal static readonly double[] PulseFactorResolution;
		readonly string[] PulseFactorUnit;

		/// <summary>
		/// Four entries, one for each item in the reversal counting combo.
		/// </summary>
		readonly int[] ReversalCountingConversion;

		/// <summary>
		/// Position map for the three-item switch combos (reversal and both fraud switches).
		/// </summary>
		readonly int[] SwitchConversion;
		readonly int[] ThreeStatesConversion;

		/// <summary>
		/// The text stored in the XML Unit element for each unit index. GetIndex and SetIndex
		/// translate between these strings and the positions in _unit1 and _unit2, so the order
		/// here must match the combo items.
		/// </summary>
		internal static readonly string[] UnitConversion;
		private CheckBox _adjustClock;
		/// <summary>
		/// Set by EditTask and read by the Load handler to decide whether the radio address gets
		/// initial focus.
		/// </summary>
		private bool _askNumberOfDevices;
		private CheckBox _changePassword;
		private TabPage _configTab;
		private TabPage _counter1Tab;
		private ComboBox _counter2;
		private Label _counter2Label;
		private TabPage _counter2Tab;
		private TabPage _deviceTab;
		private ComboBox _flowReversal;
		private Label _flowReversalLabel;
		private ComboBox _fraud1;
		private Label _fraud1Label;
		private ComboBox _fraud1Switch;
		private Label _fraud1SwitchLabel;
		private ComboBox _fraud2;
		private Label _fraud2Label;
		private ComboBox _fraud2Switch;
		private Label _fraud2SwitchLabel;
		private TabPage _functionTab;
		private TextBox _idNumber;
		private TextBox _idNumber1;
		private Label _idNumber1Label;
		private TextBox _idNumber2;
		private Label _idNumber2Label;
		private Label _idNumberLabel;
		private TextBox _initialValue1;
		private Label _initialValue1Label;
		private Label _initialValue1Unit;
		private TextBox _initialValue2;
		private Label _initialValue2Label;
		private Label _initialValue2Unit;
		private TextBox _initialValueReversal;
		private Label _initialValueReversalLabel;
		private Label _initialValueReversalUnit;
		private ComboBox _medium1;
		private Label _medium1Label;
		private ComboBox _medium2;
		private Label _medium2Label;
		private TextBox _newPassword;
		private Label _note1Label;
		private Label _note2Label;
		private NumericUpDown _numberOfDevices;
		private Label _numberOfDevicesLabel;
		private TextBox _password;
		private Label _passwordLabel;
		private TextBox _pulseFactor1;
		private Label _pulseFactor1Label;
		private Label _pulseFactor1Unit;
		private TextBox _pulseFactor2;
		private Label _pulseFactor2Label;
		private Label _pulseFactor2Unit;
		private CheckBox _radioActivated;
		private TextBox _radioAddress;
		private Label _radioAddressLabel;
		private CheckBox _resetFraud1;
		private CheckBox _resetFraud2;
		private CheckBox _resetUseDuration;
		private TabPage _reversal1Tab;
		private ComboBox _reversalCounting;
		private Label _reversalCountingLabel;
		private ComboBox _reversalSwitch;
		private Label _reversalSwitchLabel;
		private TabPage _serviceTab;
		private TextBox _setDay;
		private Label _setDayFormat;
		private Label _setDayLabel;
		private TabControl _tabControl;
		private TextBox _taskTitle;
		private Label _taskTitleLabel;
		private ComboBox _unit1;
		private Label _unit1Label;
		private ComboBox _unit2;
		private Label _unit2Label;
		private MainMenu mainMenu1;
		private Button _ok;
		private Button _cancel;
		
		/// <summary>
		/// Owns designer components such as the main menu; Dispose releases it.
		/// </summary>
		private IContainer components = null;

		public Param541TaskEditorForm()
		{
			// Maps positions 0, 1 and 2 to -1, 0 and 1.
			ThreeStatesConversion = new[] {-1, 0, 1};
			// The instance tables are filled before InitializeComponent so that they already exist
			// if any handler wired there runs.
			MediumConversion = new[] {-1, 2, 3, 4, 7, 6};
			ReversalCountingConversion = new[] {-1, 0, 1, 2};
			SwitchConversion = new[] {-1, 0, 1};
			InitialValueUnit = new[] {"?", "m³", "m³", "m³", "m³", "kWh", "kWh", "kWh", "kWh", "MWh"};
			InitialValueFormat = new[] {"G", "F3", "F2", "F1", "F0", "F3", "F2", "F1", "F0", "F2"};
			PulseFactorUnit = new[] {"?", "ℓ", "ℓ", "ℓ", "m³", "Wh", "Wh", "Wh", "kWh", "kWh"};
			PulseFactorFormat = new[] {"G", "F3", "F2", "F1", "F3", "F3", "F2", "F1", "F3", "F2"};

			InitializeComponent();
			// This must follow InitializeComponent, which creates the label and applies its
			// resource text; doing it earlier would touch a null field.
			_setDayFormat.Text = ExtraDateTime.LocalizedShortMonthDayPattern;
		}

		static Param541TaskEditorForm()
		{
			// All per-unit tables hold ten entries to match the ten items of _unit1 and _unit2;
			// adding a unit means extending every table and both combos together.
			UnitConversion = new[] {string.Empty, "0.001 m3", "0.01 m3", "0.1 m3", "1 m3", "0.001 kWh", "0.01 kWh", "0.1 kWh", "1 kWh", "0.01 MWh"};
			InitialValueResolution = new[] {double.NaN, 0.001, 0.01, 0.1, 1, 0.001, 0.01, 0.1, 1, 0.01};
			InitialValueVif = new byte[] {0x13, 0x13, 0x14, 0x15, 0x16, 0x03, 0x04, 0x05, 0x06, 0x07};
			PulseFactorResolution = new[] {double.NaN, 0.001, 0.01, 0.1, 0.001, 0.001, 0.01, 0.1, 0.001, 0.01};
			PulseFactorFirstVif = new byte[] {0x90, 0x90, 0x91, 0x92, 0x93, 0x80, 0x81, 0x82, 0x83, 0x84};
		}

		private void _changePassword_CheckStateChanged(object sender, EventArgs e)
		{
			// Clearing the text on uncheck means a later save passes empty text for NewPassword
			// instead of a leftover value.
			_newPassword.Visible = _changePassword.Checked;
			if (!_changePassword.Checked) _newPassword.Text = string.Empty;
		}

		private void _counter2_SelectedIndexChanged(object sender, EventArgs e)
		{
			// Index 2 shows the counter 2 tab; any other index removes it. The call that follows
			// recomputes fraud 2, which depends on this combo.
			if (_counter2.SelectedIndex == 2)
				EnableTab(_counter2Tab, _tabControl);
			else
				DisableTab(_counter2Tab, _tabControl);
			UpdateFraud2Config();
		}

		private void _flowReversal_SelectedIndexChanged(object sender, EventArgs e)
		{
			// Index 2 shows the reversal tab. Closing and SaveTaskInfo test the same index to
			// decide whether reversal fields are validated and saved.
			if (_flowReversal.SelectedIndex == 2)
				EnableTab(_reversal1Tab, _tabControl);
			else
				DisableTab(_reversal1Tab, _tabControl);
			UpdateFraud2Config();
		}

		private void _fraud1_SelectedIndexChanged(object sender, EventArgs e)
		{
			// Only index 2 makes the switch and reset controls usable. Otherwise they return to
			// index 0 and unchecked; SaveTaskInfo also removes their elements in that case.
			bool enabled = _fraud1.SelectedIndex == 2;
			_fraud1SwitchLabel.Enabled = enabled;
			_fraud1Switch.Enabled = enabled;
			_resetFraud1.Enabled = enabled;
			if (!enabled)
			{
				_fraud1Switch.SelectedIndex = 0;
				_resetFraud1.Checked = false;
			}
		}

		private void _fraud2_SelectedIndexChanged(object sender, EventArgs e)
		{
			bool enabled = _fraud2.SelectedIndex == 2;
			_fraud2SwitchLabel.Enabled = enabled;
			_fraud2Switch.Enabled = enabled;
			_resetFraud2.Enabled = enabled;
			if (!enabled)
			{
				_fraud2Switch.SelectedIndex = 0;
				_resetFraud2.Checked = false;
			}
		}

		/// <summary>
		/// This handler serves both _initialValue1 and _initialValueReversal through sender, and
		/// uses _unit1 and _initialValue1Label for both. The upper bound is step*99999999; e.g.
		/// unit index 2 allows 0 to 999999.99.
		/// </summary>
		private void _initialValue1_Validating(object sender, CancelEventArgs e)
		{
			TextBox textBox = sender as TextBox;
			Cynovan.Utils.Gui.Validate.WarnIfOutOfRange(textBox, 0, InitialValueResolution[_unit1.SelectedIndex]*99999999, _initialValue1Label.Text, _unit1.SelectedIndex == 0, e);
			if ((!e.Cancel) && (_unit1.SelectedIndex != 0))
			{
				double value = Double.Parse(textBox.Text);
				// Rounds half up to the nearest step. For example, 12.346 with step 0.01 gives
				// floor(1234.6+0.5)=1235, then 12.35, shown as "12.35" through F2.
				value = Math.Floor(value/InitialValueResolution[_unit1.SelectedIndex] + 0.5)*InitialValueResolution[_unit1.SelectedIndex];
				textBox.Text = value.ToString(InitialValueFormat[_unit1.SelectedIndex]);
			}
		}

		private void _initialValue2_Validating(object sender, CancelEventArgs e)
		{
			// The same range check and rounding as counter 1, driven by _unit2.
			Cynovan.Utils.Gui.Validate.WarnIfOutOfRange(_initialValue2, 0, InitialValueResolution[_unit2.SelectedIndex]*99999999, _initialValue2Label.Text, _unit2.SelectedIndex == 0, e);
			if ((!e.Cancel) && (_unit2.SelectedIndex != 0))
			{
				double value = Double.Parse(_initialValue2.Text);
				value = Math.Floor(value/InitialValueResolution[_unit2.SelectedIndex] + 0.5)*InitialValueResolution[_unit2.SelectedIndex];
				_initialValue2.Text = value.ToString(InitialValueFormat[_unit2.SelectedIndex]);
			}
		}

		private void _password_Validating(object sender, CancelEventArgs e)
		{
			// The upper limit of 99999999 keeps the value within the eight digits of the "D8"
			// format used when saving.
			Cynovan.Utils.Gui.Validate.WarnIfOutOfRange(_password, 0, 99999999, _passwordLabel.Text, false, e);
		}

		private void _pulseFactor1_Validating(object sender, CancelEventArgs e)
		{
			// The minimum is one resolution step, so zero is out of range here. Unlike initial
			// values, the text is only reformatted, not rounded to the step.
			Cynovan.Utils.Gui.Validate.WarnIfOutOfRange(_pulseFactor1, PulseFactorResolution[_unit1.SelectedIndex], PulseFactorResolution[_unit1.SelectedIndex]*9999, _pulseFactor1Label.Text, _unit1.SelectedIndex == 0, e);
			if ((!e.Cancel) && (_unit1.SelectedIndex != 0))
			{
				_pulseFactor1.Text = Double.Parse(_pulseFactor1.Text).ToString(PulseFactorFormat[_unit1.SelectedIndex]);
			}
		}

		private void _pulseFactor2_Validating(object sender, CancelEventArgs e)
		{
			Cynovan.Utils.Gui.Validate.WarnIfOutOfRange(_pulseFactor2, PulseFactorResolution[_unit2.SelectedIndex], PulseFactorResolution[_unit2.SelectedIndex]*9999, _pulseFactor2Label.Text, _unit2.SelectedIndex == 0, e);
			if ((!e.Cancel) && (_unit2.SelectedIndex != 0))
			{
				_pulseFactor2.Text = Double.Parse(_pulseFactor2.Text).ToString(PulseFactorFormat[_unit2.SelectedIndex]);
			}
		}

		private void _radioAddress_Validating(object sender, CancelEventArgs e)
		{
			Cynovan.Utils.Gui.Validate.WarnIfOutOfRange(_radioAddress, 0, 99999999, _radioAddressLabel.Text, false, e);
		}

		private void _setDay_KeyPress(object sender, KeyPressEventArgs e)
		{
			KeyPressFilter.Date(e);
		}

		private void _setDay_Validating(object sender, CancelEventArgs e)
		{
			// The third argument is true here, as it is for each numeric check that passes false
			// or the no-unit flag.
			Cynovan.Utils.Gui.Validate.WarnIfInvalidMonthDay(_setDay, _setDayLabel.Text, true, e);
		}

		private void _unit1_SelectedIndexChanged(object sender, EventArgs e)
		{
			// Any unit change overwrites both entry boxes with defaults. LoadTaskInfo relies on
			// this by selecting the unit before it sets the loaded values.
			bool enabled = _unit1.SelectedIndex != 0;
			_initialValue1Label.Enabled = enabled;
			_initialValue1.Visible = enabled;
			_initialValue1Unit.Enabled = enabled;
			_pulseFactor1Label.Enabled = enabled;
			_pulseFactor1.Visible = enabled;
			_pulseFactor1Unit.Enabled = enabled;
			_initialValueReversalLabel.Enabled = enabled;
			_initialValueReversal.Visible = enabled;
			_initialValueReversalUnit.Enabled = enabled;
			if (enabled)
			{
				// For example, index 3 (0.1 m3) gives an initial value of "0.0" and a pulse factor
				// of 0.1*1000 shown as "100.0" with the unit "ℓ".
				_initialValue1.Text = 0.ToString(InitialValueFormat[_unit1.SelectedIndex]);
				_pulseFactor1.Text = (PulseFactorResolution[_unit1.SelectedIndex] * 1000).ToString(PulseFactorFormat[_unit1.SelectedIndex]);
			}
			else
			{
				_initialValue1.Text = string.Empty;
				_pulseFactor1.Text = string.Empty;
			}
			// The reversal initial value starts equal to the counter 1 value and shares its unit
			// label, because it is validated and saved with _unit1's tables.
			_initialValueReversal.Text = _initialValue1.Text;
			_initialValue1Unit.Text = InitialValueUnit[_unit1.SelectedIndex];
			_pulseFactor1Unit.Text = PulseFactorUnit[_unit1.SelectedIndex] + Resources.Agent_Param540_PerPulse;
			_initialValueReversalUnit.Text = InitialValueUnit[_unit1.SelectedIndex];
		}

		private void _unit2_SelectedIndexChanged(object sender, EventArgs e)
		{
			bool enabled = _unit2.SelectedIndex != 0;
			_initialValue2Label.Enabled = enabled;
			_initialValue2.Visible = enabled;
			_initialValue2Unit.Enabled = enabled;
			_pulseFactor2Label.Enabled = enabled;
			_pulseFactor2.Visible = enabled;
			_pulseFactor2Unit.Enabled = enabled;
			if (enabled)
			{
				_initialValue2.Text = 0.ToString(InitialValueFormat[_unit2.SelectedIndex]);
				_pulseFactor2.Text = (PulseFactorResolution[_unit2.SelectedIndex] * 1000).ToString(PulseFactorFormat[_unit2.SelectedIndex]);
			}
			else
			{
				_initialValue2.Text = string.Empty;
				_pulseFactor2.Text = string.Empty;
			}
			_initialValue2Unit.Text = InitialValueUnit[_unit2.SelectedIndex];
			_pulseFactor2Unit.Text = PulseFactorUnit[_unit2.SelectedIndex] + Resources.Agent_Param540_PerPulse;
		}

		/// <summary>
		/// Removes the page if present and then restores the numeric selected index, so the
		/// selection keeps its position rather than following a particular page.
		/// </summary>
		private void DisableTab(TabPage tab, TabControl tabCtrl)
		{
			int index = tabCtrl.TabPages.IndexOf(tab);
			if (index >= 0)
			{
				int selected = tabCtrl.SelectedIndex;
				tabCtrl.TabPages.RemoveAt(index);
				tabCtrl.SelectedIndex = selected;
			}
		}

		/// <summary>
		/// The task element changes only on OK. The return value is the device count on OK, which
		/// is at least 1 given the spinner's Minimum, and 0 on cancel. Loading happens before
		/// ShowDialog so that the controls hold the task's values when shown.
		/// </summary>
		public int EditTask(string formTitle, XmlElement task, bool askNumberOfDevices)
		{
			_askNumberOfDevices = askNumberOfDevices;
			Text = formTitle;
			InitNumberOfDevices(askNumberOfDevices);
			LoadTaskInfo(task);
			StartPosition = FormStartPosition.CenterParent;
            if (ShowDialog() == DialogResult.OK)
            {
				SaveTaskInfo(task);
				return (int) _numberOfDevices.Value;
			}
			return 0;
		}

		/// <summary>
		/// Keeps pages ordered by their numeric Tag (0 to 6, set in InitializeComponent). For
		/// example, enabling counter 2 (Tag 5) while pages 0, 1, 2, 3 and 6 are present inserts it
		/// before 6; a page with the highest tag is appended.
		/// </summary>
		private void EnableTab(TabPage tab, TabControl tabCtrl)
		{
			if (!tabCtrl.TabPages.Contains(tab))
			{
				for (var i = 0; i < tabCtrl.TabPages.Count; i++)
				{
					if (Convert.ToInt32(tabCtrl.TabPages[i].Tag) > Convert.ToInt32(tab.Tag))
					{
						tabCtrl.TabPages.Insert(i, tab);
						return;
					}
				}
				tabCtrl.TabPages.Add(tab);
			}
		}

		private void Feb29NotAllowed_ValueChanged(object sender, EventArgs e)
		{
			var dtPicker = (DateTimePicker) sender;
			if (dtPicker.Value.Month == 2)
				if (dtPicker.Value.Day == 29)
					dtPicker.Value = new DateTime(dtPicker.Value.Year, 2, 28);
		}

		/// <summary>
		/// Resets the spinner to 1 on every call, so a previous edit's count does not carry over.
		/// </summary>
		protected void InitNumberOfDevices(bool askNumberOfDevices)
		{
			_numberOfDevicesLabel.Visible = askNumberOfDevices;
			_numberOfDevices.Visible = askNumberOfDevices;
			_numberOfDevices.Value = 1;
		}

		/// <summary>
		/// Validating only fires for controls that lost focus, so every field is checked again here
		/// in tab order, stopping at the first failure. Setting e.Cancel keeps the dialog open.
		/// Fields on tabs that are switched off are skipped, and a cancelled close skips all
		/// checks.
		/// </summary>
		private void Param541TaskEditorForm_Closing(object sender, CancelEventArgs e)
		{
			if (e.Cancel || DialogResult == DialogResult.Cancel) return;
			_radioAddress_Validating(_radioAddress, e);
			if (e.Cancel) return;
			_password_Validating(_password, e);
			if (e.Cancel) return;
			_setDay_Validating(_setDay, e);
			if (e.Cancel) return;
			_initialValue1_Validating(_initialValue1, e);
			if (e.Cancel) return;
			_pulseFactor1_Validating(_pulseFactor1, e);
			if (e.Cancel) return;
			if (_flowReversal.SelectedIndex == 2)
			{
				// The reversal box goes through the counter 1 handler because it shares counter
				// 1's unit tables.
				_initialValue1_Validating(_initialValueReversal, e);
				if (e.Cancel) return;
			}
			if (_counter2.SelectedIndex == 2)
			{
				_initialValue2_Validating(_initialValue2, e);
				if (e.Cancel) return;
				_pulseFactor2_Validating(_pulseFactor2, e);
				if (e.Cancel) return;
			}
			if (_changePassword.Checked)
			{
				// The checkbox caption serves as the field name in the warning, since the new
				// password box has no label of its own.
				Cynovan.Utils.Gui.Validate.WarnIfOutOfRange(_newPassword, 0, 99999999, _changePassword.Text, false, e);
			}
		}

		private void Param541TaskEditorForm_Load(object sender, EventArgs e)
		{
			if (_askNumberOfDevices)
			{
				_radioAddress.Focus();
				_radioAddress.SelectAll();
			}
		}

		private void SignedFloat_KeyPress(object sender, KeyPressEventArgs e)
		{
			KeyPressFilter.SignedFloat(e);
		}

		private void UnsignedDecimal_KeyPress(object sender, KeyPressEventArgs e)
		{
			KeyPressFilter.UnsignedDecimal(e);
		}

		private void UnsignedInteger_KeyPress(object sender, KeyPressEventArgs e)
		{
			KeyPressFilter.UnsignedInteger(e);
		}

		/// <summary>
		/// Fraud 2 is editable only when flow reversal is at index 1 and counter 2 at index 2. When
		/// it becomes editable it starts at 0, and an index already chosen is kept. Otherwise it is
		/// forced: to 1 if flow reversal is 2 or counter 2 is 1, else to 0. For example, flow
		/// reversal 2 with counter 2 at 2 disables fraud 2 and sets index 1. Each forced change
		/// also runs _fraud2_SelectedIndexChanged.
		/// </summary>
		private void UpdateFraud2Config()
		{
			bool wasEnabled = _fraud2.Enabled;
			bool flowReversalOffAndCounter2On = ((_flowReversal.SelectedIndex == 1) && (_counter2.SelectedIndex == 2));
			_fraud2.Enabled = flowReversalOffAndCounter2On;
			_fraud2Label.Enabled = flowReversalOffAndCounter2On;
			if (flowReversalOffAndCounter2On)
			{
				if (wasEnabled) return;
				_fraud2.SelectedIndex = 0;
			}
			else if ((_flowReversal.SelectedIndex == 2) || (_counter2.SelectedIndex == 1))
				_fraud2.SelectedIndex = 1;
			else
				_fraud2.SelectedIndex = 0;
		}

		/// <summary>
		/// Requires a "Param" child holding "RadioAddr"; the InnerText access fails if either is
		/// missing. Counter fields are read from Counter children selected by their SubUnit
		/// attribute.
		/// </summary>
		protected virtual void LoadTaskInfo(XmlElement task)
		{
			_taskTitle.Text = task.GetAttribute("Caption");
			_radioAddress.Text = task.SelectSingleNode("Param/RadioAddr").InnerText;

			uint value;
			var param = new AgentParameter((XmlElement) task.SelectSingleNode("Param"));
			// An empty result falls back to the default password held in the application settings.
			_password.Text = param.GetUInt32("Password", "D8");
			if (_password.Text.Length == 0)
				_password.Text = Settings.GetString("/Settings/Agents/Agent[@Name='http://www.cynovan.com/Son541-param']/DefaultPassword");
			_radioActivated.Checked = param.GetAction("RadioActivated");
			// Setting Checked runs the handler, which may clear _newPassword, so the text is
			// assigned on the next line, after the handler.
			_changePassword.Checked = param.TryGetUInt32("NewPassword", out value);
			_newPassword.Text = param.GetUInt32("NewPassword", "D8");
			_idNumber.Text = param.GetUInt32("IdNumber", "D8");
			_adjustClock.Checked = param.GetAction("AdjustClock");
			_setDay.Text = param.GetMonthDay("SetDay");
			_resetUseDuration.Checked = param.GetAction("ResetUseDuration");
			_flowReversal.SelectedIndex = param.GetIndex("FlowReversal", ThreeStatesConversion, 0);
			_counter2.SelectedIndex = param.GetIndex("Counter2", ThreeStatesConversion, 0);
			_fraud1.SelectedIndex = param.GetIndex("Fraud1", ThreeStatesConversion, 0);
			_fraud2.SelectedIndex = param.GetIndex("Fraud2", ThreeStatesConversion, 0);
			_idNumber1.Text = param.GetUInt32("Counter[@SubUnit='1']/IdNumber", "D8");
			_medium1.SelectedIndex = param.GetIndex("Counter[@SubUnit='1']/Medium", MediumConversion, 0);
			// The unit must be selected before the values below: its handler resets the boxes to
			// defaults, and its index selects the formats used to display the loaded numbers.
			_unit1.SelectedIndex = param.GetIndex("Counter[@SubUnit='1']/Unit", UnitConversion, 0);
			_initialValue1.Text = param.GetDouble("Counter[@SubUnit='1']/InitialValue", InitialValueFormat[_unit1.SelectedIndex]);
			_pulseFactor1.Text = param.GetDouble("Counter[@SubUnit='1']/PulseFactor", PulseFactorFormat[_unit1.SelectedIndex]);
			_initialValueReversal.Text = param.GetDouble("Counter[@SubUnit='1']/ReversalInitialValue", InitialValueFormat[_unit1.SelectedIndex]);
			_reversalSwitch.SelectedIndex = param.GetIndex("Counter[@SubUnit='1']/ReversalActivation", SwitchConversion, 0);
			_reversalCounting.SelectedIndex = param.GetIndex("Counter[@SubUnit='1']/ReversalCounting", ReversalCountingConversion, 0);
			_resetFraud1.Checked = param.GetAction("Counter[@SubUnit='1']/ResetFraud");
			_fraud1Switch.SelectedIndex = param.GetIndex("Counter[@SubUnit='1']/FraudActivation", SwitchConversion, 0);
			_idNumber2.Text = param.GetUInt32("Counter[@SubUnit='2']/IdNumber", "D8");
			_medium2.SelectedIndex = param.GetIndex("Counter[@SubUnit='2']/Medium", MediumConversion, 0);
			_unit2.SelectedIndex = param.GetIndex("Counter[@SubUnit='2']/Unit", UnitConversion, 0);
			_initialValue2.Text = param.GetDouble("Counter[@SubUnit='2']/InitialValue", InitialValueFormat[_unit2.SelectedIndex]);
			_pulseFactor2.Text = param.GetDouble("Counter[@SubUnit='2']/PulseFactor", PulseFactorFormat[_unit2.SelectedIndex]);
			_resetFraud2.Checked = param.GetAction("Counter[@SubUnit='2']/ResetFraud");
			_fraud2Switch.SelectedIndex = param.GetIndex("Counter[@SubUnit='2']/FraudActivation", SwitchConversion, 0);
		}

		/// <summary>
		/// Writes the controls back into the same element. Optional elements are removed when their
		/// feature is off, and an empty Counter element is dropped, so the XML only holds settings
		/// the chosen functions use.
		/// </summary>
		protected virtual void SaveTaskInfo(XmlElement task)
		{
			task.SetAttribute("Caption", _taskTitle.Text);
			// Stored as eight zero-padded digits, e.g. "1234" becomes "00001234".
			task.SelectSingleNode("Param/RadioAddr").InnerText = Convert.ToInt32(_radioAddress.Text).ToString("D8");

			var param = new AgentParameter((XmlElement) task.SelectSingleNode("Param"));
			param.SetUInt32("Password", _password.Text, "D8");
			param.SetAction("RadioActivated", _radioActivated.Checked);
			param.SetUInt32("NewPassword", _newPassword.Text, "D8");
			param.SetUInt32("IdNumber", _idNumber.Text, "D8");
			param.SetAction("AdjustClock", _adjustClock.Checked);
			param.SetMonthDay("SetDay", _setDay.Text);
			param.SetAction("ResetUseDuration", _resetUseDuration.Checked);
			param.SetIndex("FlowReversal", _flowReversal.SelectedIndex, ThreeStatesConversion, 0);
			param.SetIndex("Counter2", _counter2.SelectedIndex, ThreeStatesConversion, 0);
			param.SetIndex("Fraud1", _fraud1.SelectedIndex, ThreeStatesConversion, 0);
			param.SetIndex("Fraud2", _fraud2.SelectedIndex, ThreeStatesConversion, 0);

			// The counter 1 element is created on demand, and then removed again at the end if
			// nothing was written into it.
			XmlElement counterNode = (XmlElement) param.Element.SelectSingleNode("Counter[@SubUnit='1']");
			if (counterNode == null)
			{
				counterNode = param.Element.OwnerDocument.CreateElement("Counter");
				counterNode.SetAttribute("SubUnit", "1");
				param.Element.AppendChild(counterNode);
			}
			var counter = new AgentParameter(counterNode);
			counter.SetUInt32("IdNumber", _idNumber1.Text, "D8");
			counter.SetIndex("Medium", _medium1.SelectedIndex, MediumConversion, 0);
			counter.SetIndex("Unit", _unit1.SelectedIndex, UnitConversion, 0);
			counter.SetDouble("InitialValue", _initialValue1.Text, InitialValueFormat[_unit1.SelectedIndex]);
			counter.SetDouble("PulseFactor", _pulseFactor1.Text, PulseFactorFormat[_unit1.SelectedIndex]);
			if (_fraud1.SelectedIndex == 2)
			{
				counter.SetAction("ResetFraud", _resetFraud1.Checked);
				counter.SetIndex("FraudActivation", _fraud1Switch.SelectedIndex, SwitchConversion, 0);
			}
			else
			{
				ExtraXml.RemoveChildElement(counter.Element, "ResetFraud");
				ExtraXml.RemoveChildElement(counter.Element, "FraudActivation");
			}
			if (_flowReversal.SelectedIndex == 2)
			{
				counter.SetDouble("ReversalInitialValue", _initialValueReversal.Text, InitialValueFormat[_unit1.SelectedIndex]);
				counter.SetIndex("ReversalActivation", _reversalSwitch.SelectedIndex, SwitchConversion, 0);
				counter.SetIndex("ReversalCounting", _reversalCounting.SelectedIndex, ReversalCountingConversion, 0);
			}
			else
			{
				ExtraXml.RemoveChildElement(counter.Element, "ReversalInitialValue");
				ExtraXml.RemoveChildElement(counter.Element, "ReversalActivation");
				ExtraXml.RemoveChildElement(counter.Element, "ReversalCounting");
			}
			if (!counterNode.HasChildNodes)
				param.Element.RemoveChild(counterNode);

			// Counter 2 is written only when its function index is 2. In every other case an
			// existing element is removed.
			counterNode = (XmlElement) param.Element.SelectSingleNode("Counter[@SubUnit='2']");
			if (_counter2.SelectedIndex == 2)
			{
				if (counterNode == null)
				{
					counterNode = param.Element.OwnerDocument.CreateElement("Counter");
					counterNode.SetAttribute("SubUnit", "2");
					param.Element.AppendChild(counterNode);
				}
				counter = new AgentParameter(counterNode);
				counter.SetUInt32("IdNumber", _idNumber2.Text, "D8");
				counter.SetIndex("Medium", _medium2.SelectedIndex, MediumConversion, 0);
				counter.SetIndex("Unit", _unit2.SelectedIndex, UnitConversion, 0);
				counter.SetDouble("InitialValue", _initialValue2.Text, InitialValueFormat[_unit2.SelectedIndex]);
				counter.SetDouble("PulseFactor", _pulseFactor2.Text, PulseFactorFormat[_unit2.SelectedIndex]);
				if (_fraud2.SelectedIndex == 2)
				{
					counter.SetAction("ResetFraud", _resetFraud2.Checked);
					counter.SetIndex("FraudActivation", _fraud2Switch.SelectedIndex, SwitchConversion, 0);
				}
				else
				{
					ExtraXml.RemoveChildElement(counter.Element, "ResetFraud");
					ExtraXml.RemoveChildElement(counter.Element, "FraudActivation");
				}
				// Returning here ends the method. An element left with no children falls through
				// and is removed.
				if (counterNode.HasChildNodes)
					return;
				param.Element.RemoveChild(counterNode);
			}
			else if (counterNode != null)
				param.Element.RemoveChild(counterNode);
		}

		/// <summary>
		/// Disposes the designer container before the base form cleanup.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		/// <summary>
		/// Designer layout. Each tab page's Tag sets its order for EnableTab. The cancel button has
		/// CausesValidation false so that it can close past invalid fields, and the OK and Cancel
		/// buttons set the DialogResult that EditTask and the Closing handler test.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Param541TaskEditorForm));
			this.mainMenu1 = new System.Windows.Forms.MainMenu(this.components);
			this._tabControl = new System.Windows.Forms.TabControl();
			this._deviceTab = new System.Windows.Forms.TabPage();
			this._password = new System.Windows.Forms.TextBox();
			this._passwordLabel = new System.Windows.Forms.Label();
			this._numberOfDevices = new System.Windows.Forms.NumericUpDown();
			this._numberOfDevicesLabel = new System.Windows.Forms.Label();
			this._radioAddress = new System.Windows.Forms.TextBox();
			this._radioAddressLabel = new System.Windows.Forms.Label();
			this._taskTitle = new System.Windows.Forms.TextBox();
			this._taskTitleLabel = new System.Windows.Forms.Label();
			this._configTab = new System.Windows.Forms.TabPage();
			this._setDayFormat = new System.Windows.Forms.Label();
			this._setDay = new System.Windows.Forms.TextBox();
			this._setDayLabel = new System.Windows.Forms.Label();
			this._note1Label = new System.Windows.Forms.Label();
			this._radioActivated = new System.Windows.Forms.CheckBox();
			this._adjustClock = new System.Windows.Forms.CheckBox();
			this._idNumber = new System.Windows.Forms.TextBox();
			this._idNumberLabel = new System.Windows.Forms.Label();
			this._functionTab = new System.Windows.Forms.TabPage();
			this._note2Label = new System.Windows.Forms.Label();
			this._fraud2Label = new System.Windows.Forms.Label();
			this._fraud2 = new System.Windows.Forms.ComboBox();
			this._fraud1Label = new System.Windows.Forms.Label();
			this._fraud1 = new System.Windows.Forms.ComboBox();
			this._counter2Label = new System.Windows.Forms.Label();
			this._counter2 = new System.Windows.Forms.ComboBox();
			this._flowReversalLabel = new System.Windows.Forms.Label();
			this._flowReversal = new System.Windows.Forms.ComboBox();
			this._counter1Tab = new System.Windows.Forms.TabPage();
			this._fraud1SwitchLabel = new System.Windows.Forms.Label();
			this._fraud1Switch = new System.Windows.Forms.ComboBox();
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
			this._reversal1Tab = new System.Windows.Forms.TabPage();
			this._reversalCountingLabel = new System.Windows.Forms.Label();
			this._reversalCounting = new System.Windows.Forms.ComboBox();
			this._reversalSwitchLabel = new System.Windows.Forms.Label();
			this._reversalSwitch = new System.Windows.Forms.ComboBox();
			this._initialValueReversalLabel = new System.Windows.Forms.Label();
			this._initialValueReversalUnit = new System.Windows.Forms.Label();
			this._initialValueReversal = new System.Windows.Forms.TextBox();
			this._counter2Tab = new System.Windows.Forms.TabPage();
			this._fraud2SwitchLabel = new System.Windows.Forms.Label();
			this._fraud2Switch = new System.Windows.Forms.ComboBox();
			this._unit2 = new System.Windows.Forms.ComboBox();
			this._unit2Label = new System.Windows.Forms.Label();
			this._pulseFactor2Label = new System.Windows.Forms.Label();
			this._initialValue2Label = new System.Windows.Forms.Label();
			this._medium2Label = new System.Windows.Forms.Label();
			this._idNumber2Label = new System.Windows.Forms.Label();
			this._pulseFactor2Unit = new System.Windows.Forms.Label();
			this._initialValue2Unit = new System.Windows.Forms.Label();
			this._pulseFactor2 = new System.Windows.Forms.TextBox();
			this._initialValue2 = new System.Windows.Forms.TextBox();
			this._medium2 = new System.Windows.Forms.ComboBox();
			this._idNumber2 = new System.Windows.Forms.TextBox();
			this._serviceTab = new System.Windows.Forms.TabPage();
			this._changePassword = new System.Windows.Forms.CheckBox();
			this._resetFraud2 = new System.Windows.Forms.CheckBox();
			this._resetFraud1 = new System.Windows.Forms.CheckBox();
			this._resetUseDuration = new System.Windows.Forms.CheckBox();
			this._newPassword = new System.Windows.Forms.TextBox();
			this._ok = new System.Windows.Forms.Button();
			this._cancel = new System.Windows.Forms.Button();
			this._tabControl.SuspendLayout();
			this._deviceTab.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this._numberOfDevices)).BeginInit();
			this._configTab.SuspendLayout();
			this._functionTab.SuspendLayout();
			this._counter1Tab.SuspendLayout();
			this._reversal1Tab.SuspendLayout();
			this._counter2Tab.SuspendLayout();
			this._serviceTab.SuspendLayout();
			this.SuspendLayout();
			// 
			// mainMenu1
			// 
			resources.ApplyResources(this.mainMenu1, "mainMenu1");
			// 
			// _tabControl
			// 
			this._tabControl.AccessibleDescription = null;
			this._tabControl.AccessibleName = null;
			resources.ApplyResources(this._tabControl, "_tabControl");
			this._tabControl.BackgroundImage = null;
			this._tabControl.Controls.Add(this._deviceTab);
			this._tabControl.Controls.Add(this._configTab);
			this._tabControl.Controls.Add(this._functionTab);
			this._tabControl.Controls.Add(this._counter1Tab);
			this._tabControl.Controls.Add(this._reversal1Tab);
			this._tabControl.Controls.Add(this._counter2Tab);
			this._tabControl.Controls.Add(this._serviceTab);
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
			this._deviceTab.Controls.Add(this._password);
			this._deviceTab.Controls.Add(this._passwordLabel);
			this._deviceTab.Controls.Add(this._numberOfDevices);
			this._deviceTab.Controls.Add(this._numberOfDevicesLabel);
			this._deviceTab.Controls.Add(this._radioAddress);
			this._deviceTab.Controls.Add(this._radioAddressLabel);
			this._deviceTab.Controls.Add(this._taskTitle);
			this._deviceTab.Controls.Add(this._taskTitleLabel);
			this._deviceTab.Font = null;
			this._deviceTab.Name = "_deviceTab";
			this._deviceTab.Tag = "0";
			// 
			// _password
			// 
			this._password.AccessibleDescription = null;
			this._password.AccessibleName = null;
			resources.ApplyResources(this._password, "_password");
			this._password.BackgroundImage = null;
			this._password.Font = null;
			this._password.Name = "_password";
			this._password.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.UnsignedInteger_KeyPress);
			this._password.Validating += new System.ComponentModel.CancelEventHandler(this._password_Validating);
			// 
			// _passwordLabel
			// 
			this._passwordLabel.AccessibleDescription = null;
			this._passwordLabel.AccessibleName = null;
			resources.ApplyResources(this._passwordLabel, "_passwordLabel");
			this._passwordLabel.Font = null;
			this._passwordLabel.Name = "_passwordLabel";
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
			// _configTab
			// 
			this._configTab.AccessibleDescription = null;
			this._configTab.AccessibleName = null;
			resources.ApplyResources(this._configTab, "_configTab");
			this._configTab.BackgroundImage = null;
			this._configTab.Controls.Add(this._setDayFormat);
			this._configTab.Controls.Add(this._setDay);
			this._configTab.Controls.Add(this._setDayLabel);
			this._configTab.Controls.Add(this._note1Label);
			this._configTab.Controls.Add(this._radioActivated);
			this._configTab.Controls.Add(this._adjustClock);
			this._configTab.Controls.Add(this._idNumber);
			this._configTab.Controls.Add(this._idNumberLabel);
			this._configTab.Font = null;
			this._configTab.Name = "_configTab";
			this._configTab.Tag = "1";
			// 
			// _setDayFormat
			// 
			this._setDayFormat.AccessibleDescription = null;
			this._setDayFormat.AccessibleName = null;
			resources.ApplyResources(this._setDayFormat, "_setDayFormat");
			this._setDayFormat.Font = null;
			this._setDayFormat.Name = "_setDayFormat";
			// 
			// _setDay
			// 
			this._setDay.AccessibleDescription = null;
			this._setDay.AccessibleName = null;
			resources.ApplyResources(this._setDay, "_setDay");
			this._setDay.BackgroundImage = null;
			this._setDay.Font = null;
			this._setDay.Name = "_setDay";
			this._setDay.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this._setDay_KeyPress);
			this._setDay.Validating += new System.ComponentModel.CancelEventHandler(this._setDay_Validating);
			// 
			// _setDayLabel
			// 
			this._setDayLabel.AccessibleDescription = null;
			this._setDayLabel.AccessibleName = null;
			resources.ApplyResources(this._setDayLabel, "_setDayLabel");
			this._setDayLabel.Font = null;
			this._setDayLabel.Name = "_setDayLabel";
			// 
			// _note1Label
			// 
			this._note1Label.AccessibleDescription = null;
			this._note1Label.AccessibleName = null;
			resources.ApplyResources(this._note1Label, "_note1Label");
			this._note1Label.Font = null;
			this._note1Label.Name = "_note1Label";
			// 
			// _radioActivated
			// 
			this._radioActivated.AccessibleDescription = null;
			this._radioActivated.AccessibleName = null;
			resources.ApplyResources(this._radioActivated, "_radioActivated");
			this._radioActivated.BackgroundImage = null;
			this._radioActivated.Font = null;
			this._radioActivated.Name = "_radioActivated";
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
			// _idNumberLabel
			// 
			this._idNumberLabel.AccessibleDescription = null;
			this._idNumberLabel.AccessibleName = null;
			resources.ApplyResources(this._idNumberLabel, "_idNumberLabel");
			this._idNumberLabel.Font = null;
			this._idNumberLabel.Name = "_idNumberLabel";
			// 
			// _functionTab
			// 
			this._functionTab.AccessibleDescription = null;
			this._functionTab.AccessibleName = null;
			resources.ApplyResources(this._functionTab, "_functionTab");
			this._functionTab.BackgroundImage = null;
			this._functionTab.Controls.Add(this._note2Label);
			this._functionTab.Controls.Add(this._fraud2Label);
			this._functionTab.Controls.Add(this._fraud2);
			this._functionTab.Controls.Add(this._fraud1Label);
			this._functionTab.Controls.Add(this._fraud1);
			this._functionTab.Controls.Add(this._counter2Label);
			this._functionTab.Controls.Add(this._counter2);
			this._functionTab.Controls.Add(this._flowReversalLabel);
			this._functionTab.Controls.Add(this._flowReversal);
			this._functionTab.Font = null;
			this._functionTab.Name = "_functionTab";
			this._functionTab.Tag = "2";
			// 
			// _note2Label
			// 
			this._note2Label.AccessibleDescription = null;
			this._note2Label.AccessibleName = null;
			resources.ApplyResources(this._note2Label, "_note2Label");
			this._note2Label.Font = null;
			this._note2Label.Name = "_note2Label";
			// 
			// _fraud2Label
			// 
			this._fraud2Label.AccessibleDescription = null;
			this._fraud2Label.AccessibleName = null;
			resources.ApplyResources(this._fraud2Label, "_fraud2Label");
			this._fraud2Label.Font = null;
			this._fraud2Label.Name = "_fraud2Label";
			// 
			// _fraud2
			// 
			this._fraud2.AccessibleDescription = null;
			this._fraud2.AccessibleName = null;
			resources.ApplyResources(this._fraud2, "_fraud2");
			this._fraud2.BackgroundImage = null;
			this._fraud2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this._fraud2.Font = null;
			this._fraud2.Items.AddRange(new object[] {
            resources.GetString("_fraud2.Items"),
            resources.GetString("_fraud2.Items1"),
            resources.GetString("_fraud2.Items2")});
			this._fraud2.Name = "_fraud2";
			this._fraud2.SelectedIndexChanged += new System.EventHandler(this._fraud2_SelectedIndexChanged);
			// 
			// _fraud1Label
			// 
			this._fraud1Label.AccessibleDescription = null;
			this._fraud1Label.AccessibleName = null;
			resources.ApplyResources(this._fraud1Label, "_fraud1Label");
			this._fraud1Label.Font = null;
			this._fraud1Label.Name = "_fraud1Label";
			// 
			// _fraud1
			// 
			this._fraud1.AccessibleDescription = null;
			this._fraud1.AccessibleName = null;
			resources.ApplyResources(this._fraud1, "_fraud1");
			this._fraud1.BackgroundImage = null;
			this._fraud1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this._fraud1.Font = null;
			this._fraud1.Items.AddRange(new object[] {
            resources.GetString("_fraud1.Items"),
            resources.GetString("_fraud1.Items1"),
            resources.GetString("_fraud1.Items2")});
			this._fraud1.Name = "_fraud1";
			this._fraud1.SelectedIndexChanged += new System.EventHandler(this._fraud1_SelectedIndexChanged);
			// 
			// _counter2Label
			// 
			this._counter2Label.AccessibleDescription = null;
			this._counter2Label.AccessibleName = null;
			resources.ApplyResources(this._counter2Label, "_counter2Label");
			this._counter2Label.Font = null;
			this._counter2Label.Name = "_counter2Label";
			// 
			// _counter2
			// 
			this._counter2.AccessibleDescription = null;
			this._counter2.AccessibleName = null;
			resources.ApplyResources(this._counter2, "_counter2");
			this._counter2.BackgroundImage = null;
			this._counter2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this._counter2.Font = null;
			this._counter2.Items.AddRange(new object[] {
            resources.GetString("_counter2.Items"),
            resources.GetString("_counter2.Items1"),
            resources.GetString("_counter2.Items2")});
			this._counter2.Name = "_counter2";
			this._counter2.SelectedIndexChanged += new System.EventHandler(this._counter2_SelectedIndexChanged);
			// 
			// _flowReversalLabel
			// 
			this._flowReversalLabel.AccessibleDescription = null;
			this._flowReversalLabel.AccessibleName = null;
			resources.ApplyResources(this._flowReversalLabel, "_flowReversalLabel");
			this._flowReversalLabel.Font = null;
			this._flowReversalLabel.Name = "_flowReversalLabel";
			// 
			// _flowReversal
			// 
			this._flowReversal.AccessibleDescription = null;
			this._flowReversal.AccessibleName = null;
			resources.ApplyResources(this._flowReversal, "_flowReversal");
			this._flowReversal.BackgroundImage = null;
			this._flowReversal.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this._flowReversal.Font = null;
			this._flowReversal.Items.AddRange(new object[] {
            resources.GetString("_flowReversal.Items"),
            resources.GetString("_flowReversal.Items1"),
            resources.GetString("_flowReversal.Items2")});
			this._flowReversal.Name = "_flowReversal";
			this._flowReversal.SelectedIndexChanged += new System.EventHandler(this._flowReversal_SelectedIndexChanged);
			// 
			// _counter1Tab
			// 
			this._counter1Tab.AccessibleDescription = null;
			this._counter1Tab.AccessibleName = null;
			resources.ApplyResources(this._counter1Tab, "_counter1Tab");
			this._counter1Tab.BackgroundImage = null;
			this._counter1Tab.Controls.Add(this._fraud1SwitchLabel);
			this._counter1Tab.Controls.Add(this._fraud1Switch);
			this._counter1Tab.Controls.Add(this._unit1);
			this._counter1Tab.Controls.Add(this._unit1Label);
			this._counter1Tab.Controls.Add(this._pulseFactor1Label);
			this._counter1Tab.Controls.Add(this._initialValue1Label);
			this._counter1Tab.Controls.Add(this._medium1Label);
			this._counter1Tab.Controls.Add(this._idNumber1Label);
			this._counter1Tab.Controls.Add(this._pulseFactor1Unit);
			this._counter1Tab.Controls.Add(this._initialValue1Unit);
			this._counter1Tab.Controls.Add(this._pulseFactor1);
			this._counter1Tab.Controls.Add(this._initialValue1);
			this._counter1Tab.Controls.Add(this._medium1);
			this._counter1Tab.Controls.Add(this._idNumber1);
			this._counter1Tab.Font = null;
			this._counter1Tab.Name = "_counter1Tab";
			this._counter1Tab.Tag = "3";
			// 
			// _fraud1SwitchLabel
			// 
			this._fraud1SwitchLabel.AccessibleDescription = null;
			this._fraud1SwitchLabel.AccessibleName = null;
			resources.ApplyResources(this._fraud1SwitchLabel, "_fraud1SwitchLabel");
			this._fraud1SwitchLabel.Font = null;
			this._fraud1SwitchLabel.Name = "_fraud1SwitchLabel";
			// 
			// _fraud1Switch
			// 
			this._fraud1Switch.AccessibleDescription = null;
			this._fraud1Switch.AccessibleName = null;
			resources.ApplyResources(this._fraud1Switch, "_fraud1Switch");
			this._fraud1Switch.BackgroundImage = null;
			this._fraud1Switch.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this._fraud1Switch.Font = null;
			this._fraud1Switch.Items.AddRange(new object[] {
            resources.GetString("_fraud1Switch.Items"),
            resources.GetString("_fraud1Switch.Items1"),
            resources.GetString("_fraud1Switch.Items2")});
			this._fraud1Switch.Name = "_fraud1Switch";
			this._fraud1Switch.Tag = "";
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
			this._unit1.SelectedIndexChanged += new System.EventHandler(this._unit1_SelectedIndexChanged);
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
			this._pulseFactor1.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.UnsignedDecimal_KeyPress);
			this._pulseFactor1.Validating += new System.ComponentModel.CancelEventHandler(this._pulseFactor1_Validating);
			// 
			// _initialValue1
			// 
			this._initialValue1.AccessibleDescription = null;
			this._initialValue1.AccessibleName = null;
			resources.ApplyResources(this._initialValue1, "_initialValue1");
			this._initialValue1.BackgroundImage = null;
			this._initialValue1.Font = null;
			this._initialValue1.Name = "_initialValue1";
			this._initialValue1.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.UnsignedDecimal_KeyPress);
			this._initialValue1.Validating += new System.ComponentModel.CancelEventHandler(this._initialValue1_Validating);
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
            resources.GetString("_medium1.Items5")});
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
			// _reversal1Tab
			// 
			this._reversal1Tab.AccessibleDescription = null;
			this._reversal1Tab.AccessibleName = null;
			resources.ApplyResources(this._reversal1Tab, "_reversal1Tab");
			this._reversal1Tab.BackgroundImage = null;
			this._reversal1Tab.Controls.Add(this._reversalCountingLabel);
			this._reversal1Tab.Controls.Add(this._reversalCounting);
			this._reversal1Tab.Controls.Add(this._reversalSwitchLabel);
			this._reversal1Tab.Controls.Add(this._reversalSwitch);
			this._reversal1Tab.Controls.Add(this._initialValueReversalLabel);
			this._reversal1Tab.Controls.Add(this._initialValueReversalUnit);
			this._reversal1Tab.Controls.Add(this._initialValueReversal);
			this._reversal1Tab.Font = null;
			this._reversal1Tab.Name = "_reversal1Tab";
			this._reversal1Tab.Tag = "4";
			// 
			// _reversalCountingLabel
			// 
			this._reversalCountingLabel.AccessibleDescription = null;
			this._reversalCountingLabel.AccessibleName = null;
			resources.ApplyResources(this._reversalCountingLabel, "_reversalCountingLabel");
			this._reversalCountingLabel.Font = null;
			this._reversalCountingLabel.Name = "_reversalCountingLabel";
			// 
			// _reversalCounting
			// 
			this._reversalCounting.AccessibleDescription = null;
			this._reversalCounting.AccessibleName = null;
			resources.ApplyResources(this._reversalCounting, "_reversalCounting");
			this._reversalCounting.BackgroundImage = null;
			this._reversalCounting.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this._reversalCounting.Font = null;
			this._reversalCounting.Items.AddRange(new object[] {
            resources.GetString("_reversalCounting.Items"),
            resources.GetString("_reversalCounting.Items1"),
            resources.GetString("_reversalCounting.Items2"),
            resources.GetString("_reversalCounting.Items3")});
			this._reversalCounting.Name = "_reversalCounting";
			this._reversalCounting.Tag = "";
			// 
			// _reversalSwitchLabel
			// 
			this._reversalSwitchLabel.AccessibleDescription = null;
			this._reversalSwitchLabel.AccessibleName = null;
			resources.ApplyResources(this._reversalSwitchLabel, "_reversalSwitchLabel");
			this._reversalSwitchLabel.Font = null;
			this._reversalSwitchLabel.Name = "_reversalSwitchLabel";
			// 
			// _reversalSwitch
			// 
			this._reversalSwitch.AccessibleDescription = null;
			this._reversalSwitch.AccessibleName = null;
			resources.ApplyResources(this._reversalSwitch, "_reversalSwitch");
			this._reversalSwitch.BackgroundImage = null;
			this._reversalSwitch.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this._reversalSwitch.Font = null;
			this._reversalSwitch.Items.AddRange(new object[] {
            resources.GetString("_reversalSwitch.Items"),
            resources.GetString("_reversalSwitch.Items1"),
            resources.GetString("_reversalSwitch.Items2")});
			this._reversalSwitch.Name = "_reversalSwitch";
			this._reversalSwitch.Tag = "";
			// 
			// _initialValueReversalLabel
			// 
			this._initialValueReversalLabel.AccessibleDescription = null;
			this._initialValueReversalLabel.AccessibleName = null;
			resources.ApplyResources(this._initialValueReversalLabel, "_initialValueReversalLabel");
			this._initialValueReversalLabel.Font = null;
			this._initialValueReversalLabel.Name = "_initialValueReversalLabel";
			// 
			// _initialValueReversalUnit
			// 
			this._initialValueReversalUnit.AccessibleDescription = null;
			this._initialValueReversalUnit.AccessibleName = null;
			resources.ApplyResources(this._initialValueReversalUnit, "_initialValueReversalUnit");
			this._initialValueReversalUnit.Font = null;
			this._initialValueReversalUnit.Name = "_initialValueReversalUnit";
			// 
			// _initialValueReversal
			// 
			this._initialValueReversal.AccessibleDescription = null;
			this._initialValueReversal.AccessibleName = null;
			resources.ApplyResources(this._initialValueReversal, "_initialValueReversal");
			this._initialValueReversal.BackgroundImage = null;
			this._initialValueReversal.Font = null;
			this._initialValueReversal.Name = "_initialValueReversal";
			this._initialValueReversal.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.UnsignedDecimal_KeyPress);
			this._initialValueReversal.Validating += new System.ComponentModel.CancelEventHandler(this._initialValue1_Validating);
			// 
			// _counter2Tab
			// 
			this._counter2Tab.AccessibleDescription = null;
			this._counter2Tab.AccessibleName = null;
			resources.ApplyResources(this._counter2Tab, "_counter2Tab");
			this._counter2Tab.BackgroundImage = null;
			this._counter2Tab.Controls.Add(this._fraud2SwitchLabel);
			this._counter2Tab.Controls.Add(this._fraud2Switch);
			this._counter2Tab.Controls.Add(this._unit2);
			this._counter2Tab.Controls.Add(this._unit2Label);
			this._counter2Tab.Controls.Add(this._pulseFactor2Label);
			this._counter2Tab.Controls.Add(this._initialValue2Label);
			this._counter2Tab.Controls.Add(this._medium2Label);
			this._counter2Tab.Controls.Add(this._idNumber2Label);
			this._counter2Tab.Controls.Add(this._pulseFactor2Unit);
			this._counter2Tab.Controls.Add(this._initialValue2Unit);
			this._counter2Tab.Controls.Add(this._pulseFactor2);
			this._counter2Tab.Controls.Add(this._initialValue2);
			this._counter2Tab.Controls.Add(this._medium2);
			this._counter2Tab.Controls.Add(this._idNumber2);
			this._counter2Tab.Font = null;
			this._counter2Tab.Name = "_counter2Tab";
			this._counter2Tab.Tag = "5";
			// 
			// _fraud2SwitchLabel
			// 
			this._fraud2SwitchLabel.AccessibleDescription = null;
			this._fraud2SwitchLabel.AccessibleName = null;
			resources.ApplyResources(this._fraud2SwitchLabel, "_fraud2SwitchLabel");
			this._fraud2SwitchLabel.Font = null;
			this._fraud2SwitchLabel.Name = "_fraud2SwitchLabel";
			// 
			// _fraud2Switch
			// 
			this._fraud2Switch.AccessibleDescription = null;
			this._fraud2Switch.AccessibleName = null;
			resources.ApplyResources(this._fraud2Switch, "_fraud2Switch");
			this._fraud2Switch.BackgroundImage = null;
			this._fraud2Switch.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this._fraud2Switch.Font = null;
			this._fraud2Switch.Items.AddRange(new object[] {
            resources.GetString("_fraud2Switch.Items"),
            resources.GetString("_fraud2Switch.Items1"),
            resources.GetString("_fraud2Switch.Items2")});
			this._fraud2Switch.Name = "_fraud2Switch";
			this._fraud2Switch.Tag = "";
			// 
			// _unit2
			// 
			this._unit2.AccessibleDescription = null;
			this._unit2.AccessibleName = null;
			resources.ApplyResources(this._unit2, "_unit2");
			this._unit2.BackgroundImage = null;
			this._unit2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this._unit2.Font = null;
			this._unit2.Items.AddRange(new object[] {
            resources.GetString("_unit2.Items"),
            resources.GetString("_unit2.Items1"),
            resources.GetString("_unit2.Items2"),
            resources.GetString("_unit2.Items3"),
            resources.GetString("_unit2.Items4"),
            resources.GetString("_unit2.Items5"),
            resources.GetString("_unit2.Items6"),
            resources.GetString("_unit2.Items7"),
            resources.GetString("_unit2.Items8"),
            resources.GetString("_unit2.Items9")});
			this._unit2.Name = "_unit2";
			this._unit2.Tag = "1";
			this._unit2.SelectedIndexChanged += new System.EventHandler(this._unit2_SelectedIndexChanged);
			// 
			// _unit2Label
			// 
			this._unit2Label.AccessibleDescription = null;
			this._unit2Label.AccessibleName = null;
			resources.ApplyResources(this._unit2Label, "_unit2Label");
			this._unit2Label.Font = null;
			this._unit2Label.Name = "_unit2Label";
			// 
			// _pulseFactor2Label
			// 
			this._pulseFactor2Label.AccessibleDescription = null;
			this._pulseFactor2Label.AccessibleName = null;
			resources.ApplyResources(this._pulseFactor2Label, "_pulseFactor2Label");
			this._pulseFactor2Label.Font = null;
			this._pulseFactor2Label.Name = "_pulseFactor2Label";
			// 
			// _initialValue2Label
			// 
			this._initialValue2Label.AccessibleDescription = null;
			this._initialValue2Label.AccessibleName = null;
			resources.ApplyResources(this._initialValue2Label, "_initialValue2Label");
			this._initialValue2Label.Font = null;
			this._initialValue2Label.Name = "_initialValue2Label";
			// 
			// _medium2Label
			// 
			this._medium2Label.AccessibleDescription = null;
			this._medium2Label.AccessibleName = null;
			resources.ApplyResources(this._medium2Label, "_medium2Label");
			this._medium2Label.Font = null;
			this._medium2Label.Name = "_medium2Label";
			// 
			// _idNumber2Label
			// 
			this._idNumber2Label.AccessibleDescription = null;
			this._idNumber2Label.AccessibleName = null;
			resources.ApplyResources(this._idNumber2Label, "_idNumber2Label");
			this._idNumber2Label.Font = null;
			this._idNumber2Label.Name = "_idNumber2Label";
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
			this._pulseFactor2.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.UnsignedDecimal_KeyPress);
			this._pulseFactor2.Validating += new System.ComponentModel.CancelEventHandler(this._pulseFactor2_Validating);
			// 
			// _initialValue2
			// 
			this._initialValue2.AccessibleDescription = null;
			this._initialValue2.AccessibleName = null;
			resources.ApplyResources(this._initialValue2, "_initialValue2");
			this._initialValue2.BackgroundImage = null;
			this._initialValue2.Font = null;
			this._initialValue2.Name = "_initialValue2";
			this._initialValue2.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.UnsignedDecimal_KeyPress);
			this._initialValue2.Validating += new System.ComponentModel.CancelEventHandler(this._initialValue2_Validating);
			// 
			// _medium2
			// 
			this._medium2.AccessibleDescription = null;
			this._medium2.AccessibleName = null;
			resources.ApplyResources(this._medium2, "_medium2");
			this._medium2.BackgroundImage = null;
			this._medium2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this._medium2.Font = null;
			this._medium2.Items.AddRange(new object[] {
            resources.GetString("_medium2.Items"),
            resources.GetString("_medium2.Items1"),
            resources.GetString("_medium2.Items2"),
            resources.GetString("_medium2.Items3"),
            resources.GetString("_medium2.Items4"),
            resources.GetString("_medium2.Items5")});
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
			// _serviceTab
			// 
			this._serviceTab.AccessibleDescription = null;
			this._serviceTab.AccessibleName = null;
			resources.ApplyResources(this._serviceTab, "_serviceTab");
			this._serviceTab.BackgroundImage = null;
			this._serviceTab.Controls.Add(this._changePassword);
			this._serviceTab.Controls.Add(this._resetFraud2);
			this._serviceTab.Controls.Add(this._resetFraud1);
			this._serviceTab.Controls.Add(this._resetUseDuration);
			this._serviceTab.Controls.Add(this._newPassword);
			this._serviceTab.Font = null;
			this._serviceTab.Name = "_serviceTab";
			this._serviceTab.Tag = "6";
			// 
			// _changePassword
			// 
			this._changePassword.AccessibleDescription = null;
			this._changePassword.AccessibleName = null;
			resources.ApplyResources(this._changePassword, "_changePassword");
			this._changePassword.BackgroundImage = null;
			this._changePassword.Font = null;
			this._changePassword.Name = "_changePassword";
			this._changePassword.CheckStateChanged += new System.EventHandler(this._changePassword_CheckStateChanged);
			// 
			// _resetFraud2
			// 
			this._resetFraud2.AccessibleDescription = null;
			this._resetFraud2.AccessibleName = null;
			resources.ApplyResources(this._resetFraud2, "_resetFraud2");
			this._resetFraud2.BackgroundImage = null;
			this._resetFraud2.Font = null;
			this._resetFraud2.Name = "_resetFraud2";
			// 
			// _resetFraud1
			// 
			this._resetFraud1.AccessibleDescription = null;
			this._resetFraud1.AccessibleName = null;
			resources.ApplyResources(this._resetFraud1, "_resetFraud1");
			this._resetFraud1.BackgroundImage = null;
			this._resetFraud1.Font = null;
			this._resetFraud1.Name = "_resetFraud1";
			// 
			// _resetUseDuration
			// 
			this._resetUseDuration.AccessibleDescription = null;
			this._resetUseDuration.AccessibleName = null;
			resources.ApplyResources(this._resetUseDuration, "_resetUseDuration");
			this._resetUseDuration.BackgroundImage = null;
			this._resetUseDuration.Font = null;
			this._resetUseDuration.Name = "_resetUseDuration";
			// 
			// _newPassword
			// 
			this._newPassword.AccessibleDescription = null;
			this._newPassword.AccessibleName = null;
			resources.ApplyResources(this._newPassword, "_newPassword");
			this._newPassword.BackgroundImage = null;
			this._newPassword.Font = null;
			this._newPassword.Name = "_newPassword";
			this._newPassword.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.UnsignedInteger_KeyPress);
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
			// Param541TaskEditorForm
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
			this.Menu = this.mainMenu1;
			this.MinimizeBox = false;
			this.Name = "Param541TaskEditorForm";
			this.ShowInTaskbar = false;
			this.Load += new System.EventHandler(this.Param541TaskEditorForm_Load);
			this.Closing += new System.ComponentModel.CancelEventHandler(this.Param541TaskEditorForm_Closing);
			this._tabControl.ResumeLayout(false);
			this._deviceTab.ResumeLayout(false);
			this._deviceTab.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this._numberOfDevices)).EndInit();
			this._configTab.ResumeLayout(false);
			this._configTab.PerformLayout();
			this._functionTab.ResumeLayout(false);
			this._counter1Tab.ResumeLayout(false);
			this._counter1Tab.PerformLayout();
			this._reversal1Tab.ResumeLayout(false);
			this._reversal1Tab.PerformLayout();
			this._counter2Tab.ResumeLayout(false);
			this._counter2Tab.PerformLayout();
			this._serviceTab.ResumeLayout(false);
			this._serviceTab.PerformLayout();
			this.ResumeLayout(false);
		}
	}
}
