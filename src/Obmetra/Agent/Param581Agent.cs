using System.Xml;


namespace Cynovan.Obmetra.Agent
{
	/// <summary>
	/// agent for writing parameters to a M-Bus Pulso EasyM
	/// </summary>
	internal class Param581Agent : Param580Agent
	{
		// construction
		internal Param581Agent()
			: base("http://www.cynovan.com/Son581-param")
		{
		}

		// member functions

		#region Overrides

		internal override void DisplayTaskProperties(XmlElement task)
		{
			// This uses its own transform, while all other behaviour is inherited from
			// Param580Agent.
			ShowTaskProperties(task, Properties.Resources.Param581Xsl);
		}

		// Load device data from the XML element defining the task
		protected override DeviceEntry636 LoadDeviceEntryFromXml(XmlElement task)
		{
			// load the info common to all M-bus agents
			DeviceEntry636 device = base.LoadDeviceEntryFromXml(task);

			// but override this
			device.SecondaryAddress.Version = 20;

			// The manufacturer, device type and radio device type stay as set by Param580Agent.
			// Only the version changes.
			return device;
		}
		#endregion
	}
}
