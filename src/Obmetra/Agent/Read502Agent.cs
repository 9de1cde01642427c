/*
 * Reads 502 and 552 rubric heat cost allocators through the 636 modem. ReadBy636Agent runs the
 * read, and this agent supplies the address fields, the reset subcode and its own edit dialog.
 */
namespace Cynovan.Obmetra.Agent {
	using System.Xml;
	using Cynovan.Mbus;

	internal class Read502Agent : ReadBy636Agent {

		internal Read502Agent() : base("http://www.cynovan.com/Son502-read") {
		}

		internal override void DisplayTaskProperties(XmlElement task) {
			ShowTaskProperties(task, Properties.Resources.Read502Xsl);
		}
		protected override int EditTask(XmlElement task, bool askNumberOfDevices) {
			Read502TaskEditorForm taskEditorForm = new Read502TaskEditorForm();
			int result = taskEditorForm.EditTask(FormTitle, task, askNumberOfDevices);
			taskEditorForm.Dispose();
			return result;
		}
		protected override DeviceEntry636 LoadDeviceEntryFromXml(XmlElement task) {
			DeviceEntry636 result = base.LoadDeviceEntryFromXml(task);
			result.SecondaryAddress.Version = 4;
			result.SecondaryAddress.DeviceType = (byte)MbusDeviceType.HeatCostAllocator;
			result.RadioDeviceType = 0;
			// ReadingType holds 0 or 1, which Read502TaskEditorForm writes from its
			// compact-reading checkbox. Text that is not a number from 0 to 255 makes
			// Convert.ToByte throw.
			result.ApplicationResetSubcode= System.Convert.ToByte(task.SelectSingleNode("Param/ReadingType").InnerText, System.Globalization.NumberFormatInfo.InvariantInfo);
			return result;
		}
		protected override string RubricPattern {
			get { return @"^0?5[05]2([^0-9]|$)"; }
		}
	}

}
