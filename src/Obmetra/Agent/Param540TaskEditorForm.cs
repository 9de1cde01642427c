/*
 * Edits a task XML element in a modal dialog that has one device tab and four input tabs. Each
 * input tab holds an id number, a medium, a unit, a pulse factor, an initial value and an
 * information text. EditTask prepares the form, LoadTaskInfo copies Param/RadioAddr and each
 * Input[@Channel='n'] into the controls, and SaveTaskInfo writes them back only when the dialog
 * ends with OK. The constructor gathers the per-channel controls into arrays where channel n sits
 * at index n-1, and the loops in load, save and closing all rely on that layout.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using Microsoft.WindowsCE.Forms;
using Cynovan.Obmetra.Properties;
using Cynovan.Utils.Gui;

namespace Cynovan.Obmetra.Agent
{
    public partial class Param540TaskEditorForm : Form
    {
        public Param540TaskEditorForm()
        {
            InitializeComponent();
            // Passing components registers the input panel with the container that Dispose
            // releases.
            _inputPanel = new InputPanel(components);

            _inputTab = new TabPage[] { _input1Tab, _input2Tab, _input3Tab, _input4Tab };
            _idNumber = new TextBox[] { _idNumber1, _idNumber2, _idNumber3, _idNumber4 };
            _medium = new ComboBox[] { _medium1, _medium2, _medium3, _medium4 };
            _unit = new ComboBox[] { _unit1, _unit2, _unit3, _unit4 };
            _pulseFactor = new TextBox[] { _pulseFactor1, _pulseFactor2, _pulseFactor3, _pulseFactor4 };
            _pulseFactorUnit = new Label[] { _pulseFactor1Unit, _pulseFactor2Unit, _pulseFactor3Unit, _pulseFactor4Unit };
            _initialValue = new TextBox[] { _initialValue1, _initialValue2, _initialValue3, _initialValue4 };
            _initialValueUnit = new Label[] { _initialValue1Unit, _initialValue2Unit, _initialValue3Unit, _initialValue4Unit };
            _information = new TextBox[] { _information1, _information2, _information3, _information4 };

            // The designer gives the unit boxes string tags "1" to "4", but
            // _unit_SelectedIndexChanged casts Tag to int. These tags must become the zero-based
            // indexes before LoadTaskInfo sets SelectedIndex and raises that handler.
            for (int i = 0; i < _unit.Length; i++)
            {
                _unit[i].Tag = i;
            }

            // Index 0 is skipped because the designer gives only the first input tab its captions
            // and item lists. Tabs 2 to 4 get copied labels at the same positions, plus the same
            // medium and unit entries, so the combo indexes mean the same thing on every channel.
            for (int i = 1; i < _inputTab.Length; i++)
            {
                _inputTab[i].Controls.Add(CloneLabel(_idNumber1Label));
                _inputTab[i].Controls.Add(CloneLabel(_medium1Label));
                foreach (object item in _medium[0].Items)
                {
                    _medium[i].Items.Add(item);
                }
                _inputTab[i].Controls.Add(CloneLabel(_unit1Label));
                foreach (object item in _unit[0].Items)
                {
                    _unit[i].Items.Add(item);
                }
                _inputTab[i].Controls.Add(CloneLabel(_pulseFactor1Label));
                _inputTab[i].Controls.Add(CloneLabel(_initialValue1Label));
                _inputTab[i].Controls.Add(CloneLabel(_information1Label));
            }
        }


        private void _initialValue_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // The first tab's caption names the field for every channel, since the cloned labels
            // carry the same text.
            Cynovan.Utils.Gui.Validate.WarnIfOutOfRange((TextBox)sender, 0, 999999999, _initialValue1Label.Text, true, e);
        }


        private void _pulseFactor_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            Cynovan.Utils.Gui.Validate.WarnIfOutOfRange((TextBox)sender, 0.000001, 1000, _pulseFactor1Label.Text, true, e);
        }


        private void _radioAddress_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // This uses _radioAddress rather than sender, so the closing check can call it with
            // any argument.
            Cynovan.Utils.Gui.Validate.WarnIfOutOfRange(_radioAddress, 0, 99999999, _radioAddressLabel.Text, false, e);
        }


        private void _unit_SelectedIndexChanged(object sender, EventArgs e)
        {
            ComboBox unit = (ComboBox)sender;
            // Index 0 is the empty entry, matching the empty first element of UnitConversion, so
            // the unit labels show "()" instead of a blank. For example, choosing "kWh" on channel
            // 3 sets its pulse-factor label to "kWh" followed by the per-pulse text, and its
            // initial-value label to "kWh".
            if (unit.SelectedIndex == 0)
            {
                _pulseFactorUnit[(int)unit.Tag].Text = "()" + Resources.Agent_Param540_PerPulse;
                _initialValueUnit[(int)unit.Tag].Text = "()";
            }
            else
            {
                _pulseFactorUnit[(int)unit.Tag].Text = unit.Text + Resources.Agent_Param540_PerPulse;
                _initialValueUnit[(int)unit.Tag].Text = unit.Text;
            }
        }

        private Label CloneLabel(Label original)
        {
            Label copy = new Label();
            copy.Location = original.Location;
            copy.Size = original.Size;
            copy.Text = original.Text;
            return copy;
        }

        /// <summary>
        /// Returns the device count on OK and 0 on cancel. The task element is changed only on OK.
        /// _askNumberOfDevices is stored before ShowDialog so the Load handler can read it.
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
                return (int)_numberOfDevices.Value;
            }
            else
            {
                return 0;
            }
        }

        protected void InitNumberOfDevices(bool askNumberOfDevices)
        {
            _numberOfDevicesLabel.Visible = askNumberOfDevices;
            _numberOfDevices.Visible = askNumberOfDevices;
            // The count is reset to 1, the control's minimum, so callers that hide the field still
            // get 1 back on OK.
            _numberOfDevices.Value = 1;
        }

        protected virtual void LoadTaskInfo(XmlElement task)
        {
            _taskTitle.Text = task.GetAttribute("Caption");
            // Param/RadioAddr must exist under the task; otherwise InnerText is read from null and
            // throws.
            _radioAddress.Text = task.SelectSingleNode("Param/RadioAddr").InnerText;

            AgentParameter param = new AgentParameter((XmlElement)task.SelectSingleNode("Param"));
            // XPath channels run from 1 to 4 while the control arrays run from 0 to 3.
            // MediumConversion and UnitConversion are passed here and again in SaveTaskInfo, so
            // their order has to match the combo items.
            for (int i = 1; i <= 4; i++)
            {
                _idNumber[i - 1].Text = param.GetUInt32(string.Format("Input[@Channel='{0}']/IdNumber", i), "D8");
                _medium[i - 1].SelectedIndex = param.GetIndex(string.Format("Input[@Channel='{0}']/Medium", i), MediumConversion, 0);
                _unit[i - 1].SelectedIndex = param.GetIndex(string.Format("Input[@Channel='{0}']/Unit", i), UnitConversion, 0);
                _pulseFactor[i - 1].Text = param.GetDouble(string.Format("Input[@Channel='{0}']/PulseFactor", i), "G");
                _initialValue[i - 1].Text = param.GetDouble(string.Format("Input[@Channel='{0}']/InitialValue", i), "G");
                _information[i - 1].Text = param.GetString(string.Format("Input[@Channel='{0}']/Information", i), string.Empty);
            }
        }

        private void Param540TaskEditorForm_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            _inputPanel.Enabled = false;
            // No checks run if closing is already cancelled or the user chose Cancel, which also
            // skips validation through CausesValidation false.
            if (!e.Cancel && DialogResult != DialogResult.Cancel)
            {
                _radioAddress_Validating(_radioAddress, e);
                if (!e.Cancel)
                {
                    // Channels are checked in order, and the first failure returns with e.Cancel
                    // set, so the dialog stays open on that field.
                    for (int i = 0; i < _pulseFactor.Length; i++)
                    {
                        _pulseFactor_Validating(_pulseFactor[i], e);
                        if (e.Cancel)
                        {
                            return;
                        }

                        _initialValue_Validating(_initialValue[i], e);
                        if (e.Cancel)
                        {
                            return;
                        }

                        // A pulse factor and an initial value must be given together. For example,
                        // if channel 2 has initial value 500 and an empty pulse factor, closing is
                        // cancelled and its pulse-factor box is flagged.
                        if (string.IsNullOrEmpty(_pulseFactor[i].Text) && !string.IsNullOrEmpty(_initialValue[i].Text))
                        {
                            e.Cancel = true;
                            Cynovan.Utils.Gui.Validate.WarnUserAboutControl(string.Format(Resources.ErrorDependentValueRequired, _pulseFactor1Label.Text, _initialValue1Label.Text), _pulseFactor[i]);
                            return;
                        }
                        if (string.IsNullOrEmpty(_initialValue[i].Text) && !string.IsNullOrEmpty(_pulseFactor[i].Text))
                        {
                            e.Cancel = true;
                            Cynovan.Utils.Gui.Validate.WarnUserAboutControl(string.Format(Resources.ErrorDependentValueRequired, _initialValue1Label.Text, _pulseFactor1Label.Text), _initialValue[i]);
                            return;
                        }
                    }
                }
            }
        }


        private void Param540TaskEditorForm_Load(object sender, System.EventArgs e)
        {
            // The radio address gets focus only when the device count is asked for.
            if (_askNumberOfDevices)
            {
                _radioAddress.Focus();
                _radioAddress.SelectAll();
            }
        }

        protected virtual void SaveTaskInfo(XmlElement task)
        {
            task.SetAttribute("Caption", _taskTitle.Text);
            // The stored address is padded to eight digits, so "42" is saved as "00000042".
            task.SelectSingleNode("Param/RadioAddr").InnerText = Convert.ToInt32(_radioAddress.Text).ToString("D8");

            XmlElement param = (XmlElement)task.SelectSingleNode("Param");
            for (int i = 1; i <= 4; i++)
            {
                XmlElement element = (XmlElement)param.SelectSingleNode(string.Format("Input[@Channel='{0}']", i));
                // A channel with no Input element yet gets a new one carrying its Channel
                // attribute, so the setters have a target.
                if (element == null)
                {
                    element = param.OwnerDocument.CreateElement("Input");
                    element.SetAttribute("Channel", i.ToString());
                    param.AppendChild(element);
                }
                AgentParameter set = new AgentParameter(element);
                set.SetUInt32("IdNumber", _idNumber[i - 1].Text, "D8");
                set.SetIndex("Medium", _medium[i - 1].SelectedIndex, MediumConversion, 0);
                set.SetIndex("Unit", _unit[i - 1].SelectedIndex, UnitConversion, 0);
                set.SetDouble("PulseFactor", _pulseFactor[i - 1].Text, "G");
                set.SetDouble("InitialValue", _initialValue[i - 1].Text, "G");
                set.SetString("Information", _information[i - 1].Text);
                // If the setters added no child elements, the new or existing Input is removed.
                // The Channel attribute does not count as a child node.
                if (!element.HasChildNodes)
                {
                    param.RemoveChild(element);
                }
            }
        }

        /// <summary>
        /// The designer attaches this filter to the pulse-factor and initial-value boxes.
        /// </summary>
        private void SignedFloat_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            KeyPressFilter.SignedFloat(e);
        }


        private void UnsignedDecimal_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            KeyPressFilter.UnsignedDecimal(e);
        }


        /// <summary>
        /// The designer attaches this filter to the id number, radio address and device count
        /// fields.
        /// </summary>
        private void UnsignedInteger_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            KeyPressFilter.UnsignedInteger(e);
        }
    }
}
