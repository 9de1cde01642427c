/*
 * Runs one radio read of a device through the 636 modem and stores the decoded records under the
 * task's Data element. Subclasses shape the device entry it sends.
 */
namespace Cynovan.Obmetra.Agent {

	using System.Xml;
	using Cynovan.Mbus;
	using Cynovan.Utils;

	internal abstract class ReadBy636Agent : By636Agent {

		internal ReadBy636Agent(string name) : base(name) {
		}

		internal override bool DoTask(XmlElement task, Modem636 modem) {
			Device.Zone = modem.Zone;
			try {

				modem.AddDeviceEntry(LoadDeviceEntryFromXml(task));

				if (modem.RadioReadProcess()) {
					Device.ReadAndDecode(1,6);
				
					XmlElement dstData = ExtraXml.GetElementOrCreate(task, "Data");
					// Clearing first keeps records from an earlier run from mixing with the new
					// ones.
					dstData.RemoveAll();
					WriteResultToXml(task, TaskResult.NoError);
					WriteRadioDebugToXml(task, modem);
					Device.Records.SaveToXml(dstData);
					return true;
				}
				WriteResultToXml(task, TaskResult.RadioCommunicationError);
				WriteRadioDebugToXml(task, modem);
			}
			catch (MbusDataLinkException) {
				WriteResultToXml(task, TaskResult.CommunicationError);
			}
			return false;
		}
		protected override DeviceEntry636 LoadDeviceEntryFromXml(XmlElement task) {
			DeviceEntry636 result = base.LoadDeviceEntryFromXml(task);
			if (Settings.GetBool("/Settings/UpdateDeviceClock")) {
				result.Options = 0x80;
			}
			result.MaximalFrameNumber = 1;
			return result;
		}
	}

}
