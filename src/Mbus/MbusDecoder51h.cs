/*
 * Decodes user data that starts with control byte 0x51. It drops that byte and parses the rest
 * directly as master-to-slave data records with no header, and any other input is left untouched.
 */
using Cynovan.Utils;

namespace Cynovan.Mbus {
	internal class MbusDecoder51h : MbusDecoder {
		internal override void DecodeUserData(ref byte[] userData, int block, MbusRecordList recordList, string manufacturer) {

			if ( IsDecodable( userData, manufacturer ) ) {

				userData = ByteArray.Delete(userData, 0, 1);

				ExtractMbusRecords(ref userData, block, MbusDataDirections.MasterToSlave, manufacturer, recordList);

			}

		}

		internal override bool IsDecodable(byte[] userData, string manufacturer) {

			return userData != null && userData.Length >= 1 && userData[0] == 0x51;

		}

	}
}
