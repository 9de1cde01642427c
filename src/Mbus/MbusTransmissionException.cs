/*
 * Signals a failed M-Bus transmission; the serial zone retries on it and rethrows it on the third
 * failure.
 */
using System;

namespace Cynovan.Mbus
{
	// Transmission error, try again for success ...
	internal class MbusTransmissionException: MbusDataLinkException
	{
		internal MbusTransmissionException() : base() { }
		internal MbusTransmissionException(string message): base(message) { }
		internal MbusTransmissionException(string message, Exception inner): base(message, inner) { }
	}
}
