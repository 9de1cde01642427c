/*
 * Tests the M-Bus user-data decoder and decryptor on hand-built byte frames. Each test decodes
 * bytes into an MbusRecordList and looks records up by access key. The key's second field is the
 * tariff and its third is the storage number, as the volume and error-flag records show. Header
 * builds the fixed header that comes before the data records. Decode always passes an empty
 * manufacturer, so a test that needs manufacturer-specific decoding calls the decoder itself. The
 * encryption test changes a shared Settings key slot and puts the saved value back in a finally
 * block.
 */
using System;
using System.Security.Cryptography;
using Cynovan.Mbus;
using Cynovan.Obmetra;
using Cynovan.Utils;
using Xunit;

namespace F_Tool__DE.Tests
{
    public class MbusDecoderTests
    {
        /// <summary>CI 72 header: id 12345678, SON, version 22, device type 8, access number 5,
        /// status 0 and the given signature.</summary>
        private static byte[] Header(byte signatureLow, byte signatureHigh)
        {
            return new byte[] { 0x72, 0x78, 0x56, 0x34, 0x12, 0xEE, 0x4D, 0x16, 0x08, 0x05, 0x00, signatureLow, signatureHigh };
        }

        /// <summary>
        /// Decodes from offset 0 with no manufacturer, so no manufacturer-specific rules apply.
        /// </summary>
        private static MbusRecordList Decode(byte[] userData)
        {
            var records = new MbusRecordList();
            MbusMainDecoder.DecodeUserData(userData, 0, records, string.Empty);
            return records;
        }

        [Fact]
        public void LongHeaderAnswerGivesKeysValuesAndUnits()
        {
            // The records follow the header directly, and the header itself yields the
            // Manufacturer and Version records.
            MbusRecordList records = Decode(ByteArray.Concat(Header(0, 0),
                new byte[] { 0x04, 0x06, 0x10, 0x27, 0x00, 0x00 },              // energy 10000 kWh
                new byte[] { 0x4C, 0x13, 0x45, 0x23, 0x01, 0x00 },              // volume 12.345 m³, storage 1
                new byte[] { 0x04, 0x6D }, MbusConverter.DateTimeToDateTimeF(new DateTime(2026, 12, 13, 17, 5, 0)),
                new byte[] { 0x82, 0x30, 0xFD, 0x17, 0x34, 0x12 }));            // error flags, tariff 3

            Assert.Equal("SON", records.Find("Manufacturer").AsString);
            Assert.Equal(22, records.Find("Version").AsFloat);
            // The record is given in kWh but read back in Wh, so the decoder scales to the base
            // unit: 10000 kWh becomes 10000000.
            Assert.Equal(10000000, records.Find("Energy-0-0-0-0").AsFloat);
            Assert.Equal("Wh", records.Find("Energy-0-0-0-0").PhysicalUnit);
            Assert.Equal(12.345, records.Find("Volume-0-0-1-0").AsFloat, 6);
            Assert.Equal("m³", records.Find("Volume-0-0-1-0").PhysicalUnit);
            // The cast is needed because AsDateTime exists only on MbusRecordDate.
            Assert.Equal(new DateTime(2026, 12, 13, 17, 5, 0), ((MbusRecordDate)records.Find("DateTime-0-0-0-0")).AsDateTime);
            Assert.IsType<MbusRecordErrorFlags>(records.Find("ErrorFlags-0-3-0-0"));
            Assert.Equal(0x1234, records.Find("ErrorFlags-0-3-0-0").AsFloat);
        }

        [Fact]
        public void CombinableVifeFoldsIntoNameMultiplierAndUnit()
        {
            // There is no header here, so decoding starts at the first record. The extension's
            // name, multiplier and unit all change the base volume record.
            MbusRecord pulse = Decode(new byte[] { 0x78, 0x0A, 0x90, 0x28, 0x00, 0x25 }).Find("VolumePerInputPulse0-0-0-0-0");

            Assert.Equal(0.0025, pulse.AsFloat, 9);
            Assert.Equal("m³/pulse", pulse.PhysicalUnit);
        }

        [Fact]
        public void SonHardwareVersionReadsDotted()
        {
            var records = new MbusRecordList();
            // Passing "SON" as the manufacturer turns on the reading that renders the hardware
            // version as dotted text.
            MbusMainDecoder.DecodeUserData(new byte[] { 0x78, 0x01, 0xFD, 0x0D, 0x0C }, 0, records, "SON");

            Assert.Equal("1.2", records[0].AsString);
        }

        [Fact]
        public void UnknownVifRaisesItsMessage()
        {
            var error = Assert.Throws<MbusDecoderException>(() => Decode(new byte[] { 0x78, 0x01, 0x6F, 0x00 }));

            // The message names the unknown VIF byte in hex.
            Assert.Contains("VIF '6F' not found in list.", error.Message);
        }

        [Fact]
        public void EncryptedBlockIsReplacedByItsRecordsOnlyWithItsKey()
        {
            byte[] key = ByteArray.GetBytes("00 11 22 33 44 55 66 77 88 99 AA BB CC DD EE FF");
            // This is exactly one 16-byte AES block, so CBC with no padding needs no extra bytes.
            byte[] plain = { 0x2F, 0x2F, 0x0C, 0x13, 0x45, 0x23, 0x01, 0x00, 0x2F, 0x2F, 0x2F, 0x2F, 0x2F, 0x2F, 0x2F, 0x2F };
            // The IV repeats the header's manufacturer, id, version and device-type bytes,
            // followed by eight copies of its access number.
            byte[] iv = { 0xEE, 0x4D, 0x78, 0x56, 0x34, 0x12, 0x16, 0x08, 5, 5, 5, 5, 5, 5, 5, 5 };
            var aes = new RijndaelManaged { Mode = CipherMode.CBC, Padding = PaddingMode.None, Key = key, IV = iv };
            byte[] encrypted = aes.CreateEncryptor().TransformFinalBlock(plain, 0, plain.Length);
            // With this signature the decoder keeps the data as one EncryptedDataBlock record
            // until it is decrypted.
            byte[] userData = ByteArray.Concat(Header(0x10, 0x05), encrypted);
            string keyPath = "/Settings/AesKeys/AesKey[@Item='2']";
            // Saves the slot's current key so the finally block can restore it for other tests.
            string saved = Settings.GetString(keyPath);
            try
            {
                MbusRecordList records = Decode(userData);
                MbusMainDecryptor.DecryptAndDecode(records);
                // While the slot holds a different key, DecryptAndDecode leaves the block in
                // place.
                Assert.NotNull(records.Find("EncryptedDataBlock"));

                // Settings keeps the key as space-separated hex, the same form it was parsed from.
                Settings.SetString(keyPath, BitConverter.ToString(key).Replace('-', ' '));
                records = Decode(userData);
                MbusMainDecryptor.DecryptAndDecode(records);
                // With the right key, the block is replaced by the records decoded from the
                // plaintext.
                Assert.Null(records.Find("EncryptedDataBlock"));
                Assert.Equal(12.345, records.Find("Volume-0-0-0-0").AsFloat, 6);
            }
            finally
            {
                Settings.SetString(keyPath, saved);
            }
        }
    }
}
