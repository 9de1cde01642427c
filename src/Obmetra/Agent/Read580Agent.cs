/*
 * Reads 580 rubric devices through the 636 modem. Only the version, device type and radio type are
 * set here, so the frame limit stays at the single frame from ReadBy636Agent.
 */
namespace Cynovan.Obmetra.Agent {
	using System.Xml;

	internal class Read580Agent : ReadBy636Agent {

		internal Read580Agent() : base("http://www.cynovan.com/Son580-read") {
		}

		internal override void DisplayTaskProperties(XmlElement task) {
			ShowTaskProperties(task, Properties.Resources.Read580Xsl);
		}
		protected override DeviceEntry636 LoadDeviceEntryFromXml(XmlElement task) {
			DeviceEntry636 result = base.LoadDeviceEntryFromXml(task);
			result.SecondaryAddress.Version = 10;
			result.SecondaryAddress.DeviceType = 7;
			result.RadioDeviceType = 4;
			return result;
		}
		protected override string RubricPattern {
			get { return @"^0?580([^0-9]|$)"; }
		}
	}

}
