using System;
using System.Globalization;
using System.Linq;
using System.Xml;
using Cynovan.Obmetra;
using Cynovan.Obmetra.Agent;
using Xunit;
using static F_Tool__DE.Tests.ModemStandIn;

namespace F_Tool__DE.Tests
{
    /// <summary>Every read and parametrisation job, end to end against the modem stand-in.</summary>
    public class ModemJobTests
    {
        /// <summary>
        /// Finds the agent by its full name, a fixed prefix plus the kind such as "540-read".
        /// Single throws if no agent or several agents match.
        /// </summary>
        internal static Agent AgentNamed(string kind)
        {
            return AgencyTests.Agents().Single(a => a.Name == "http://www.cynovan.com/Son" + kind);
        }

        /// <summary>
        /// Parses with the invariant culture because values are written with a dot. A missing
        /// record makes Value return null, and double.Parse then throws ArgumentNullException.
        /// </summary>
        private static double Number(XmlElement task, string accessKey)
        {
            return double.Parse(Value(task, accessKey), CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Each row gives the agent kind, the Version text the meter reports, and how many
        /// MbusBlock elements the read must store.
        /// </summary>
        [Theory]
        [InlineData("502-read", "4", 1)]
        [InlineData("531-read", "12", 4)]
        [InlineData("539-read", "4", 1)]
        [InlineData("540-read", "1", 4)]
        [InlineData("541-read", "10", 3)]
        [InlineData("556-read", "16", 2)]
        [InlineData("566-read", "22", 1)]
        [InlineData("580-read", "10", 1)]
        [InlineData("581-read", "20", 1)]
        [InlineData("590-read", "4", 1)]
        [InlineData("739-read", "25", 1)]
        public void ReadFillsDataWithTheMetersFrames(string kind, string version, int frames)
        {
            using (var standIn = new ModemStandIn())
            {
                XmlElement task = NewTask(AgentNamed(kind), "00001234");

                // Run returns the agent's DoTask result, so true means the job succeeded.
                Assert.True(standIn.Run(AgentNamed(kind), task));

                Assert.Equal("NoError", Result(task));
                Assert.Equal("00001234", Value(task, "IdentificationNumber"));
                Assert.Equal(version, Value(task, "Version"));
                // There is one MbusBlock per received frame, so kinds expecting more than one
                // prove the agent fetched further frames.
                Assert.Equal(frames, task.SelectNodes("Data/MbusBlock").Count);
                Assert.Equal(0, Number(task, "Volume-0-0-0-0"));
                // Only the 556 read is expected to write to the meter during a read, and the exact
                // command is checked in the log.
                if (kind == "556-read")
                    Assert.Contains("WRITE 00001234 510F0268B4B4684BFEB0022C0014AA6F", standIn.Log);
            }
        }

        [Fact]
        public void ReadOfAnAddressWithoutMeterIsARadioError()
        {
            using (var standIn = new ModemStandIn("--absent 666"))
            {
                XmlElement task = NewTask(AgentNamed("540-read"), "00000666");

                // With no answer the agent returns false and records the failure as
                // RadioCommunicationError.
                Assert.False(standIn.Run(AgentNamed("540-read"), task));

                Assert.Equal("RadioCommunicationError", Result(task));
            }
        }

        [Fact]
        public void Param580WritesTheInitialValueThatAReadGivesBack()
        {
            using (var standIn = new ModemStandIn())
            {
                XmlElement task = NewTask(AgentNamed("580-param"), "00000580");
                // Parameters are set as text, as they would arrive in a real task.
                SetParam(task, "InitialValue", "1.005");
                SetParam(task, "PulseFactor", "1.001");
                SetParam(task, "IdNumber", "87654321");

                Assert.True(standIn.Run(AgentNamed("580-param"), task));
                XmlElement read = NewTask(AgentNamed("580-read"), "00000580");
                // Reads back through the 580 read agent. The read's own result is not checked; the
                // value asserts cover it.
                standIn.Run(AgentNamed("580-read"), read);

                Assert.Equal("NoError", Result(task));
                Assert.Equal(1.005, Number(read, "Volume-0-0-0-0"), 6);
                // The pulse factor comes back in m³ per pulse: 1.001 / 1000 = 0.001001.
                Assert.Equal(0.001001, Number(read, "VolumePerInputPulse0-0-0-0-0"), 9);
                // The written IdNumber comes back as the EnhancedIdentification record.
                Assert.Equal("87654321", Value(read, "EnhancedIdentification-0-0-0-0"));
            }
        }

        [Fact]
        public void Param580RefusesAMeterOfAnotherVersionAndWritesNothing()
        {
            // Starts a meter at address 777 of a version the 580 agent does not accept.
            using (var standIn = new ModemStandIn("--meter 777/SON/11/7"))
            {
                XmlElement task = NewTask(AgentNamed("580-param"), "00000777");
                SetParam(task, "InitialValue", "1");

                Assert.False(standIn.Run(AgentNamed("580-param"), task));

                Assert.Equal("UnsupportedDevice", Result(task));
                // An empty log means nothing was written, because Log returns empty when the log
                // file was never created. So the version check happens before any write.
                Assert.Equal(string.Empty, standIn.Log);
            }
        }

        [Fact]
        public void Param581WritesTheInitialValue()
        {
            using (var standIn = new ModemStandIn())
            {
                XmlElement task = NewTask(AgentNamed("581-param"), "00000581");
                SetParam(task, "InitialValue", "3.5");

                Assert.True(standIn.Run(AgentNamed("581-param"), task));
                XmlElement read = NewTask(AgentNamed("581-read"), "00000581");
                standIn.Run(AgentNamed("581-read"), read);

                Assert.Equal(3.5, Number(read, "Volume-0-0-0-0"), 6);
            }
        }

        [Fact]
        public void Param590WritesTheInitialValueUnscaled()
        {
            using (var standIn = new ModemStandIn())
            {
                XmlElement task = NewTask(AgentNamed("590-param"), "00000590");
                // The value is written as given.
                SetParam(task, "InitialValue", "123456");

                Assert.True(standIn.Run(AgentNamed("590-param"), task));
                XmlElement read = NewTask(AgentNamed("590-read"), "00000590");
                standIn.Run(AgentNamed("590-read"), read);

                // Reading back applies a factor of 1/1000: 123456 becomes 123.456.
                Assert.Equal(123.456, Number(read, "Volume-0-0-0-0"), 6);
            }
        }

        [Fact]
        public void Param502WritesTheCheckedPeriods()
        {
            using (var standIn = new ModemStandIn())
            {
                XmlElement task = NewTask(AgentNamed("502-param"), "00000502");
                // One PeriodA item with a month and a quarter. The whole resulting write command
                // is compared below.
                XmlElement item = task.OwnerDocument.CreateElement("Item");
                item.SetAttribute("Month", "3");
                item.SetAttribute("Quarter", "2");
                task.SelectSingleNode("Param/PeriodA").AppendChild(item);

                Assert.True(standIn.Run(AgentNamed("502-param"), task));

                Assert.Contains("WRITE 00000502 510F005730000200000000", standIn.Log);
            }
        }

        [Fact]
        public void Param540WritesAnInputsIdentNumber()
        {
            using (var standIn = new ModemStandIn())
            {
                XmlElement task = NewTask(AgentNamed("540-param"), "00000540");
                // The Input element with its Channel attribute must exist first. SetParam can only
                // create a SubUnit attribute, and its "Input" step then finds this element.
                XmlElement input = task.OwnerDocument.CreateElement("Input");
                input.SetAttribute("Channel", "1");
                task.SelectSingleNode("Param").AppendChild(input);
                SetParam(task, "Input/IdNumber", "12345678");

                Assert.True(standIn.Run(AgentNamed("540-param"), task));

                Assert.Contains("WRITE 00000540 510F01F0010504D0404E61BC00FF", standIn.Log);
            }
        }

        [Fact]
        public void Param541WritesItsRecordsAndSwitches()
        {
            using (var standIn = new ModemStandIn())
            {
                XmlElement task = NewTask(AgentNamed("541-param"), "00000541");
                SetParam(task, "Password", "00000000");
                SetParam(task, "IdNumber", "11223344");
                SetParam(task, "RadioActivated", "1");
                // SetParam creates Counter with SubUnit="1", which shows up as the first
                // access-key field in Volume-1-0-0-0.
                SetParam(task, "Counter[@SubUnit='1']/Unit", "0.01 m3");
                SetParam(task, "Counter[@SubUnit='1']/InitialValue", "12.34");
                SetParam(task, "Counter[@SubUnit='1']/PulseFactor", "0.25");
                SetParam(task, "Counter[@SubUnit='1']/FraudActivation", "1");

                Assert.True(standIn.Run(AgentNamed("541-param"), task));
                XmlElement read = NewTask(AgentNamed("541-read"), "00000541");
                standIn.Run(AgentNamed("541-read"), read);

                Assert.Equal("NoError", Result(task));
                // These fragments may appear anywhere in the log, not as whole commands.
                Assert.Contains("01FFFF3001", standIn.Log);
                Assert.Contains("8140FFFF3901", standIn.Log);
                Assert.Equal("11223344", Value(read, "EnhancedIdentification-0-0-0-0"));
                Assert.Equal(12.34, Number(read, "Volume-1-0-0-0"), 6);
                // As with the 580 agent, the pulse factor is read back divided by 1000.
                Assert.Equal(0.25 / 1000, Number(read, "VolumePerInputPulse0-1-0-0-0"), 9);
            }
        }

        [Fact]
        public void Param556WritesItsParameterBlock()
        {
            using (var standIn = new ModemStandIn())
            {
                XmlElement task = NewTask(AgentNamed("556-param"), "00000556");
                SetParam(task, "IdNumber", "556556");

                Assert.True(standIn.Run(AgentNamed("556-param"), task));

                Assert.Contains("WRITE 00000556 510F0268", standIn.Log);
                // The id 556556 shows up as 56655500: padded to eight digits and written two
                // digits at a time, last pair first.
                Assert.Contains("011204" + "56655500", standIn.Log);
            }
        }

        [Fact]
        public void Param566AcceptsTheRightPasswordOnly()
        {
            using (var standIn = new ModemStandIn())
            {
                XmlElement task = NewTask(AgentNamed("566-param"), "00000566");
                SetParam(task, "Password", "00000000");
                Assert.True(standIn.Run(AgentNamed("566-param"), task));

                // The same task is run again, so its Data/Result is overwritten by the second run.
                SetParam(task, "Password", "12345678");
                Assert.False(standIn.Run(AgentNamed("566-param"), task));
                Assert.Equal("BadPassword", Result(task));
            }
        }

        [Fact]
        public void Param566EncryptionDecodesWithTheKeyInTheSettings()
        {
            const string key = "00 11 22 33 44 55 66 77 88 99 AA BB CC DD EE FF";
            // Slot 3 is the one the 566 read decrypts with in this test.
            const string keyPath = "/Settings/AesKeys/AesKey[@Item='3']";
            string saved = Settings.GetString(keyPath);
            using (var standIn = new ModemStandIn())
            {
                try
                {
                    // The read can only decrypt if Settings already holds the key the
                    // parametrisation writes to the meter.
                    Settings.SetString(keyPath, key);
                    XmlElement task = NewTask(AgentNamed("566-param"), "00000566");
                    SetParam(task, "Password", "00000000");
                    SetParam(task, "AesEncryption", "1");
                    SetParam(task, "AesKey", key);
                    Assert.True(standIn.Run(AgentNamed("566-param"), task));

                    XmlElement read = NewTask(AgentNamed("566-read"), "00000566");
                    standIn.Run(AgentNamed("566-read"), read);
                    Assert.Equal(0, Number(read, "Volume-0-0-0-0"));
                    // A signature other than "0" shows the frames were encrypted but still
                    // decoded.
                    Assert.NotEqual("0", Value(read, "Signature"));

                    // Restores the old key and reruns the same read task. Its data is replaced,
                    // the volume record disappears and the block stays encrypted.
                    Settings.SetString(keyPath, saved);
                    standIn.Run(AgentNamed("566-read"), read);
                    Assert.Null(Value(read, "Volume-0-0-0-0"));
                    Assert.NotNull(Value(read, "EncryptedDataBlock"));
                }
                finally
                {
                    Settings.SetString(keyPath, saved);
                }
            }
        }
    }
}
