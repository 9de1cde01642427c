/*
 * Builds the M-Bus write data that parametrizes a 541 through its 636 base agent.
 * ParametrizeDevice turns the task's Param element into one SND_UD: CI 51, then password,
 * identification, set day and device switches, then the records of each Counter's subunit.
 * GetDeviceError reports BadPassword from the reply's access right level before the base status is
 * checked. FinalParametrizeDevice returns the clock and new-password records for a last write, or
 * null. Unit-dependent VIFs and resolutions come from Param541TaskEditorForm tables.
 */
using System;
using System.Xml;
using Cynovan.Mbus;
using Cynovan.Utils;
using Cynovan.Obmetra.Properties;

namespace Cynovan.Obmetra.Agent
{
    internal class Param541Agent : ParamBy636Agent
    {
        internal override bool HasOptions { get { return true; } }

        /// <summary>
        /// Matches 541 or 0541 at the start when no digit follows, e.g. "541 B" and "0541" match
        /// but "5410" does not.
        /// </summary>
        protected override string RubricPattern { get { return @"^0?541([^0-9]|$)"; } }

        /// <summary>
        /// The 541's own switches, sent as manufacturer-specific records 01 FF FF code value.
        /// </summary>
        private static readonly string[] SwitchNames = { "RadioActivated", "ResetUseDuration", "FlowReversal", "Counter2", "Fraud1", "Fraud2" };
        /// <summary>
        /// Parallel to SwitchNames: Switches takes the code at each name's index, so both arrays
        /// keep the same order and codes needs at least as many entries.
        /// </summary>
        private static readonly byte[] SwitchCodes = { 0x30, 0x31, 0x32, 0x33, 0x34, 0x35 };
        private static readonly string[] CounterSwitchNames = { "ReversalActivation", "ReversalCounting", "ResetFraud", "FraudActivation" };
        private static readonly byte[] CounterSwitchCodes = { 0x36, 0x37, 0x38, 0x39 };

        /// <summary>
        /// Combinable VIFE "accumulation of the absolute value of negative contributions only",
        /// which marks the reversal counter's initial value.
        /// </summary>
        private const byte ReversalVife = 0x3C;

        #region Constructors

        internal Param541Agent() : base("http://www.cynovan.com/Son541-param") { }

        #endregion

        #region Methods overloaded

        protected override DeviceEntry636 LoadDeviceEntryFromXml(XmlElement task)
        {
            DeviceEntry636 deviceEntry = base.LoadDeviceEntryFromXml(task);
            deviceEntry.SecondaryAddress.Version = 10;
            deviceEntry.SecondaryAddress.DeviceType = 0;
            deviceEntry.RadioDeviceType = 6;
            return deviceEntry;
        }

        protected override void ParametrizeDevice(XmlElement task)
        {
            AgentParameter parameters = new AgentParameter((XmlElement)task.SelectSingleNode("Param"));
            // Each parameter that is present appends its record and absent ones are left out, so a
            // task without any sends just the CI byte.
            byte[] bytes = new byte[] { 0x51 };

            uint password;
            if (parameters.TryGetUInt32("Password", out password))
            {
                // DIF 0C is 8-digit BCD and FD 13 the password VIF; this record is placed before
                // every other record of the frame.
                bytes = ByteArray.Concat(new byte[][] { bytes, new byte[] { 0x0c, 0xfd, 0x13 }, MbusConverter.UInt64ToBcd(password, 4) });
            }

            uint idNumber;
            if (parameters.TryGetUInt32("IdNumber", out idNumber))
            {
                bytes = ByteArray.Concat(new byte[][] { bytes, new byte[] { 0x0c, 0x79 }, MbusConverter.UInt64ToBcd(idNumber, 4) });
            }

            DateTime setDay;
            if (parameters.TryGetMonthDay("SetDay", out setDay))
            {
                // DIF 42 is storage 1 with 16-bit data, which VIF 6C reads as a date of type G.
                bytes = ByteArray.Concat(new byte[][] { bytes, new byte[] { 0x42, 0x6c }, MbusConverter.DateTimeToDateG(setDay) });
            }

            bytes = ByteArray.Concat(bytes, Switches(parameters, 0, SwitchNames, SwitchCodes));

            // Counters without SubUnit are skipped; a SubUnit that is not a number makes
            // Convert.ToUInt32 throw, and then no frame is sent.
            foreach (XmlElement counterElem in parameters.Element.SelectNodes("Counter[@SubUnit]"))
            {
                AgentParameter counter = new AgentParameter(counterElem);
                uint subunit = Convert.ToUInt32(counterElem.GetAttribute("SubUnit"));
                // Index into the Param541TaskEditorForm tables for VIFs and resolutions, so each
                // of those tables needs an entry at it.
                int unit = counter.GetIndex("Unit", Param541TaskEditorForm.UnitConversion, 0);

                if (counter.TryGetUInt32("IdNumber", out idNumber))
                {
                    bytes = ByteArray.Concat(Dib(bytes, subunit, 0x0c), new byte[] { 0x79 }, MbusConverter.UInt64ToBcd(idNumber, 4));
                }

                uint medium;
                if (counter.TryGetUInt32("Medium", out medium))
                {
                    // DIF 01 is an 8-bit integer, and VIFE FD 09 carries the medium as one binary
                    // byte.
                    bytes = ByteArray.Concat(Dib(bytes, subunit, 0x01), new byte[] { 0xfd, 0x09 }, MbusConverter.UInt64ToIntBin(medium, 1));
                }

                double value;
                if (counter.TryGetDouble("InitialValue", out value))
                {
                    // The value is counted in resolution steps and rounded, e.g. 12.345 at a
                    // resolution of 0.001 sends 12345.
                    bytes = ByteArray.Concat(Dib(bytes, subunit, 0x0c), new byte[] { Param541TaskEditorForm.InitialValueVif[unit] },
                        MbusConverter.UInt64ToBcd((ulong)Math.Round(value / Param541TaskEditorForm.InitialValueResolution[unit]), 4));
                }

                if (counter.TryGetDouble("ReversalInitialValue", out value))
                {
                    // Same scaling, but bit 80 on the unit VIF announces the ReversalVife
                    // extension after it.
                    bytes = ByteArray.Concat(Dib(bytes, subunit, 0x0c), new byte[] { (byte)(Param541TaskEditorForm.InitialValueVif[unit] | 0x80), ReversalVife },
                        MbusConverter.UInt64ToBcd((ulong)Math.Round(value / Param541TaskEditorForm.InitialValueResolution[unit]), 4));
                }

                if (counter.TryGetDouble("PulseFactor", out value))
                {
                    // DIF 0A is 4-digit BCD; the pulse factor uses the unit's first VIF with
                    // extension 28 and two BCD bytes in pulse-resolution steps.
                    bytes = ByteArray.Concat(Dib(bytes, subunit, 0x0a), new byte[] { Param541TaskEditorForm.PulseFactorFirstVif[unit], 0x28 },
                        MbusConverter.UInt64ToBcd((ulong)Math.Round(value / Param541TaskEditorForm.PulseFactorResolution[unit]), 2));
                }

                bytes = ByteArray.Concat(bytes, Switches(counter, subunit, CounterSwitchNames, CounterSwitchCodes));
            }

            Device.SendUserData(bytes);
        }

        /// <summary>
        /// The device access right level that the password gave comes first, then the status.
        /// </summary>
        protected override TaskResult GetDeviceError(MbusRecordList records)
        {
            MbusRecord accessRight = records.Find("DeviceAccessRightLevel-0-0-0-0");
            // A missing record counts like level 0, and the cast truncates, so a level of 0.5 also
            // yields BadPassword.
            if (accessRight == null || (int)accessRight.AsFloat < 1)
            {
                return TaskResult.BadPassword;
            }
            return base.GetDeviceError(records);
        }

        /// <summary>
        /// Null, so that no radio exchange takes place, when there is nothing to write last.
        /// </summary>
        protected override byte[] FinalParametrizeDevice(XmlElement task)
        {
            AgentParameter parameters = new AgentParameter((XmlElement)task.SelectSingleNode("Param"));
            // Starts without the CI byte, so the length test below shows whether any record was
            // added.
            byte[] result = new byte[] {};

            if (parameters.GetAction("AdjustClock"))
            {
                // DIF 04 with VIF 6D is a 32-bit date and time of type F, taken as local standard
                // time.
                result = ByteArray.Concat(new byte[][] { result, new byte[] { 0x04, 0x6D }, MbusConverter.DateTimeToDateTimeF(ExtraDateTime.StandardTimeNow) });
            }

            uint newPassword;
            if (parameters.TryGetUInt32("NewPassword", out newPassword))
            {
                // DIF 4C is 0C with storage bit 40 set, which sets this record apart from the
                // login password record in ParametrizeDevice.
                result = ByteArray.Concat(new byte[][] { result, new byte[] { 0x4c, 0xfd, 0x13 }, MbusConverter.UInt64ToBcd(newPassword, 4) });
            }

            if (result.Length == 0)
            {
                return null;
            }
            return ByteArray.Concat(new byte[][] { new byte[] { 0x51 }, result });
        }

        #endregion

        #region Methods

        /// <summary>
        /// Appends the DIB of a record of the given subunit to the bytes.
        /// </summary>
        private static byte[] Dib(byte[] bytes, uint subunit, byte lengthAndEncoding)
        {
            // Storage 0, tariff 0, instantaneous; lengthAndEncoding is the DIF data field code,
            // e.g. 0C for 8-digit BCD or 01 for an 8-bit integer.
            return ByteArray.Concat(bytes, MbusRecord.EncodeDibField(subunit, 0, 0, MbusFunc.Instantaneous, lengthAndEncoding));
        }

        private static byte[] Switches(AgentParameter parameters, uint subunit, string[] names, byte[] codes)
        {
            // Each switch that is present adds DIB, FF FF, its code and the low byte of its value;
            // with none present the result is empty.
            byte[] bytes = ByteArray.Empty;
            int value;
            for (int i = 0; i < names.Length; i++)
            {
                if (parameters.TryGetInt32(names[i], out value))
                {
                    bytes = ByteArray.Concat(Dib(bytes, subunit, 0x01), new byte[] { 0xff, 0xff, codes[i], (byte)value });
                }
            }
            return bytes;
        }

        protected override int EditTask(XmlElement task, bool askNumberOfDevices)
        {
            Param541TaskEditorForm editor = new Param541TaskEditorForm();
            int result = editor.EditTask(FormTitle, task, askNumberOfDevices);
            editor.Dispose();
            return result;
        }

        internal override void DisplayTaskProperties(XmlElement task)
        {
            base.ShowTaskProperties(task, Resources.Param541Xsl);
        }

        internal override void EditOptions()
        {
            Param541OptionsForm form = new Param541OptionsForm();
            form.EditOptions(FormTitle, Name);
            form.Dispose();
        }

        #endregion
    }
}
