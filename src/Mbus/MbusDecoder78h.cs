/*
 * Decodes 0x78 slave replies that carry no header. After the control byte is dropped, every
 * remaining byte is parsed as slave-to-master records with no encrypted block.
 */
using Cynovan.Utils;

namespace Cynovan.Mbus {
	internal class MbusDecoder78h : MbusDecoder {
		internal override void DecodeUserData(ref byte[] userData, int block, MbusRecordList recordList, string manufacturer) {

			if ( IsDecodable( userData, manufacturer ) ) {

				userData = ByteArray.Delete(userData, 0, 1);

				ExtractMbusRecords(ref userData, block, MbusDataDirections.SlaveToMaster, manufacturer, recordList);

			}

		}

		internal override bool IsDecodable(byte[] userData, string manufacturer) {

			return userData != null && userData.Length >= 1 && userData[0] == 0x78;

		}

	}
}
