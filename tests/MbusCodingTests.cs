/*
 * Checks M-Bus record coding and long frames. Date records decode and re-encode their bit fields.
 * Numeric records scale a float into a whole count in BCD or binary. A compact profile reports its
 * spacing, a frame carries its length and checksum, and a VIF code line matches data through
 * masked hex fields.
 */
using System;
using Cynovan.Mbus;
using Xunit;

namespace F_Tool__DE.Tests
{
    public class MbusCodingTests
    {
        [Fact]
        public void DateFRecordDecodesItsBitFieldsAndWritesThemBack()
        {
            byte[] data = MbusConverter.DateTimeToDateTimeF(new DateTime(2012, 3, 4, 5, 6, 0));
            var record = new MbusRecordDateF(new byte[] { 0x04 }, new byte[] { 0x6D }, new byte[0], new byte[0], data,
                MbusRecordCoding.IntBin, "DateTime", 1, "", 0, MbusRecordOrigins.Records);
            record.Decode();
            Assert.Equal(new DateTime(2012, 3, 4, 5, 6, 0), record.AsDateTime);
            Assert.Equal("03", record.GetItemAsString(MbusDateItem.Month));

            // Setting AsDateTime re-encodes Data, which must then equal the converter's bytes for
            // the new time.
            record.AsDateTime = new DateTime(2027, 11, 30, 23, 59, 0);
            Assert.Equal(MbusConverter.DateTimeToDateTimeF(new DateTime(2027, 11, 30, 23, 59, 0)), record.Data);
        }

        [Fact]
        public void WrittenValuesKeepTheNearestCount()
        {
            var bcd = new MbusRecord(new byte[] { 0x0C }, new byte[] { 0x13 }, new byte[0], new byte[0], new byte[4],
                MbusRecordCoding.Bcd, "Volume", 0.001, "m³", 0, MbusRecordOrigins.Records);
            // In double arithmetic 1.005 divided by 0.001 can fall just below 1005. Rounding to
            // the nearest count still gives 1005, which is stored as BCD low byte first: 05 10 00
            // 00.
            bcd.AsFloat = 1.005;
            Assert.Equal(new byte[] { 0x05, 0x10, 0x00, 0x00 }, bcd.Data);

            var count = new MbusRecord(new byte[] { 0x04 }, new byte[] { 0x13 }, new byte[0], new byte[0], new byte[4],
                MbusRecordCoding.IntBin, "Volume", 0.001, "m³", 0, MbusRecordOrigins.Records);
            count.AsFloat = 1.005;
            // As a little-endian binary value the count 1005 is 0x03ED, hence ED 03 00 00.
            Assert.Equal(new byte[] { 0xED, 0x03, 0x00, 0x00 }, count.Data);

            var temperature = new MbusRecordSignedInt(new byte[] { 0x02 }, new byte[] { 0x59 }, new byte[0], new byte[0], new byte[2],
                MbusRecordCoding.IntBin, "FlowTemperature", 0.01, "°C", 0, MbusRecordOrigins.Records);
            temperature.AsFloat = -0.29;
            // -0.29 divided by 0.01 rounds to -29, which is written as two's complement 0xFFE3,
            // low byte first.
            Assert.Equal(new byte[] { 0xE3, 0xFF }, temperature.Data);
        }

        [Fact]
        public void CompactProfileCountsAYearlySpacingInHalfMonths()
        {
            var profile = new MbusRecordCompactProfileWithRegisters(new byte[] { 0x0D }, new byte[] { 0x93, 0x1E }, new byte[0],
                new byte[0], new byte[] { 0x14, 254, 0x01, 0x00, 0x00, 0x00 }, MbusRecordCoding.String, "VolumeCompactProfile",
                1, "m³", 0, MbusRecordOrigins.Records);
            profile.Decode();
            Assert.Equal(CompactProfileIntervalUnit.HalfMonth, profile.IntervalUnit);
            // The decoded spacing is a year, counted as 24 half months.
            Assert.Equal(24u, profile.Interval);
        }

        [Fact]
        public void LongFrameCarriesItsChecksumAndDecodesBack()
        {
            var frame = new MbusFrame(MbusFrameFormat.Variable, MbusControl.SND_UD, true, true,
                MbusPrimaryAddress.PointToPoint, new byte[] { 0x51, 0x0C, 0x79, 0x01 });
            byte[] raw = frame.Frame;
            // The length 6 covers the control and address bytes and four user bytes. The checksum
            // 0x48 is the low byte of 0x73+0xFE+0x51+0x0C+0x79+0x01=0x248, and the frame ends with
            // stop byte 0x16.
            Assert.Equal(new byte[] { 0x68, 0x06, 0x06, 0x68, 0x73, 0xFE, 0x51, 0x0C, 0x79, 0x01, 0x48, 0x16 }, raw);

            var decoded = new MbusFrame(MbusFrameFormat.Unknow);
            decoded.Frame = raw;
            Assert.Equal(MbusFrameFormat.Variable, decoded.Format);
            Assert.Equal(new byte[] { 0x51, 0x0C, 0x79, 0x01 }, decoded.UserData);

            // Raising the checksum byte by one makes the check fail, so the decoded format falls
            // back to Unknow.
            raw[raw.Length - 2]++;
            decoded.Frame = raw;
            Assert.Equal(MbusFrameFormat.Unknow, decoded.Format);
        }

        [Fact]
        public void VifCodeLineMatchesByItsHexFieldsAndMasks()
        {
            var code = new MbusVifCode("S;SON;02;0F;FD0D;FF7F;HardwareVersion;1;;SonHardwareVersion");
            // 0x82 masked with 0F gives 02, and FD 8D masked with FF7F gives FD0D. The extra bytes
            // 0x40 and 0x28 do not stop the match.
            Assert.True(code.Match(MbusDataDirections.SlaveToMaster, "SON", new byte[] { 0x82, 0x40 }, new byte[] { 0xFD, 0x8D, 0x28 }));
            // 0x04 fails the masked compare. Another three-letter code, the master-to-slave
            // direction and a one-byte VIF all fail as well.
            Assert.False(code.Match(MbusDataDirections.SlaveToMaster, "SON", new byte[] { 0x04 }, new byte[] { 0xFD, 0x0D }));
            Assert.False(code.Match(MbusDataDirections.SlaveToMaster, "ABC", new byte[] { 0x02 }, new byte[] { 0xFD, 0x0D }));
            Assert.False(code.Match(MbusDataDirections.MasterToSlave, "SON", new byte[] { 0x02 }, new byte[] { 0xFD, 0x0D }));
            Assert.False(code.Match(MbusDataDirections.SlaveToMaster, "SON", new byte[] { 0x02 }, new byte[] { 0xFD }));
        }
    }
}
