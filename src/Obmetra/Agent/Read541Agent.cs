/*
 * Reads 541 rubric devices through the 636 modem with fixed address fields and three frames, and
 * keeps the inherited editing.
 */
namespace Cynovan.Obmetra.Agent {
	using System.Xml;

	internal class Read541Agent : ReadBy636Agent {

		internal Read541Agent() : base("http://www.cynovan.com/Son541-read") {
		}

		internal override void DisplayTaskProperties(XmlElement task) {
			ShowTaskProperties(task, Properties.Resources.Read541Xsl);
		}
		protected override DeviceEntry636 LoadDeviceEntryFromXml(XmlElement task) {
			DeviceEntry636 result = base.LoadDeviceEntryFromXml(task);
			result.SecondaryAddress.Version = 10;
			result.SecondaryAddress.DeviceType = 0;
			result.RadioDeviceType = 6;
			// The OR keeps the 0x80 bit that ReadBy636Agent may have set from the
			// UpdateDeviceClock setting.
			result.Options |= 0x10;
			result.MaximalFrameNumber = 3;
			return result;
		}
		protected override string RubricPattern {
			get { return @"^0?541([^0-9]|$)"; }
		}
	}

}
