/*
 * Exception for data link errors. It offers the usual three constructors (empty, message, and
 * message with inner exception), all internal.
 */
using System;

namespace Cynovan.Mbus {
	#region MbusDataLinkException

	// Data link error exception class.
	class MbusDataLinkException: Exception {
		internal MbusDataLinkException() {
		}

		internal MbusDataLinkException(string message) : base(message) {
		}

		internal MbusDataLinkException(string message, Exception inner) : base(message, inner) {
		}
	}

	#endregion
}
