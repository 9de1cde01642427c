/*
 * Reads 556 rubric heat cost allocators through the 636 modem and, after a successful read, runs a
 * Patch556Subagent on the same modem.
 */
namespace Cynovan.Obmetra.Agent {
	using System;
	using System.Xml;
	using Cynovan.Mbus;

	internal class Read556Agent : ReadBy636Agent {
		private ParamBy636Subagent _patch;

		internal Read556Agent() : base("http://www.cynovan.com/Son556-read") {
			_patch = new Patch556Subagent();
		}

		internal override void DisplayTaskProperties(XmlElement task) {
			ShowTaskProperties(task, Properties.Resources.Read556Xsl);
		}
		internal override bool DoTask(XmlElement task, Modem636 modem) {
			bool result = base.DoTask(task, modem);
			if (result) {
				// The patch works on a deep copy, so its changes to the XML never reach the task
				// that holds the read results, and overall success needs both steps to succeed.
				XmlElement clone = (XmlElement)task.CloneNode(true);
				result = _patch.DoTask(clone, modem);
			}
			return result;
		}
		protected override DeviceEntry636 LoadDeviceEntryFromXml(XmlElement task) {
			DeviceEntry636 result = base.LoadDeviceEntryFromXml(task);
			result.SecondaryAddress.Version = 16;
			result.SecondaryAddress.DeviceType = (byte)MbusDeviceType.HeatCostAllocator;
			result.RadioDeviceType = 5;
			result.Options |= 0x31;
			result.MaximalFrameNumber = 2;
			return result;
		}
		protected override string RubricPattern {
			get { return @"^0?556([^0-9]|$)"; }
		}
	}

}
