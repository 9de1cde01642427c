/*
 * Configures a serial zone at 38400 baud, 8E1, with 100 extra answer-delay and frame-gap units.
 * Connect and Disconnect open and close the port with DTR and RTS raised or dropped, and record
 * the state in a flag.
 */
using System;
using System.IO.Ports;


namespace Cynovan.Mbus
{
	#region MbusModem636Zone class

	internal class MbusModem636Zone : MbusRs232Zone
	{
		bool _isConnected = false;

		#region Contructor

		internal MbusModem636Zone() : base()
		{
			Port.Port.BaudRate = 38400;
			Port.Port.Parity = Parity.Even;
			Port.Port.DataBits = 8;
			Port.Port.StopBits = StopBits.One;

			ExtraAnswerDelay = 100;
			ExtraFrameGap = 100;
		}

		#endregion


		#region Overriden methods

		protected override uint ByteDuration(MbusDataLinkParam access, ushort number)
		{
			// Each byte takes 11 bits: at 38400 baud, 10 bytes give 110000 / 38400 = 2, plus 1 =
			// 3. The larger of this value and the base estimate is used.
			return Math.Max((uint)(11 * number * 1000 / Port.Port.BaudRate + 1), base.ByteDuration(access, number));
		}

		internal override void Connect()
		{
			OpenSerialPort(ModemSignal.DTR | ModemSignal.RTS);
			_isConnected = true;
		}

		protected override void DeviceDataLinkSettings(MbusDataLinkParam access)
		{
		}

		internal override void Disconnect()
		{
			CloseSerialPort(ModemSignal.DTR | ModemSignal.RTS);
			_isConnected = false;
		}

		internal override bool IsConnected
		{
			get { return _isConnected; }
		}

		#endregion
	}

	#endregion
}
