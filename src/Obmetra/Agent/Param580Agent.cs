using System;
using System.Xml;

using Cynovan.Mbus;
using Cynovan.Utils;

namespace Cynovan.Obmetra.Agent
{
	/// <summary>
	/// agent for writing parameters to an M-bus PulsGEM
	/// </summary>
	internal class Param580Agent : ParamBy636Agent
	{
		// construction
		internal Param580Agent()
			: base("http://www.cynovan.com/Son580-param")
		{
		}

		// construction for derived class
		protected Param580Agent(string name)
			: base(name)
		{
		}

		// member functions

		#region Overrides

		internal override void DisplayTaskProperties(XmlElement task)
		{
			ShowTaskProperties(task, Properties.Resources.Param580Xsl);
		}

		// edit the task represented by the XML element
		protected override int EditTask(XmlElement task, bool askNumberOfDevices)
		{
			// let the user select the parameters
			Param580TaskEditorForm form = new Param580TaskEditorForm();
			// The returned count is 0 when the dialog is cancelled and at least 1 when it is
			// confirmed, because the spin box minimum is 1.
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
			device.SecondaryAddress.Version = 10;
			// The version and device type are fixed here whatever the task XML holds.
			// Param581Agent then replaces only the version.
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

			// set ID (Text: 8 byte BCD -> 4 byte BCD)
			uint idNumber;
			// Every block is optional and is added only when its parameter parses. The leading
			// 0x51 byte is always sent, even when no block is added.
			if (parameter.TryGetUInt32("IdNumber", out idNumber))
				commands = ByteArray.Concat(commands, new byte[] { 0x0C, 0x79 },
					MbusConverter.UInt64ToBcd(idNumber, 4));

			// set medium
			uint medium;
			if (parameter.TryGetUInt32("Medium", out medium))
				commands = ByteArray.Concat(commands, new byte[] { 0x01, 0xFD, 0x09 },
					MbusConverter.UInt64ToIntBin(medium, 1));

			// synchronize clock of device with this computer
			if (parameter.GetString("AdjustClock", "0") != "0")
				commands = ByteArray.Concat(commands, new byte[] { 0x04, 0x6D },
					MbusConverter.DateTimeToDateTimeF(ExtraDateTime.StandardTimeNow));

			// initial value (m3 to l)
			double initialValue;
			// The value in m3 is scaled to litres and rounded, so 12.3456 m3 is sent as 12346 l
			// in 4 BCD bytes. That allows at most 8 digits, which matches the editor's limit of
			// 99999.999.
			if (parameter.TryGetDouble("InitialValue", out initialValue))
				commands = ByteArray.Concat(commands, new byte[] { 0x0C, 0x13 },
					MbusConverter.UInt64ToBcd(
					(ulong)Math.Round(initialValue * 1000), 4));

			// pulse factor
			double pulseFactor;
			// The factor is scaled by 1000 and rounded into 2 BCD bytes, so 2.5 is sent as 2500.
			// That allows at most 4 digits, which matches the editor's limit of 9.999.
			if (parameter.TryGetDouble("PulseFactor", out pulseFactor))
				commands = ByteArray.Concat(commands, new byte[] { 0x0A, 0x90, 0x28 },
					MbusConverter.UInt64ToBcd(
					(ulong)Math.Round(pulseFactor * 1000), 2));

			// operating mode
			uint operatingMode;
			// Only the stored values 1 and 2 produce a command. The value 0, from the first list
			// entry, leaves the device's mode unchanged.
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
			// The leading zero is optional, and anything after 580 except a digit is accepted, so
			// 5801 does not match.
			get
			{
				// rubrics are ..580 and ..580R
				return @"^0?580([^0-9]|$)";
			}
		}
		#endregion
	}
}
