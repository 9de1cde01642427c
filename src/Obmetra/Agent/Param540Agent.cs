namespace Cynovan.Obmetra.Agent {
	using System;
	using System.Text;

	using System.Windows.Forms;
	using System.Xml;
	using System.Xml.Xsl;

	using Cynovan.Obmetra.Properties;
	using Cynovan.Utils;

	internal class Param540Agent : ParamBy636Agent {

		internal Param540Agent() : base("http://www.cynovan.com/Son540-param") {
		}

		internal override void DisplayTaskProperties(XmlElement task) {
			ShowTaskProperties(task, Resources.Param540Xsl);
		}

		protected override int EditTask(XmlElement task, bool askNumberOfDevices) {
			Param540TaskEditorForm form = new Param540TaskEditorForm();
			int devicesCount = form.EditTask(this.FormTitle, task, askNumberOfDevices);
			form.Dispose();
			return devicesCount;
		}

		protected override DeviceEntry636 LoadDeviceEntryFromXml(XmlElement task) {
			DeviceEntry636 entry = base.LoadDeviceEntryFromXml(task);
			// Fixed identification values for this device kind override those loaded by the base
			// class.
			entry.SecondaryAddress.Version = 0x01;
			entry.SecondaryAddress.DeviceType = 0x00;
			entry.RadioDeviceType = 0x02;
			return entry;
		}

		protected override void ParametrizeDevice(XmlElement task) {
			for(int channel = 1; channel <= 0x04; channel ++) { // Build 4 channel
				XmlElement inputNode = (XmlElement) task.SelectSingleNode("Param/Input[@Channel='" + channel + "']");
				if (inputNode != null) { // If inputNode not exists skip to next channel
					
					uint id;
					string medium, unit;
					double pulseFactor, initialValue;
					string info;

					// Read input parameters from XML node
					AgentParameter param = new AgentParameter(inputNode);

					// Build user data message 
					byte[] data = ByteArray.Empty;
					if (param.TryGetUInt32("IdNumber", out id))
						data = ByteArray.Concat(
							data,
							new byte[] { 0x05, 0x04, (byte) (0x3A + (0x04 - channel) * 50), 0x40 },	// Ident number, channel 4 at 0x3A
							ByteArray.GetBytes(id, true)											// Ident
						);
					if (param.TryGetString("Medium", out medium))
						data = ByteArray.Concat(
							data,
							new byte[] { 0x05, 0x03, (byte) (0x3E + (0x04 - channel) * 50), 0x40 },			// Medium, channel 4 at 0x3E
							Encoding.ASCII.GetBytes(medium.PadRight(3).Substring(0, 3))	// 3 letter code, extra chars is cutoffed, missing chars is filled with space
						);
					if (param.TryGetString("Unit", out unit))
						data = ByteArray.Concat(
							data,
							new byte[] { 0x05, 0x05, (byte) (0x41 + (0x04 - channel) * 50), 0x40 },					// Unit, channel 4 at 0x41
							Encoding.ASCII.GetBytes(unit.PadRight(5).Substring(0, 5))	// 5 letter code, extra chars is cutoffed, missing chars is filled with space
						);

					// Non-short-circuit & so both values are read; the block is written only when
					// both exist.
					bool pulseDefined = param.TryGetDouble("PulseFactor", out pulseFactor) & param.TryGetDouble("InitialValue", out initialValue);
					if (pulseDefined) {
						// The initial value is stored as a pulse count, e.g. 12.5 with factor 0.5
						// gives 25; a zero factor gives infinity or NaN, which are sent as 0.
						initialValue = Math.Round(Math.Abs((initialValue / pulseFactor)));
						UInt32 uInitialValue;
						if (Double.IsNaN(initialValue) || Double.IsInfinity(initialValue))
							uInitialValue = UInt32.MinValue;
						else
							uInitialValue = (uint) initialValue;
						data = ByteArray.Concat( // Pulse factor, channel 4 at 0x46
							data,
							new byte[] { 0x05, 0x0C, (byte) (0x46 + (0x04 - channel) * 50), 0x40 },
							ByteArray.GetBytes(Math.Abs(pulseFactor), true),
							ByteArray.GetBytes(uInitialValue, true)
						);
					}

					if (param.TryGetString("Information", out info))
						data = ByteArray.Concat(
							data,
							new byte[] { 0x05, 24, 							// Description, channel 4 at 0x52
							(byte) (0x52 + (0x04 - channel) * 50), 0x40 },
							Encoding.ASCII.GetBytes(info.PadRight(24).Substring(0, 24))	// Extra chars is cutoffed, missing chars is filled with space
						);
					
					// Nothing is sent when the input node defines none of these values.
					if (data.Length > 0) {
						// Each message is wrapped in the same five-byte prefix and a trailing
						// 0xFF.
						data = ByteArray.Concat(new byte[] { 0x51, 0x0F, 0x01, 0xF0, 0x01 }, data, new byte[] { 0xFF });
						Device.SendUserData(data);
					}

					// Send dummy user data for each value defined in max count of user data messages { 0 -> 105, 1 -> 112}
					if (pulseDefined) {
						data = new byte[] { 0x51, 0x0F, 0x01, 0xF0, 0x01, 0x05, 0x04, 0x00, 0x02, 0x00, 0x00, 0x00, 0x00, 0x05, 0x04, 0x00, 0x40, 0x00, 0x00, 0x00, 0x00 };
						// Register offsets step by 4 per channel, so channel 2 uses 0x08 and 0x1C.
						data[7] = (byte)(0x04 + (channel - 1) * 0x04);
						data[15] = (byte)(0x18 + (channel - 1) * 0x04);
						// The sixteen zeroed entries are split over two messages, indices 0 to 6
						// and then 7 to 15.
						for (int messageIndex = 0x00; messageIndex <= 0x06; messageIndex++) {
							data = ByteArray.Concat(
								data, 
								new byte[] { 0x05, 0x04, (byte) (messageIndex * 0x10 + (channel - 1) * 0x04), 0x41, 0x00, 0x00, 0x00, 0x00 }
							);
						}
						data = ByteArray.Concat(data, new byte[] { 0xFF });
						Device.SendUserData(data);

						data = new byte[] { 0x51, 0x0F, 0x01, 0xF0, 0x01 };
						for (int messageIndex = 0x07; messageIndex <= 0x0F; messageIndex++) {
							data = ByteArray.Concat(
								data, 
								new byte[] { 0x05, 0x04, (byte) (messageIndex * 0x10 + (channel - 1) * 0x04), 0x41, 0x00, 0x00, 0x00, 0x00 }
							);
						}
						data = ByteArray.Concat(data, new byte[] { 0xFF });
						Device.SendUserData(data);
					}
				} // If Input exists
			}
		}

		protected override string RubricPattern {
			get {
				// Matches rubrics starting with 540 or 0540 that are not followed by another
				// digit, so 5400 does not match.
				return @"^0?540([^0-9]|$)";
			}
		}
	}
}
