using System.Diagnostics;
using System.Windows.Forms;

using Cynovan.Utils;

namespace Cynovan.Mbus {
    // class TestMbusRecordSonHardwareVersion

    internal class TestMbusRecordSonHardwareVersion {

        /// <summary>
        /// Wraps the record in user data that starts with 0x78 before decoding with the "SON"
        /// variant; the expected text is not compared here.
        /// </summary>
        protected static void CheckAsString(byte[] dataRecord, string expected) {

            MbusRecordList recordList = new MbusRecordList();
            ByteArray.Concat(new byte[][]{new byte[]{0x78} , dataRecord});
            MbusMainDecoder.DecodeUserData(
                ByteArray.Concat(new byte[][]{new byte[]{0x78} , dataRecord}), 0, recordList, "SON");

            MbusRecord record = recordList[0];
        }

        /// <summary>
        /// Compiled into calls only in DEBUG builds; in release builds calls to these tests are
        /// removed.
        /// </summary>
        [Conditional("DEBUG")]
        public static void TestAsString() {

            // DIF 0x01 (8-bit integer), VIF 0xFD 0x0D (hardware version)
            CheckAsString(new byte[] {0x01 , 0xFD , 0x0D , 0x0C} , "1.2");

            // DIF 0x02 (16-bit integer), VIF 0xFD 0x0D (hardware version)
            CheckAsString(new byte[] {0x02 , 0xFD , 0x0D , 0xD2 , 0x04} , "123.4");

            // DIF 0x03 (24-bit integer), VIF 0xFD 0x0D (hardware version)
            CheckAsString(new byte[] {0x03 , 0xFD , 0x0D , 0x40 , 0xE2 , 0x01} , "123456");

            // DIF 0x0A (BCD), VIF 0xFD 0x0D (hardware version)
            CheckAsString(new byte[] {0x0A , 0xFD , 0x0D , 0x02 , 0x01} , "1.2");

            // DIF 0x0B (BCD), VIF 0xFD 0x0D (hardware version)
            CheckAsString(new byte[] {0x0B , 0xFD , 0x0D , 0x03 , 0x02 , 0x01} , "1.2.3");

            // DIF 0x09 (BCD), VIF 0xFD 0x0D (hardware version)
            CheckAsString(new byte[] {0x09 , 0xFD , 0x0D , 0x12} , "12");
        }
    }

    // class TestMbusRecordSonSoftwareVersion

    internal class TestMbusRecordSonSoftwareVersion {

        /// <summary>
        /// Same decoding as the hardware-version check, for software-version records.
        /// </summary>
        protected static void CheckAsString(byte[] dataRecord, string expected) {

            MbusRecordList recordList = new MbusRecordList();
            ByteArray.Concat(new byte[][]{new byte[]{0x78} , dataRecord});
            MbusMainDecoder.DecodeUserData(
                ByteArray.Concat(new byte[][]{new byte[]{0x78} , dataRecord}), 0, recordList, "SON");

            MbusRecord record = recordList[0];
        }

        /// <summary>
        /// Compiled into calls only in DEBUG builds.
        /// </summary>
        [Conditional("DEBUG")]
        public static void TestAsString() {

            // DIF 0x0A (BCD), VIF 0xFD 0x0F (software version)
            CheckAsString(new byte[] {0x0A , 0xFD , 0x0F , 0x02 , 0x01} , "1.2");

            // DIF 0x0B (BCD), VIF 0xFD 0x0F (software version)
            CheckAsString(new byte[] {0x0B , 0xFD , 0x0F , 0x03 , 0x02 , 0x01} , "1.2.3");

            // DIF 0x0C (BCD), VIF 0xFD 0x0F (software version)
            CheckAsString(new byte[] {0x0C , 0xFD , 0x0F , 0x03 , 0x02 , 0x01 , 0x04} , "1.2.3");

            // DIF 0x0E (BCD), VIF 0xFD 0x0F (software version)
            CheckAsString(new byte[] {0x0E , 0xFD , 0x0F , 0x67 , 0x45 , 0x03 , 0x02 , 0x01 , 0x99} , "1.2.3 (4567)");

            // DIF 0x09 (BCD), VIF 0xFD 0x0F (software version)
            CheckAsString(new byte[] {0x09 , 0xFD , 0x0F , 0x12} , "12");

            // DIF 0x02 (16-bit integer), VIF 0xFD 0x0F (software version)
            CheckAsString(new byte[] {0x02 , 0xFD , 0x0F , 0xD2 , 0x04} , "1234");
        }
    }
}
