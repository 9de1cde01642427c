/*
 * Adapts a 636-based parametrization agent to one kind of heat cost allocator. It stamps fixed
 * identification values on each loaded device entry and adjusts that entry differently before each
 * base-class step. It checks device identity and error state from decoded records. It builds raw
 * payloads starting with 0x51. ParametrizeDevice reads the task's Param element, appends a fixed
 * header plus value bytes for each parameter present, and sends the bytes itself, while
 * FinalParametrizeDevice only returns its payload. Task editing, property display and options go
 * to dedicated forms and an XSL resource.
 */
using System;
using System.Xml;
using System.IO.Ports;
using System.Windows.Forms;
using Cynovan.Mbus;
using Cynovan.Utils;
using Cynovan.Obmetra.Properties;

namespace Cynovan.Obmetra.Agent
{
    internal class Param566Agent : ParamBy636Agent
    {
        /// <summary>
        /// Returning true marks this agent as having an options form, which EditOptions opens.
        /// </summary>
        internal override bool HasOptions { get { return true; } }

        /// <summary>
        /// Matches "566" or "0566" at the start followed by a non-digit or the end, so "566-A" and
        /// "0566" match but "5661" does not; it is also handed to the task editor in EditTask.
        /// </summary>
        protected override string RubricPattern { get { return @"^0?566([^0-9]|$)"; } }

        /// <summary>
        /// Written into both summer period date fields when SummerPeriod is 0.
        /// </summary>
        private readonly DateTime SummerPeriodDisabled = new DateTime(2000, 1, 1);

        #region Constructors

        internal Param566Agent() : base("http://www.cynovan.com/Son566-param") { }

        #endregion

        #region Methods overloaded

        /// <summary>
        /// Keeps everything the base class loaded and overrides identification: version 0x16 and
        /// the heat cost allocator type are the exact values IsSupportedDevice accepts, and bits
        /// 0x11 are ORed onto any option bits already set.
        /// </summary>
        protected override DeviceEntry636 LoadDeviceEntryFromXml(XmlElement task)
        {
            DeviceEntry636 deviceEntry = base.LoadDeviceEntryFromXml(task);

            deviceEntry.SecondaryAddress.Version = 0x16;
            deviceEntry.SecondaryAddress.DeviceType = (byte)MbusDeviceType.HeatCostAllocator;
            deviceEntry.RadioDeviceType = 6;
            deviceEntry.Options |= 0x11;

            return deviceEntry;
        }

        /// <summary>
        /// Option bit 0x10 is set only in AdaptDeviceEntryForParametrizeDevice and cleared by the
        /// other three adaptations. Here the entry also gets radio type 7, a single frame and reset
        /// subcode 0.
        /// </summary>
        protected override void AdaptDeviceEntryForCheckSupportedDevice(DeviceEntry636 deviceEntry)
        {
            deviceEntry.RadioDeviceType = 7;
            deviceEntry.Options &= unchecked((byte)~0x10);
            deviceEntry.MaximalFrameNumber = 1;
            deviceEntry.ApplicationResetSubcode = 0;
        }

        protected override void AdaptDeviceEntryForParametrizeDevice(DeviceEntry636 deviceEntry)
        {
            deviceEntry.Options |= 0x10;
        }

        /// <summary>
        /// Like the support check, this reads one frame with bit 0x10 cleared, but it leaves radio
        /// type and reset subcode as they were.
        /// </summary>
        protected override void AdaptDeviceEntryForCheckDeviceError(DeviceEntry636 deviceEntry)
        {
            deviceEntry.Options &= unchecked((byte)~0x10);
            deviceEntry.MaximalFrameNumber = 1;
        }

        protected override void AdaptDeviceEntryForFinalParametrizeDevice(DeviceEntry636 deviceEntry)
        {
            deviceEntry.Options &= unchecked((byte)~0x10);
        }

        // Return whether the device is supported
        protected override bool IsSupportedDevice(MbusRecordList records)
        {
            MbusRecord manufacturer = records.Find("Manufacturer");
            MbusRecord deviceType = records.Find("DeviceType");
            MbusRecord version = records.Find("Version");
            // All three records must exist; the two version bounds form a one-value range, so only
            // version 0x16 passes, e.g. 0x17 fails.
            return (manufacturer != null && deviceType != null && version != null &&
                manufacturer.AsString.Equals("SON") && deviceType.AsFloat == (byte)MbusDeviceType.HeatCostAllocator && version.AsFloat >= 0x16 && version.AsFloat <= 0x16);
        }

        // Parametrize the device
        protected override void ParametrizeDevice(XmlElement task)
        {
            AgentParameter parameters = new AgentParameter((XmlElement)task.SelectSingleNode("Param"));
            // Every field below is appended in this fixed code order, whatever the order in the
            // XML; absent or unparsable parameters add nothing.
            byte[] bytes = new byte[] { 0x51 };

            // Test password and access right level
            uint password;
            if (parameters.TryGetUInt32("Password", out password))
            {
                // Coming first, the password record precedes every other field in the frame.
                bytes = ByteArray.Concat(new byte[][] { bytes, new byte[] { 0x0c, 0xfd, 0x13 }, MbusConverter.UInt64ToBcd(password, 4) });
            }

            double kcFactor, kqFactor;
            // Both factors must parse; if either is missing, neither is sent.
            if (parameters.TryGetDouble("KcFactor", out kcFactor) && parameters.TryGetDouble("KqFactor", out kqFactor))
            {
                // When both are 0 the flag byte is 0x00 and both factors go out as 1.0; any other
                // pair, even with one zero, sends flag 0x01 and the given values.
                if (kcFactor == 0 && kqFactor == 0)
                {
                    bytes = ByteArray.Concat(new byte[][] { bytes, new byte[] { 0x01, 0xff, 0xff, 0x21, 0x00 }, new byte[] { 0x05, 0xff, 0x2D }, MbusConverter.DoubleToReal(1, 4), new byte[] { 0x85, 0x20, 0xff, 0x2D }, MbusConverter.DoubleToReal(1, 4) });
                }
                else
                {
                    bytes = ByteArray.Concat(new byte[][] { bytes, new byte[] { 0x01, 0xff, 0xff, 0x21, 0x01 }, new byte[] { 0x05, 0xff, 0x2D }, MbusConverter.DoubleToReal(kcFactor, 4), new byte[] { 0x85, 0x20, 0xff, 0x2D }, MbusConverter.DoubleToReal(kqFactor, 4) });
                }
            }

            // Set day
            DateTime setDay;
            if (parameters.TryGetMonthDay("SetDay", out setDay))
            {
                bytes = ByteArray.Concat(new byte[][] { bytes, new byte[] { 0x42, 0x6c }, MbusConverter.DateTimeToDateG(setDay) });
            }

            int skipNextSetDay;
            if (parameters.TryGetInt32("SkipNextSetDay", out skipNextSetDay))
            {
                // The final byte is 1 for any nonzero value, e.g. 5 becomes 1, and 0 otherwise.
                bytes = ByteArray.Concat(new byte[][] { bytes, new byte[] { 0x01, 0xff, 0x40, 0x00, Convert.ToByte(skipNextSetDay != 0) } });
            }

            // Start zeroing mode
            int zeroingMode;
            if (parameters.TryGetInt32("ZeroingMode", out zeroingMode))
            {
                // Only 0 and 2 emit a record; 1 or any other value is ignored without error.
                switch (zeroingMode)
                {
                    case 0: // Zero sign change
                        bytes = ByteArray.Concat(new byte[][] { bytes, new byte[] { 0x01, 0xff, 0xff, 0x23, 0x00 } });
                        break;
                    case 2: // No zero sign change
                        bytes = ByteArray.Concat(new byte[][] { bytes, new byte[] { 0x01, 0xff, 0xff, 0x23, 0x01 } });
                        break;
                }
            }

            // Start measurement principle
            int measurementPrinciple;
            if (parameters.TryGetInt32("MeasurementPrinciple", out measurementPrinciple))
            {
                // The input value and the byte sent differ: 0 sends 0x02, 1 sends 0x01, anything
                // else sends nothing.
                switch (measurementPrinciple)
                {
                    case 0: // Volumetric
                        bytes = ByteArray.Concat(new byte[][] { bytes, new byte[] { 0x01, 0xff, 0xff, 0x20, 0x02 } });
                        break;
                    case 1: // Volumetric and energetic
                        bytes = ByteArray.Concat(new byte[][] { bytes, new byte[] { 0x01, 0xff, 0xff, 0x20, 0x01 } });
                        break;
                }
            }

            // Start summer period
            int summerPeriod;
            if (parameters.TryGetInt32("SummerPeriod", out summerPeriod))
            {
                // For 1, both WinterStart and SummerStart attributes must parse or no dates are
                // sent; values other than 0 and 1 send nothing.
                switch (summerPeriod)
                {
                    case 0:
                        bytes = ByteArray.Concat(new byte[][] { bytes, new byte[] { 0x82, 0x30, 0x6c }, MbusConverter.DateTimeToDateG(SummerPeriodDisabled), new byte[] { 0x82, 0x80, 0x10, 0x6c }, MbusConverter.DateTimeToDateG(SummerPeriodDisabled) });
                        break;
                    case 1:
                        DateTime winterStart, summerStart;
                        if (parameters.TryGetDate("SummerPeriod/@WinterStart", out winterStart) && parameters.TryGetDate("SummerPeriod/@SummerStart", out summerStart))
                        {
                            bytes = ByteArray.Concat(new byte[][] { bytes, new byte[] { 0x82, 0x30, 0x6c }, MbusConverter.DateTimeToDateG(winterStart), new byte[] { 0x82, 0x80, 0x10, 0x6c }, MbusConverter.DateTimeToDateG(summerStart) });
                        }
                        break;
                }
            }

            int suppressSummerCounting;
            if (parameters.TryGetInt32("SuppressSummerCounting", out suppressSummerCounting))
            {
                bytes = ByteArray.Concat(new byte[][] { bytes, new byte[] { 0x81, 0x80, 0x10, 0xff, 0xff, 0x1e, 0x00 } });
                // Overwriting the last byte works because this record was just appended at the
                // end; it becomes 1 for any nonzero input.
                bytes[bytes.Length - 1] = Convert.ToByte(suppressSummerCounting != 0);
            }

            // Start counting date
            DateTime startCountingDate;
            if (parameters.TryGetDate("StartCountingDate", out startCountingDate))
            {
                bytes = ByteArray.Concat(new byte[][] { bytes, new byte[] { 0x82, 0xb0, 0x10, 0x6c }, MbusConverter.DateTimeToDateG(startCountingDate) });
            }

            // Is there an action to perform?
            if (parameters.GetAction("ResetFraud"))
            {
                // The date here is built separately from SummerPeriodDisabled although it holds
                // the same value.
                bytes = ByteArray.Concat(new byte[][] { bytes, new byte[] { 0x83, 0x10, 0xfd, 0x31, 0x00, 0x00, 0x00 }, new byte[] { 0x82, 0x10, 0x6c }, MbusConverter.DateTimeToDateG(new DateTime(2000, 1, 1)), new byte[] { 0x81, 0x10, 0xfd, 0x61, 0x00 } });
            }

            double costPerUnit;
            if (parameters.TryGetDouble("CostPerUnit", out costPerUnit))
            {
                // The header is written in decimal here; the value follows as a 4-byte real.
                bytes = ByteArray.Concat(new byte[][] { bytes, new byte[] { 5, 253, 135, 40 }, MbusConverter.DoubleToReal(costPerUnit, 4) });
            }

            int aesEncryption;
            if (parameters.TryGetInt32("AesEncryption", out aesEncryption))
            {
                bytes = ByteArray.Concat(new byte[][] { bytes, new byte[] { 0x01, 0xff, 0xff, 0x39, 0x00 } });
                // Same last-byte overwrite as SuppressSummerCounting.
                bytes[bytes.Length - 1] = Convert.ToByte(aesEncryption != 0);
            }

            String aesKeyStr;
            if (parameters.TryGetString("AesKey", out aesKeyStr))
            {
                byte[] key;
                // The key is trimmed and uppercased, and is sent only when TryParse succeeds with
                // both length bounds at 16; otherwise no key record goes out and no error is
                // raised.
                if (ByteArray.TryParse(aesKeyStr.Trim().ToUpper(), out key, 16, 16))
                {
                    bytes = ByteArray.Concat(new byte[][] { bytes, new byte[] { 0x0d, 0xfd, 0x19, 0xf0 }, key });
                }
            }

            // Sent even when no parameter matched and the payload is just the leading byte.
            Device.SendUserData(bytes);
        }

        protected override TaskResult GetDeviceError(MbusRecordList records)
        {
            // The access right check comes first, so a missing record or a level below 1 reports
            // BadPassword before Status is read.
            MbusRecord accessRight = records.Find("DeviceAccessRightLevel-0-0-0-0");
            if (accessRight == null || (int)accessRight.AsFloat < 1)
            {
                return TaskResult.BadPassword;
            }
            else
            {
                MbusRecord status = records.Find("Status");
                // A missing Status or one whose two low bits are both set fails, e.g. 3 or 7 gives
                // InternalError, while 1 or 2 gives NoError.
                if (status == null || (((int)status.AsFloat & 3) == 3))
                {
                    return TaskResult.InternalError;
                }
                else
                {
                    return TaskResult.NoError;
                }
            }
        }

        protected override byte[] FinalParametrizeDevice(XmlElement task)
        {
            AgentParameter parameters = new AgentParameter((XmlElement)task.SelectSingleNode("Param"));
            // Records are collected without a leading byte; 0x51 is prepended at the end so it
            // heads the payload whichever options were added.
            byte[] result = new byte[] {};

            if (parameters.GetAction("AdjustClock"))
            {
                // The clock value is taken when the payload is built, not when it is sent.
                result = ByteArray.Concat(new byte[][] { result, new byte[] { 0x04, 0x6D }, MbusConverter.DateTimeToDateTimeF(ExtraDateTime.StandardTimeNow) });
            }

            uint newPassword;
            if (parameters.TryGetUInt32("NewPassword", out newPassword))
            {
                result = ByteArray.Concat(new byte[][] { result, new byte[] { 0x4c, 0xfd, 0x13 }, MbusConverter.UInt64ToBcd(newPassword, 4) });
            }

            int daysOfMonthwithRadioEnabled;
            // The 1 to 255 range lets the count fit in one byte; 0 or 300 adds nothing.
            if (parameters.TryGetInt32("DaysOfMonthWithRadioEnabled", out daysOfMonthwithRadioEnabled) && daysOfMonthwithRadioEnabled >= 1 && daysOfMonthwithRadioEnabled <= 255)
            {
                result = ByteArray.Concat(new byte[][] { result, new byte[] { 0x8D, 0x20, 0xfd, 0x76, 0xe7, 0xc0, 0xff, 0x03, 0xfe, 0xfe, 0x1f, 0x00 } });
                // The fixed record ends with a 0x00 placeholder, replaced here by the day count.
                result[result.Length - 1] = (byte)daysOfMonthwithRadioEnabled;
            }

            // This record is appended unconditionally and always last, with all four value bytes
            // 0xff.
            result = ByteArray.Concat(new byte[][] { result, new byte[] { 0x0c, 0xfd, 0x13, 0xff, 0xff, 0xff, 0xff } });
            result = ByteArray.Concat(new byte[][] { new byte[] { 0x51 }, result }); // 0x51 => SND_UD on primary address
            return result;
        }

        #endregion


        // Edit the options of the agent
        protected override int EditTask(XmlElement task, bool isNewTask)
        {
            Param566TaskEditorForm editor = new Param566TaskEditorForm();
            // The editor is disposed after it returns, and its integer result is passed back
            // unchanged.
            int result = editor.EditTask(FormTitle, task, isNewTask, RadioAddressIncrement, RubricPattern);
            editor.Dispose();
            return result;
        }

        internal override void DisplayTaskProperties(XmlElement task)
        {
            // Display goes through the base helper with this agent's XSL resource.
            base.ShowTaskProperties(task, Resources.Param566Xsl);
        }

        internal override void EditOptions()
        {
            Param566OptionsForm form = new Param566OptionsForm();
            form.EditOptions(FormTitle, Name);
            form.Dispose();
        }
    }
}
