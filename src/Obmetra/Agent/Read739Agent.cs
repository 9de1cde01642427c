/*
 * Reads 739 and 749 rubric devices through the 636 modem, taking the frame limit from DataToRead.
 * Editing uses the TaskEditorForm overload that also receives the address step and the rubric
 * pattern.
 */
namespace Cynovan.Obmetra.Agent {
	using System;
	using System.Xml;

	internal class Read739Agent : ReadBy636Agent {

		protected override string RubricPattern {
			// The pattern takes an optional leading 0, then 7, then 3 or 4, then 9, followed by a
			// non-digit or the end, so "0749 a" matches and "7391" does not.
			get { return @"^0?7[34]9([^0-9]|$)"; }
		}

		internal Read739Agent() : base("http://www.cynovan.com/Son739-read") {
		}

		protected override DeviceEntry636 LoadDeviceEntryFromXml(XmlElement task) {
			DeviceEntry636 result = base.LoadDeviceEntryFromXml(task);
			result.SecondaryAddress.Version = 25;
			result.SecondaryAddress.DeviceType = 4;
			result.RadioDeviceType = 6;
			// Plain assignment drops any Options bits from the inherited entry, so the clock
			// setting is read again to put 0x80 back.
			result.Options = 0x10;
			if (Settings.GetBool("/Settings/UpdateDeviceClock")) {
				result.Options |= 0x80;
			}
			switch (Convert.ToInt32(task.SelectSingleNode("Param/DataToRead").InnerText)) {
				case 0:
					result.MaximalFrameNumber = 6;
					break;
				case 1:
					result.MaximalFrameNumber = 1;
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
		protected override int EditTask(XmlElement task, bool isNewTask) {
			string[] itemNames = Properties.Resources.Agent_Read739_DataToRead.Replace("\r\n","\n").Split('\n');
			int[] itemValues = new int[] {1, 2, 3, 0};
			TaskEditorForm taskEditorForm = new TaskEditorForm();
			int result = taskEditorForm.EditTask(FormTitle, task, isNewTask, RadioAddressIncrement, RubricPattern, itemNames, itemValues);
			taskEditorForm.Dispose();
			return result;
		}
		internal override void DisplayTaskProperties(XmlElement task) {
			ShowTaskProperties(task, Properties.Resources.Read739Xsl);
		}
	}

}
