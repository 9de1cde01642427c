/*
 * Wired M-Bus zone that sets the port to 2400 baud, 8 data bits, even parity and one stop bit. It
 * raises DTR and RTS on connect and drops them on disconnect. Transmission later sets the baud
 * rate again from the access parameters.
 */
using System.IO.Ports;
using Cynovan.Utils;

namespace Cynovan.Mbus
{
	internal class MbusWireZone : MbusRs232Zone
	{
		bool _isConnected;

		internal MbusWireZone()
		{
			this.Port.Port.BaudRate = 2400;							// Fixed value
			this.Port.Port.Parity = Parity.Even;					// Fixed value
			this.Port.Port.DataBits = 8;							// Fixed value
			this.Port.Port.StopBits = StopBits.One;					// Fixed value
			_isConnected = false;
		}

		internal override void Connect() { this.OpenSerialPort(ModemSignal.DTR | ModemSignal.RTS); _isConnected = true; }
		internal override void Disconnect() { this.CloseSerialPort(ModemSignal.DTR | ModemSignal.RTS); _isConnected = false; }

		internal override bool IsConnected { get { return _isConnected; } }
	}
}
