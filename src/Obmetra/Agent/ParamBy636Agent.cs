/*
 * Parametrizes one radio device over a Modem636 as a chain of steps: support check, parametrize,
 * device-error check and an optional final write. Any result other than NoError stops the chain.
 * Every step loads a fresh device entry from the task XML, passes it to an overridable Adapt hook,
 * registers it with the modem and then runs a radio read or write process. Read steps decode the
 * device answer from Device.Records, and write steps reset the data link before sending.
 * DoCheckSupportedDevice stores the entry it sent in _checkedDeviceEntry, which IsSupportedDevice
 * reads, so that check must run before an answer is judged.
 */
using System.Xml;

using Cynovan.Mbus;
using Cynovan.Utils;

namespace Cynovan.Obmetra.Agent
{
    internal abstract class ParamBy636Agent : By636Agent
    {
        /// <summary>
        /// The device entry of the last support check, whose secondary address the answer must
        /// carry.
        /// </summary>
        private DeviceEntry636 _checkedDeviceEntry;

        /// <summary>
        /// Called inside DoParametrizeDevice after the entry is registered and the data link reset,
        /// and before RadioWriteProcess runs; the write process then decides the step's result.
        /// </summary>
        protected abstract void ParametrizeDevice(XmlElement task);


        internal ParamBy636Agent(string name) : base(name)
        {
        }


        /// <summary>
        /// The four Adapt hooks do nothing by default. Each runs after the entry is loaded from XML
        /// and before it is added to the modem, so an override can change the entry for one step
        /// only.
        /// </summary>
        protected virtual void AdaptDeviceEntryForCheckDeviceError(DeviceEntry636 deviceEntry)
        {
        }


        protected virtual void AdaptDeviceEntryForCheckSupportedDevice(DeviceEntry636 deviceEntry)
        {
        }


        protected virtual void AdaptDeviceEntryForFinalParametrizeDevice(DeviceEntry636 deviceEntry)
        {
        }


        protected virtual void AdaptDeviceEntryForParametrizeDevice(DeviceEntry636 deviceEntry)
        {
        }


        protected virtual TaskResult DoCheckDeviceError(XmlElement task, Modem636 modem)
        {
            // Only MbusDataLinkException becomes CommunicationError; any other exception leaves
            // both the step and DoTask.
            try {
                DeviceEntry636 deviceEntry = LoadDeviceEntryFromXml(task);
                AdaptDeviceEntryForCheckDeviceError(deviceEntry);
                modem.AddDeviceEntry(deviceEntry);
                // A failed radio read gives RadioCommunicationError without decoding anything.
                if (modem.RadioReadProcess()) {
                    Device.ReadAndDecode(1, 6);
                    return GetDeviceError(Device.Records);
                }
                return TaskResult.RadioCommunicationError;
            }
            catch (MbusDataLinkException) {
                return TaskResult.CommunicationError;
            }
        }


        protected virtual TaskResult DoCheckSupportedDevice(XmlElement task, Modem636 modem)
        {
            try {
                DeviceEntry636 deviceEntry = LoadDeviceEntryFromXml(task);
                AdaptDeviceEntryForCheckSupportedDevice(deviceEntry);
                // Stored before the radio read, so IsSupportedDevice compares the answer against
                // exactly this entry.
                _checkedDeviceEntry = deviceEntry;
                modem.AddDeviceEntry(deviceEntry);
                if (modem.RadioReadProcess()) {
                    Device.ReadAndDecode(1, 6);
                    if (IsSupportedDevice(Device.Records)) {
                        return TaskResult.NoError;
                    }
                    return TaskResult.UnsupportedDevice;
                }
                return TaskResult.RadioCommunicationError;
            }
            catch (MbusDataLinkException) {
                return TaskResult.CommunicationError;
            }
        }


        protected virtual TaskResult DoFinalParametrizeDevice(XmlElement task, Modem636 modem)
        {
            byte[] finalParamData = FinalParametrizeDevice(task);
            // Null or empty data means there is no final step: the method returns NoError without
            // loading an entry or using the radio.
            if ((finalParamData == null) || (finalParamData.Length == 0)) {
                return TaskResult.NoError;
            }
            try {
                DeviceEntry636 deviceEntry = LoadDeviceEntryFromXml(task);
                AdaptDeviceEntryForFinalParametrizeDevice(deviceEntry);
                modem.AddDeviceEntry(deviceEntry);
                Device.ResetDataLink();
                Device.SendUserData(finalParamData);
                if (modem.RadioWriteProcess()) {
                    return TaskResult.NoError;
                }
                return TaskResult.RadioCommunicationError;
            }
            catch (MbusDataLinkException) {
                return TaskResult.CommunicationError;
            }
        }


        protected virtual TaskResult DoParametrizeDevice(XmlElement task, Modem636 modem)
        {
            try {
                DeviceEntry636 deviceEntry = LoadDeviceEntryFromXml(task);
                AdaptDeviceEntryForParametrizeDevice(deviceEntry);
                modem.AddDeviceEntry(deviceEntry);
                Device.ResetDataLink();
                ParametrizeDevice(task);
                if (modem.RadioWriteProcess()) {
                    // After a successful write, the task's Data element is emptied, or created
                    // empty if it is missing. RemoveAll drops its attributes as well as its
                    // children.
                    ExtraXml.GetElementOrCreate(task, "Data").RemoveAll();
                    return TaskResult.NoError;
                }
                return TaskResult.RadioCommunicationError;
            }
            catch (MbusDataLinkException) {
                return TaskResult.CommunicationError;
            }
        }


        internal override bool DoTask(XmlElement task, Modem636 modem)
        {
            // The device zone is copied from the modem before any step runs.
            Device.Zone = modem.Zone;
            // Each later step runs only if the one before returned NoError, so the first failure
            // becomes the result. For example, UnsupportedDevice skips parametrizing entirely.
            TaskResult result = DoCheckSupportedDevice(task, modem);

            // Parametrize the device.
            if (result == TaskResult.NoError) {
                result = DoParametrizeDevice(task, modem);
                if (result == TaskResult.NoError) {
                    // Check for device errors: Meter read would result in
                    // a best effort value != 0.
                    result = DoCheckDeviceError(task, modem);
                    if (result == TaskResult.NoError) {
                        result = DoFinalParametrizeDevice(task, modem);
                    }
                }
            }

            // Write results to the XML task.
            WriteResultToXml(task, result);
            // Radio debug data is written only for success and radio failures; CommunicationError,
            // UnsupportedDevice and InternalError skip it.
            switch (result) {
                case TaskResult.NoError:
                case TaskResult.RadioCommunicationError:
                    WriteRadioDebugToXml(task, modem);
                    break;
            }
            return (result == TaskResult.NoError);
        }


        protected virtual byte[] FinalParametrizeDevice(XmlElement task)
        {
            return null;
        }


        protected virtual TaskResult GetDeviceError(MbusRecordList records)
        {
            MbusRecord status = records.Find("Status");
            // A missing Status record, or a status with both low bits set, counts as an error.
            // Status 7 gives 7 & 3 = 3 and InternalError, while status 1 gives 1 and NoError.
            if (status == null || (((int)status.AsFloat & 3) == 3)) {
                return TaskResult.InternalError;
            }
            return TaskResult.NoError;
        }


        /// <summary>
        /// The answer's header must carry the manufacturer, device type and version of the device
        /// entry that the support check sent.
        /// </summary>
        protected virtual bool IsSupportedDevice(MbusRecordList records)
        {
            MbusRecord manufacturer = records.Find("Manufacturer");
            MbusRecord deviceType = records.Find("DeviceType");
            MbusRecord version = records.Find("Version");
            // All three header records must be present and equal the sent secondary address. A
            // missing record gives false, which DoCheckSupportedDevice reports as
            // UnsupportedDevice.
            MbusSecondaryAddress sent = _checkedDeviceEntry.SecondaryAddress;
            return (manufacturer != null && deviceType != null && version != null &&
                manufacturer.AsString == sent.Manufacturer && deviceType.AsFloat == sent.DeviceType && version.AsFloat == sent.Version);
        }
    }
}
