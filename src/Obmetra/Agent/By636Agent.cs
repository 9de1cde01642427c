/*
 * Base for agents that reach their devices through the modem. It keeps one M-Bus device, addressed
 * point-to-point at 38400 baud, and turns a task's radio address into the device entry passed to
 * the modem. After a run, it can copy the modem's error-flag record into the task's Data element
 * as RadioDebug.
 */
using System;
using System.Globalization;
using System.Xml;

using Cynovan.Mbus;
using Cynovan.Utils;

namespace Cynovan.Obmetra.Agent
{
    internal abstract class By636Agent : Agent
    {
        #region Fields

        private MbusDevice _device;

        #endregion

        #region Constructors

        internal By636Agent(string name) : base(name)
        {
            _device = new MbusDevice();
            _device.Access.PrimaryAddress = MbusPrimaryAddress.PointToPoint;
            _device.Access.DeviceBaudrate = 38400;
        }

        #endregion

        #region Methods

        protected virtual DeviceEntry636 LoadDeviceEntryFromXml(XmlElement task)
        {
            // Parsed with the invariant culture; a task without Param/RadioAddr, or with
            // non-numeric text there, throws here. The same number also becomes the secondary
            // address ID, as unpadded decimal text.
            uint radioAddress = Convert.ToUInt32(task.SelectSingleNode("Param/RadioAddr").InnerText, NumberFormatInfo.InvariantInfo);
            DeviceEntry636 deviceEntry = new DeviceEntry636();
            deviceEntry.SecondaryAddress.IdNumber = radioAddress.ToString();
            deviceEntry.SecondaryAddress.Manufacturer = "SON";
            deviceEntry.RadioAddress = radioAddress;
            return deviceEntry;
        }

        protected virtual void WriteRadioDebugToXml(XmlElement task, Modem636 modem)
        {
            MbusRecord record = modem.Records.Find("ErrorFlags-0-3-0-0");
            if (record != null)
            {
                // For example, a record value of 4660 is stored as 4660 with HexValue 1234.
                // Nothing is written when the modem's last decoded records lack this entry.
                uint radioDebugValue = (uint)record.AsFloat;
                XmlElement data = ExtraXml.GetElementOrCreate(task, "Data");
                XmlElement radioDebug = ExtraXml.GetElementOrCreate(data, "RadioDebug");
                radioDebug.InnerText = radioDebugValue.ToString();
                radioDebug.SetAttribute("HexValue", radioDebugValue.ToString("X4"));
            }
        }

        #endregion

        #region Properties

        internal MbusDevice Device
        {
            get { return _device; }
        }

        #endregion
    }
}
