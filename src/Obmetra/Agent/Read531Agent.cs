/*
 * Reads 531 and 449 rubric devices through the 636 modem. The task's DataToRead choice becomes the
 * frame limit and reset subcode of the device entry that ReadBy636Agent sends.
 */
namespace Cynovan.Obmetra.Agent {
	using System;
	using System.Xml;

	internal class Read531Agent : ReadBy636Agent {

		internal Read531Agent() : base("http://www.cynovan.com/Son531-read") {
		}

		internal override void DisplayTaskProperties(XmlElement task) {
			ShowTaskProperties(task, Properties.Resources.Read531Xsl);
		}
		protected override int EditTask(XmlElement task, bool askNumberOfDevices) {
			string[] itemNames = Properties.Resources.Agent_Read531_DataToRead.Replace("\r\n","\n").Split('\n');
			// These values pair by position with the resource lines, so the first line stores 1,
			// and the resource must keep four lines in this order.
			int[] itemValues = new int[] {1, 2, 3, 4};
			TaskEditorForm taskEditorForm = new TaskEditorForm();
			int result = taskEditorForm.EditTask(FormTitle, task, askNumberOfDevices, itemNames, itemValues);
			taskEditorForm.Dispose();
			return result;
		}
		protected override DeviceEntry636 LoadDeviceEntryFromXml(XmlElement task) {
			DeviceEntry636 result = base.LoadDeviceEntryFromXml(task);
			result.SecondaryAddress.Version = 12;
			result.SecondaryAddress.DeviceType = 4;
			result.RadioDeviceType = 3;
			// For example, DataToRead 2 gives 6 frames and subcode 1, while 1 or any unlisted
			// number falls to the default of 4 frames and subcode 0.
			switch (Convert.ToInt32(task.SelectSingleNode("Param/DataToRead").InnerText)) {
				case 2:
					result.MaximalFrameNumber = 6;
					result.ApplicationResetSubcode = 1;
					break;
				case 3:
					result.MaximalFrameNumber = 4;
					result.ApplicationResetSubcode = 2;
					break;
				case 4:
					result.MaximalFrameNumber = 4;
					result.ApplicationResetSubcode = 3;
					break;
				default:
					result.MaximalFrameNumber = 4;
					result.ApplicationResetSubcode = 0;
					break;
			}
			return result;
		}
		/// <summary>
		/// Steps radio addresses by 2 instead of the inherited value.
		/// </summary>
		protected override uint RadioAddressIncrement {
			get { return 2; }
		}
		protected override string RubricPattern {
			get { return "^0?(531|449)([^0-9]|$)"; }
		}
	}

}
