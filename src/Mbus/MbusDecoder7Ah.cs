/*
 * Decodes 0x7A slave replies with the short header: access number, status and signature only, so
 * no identification or manufacturer records appear. The encrypted block is taken before the
 * records.
 */
using Cynovan.Utils;

namespace Cynovan.Mbus {
	internal class MbusDecoder7Ah : MbusDecoder {
		internal override void DecodeUserData(ref byte[] userData, int block, MbusRecordList recordList, string manufacturer) {

			if ( IsDecodable( userData, manufacturer ) ) {

				userData = ByteArray.Delete(userData, 0, 1);

				ExtractHeaderPart2(ref userData, block, recordList);
				ExtractEncryptedMbusRecords(ref userData, block, recordList);
				ExtractMbusRecords(ref userData, block, MbusDataDirections.SlaveToMaster, manufacturer, recordList);

			}

		}

		internal override bool IsDecodable(byte[] userData, string manufacturer) {

			return userData != null && userData.Length >= 1 && userData[0] == 0x7A;

		}
	}
}
