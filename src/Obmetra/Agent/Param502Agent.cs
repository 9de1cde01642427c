/*
 * Parameter agent for one device kind. It edits tasks with its own dialog and shows them with its
 * own stylesheet. It fills the device entry with fixed version and type values, and sends the
 * task's selected periods to the device as one user-data block.
 */
using System;
using System.Xml;

using Cynovan.Mbus;
using Cynovan.Obmetra.Properties;

namespace Cynovan.Obmetra.Agent
{
    internal class Param502Agent : ParamBy636Agent
    {
        #region Constructors

        internal Param502Agent()
            : base("http://www.cynovan.com/Son502-param")
        {
        }

        #endregion

        #region Methods

        internal override void DisplayTaskProperties(XmlElement task)
        {
            ShowTaskProperties(task, Resources.Param502Xsl);
        }

        protected override int EditTask(XmlElement task, bool askNumberOfDevices)
        {
            Param502TaskEditorForm dlg = new Param502TaskEditorForm();
            int nDevices = dlg.EditTask(FormTitle, task, askNumberOfDevices);
            dlg.Dispose();
            return nDevices;
        }

        protected override DeviceEntry636 LoadDeviceEntryFromXml(XmlElement task)
        {
            DeviceEntry636 deviceEntry = base.LoadDeviceEntryFromXml(task);
            // Overrides what the base sets, since the base takes only the radio address from the
            // task.
            deviceEntry.SecondaryAddress.Version = 4;
            deviceEntry.SecondaryAddress.DeviceType = (byte)MbusDeviceType.HeatCostAllocator;
            deviceEntry.RadioDeviceType = 0;
            return deviceEntry;
        }

        protected override void ParametrizeDevice(XmlElement task)
        {
            // Bytes 5 to 10 form a 48-bit map, one bit for each month and quarter, all cleared
            // before the loop.
            byte[] custom = { 0x51, 0x0F, 0x00, (byte)'W', 48, 0, 0, 0, 0, 0, 0 };
            for (int month = 1; month <= 12; month++)
            {
                for (int quarter = 1; quarter <= 4; quarter++)
                {
                    if (task.SelectSingleNode(string.Format("Param/PeriodA/Item[@Month='{0}' and @Quarter='{1}']", month, quarter)) != null)
                    {
                        // The bit index runs month by month, four quarters per month: month 3,
                        // quarter 2 gives index 9, which sets bit 1 of byte 6.
                        int index = (month - 1) * 4 + quarter - 1;
                        custom[5 + index / 8] |= (byte)(1 << (index % 8));
                    }
                }
            }
            Device.SendUserData(custom);
        }

        #endregion Methods

        #region Properties

        protected override string RubricPattern
        {
            // Matches 502 or 552, with an optional leading 0, when followed by a non-digit or the
            // end of the text: 0502 and 552-A match, but 5021 does not.
            get { return @"^0?5[05]2([^0-9]|$)"; }
        }

        #endregion Properties
    }
}
