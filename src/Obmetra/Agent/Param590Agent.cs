using System.Xml;

using Cynovan.Mbus;
using Cynovan.Utils;

namespace Cynovan.Obmetra.Agent
{
	/// <summary>
	/// agent for writing parameters to a PulsOmeter
	/// </summary>
	internal class Param590Agent : ParamBy636Agent
	{
		// construction
		internal Param590Agent()
			: base("http://www.cynovan.com/Son590-param")
		{
		}

		// member functions

		#region Overrides

		internal override void DisplayTaskProperties(XmlElement task)
		{
			ShowTaskProperties(task, Properties.Resources.Param590Xsl);
		}

		// edit the task represented by the XML element
		protected override int EditTask(XmlElement task, bool askNumberOfDevices)
		{
			// let the user select the parameters
			Param590TaskEditorForm form = new Param590TaskEditorForm();
			int numberOfDevices = form.EditTask(FormTitle, task, askNumberOfDevices);
			form.Dispose();
			return numberOfDevices;
		}

		// Load device data from the XML element defining the task
		protected override DeviceEntry636 LoadDeviceEntryFromXml(XmlElement task)
		{
			// load the info common to all M-bus agents
			DeviceEntry636 device = base.LoadDeviceEntryFromXml(task);

			// but override this
			device.SecondaryAddress.Manufacturer = "NEO";
			// The manufacturer, version and device type are forced regardless of the task XML, and
			// parametrization relies on radio device type 4.
			device.SecondaryAddress.Version = 4;
			device.SecondaryAddress.DeviceType = 7;		// water meter
			// wM-Bus radio device type required for parametrization
			device.RadioDeviceType = 4;

			return device;
		}

		// Send commands of the user data application layer to the device.
		protected override void ParametrizeDevice(XmlElement task)
		{
			AgentParameter parameter = new AgentParameter(
				(XmlElement)task.SelectSingleNode("Param"));
			// initialize commands and send them later as one frame
			byte[] commands = new byte[] { 0x51 };

			// set medium (note differences to an M-Bus PulsGEM are:
			// - no ID number
			// - parameter range)
			uint medium;
			if (parameter.TryGetUInt32("Medium", out medium))
				commands = ByteArray.Concat(commands, new byte[] { 0x01, 0xFD, 0x09 },
					MbusConverter.UInt64ToIntBin(medium, 1));

			// synchronize clock of device with this computer
			if (parameter.GetString("AdjustClock", "0") != "0")
				commands = ByteArray.Concat(commands, new byte[] { 0x04, 0x6D },
					MbusConverter.DateTimeToDateTimeF(ExtraDateTime.StandardTimeNow));

			// initial value
			uint initialValue;
			// Unlike the 580 agents, the value is sent unscaled as an integer, in 3 BCD bytes with
			// DIF 0x0B. That allows at most 6 digits, so 123456 is sent as is.
			if (parameter.TryGetUInt32("InitialValue", out initialValue))
				commands = ByteArray.Concat(commands, new byte[] { 0x0B, 0x13 },
					MbusConverter.UInt64ToBcd(initialValue, 3));

			// operating mode
			uint operatingMode;
			// Only the values 1 and 2 send a mode command. Any other value leaves the device's
			// mode as it is.
			if (parameter.TryGetUInt32("OperatingMode", out operatingMode))
				switch (operatingMode)
				{
					case 1:
						commands = ByteArray.Concat(commands, new byte[] { 0x02, 0xFD, 0x17, 0x00, 0x04 });
						break;
					case 2:
						commands = ByteArray.Concat(commands, new byte[] { 0x02, 0xFD, 0x17, 0x00, 0x00 });
						break;
					default:
						// don't send a command at all in this case
						break;
				}

			// send data
			Device.SendUserData(commands);
		}

		// return regular expression pattern to match rubrics
		// that this agent can handle
		protected override string RubricPattern
		{
			get
			{
				// rubrics are ..590 and ..590R
				return @"^0?590([^0-9]|$)";
			}
		}
		#endregion
	}
}
