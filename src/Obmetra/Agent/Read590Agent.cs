/*
 * Reads 590 rubric devices through the 636 modem and keeps the single-frame default from
 * ReadBy636Agent.
 */
namespace Cynovan.Obmetra.Agent {
	using System.Xml;

	internal class Read590Agent : ReadBy636Agent {

		internal Read590Agent() : base("http://www.cynovan.com/Son590-read") {
		}

		internal override void DisplayTaskProperties(XmlElement task) {
			ShowTaskProperties(task, Properties.Resources.Read590Xsl);
		}
		protected override DeviceEntry636 LoadDeviceEntryFromXml(XmlElement task) {
			DeviceEntry636 result = base.LoadDeviceEntryFromXml(task);
			// This fixed manufacturer replaces whatever the inherited entry held, while bit 0x01
			// is ORed in below, so bits set earlier survive.
			result.SecondaryAddress.Manufacturer = "NEO";
			result.SecondaryAddress.Version = 4;
			result.SecondaryAddress.DeviceType = 7;
			result.RadioDeviceType = 4;
			result.Options |= 0x01;
			return result;
		}
		protected override string RubricPattern {
			get { return @"^0?590([^0-9]|$)"; }
		}
	}

}
