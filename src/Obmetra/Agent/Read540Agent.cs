/*
 * Reads 540 rubric devices through the 636 modem with fixed address fields and a four-frame limit,
 * and keeps the inherited task editing unchanged.
 */
namespace Cynovan.Obmetra.Agent {
	using System.Xml;

	internal class Read540Agent : ReadBy636Agent {

		internal Read540Agent() : base("http://www.cynovan.com/Son540-read") {
		}

		internal override void DisplayTaskProperties(XmlElement task) {
			ShowTaskProperties(task, Properties.Resources.Read540Xsl);
		}
		protected override DeviceEntry636 LoadDeviceEntryFromXml(XmlElement task) {
			DeviceEntry636 result = base.LoadDeviceEntryFromXml(task);
			result.SecondaryAddress.Version = 1;
			result.SecondaryAddress.DeviceType = 0;
			result.RadioDeviceType = 2;
			// Replaces the single frame set by ReadBy636Agent.
			result.MaximalFrameNumber = 4;
			return result;
		}
		protected override string RubricPattern {
			get { return @"^0?540([^0-9]|$)"; }
		}
	}

}
