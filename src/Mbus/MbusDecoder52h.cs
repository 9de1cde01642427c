/*
 * Decodes user data that starts with 0x52. After the control byte, header part 1 (identification,
 * manufacturer, version, device type) comes before master-to-slave records. MbusDevice sends this
 * same leading byte to select a slave by secondary address.
 */
using Cynovan.Utils;

namespace Cynovan.Mbus {
	internal class MbusDecoder52h : MbusDecoder {
		internal override void DecodeUserData(ref byte[] userData, int block, MbusRecordList recordList, string manufacturer) {

			if ( IsDecodable( userData, manufacturer ) ) {

				userData = ByteArray.Delete(userData, 0, 1);

				ExtractHeaderPart1(ref userData, block, recordList);
				ExtractMbusRecords(ref userData, block, MbusDataDirections.MasterToSlave, manufacturer, recordList);

			}

		}

		internal override bool IsDecodable(byte[] userData, string manufacturer) {

			return userData != null && userData.Length >= 1 && userData[0] == 0x52;

		}
	}
}
