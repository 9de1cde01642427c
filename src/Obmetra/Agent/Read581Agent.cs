/*
 * Reads 581 rubric devices through the 636 modem. It matches the 580 agent except for version 20,
 * and it keeps the single frame set by ReadBy636Agent.
 */
namespace Cynovan.Obmetra.Agent {
	using System.Xml;

	internal class Read581Agent : ReadBy636Agent {

		internal Read581Agent() : base("http://www.cynovan.com/Son581-read") {
		}

		internal override void DisplayTaskProperties(XmlElement task) {
			ShowTaskProperties(task, Properties.Resources.Read581Xsl);
		}
		protected override DeviceEntry636 LoadDeviceEntryFromXml(XmlElement task) {
			DeviceEntry636 result = base.LoadDeviceEntryFromXml(task);
			result.SecondaryAddress.Version = 20;
			result.SecondaryAddress.DeviceType = 7;
			result.RadioDeviceType = 4;
			return result;
		}
		protected override string RubricPattern {
			get { return @"^0?581([^0-9]|$)"; }
		}
	}

}
