/*
 * Holds data link settings as plain settable properties. The defaults are a device baud rate of
 * 2400, a zero extra answer delay, point-to-point primary addressing and a wakeup length of 2200.
 * Nothing here validates or uses the values.
 */
namespace Cynovan.Mbus {
	#region MbusDataLinkParam

	// Datalink telegram parameter class.
	class MbusDataLinkParam {
		private uint _deviceBaudrate = 2400;
		private ushort _extraAnswerDelay;
		private MbusPrimaryAddress _primaryAddress = MbusPrimaryAddress.PointToPoint;
		private ushort _wakeupLength = 2200;

		internal uint DeviceBaudrate {
			get { return this._deviceBaudrate; }
			set { this._deviceBaudrate = value; }
		}

		internal ushort ExtraAnswerDelay {
			get { return this._extraAnswerDelay; }
			set { this._extraAnswerDelay = value; }
		}

		internal MbusPrimaryAddress PrimaryAddress {
			get { return this._primaryAddress; }
			set { this._primaryAddress = value; }
		}

		internal ushort WakeupLength {
			get { return this._wakeupLength; }
			set { this._wakeupLength = value; }
		}
	}

	#endregion
}
