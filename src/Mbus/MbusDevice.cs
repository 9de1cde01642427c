/*
 * Represents one slave reached through a zone. It resets the link, requests user-data telegrams
 * and decodes them into its record list. Two frame count bits are kept, one for REQ_UD2 and one
 * for SND_UD; each flips after every send, and a reset sets both back to true. Zone must be set
 * before any method that talks to the slave is called.
 */
using Cynovan.Utils;

namespace Cynovan.Mbus {
	#region MbusDevice

	// MBUS slave device class.
	class MbusDevice {
		#region Members

		private MbusAbstractZone _zone;
		private MbusAccess _access = new MbusAccess();
		private bool _nextFcbReqUd2 = true;
		private bool _nextFcbSndUd = true;
		private MbusRecordList _records = new MbusRecordList();

		#endregion

		#region Properties

		internal virtual MbusAccess Access {
			get { return this._access; }
		}

		internal virtual MbusRecordList Records {
			get { return this._records; }
		}

		internal virtual MbusAbstractZone Zone {
			get { return this._zone; }
			set { this._zone = value; }
		}

		#endregion

		#region Methods

		internal virtual MbusFrame ExecuteMacrocode(byte[] macrocode) {
			return Zone.REQ_UD2( Access, false, macrocode, false );
		}

		// Read all records and decode them.
		internal virtual void ReadAndDecode(byte minBlock, byte maxBlock) {
			Records.Clear();

			// Read telegrams while further data is announced, at least the minimum count.
			int count = 0;
			// The reset comes first so the frame count sequence starts at true. With minBlock 1
			// and maxBlock 3, one telegram is read, then up to two more while
			// MoreDataInNextTelegram stays true.
			this.ResetDataLink();
			do {
				MbusMainDecoder.DecodeUserData( this.RequestUserData().UserData, count, Records, string.Empty );
				++count;
			} while ( count < minBlock || ( count < maxBlock && Records.MoreDataInNextTelegram ) );

			MbusMainDecryptor.DecryptAndDecode( Records );
		}

		// Request userdata to slave.
		internal virtual MbusFrame RequestUserData() {
			MbusFrame response;
			response = this.Zone.REQ_UD2( this.Access, this._nextFcbReqUd2 );
			this._nextFcbReqUd2 = !this._nextFcbReqUd2;
			return response;
		}

		// Reset datalink.
		internal virtual void ResetDataLink() {
			// Reset next FCB flag.
			_nextFcbReqUd2 = true;
			_nextFcbSndUd = true;

			// A secondary-addressed slave is reset by a SND_UD carrying 0x52 plus its secondary
			// address; any other slave gets SND_NKE.
			if ( Access.PrimaryAddress == MbusPrimaryAddress.Secondary ) {
				// Reset slave.
				Zone.SND_UD( Access, false, ByteArray.Concat( new byte[][] { new byte[] { 0x52 }, Access.SecondaryAddress.Raw } ) );
			} else {
				Zone.SND_NKE( Access );
			}
		}

		// Send userdata to slave.
		internal virtual void SendUserData(byte[] data) {
			Zone.SND_UD( Access, _nextFcbSndUd, data );
			_nextFcbSndUd = !_nextFcbSndUd;
		}

		#endregion
	}

	#endregion
}
