/*
 * Decodes 0x72 slave replies with both header parts. Because header part 2 runs right before the
 * encrypted block is sized, the Signature is the last record when that happens. Slave-to-master
 * records follow, and input with any other first byte is ignored.
 */
using Cynovan.Utils;

namespace Cynovan.Mbus {
	internal class MbusDecoder72h : MbusDecoder {
		internal override void DecodeUserData(ref byte[] userData, int block, MbusRecordList recordList, string manufacturer) {

			if ( IsDecodable( userData, manufacturer ) ) {

				userData = ByteArray.Delete(userData, 0, 1);

				ExtractHeaderPart1(ref userData, block, recordList);
				ExtractHeaderPart2(ref userData, block, recordList);
				ExtractEncryptedMbusRecords(ref userData, block, recordList);
				ExtractMbusRecords(ref userData, block, MbusDataDirections.SlaveToMaster, manufacturer, recordList);

			}

		}

		internal override bool IsDecodable(byte[] userData, string manufacturer) {

			return userData != null && userData.Length >= 1 && userData[0] == 0x72;

		}

	}
}
