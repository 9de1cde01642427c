/*
 * Reads 539 rubric devices through the 636 modem, choosing the frame limit from the task's
 * DataToRead value and leaving the rest of the read to ReadBy636Agent.
 */
namespace Cynovan.Obmetra.Agent {
	using System;
	using System.Xml;

	internal class Read539Agent : ReadBy636Agent {

		internal Read539Agent() : base("http://www.cynovan.com/Son539-read") {
		}

		internal override void DisplayTaskProperties(XmlElement task) {
			ShowTaskProperties(task, Properties.Resources.Read539Xsl);
		}
		protected override int EditTask(XmlElement task, bool askNumberOfDevices) {
			string[] itemNames = Properties.Resources.Agent_Read539_DataToRead.Replace("\r\n","\n").Split('\n');
			// The fourth resource line maps to 0, which the switch below gives the highest frame
			// limit, 5.
			int[] itemValues = new int[] {1, 2, 3, 0};
			TaskEditorForm taskEditorForm = new TaskEditorForm();
			int result = taskEditorForm.EditTask(FormTitle, task, askNumberOfDevices, itemNames, itemValues);
			taskEditorForm.Dispose();
			return result;
		}
		protected override DeviceEntry636 LoadDeviceEntryFromXml(XmlElement task) {
			DeviceEntry636 result = base.LoadDeviceEntryFromXml(task);
			result.SecondaryAddress.Version = 4;
			result.SecondaryAddress.DeviceType = 4;
			result.RadioDeviceType = 1;
			// For example, 0 gives 5 frames and 3 gives 3, while 1 and unlisted values keep a
			// single frame. Unlike the 531 agent, no reset subcode is set here.
			switch (Convert.ToInt32(task.SelectSingleNode("Param/DataToRead").InnerText)) {
				case 0:
					result.MaximalFrameNumber = 5;
					break;
				case 2:
					result.MaximalFrameNumber = 2;
					break;
				case 3:
					result.MaximalFrameNumber = 3;
					break;
				default:
					result.MaximalFrameNumber = 1;
					break;
			}
			return result;
		}
		protected override string RubricPattern {
			get { return @"^0?539([^0-9]|$)"; }
		}
	}

}
