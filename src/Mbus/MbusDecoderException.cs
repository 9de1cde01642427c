/*
 * Exception raised by the decoders for truncated user data and for unknown DIF, LVAR or VIF codes.
 */
using System;

namespace Cynovan.Mbus {
	#region MbusDecoderException

	// Decoder exception class.
	class MbusDecoderException: Exception {
		internal MbusDecoderException() {
		}

		internal MbusDecoderException(string message) : base(message) {
		}

		internal MbusDecoderException(string message, Exception inner) : base(message, inner) {
		}
	}

	#endregion
}
