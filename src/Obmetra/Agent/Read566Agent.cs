/*
 * Reads 566 rubric heat cost allocators through the 636 modem. The task's DataToRead code picks
 * both the frame limit and the reset subcode. Editing uses the TaskEditorForm overload that also
 * receives the radio-address step and the rubric pattern.
 */
namespace Cynovan.Obmetra.Agent {
	using System;
	using System.Xml;
	using Cynovan.Mbus;

	internal class Read566Agent : ReadBy636Agent {

		internal Read566Agent() : base("http://www.cynovan.com/Son566-read") {
		}

		protected override DeviceEntry636 LoadDeviceEntryFromXml(XmlElement task) {
			DeviceEntry636 result = base.LoadDeviceEntryFromXml(task);
			result.SecondaryAddress.Version = 22;
			result.SecondaryAddress.DeviceType = (byte)MbusDeviceType.HeatCostAllocator;
			result.RadioDeviceType = 7;
			result.Options |= 0x10;
			// Codes are matched in hex: 0x02 gives 2 frames and subcode 0x21, and 0x53 gives 3
			// frames and subcode 0x80. Code 1, the editor's first item, lands in the default of 1
			// frame and subcode 0x21.
			switch (Convert.ToInt32(task.SelectSingleNode("Param/DataToRead").InnerText)) {
				case 0x02:
					result.MaximalFrameNumber = 2;
					result.ApplicationResetSubcode = 0x21;
					break;
				case 0x03:
					result.MaximalFrameNumber = 2;
					result.ApplicationResetSubcode = 0x22;
					break;
				case 0x51:
					result.MaximalFrameNumber = 1;
					result.ApplicationResetSubcode = 0x80;
					break;
				case 0x52:
					result.MaximalFrameNumber = 2;
					result.ApplicationResetSubcode = 0x80;
					break;
				case 0x53:
					result.MaximalFrameNumber = 3;
					result.ApplicationResetSubcode = 0x80;
					break;
				case 0x63:
					result.MaximalFrameNumber = 3;
					result.ApplicationResetSubcode = 0;
					break;
				default:
					result.MaximalFrameNumber = 1;
					result.ApplicationResetSubcode = 0x21;
					break;
			}
			return result;
		}
		protected override int EditTask(XmlElement task, bool isNewTask) {
			string[] itemNames = Properties.Resources.Agent_Read566_DataToRead.Replace("\r\n","\n").Split('\n');
			// The editor is given only 1, 2 and 3, one per resource line, and none of the 0x51,
			// 0x52, 0x53 or 0x63 codes handled above.
			int[] itemValues = new int[] {0x01, 0x02, 0x03};
			TaskEditorForm taskEditorForm = new TaskEditorForm();
			int result = taskEditorForm.EditTask(FormTitle, task, isNewTask, RadioAddressIncrement, RubricPattern, itemNames, itemValues);
			taskEditorForm.Dispose();
			return result;
		}
		internal override void DisplayTaskProperties(XmlElement task) {
			ShowTaskProperties(task, Properties.Resources.Read566Xsl);
		}
		protected override string RubricPattern {
			get { return @"^0?566([^0-9]|$)"; }
		}
	}

}
