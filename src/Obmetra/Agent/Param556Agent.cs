/*
 * Builds and sends the parametrization frames for devices whose rubric matches the 556 pattern, on
 * top of ParamBy636Agent. ParametrizeDevice reads the task's Param element through AgentParameter
 * and appends one record to an addressing buffer for each option it finds. It packs the flag
 * options into an 8-byte bit block through the two SetParameter helpers, then adds fixed header
 * bytes and M-Bus long-frame framing and sends the result. A second, mostly fixed frame follows.
 * The device checks and the final step report NoError, and task and option editing are handed to
 * the two 556 forms.
 */
using System;
using System.Xml;
using Cynovan.Mbus;
using Cynovan.Obmetra.Properties;
using Cynovan.Utils;

namespace Cynovan.Obmetra.Agent
{
    // Class to support the 556 program.
    internal class Param556Agent: ParamBy636Agent
    {
        /// <summary>
        /// Date written as both the summer start and the winter start when the summer period is
        /// switched off. It is also the fallback for a missing start date. It is set once in the
        /// constructor and never changed.
        /// </summary>
        private readonly DateTime SummerPeriodDisabled;


        // Constructors:
        // -------------
        internal Param556Agent()
            : base("http://www.cynovan.com/Son556-param")
        {
            this.SummerPeriodDisabled = new DateTime(2000, 1, 1);
        }


        // RadioAgent implementation:
        // --------------------------
        internal override void DisplayTaskProperties(XmlElement task)
        {
            this.ShowTaskProperties(task, Resources.Param556Xsl);
        }

        /// <summary>
        /// The device error check, the supported-device check and the final step are all skipped
        /// for this program by returning NoError.
        /// </summary>
        protected override TaskResult DoCheckDeviceError(XmlElement task, Modem636 modem)
        {
            return TaskResult.NoError;
        }

        protected override TaskResult DoCheckSupportedDevice(XmlElement task, Modem636 modem)
        {
            return TaskResult.NoError;
        }

        protected override TaskResult DoFinalParametrizeDevice(XmlElement task, Modem636 modem)
        {
            return TaskResult.NoError;
        }

        internal override void EditOptions()
        {
            // The form is disposed as soon as the modal dialog returns.
            Param556OptionsForm optionsForm = new Param556OptionsForm();
            optionsForm.EditOptions(this.FormTitle, this.Name);
            optionsForm.Dispose();
        }

        protected override int EditTask(XmlElement task, bool isNewTask)
        {
            Param556TaskEditorForm taskForm = new Param556TaskEditorForm();
            // The editor's result is returned unchanged; the radio address increment and the
            // rubric pattern come from this agent.
            int result = taskForm.EditTask(this.FormTitle, task, isNewTask, this.RadioAddressIncrement, this.RubricPattern);
            taskForm.Dispose();
            return result;
        }

        protected override DeviceEntry636 LoadDeviceEntryFromXml(XmlElement task)
        {
            // Starts from the entry the base class reads from the task. It then overrides the
            // secondary address version, the device type (heat cost allocator) and the radio
            // device type with fixed values for this program.
            DeviceEntry636 device = base.LoadDeviceEntryFromXml(task);
            device.SecondaryAddress.Version = 0x10;
            device.SecondaryAddress.DeviceType = (byte)MbusDeviceType.HeatCostAllocator;
            device.RadioDeviceType = 0x05;
            // The OR keeps any option bits already set and adds 0x31, which is bits 0, 4 and 5.
            device.Options |= 0x31;
            return device;
        }

        protected override void ParametrizeDevice(XmlElement task)
        {
			byte[] addressing;
            byte[] calibration;
            byte[] param;
            byte[] lcd;
			byte[] copy;
            uint id;
            double kc, kq;
            DateTime date;
            int val;

            // A record is added only when its TryGet or GetAction call succeeds, so the addressing
            // buffer can stay empty if the task sets none of these options.
            AgentParameter param556 = new AgentParameter((XmlElement)task.SelectSingleNode("Param"));

            // Set Id number:
            // --------------
            addressing = ByteArray.Empty;
            // The id follows its three-byte record header as 4 BCD bytes.
            if (param556.TryGetUInt32("IdNumber", out id))
                addressing = ByteArray.Concat(
                    addressing,
                    new byte[] { 0x01, 0x12, 0x04, }, MbusConverter.UInt64ToBcd(id, 4)
                );
            // ..............


            // Determine calibration:
            // ----------------------
            if (param556.TryGetDouble("KcFactor", out kc) && param556.TryGetDouble("KqFactor", out kq))
            {
                // The && short-circuits, so the Kq factor is read only when Kc is present.
                // Calibration is written only when both factors are present, each as a 4-byte
                // real.
                calibration = ByteArray.Concat(
                    new byte[] { 0x02, 0x0E, 0x81, 0x20, 0xFF, 0x03, 0x14, 0x04, },
                    MbusConverter.DoubleToReal(kc, 4),
                    MbusConverter.DoubleToReal(kq, 4)
                );
                addressing = ByteArray.Concat(addressing, calibration);
            }
            // ..............


            // Adjust clock:
            // -------------
            if (param556.GetAction("AdjustClock"))
                addressing = ByteArray.Concat(
                    addressing,
                    new byte[] { 0x01, 0x0C, 0x04 },
                    MbusConverter.DateTimeToDateTimeF(ExtraDateTime.StandardTimeNow)
                );
            // ............


            // Set day:
            // --------
            if (param556.TryGetDate("SetDay", out date))
                addressing = ByteArray.Concat(
                    addressing,
                    new byte[] { 0x02, 0x0E, 0x81, 0x02, 0xFF, 0x02, 0x16, 0x02, },
                    MbusConverter.DateTimeToDateG(date)
                );
            // .........


            // Summer period:
            // -------------
            if (param556.TryGetInt32("SummerPeriod", out val))
            {
                // Value 0 writes SummerPeriodDisabled for both dates. Value 1 writes the
                // SummerStart and WinterStart attributes, and either one that is missing falls
                // back to SummerPeriodDisabled. Any other value adds no record.
                switch (val)
                {
                    case 0:
                        addressing = ByteArray.Concat(
                            addressing,
                            new byte[] { 0x0C, 0x16, 0x02, },
                            MbusConverter.DateTimeToDateG(this.SummerPeriodDisabled),
                            MbusConverter.DateTimeToDateG(this.SummerPeriodDisabled)
                        );
                        break;
                    case 1:
                        addressing = ByteArray.Concat(
                            addressing,
                            new byte[] { 0x0C, 0x16, 0x02, },
                            MbusConverter.DateTimeToDateG(param556.GetDate("SummerPeriod/@SummerStart", this.SummerPeriodDisabled)),
                            MbusConverter.DateTimeToDateG(param556.GetDate("SummerPeriod/@WinterStart", this.SummerPeriodDisabled))
                        );
                        break;
                }
            }
            // ..............


            // Reset max temperature:
            // ----------------------
            if (param556.GetAction("ResetMaxTemperature"))
                addressing = ByteArray.Concat(
                    addressing,
                    new byte[] { 0x0C, 0x20, 0x02, 0x00, 0x00, 0x00, 0x00 }
                );
            // .....................


            // Param:
            // ------
            param = new byte[]
            {
                0x00, 0xFF, 0x00, 0xFF, 0x00, 0xFF, 0x00, 0xFF
            };

            // The block starts as alternating 0x00 and 0xFF bytes. Each SetParameter call below
            // rewrites the two bits for one option number, and options missing from the task keep
            // these defaults.
            this.SetParameter("ResetFraudDuration", 7, param556, param);

            if (param556.TryGetInt32("ZeroingMode", out val))
            {
                // Zeroing mode is one-of-four. Bits 10 to 13 are all cleared, and then, for a mode
                // above 0, bit mode - 1 + 10 is set: mode 2 sets bit 11. Mode 0 or below leaves
                // all four cleared.
                for (int i = 10; i <= 13; ++i)
                    this.SetParameter(false, i, param);
                if (val > 0)
                    this.SetParameter(true, val - 1 + 10, param);
            }

            this.SetParameter("StoragePeriod", 15, param556, param);
            this.SetParameter("MeasurementPrinciple", 14, param556, param);
            this.SetParameter("ColdCounting", 9, param556, param);
            this.SetParameter("LcdSchedule", 8, param556, param);
            this.SetParameter("SuppressSummerCounting", 16, param556, param);
            this.SetParameter("RollingLcd", 23, param556, param);

            // Each LCD position 1 to 8 maps to option bit position + 23. A Duration of 0 sets that
            // bit, and any other value clears it: position 3 with Duration 0 sets bit 26.
            if (param556.Element.SelectSingleNode("Lcd") != null)
            {
                for (int i = 1; i <= 8; ++i)
                {
                    if (param556.TryGetInt32(string.Format("Lcd/Item[@Position='{0}']/@Duration", i), out val))
                        this.SetParameter(val == 0, i - 1 + 24, param);
                }
            }
            // ......


            copy = ByteArray.Concat(
                addressing,
                new byte[] { 0x4E, 0x0E, 0x81 },
                param
            );


            // Sleep mode:
            // -----------
            if (param556.GetAction("SleepMode"))
                copy = ByteArray.Concat(
                    copy,
                    new byte[] { 0x01, 0x16, 0x02 },
                    MbusConverter.DateTimeToDateG(param556.GetDate("SleepMode/@UntilDate", DateTime.Today.AddDays(1)))
                );
            // ..........


            // Display mode:
            // -------------
            if (param556.TryGetInt32("LongDisplayTime", out val))
                copy = ByteArray.Concat(
                    copy,
                    new byte[] { 0x20, 0x0E, 0x81, (byte)(0x00 + 32 * val),
                                            (byte)(0x1F + 32 * val) }
                );

            // The LCD block is appended only when the task has an Lcd element. Its first three
            // bytes are fixed, and the remaining seven hold one display code per position.
            if (param556.Element.SelectSingleNode("Lcd") != null)
            {
                lcd = new byte[]
                {
                    0xFE, 0x1C, 0x01, 0x14, 0x1E, 0x92, 0xD2, 0x0A, 0x22, 0x2B
                };
                // Positions 2 to 8 overwrite indexes 3 to 9: position 2 goes to index 3. Position
                // 1 has no slot, and a missing Display attribute keeps the default byte.
                for (int i = 2; i <= 8; ++i)
                {
                    if (param556.TryGetInt32(string.Format("Lcd/Item[@Position='{0}']/@Display", i), out val))
                        lcd[i - 2 + 3] = (byte)val;
                }

                copy = ByteArray.Concat(
                    copy,
                    lcd
                );
            }
            // ..............


            copy = ByteArray.Concat(
                new byte[] { // Header:
                             // -------------------
                             0x4B, 0xFE, 0xB0, 0x02, 0x2C, 0x00, 0x26,
                             // -------------------

                             // Security:
                             // -------------------
                             0x5A, 0x6F, 0x12, 0x00, 0x02, 0x5D, 0x20, 0x44,
                             0x02, 0x54, 0x70, 0x79, 0x05, 0x00, 0x5C, 0x09,
                             0x35, 0x6C, 0x58, 0x47, 0x3E, 0x18, 0x66, 0x6C,
                             0x5E, 0x09, 0x16, 0x69, 0x66, 0x6C, 0x54, 0x18,
                             0xBB, 0x63, 0xB8, 0x47, 0x1E, 0x73, 0x74, 0x46,
                             0x0E, 0x6F, 0x12, 0x00, 0x06, 0xFC, 0x01, 0x6D,
                             0xF0, 0x5D, 0x20, 0x6D, 0x70, 0x40, 0x14, 0x6C,
                             0x52, 0x6C, 0x5A, 0x68, 0x63, 0x14, 0x23, 0x16,
                             0xA3, 0x68, 0xE3, 0x0C, 0x4A, 0xEA, 0x7F, 0x18,
                             0x22, 0x09, 0x26, 0x0A, 0x0B, 0xAB, 0x08, 0x45,
                             0xD0, 0x40, 0xBE, 0x7F, 0x77, 0x72, 0x30, 0xFA,
                             0x04, 0x54, 0x70, 0x5A, 0xFB
                },
                copy,
                new byte[] { 0x00 }
            );

            // Wraps the payload in an M-Bus long frame: start byte, length twice, start byte,
            // payload, checksum, stop byte. The arguments are evaluated before copy is reassigned,
            // so the length and checksum cover only the payload, not the prefix. The length is
            // cast to a byte, so the payload must stay within 255 bytes.
            copy = ByteArray.Concat(
                new byte[] { 0x51, 0x0F, 0x02, 0x68, (byte)copy.Length, (byte)copy.Length, 0x68 },
                copy,
                new byte[] { ByteArray.CheckSum(copy), 0x16 }
            );
            // The parameter frame is sent first, before the second frame built below.
            this.Device.SendUserData(copy);
            // .........


            // First message:
            // --------------
            param = ByteArray.Empty;
            // The second frame ends with one byte: 0x01 when sleep mode is requested, otherwise
            // 0x00.
            if (param556.GetAction("SleepMode"))
                param = ByteArray.Concat(
                    new byte[] { 0x01 }
                );
            else
                param = ByteArray.Concat(
                    new byte[] { 0x00 }
                );

            // This frame uses the same header-and-security layout as the first, with different
            // fixed bytes, and is framed and checksummed the same way.
            copy = ByteArray.Concat(new byte[] { // Header:
                                            // -------------------
                                            0x4B, 0xFE, 0xB0, 0x02, 0x2B, 0x00, 0x32,
                                            // -------------------

                                            // Security:
                                            // -------------------
                                          0xAE, 0x6F, 0x10, 0x00, 0x0E, 0x0B, 0x00, 0x68, 0x04, 0xF5,
                                          0x00, 0x68, 0x85, 0x79, 0x02, 0x00, 0xB0, 0x09, 0x32, 0x68,
                                          0x2C, 0xAC, 0x01, 0x46, 0x02, 0x70, 0x34, 0x69, 0x12, 0xFD,
                                          0x3C, 0x1D, 0x52, 0x47, 0x38, 0x45, 0x12, 0x70, 0x44, 0x68,
                                          0x84, 0x6F, 0x12, 0x00, 0x08, 0x5D, 0x20, 0x40, 0x72, 0x09,
                                          0x62, 0x69, 0xA5, 0x54, 0x70, 0x79, 0x05, 0x31, 0x9C, 0x0D,
                                          0x32, 0x79, 0x06, 0x00, 0x7E, 0x55, 0xEE, 0x79, 0x05, 0x21,
                                          0x8A, 0xFE, 0x0A, 0x55, 0xE6, 0x79, 0x05, 0x21, 0xA2, 0xFE,
                                          0x14, 0x55, 0xDE, 0x79, 0x05, 0x0F, 0x8A, 0xFE, 0x04, 0x55,
                                          0xD6, 0x73, 0x74, 0x47, 0x24, 0x6F, 0x12, 0x00, 0x16, 0x6F,
                                          0x23, 0xFF, 0xF8, 0x6F, 0xA3, 0x00, 0x0A, 0x79, 0x05, 0x01,
                                          0x01, 0x6F, 0xA5, 0x00, 0x08, 0x1B, 0x02, 0x1B, 0x82, 0x6D,
                                          0xF2, 0x19, 0x55, 0x19, 0x66, 0x5E, 0x00, 0x31, 0xDA, 0x0B,
                                          0x87, 0x73, 0x14, 0x47, 0x04, 0x5E, 0x00, 0x21, 0x9C, 0x73,
                                          0x34, 0x47, 0x0C, 0x7F, 0x76, 0x70, 0x20, 0x7F, 0x7B, 0x70,
                                          0x10, 0x7F, 0x7B, 0x72, 0x20, 0x5E, 0x00, 0x21, 0xB4, 0x5E,
                                          0x00, 0x0F, 0x58, 0xFA, 0x02, 0x3A, 0xC1, 0x7F, 0xFB, 0x72,
                                          0x00, 0xFA, 0x04, 0x54, 0x70, 0x8B, 0x99
                                        }, param);
            // .............

            copy = ByteArray.Concat(
                new byte[] { 0x51, 0x0F, 0x02, 0x68, (byte)copy.Length, (byte)copy.Length, 0x68 },
                copy,
                new byte[] { ByteArray.CheckSum(copy), 0x16 }
            );
            // The second frame is sent right after the first, without waiting on any answer here.
            this.Device.SendUserData(copy);
            // .........
        }


        // Utilities:
        // ----------
        private void SetParameter(bool value, int bit, byte[] parameters)
        {
            // bit + bit / 8 * 8 spreads each group of eight options over two 8-bit spans: a flag
            // span followed by a companion span eight positions later. Bit 9 maps to positions 17
            // and 25, and bit 23 to 39 and 47. Both positions always receive the same value.
            // Options 0 to 31 fill the 8-byte block exactly, since bit 31 reaches position 63.
            if (value)
            {
                // Flag:
                ByteArray.SetBit(bit + bit / 8 * 8, true, parameters);
                // Disable:
                ByteArray.SetBit(bit + bit / 8 * 8 + 8, true, parameters);
            }
            else
            {
                // Flag:
                ByteArray.SetBit(bit + bit / 8 * 8, false, parameters);
                // Enable:
                ByteArray.SetBit(bit + bit / 8 * 8 + 8, false, parameters);
            }
        }

        /// <summary>
        /// Any nonzero integer for the tag counts as true. A missing or non-integer tag leaves the
        /// block unchanged.
        /// </summary>
        private void SetParameter(string tagName, int bit, AgentParameter param, byte[] parameters)
        {
            int val;

            if (param.TryGetInt32(tagName, out val))
                this.SetParameter(val != 0, bit, parameters);
        }


        // Properties:
        // -----------
        internal override bool HasOptions
        {
            // Reports that this agent provides an options dialog, the one opened by EditOptions.
            get { return true; }
        }

        protected override string RubricPattern
        {
            // Matches rubrics that start with 556 or 0556 followed by a non-digit or the end:
            // "556" and "0556-B" match, while "5561" and "1556" do not.
            get { return @"^0?556([^0-9]|$)"; }
        }
    }
}
