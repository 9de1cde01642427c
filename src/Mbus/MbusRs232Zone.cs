/*
 * Runs request/response exchanges with M-Bus devices over a serial port, taking timeouts and
 * pauses from the device baud rate plus configurable extra delays. Transmission applies the port
 * settings and waits out a shared no-send deadline. It then sends through SendRequest and reads
 * one frame through ReceiveResponse, making up to three attempts when serial or frame errors
 * occur. The _dontSendBefore deadline is pushed forward around each send and after a success, so
 * exchanges on one zone keep the bus timing apart. Counters of attempts and failures feed the
 * error rate.
 */
using System;
using System.IO.Ports;
using System.Diagnostics;
using Cynovan.Utils;

namespace Cynovan.Mbus
{
	internal abstract class MbusRs232Zone : MbusAbstractZone
	{
		private SerialComm _port = new SerialComm();
		internal SerialComm Port { get { return _port; } }
		private int _dontSendBefore = Environment.TickCount;
		/// <summary>
		/// Starts an hour (3,600,000 ms) in the past and is set to the current tick on each
		/// successful transmission.
		/// </summary>
		private int _lastValidFrameReceived = Environment.TickCount - 3600000;
		private ushort _extraAnswerDelay;
		internal ushort ExtraAnswerDelay { get { return _extraAnswerDelay; } set { _extraAnswerDelay = value; } }
		private ushort _extraFrameGap;
		internal ushort ExtraFrameGap { get { return _extraFrameGap; } set { _extraFrameGap = value; } }

		/// <summary>
		/// Each byte takes 11 bit times. For example, 10 bytes at 2400 baud give 110000 / 2401 = 45
		/// ms. The +1 in the divisor means a zero baud rate does not divide by zero.
		/// </summary>
		protected virtual uint ByteDuration(MbusDataLinkParam access, ushort number) { return ((uint)(11 * number * 1000) / (access.DeviceBaudrate + 1)); }

		protected virtual void CloseSerialPort(ModemSignal signals)
		{
			// Drops only the requested signals before closing, and does nothing if the port is
			// already closed.
			if (_port.Port.IsOpen)
			{
				if ((signals & ModemSignal.RTS) != 0)
					_port.Port.RtsEnable = false;
				if ((signals & ModemSignal.DTR) != 0)
					_port.Port.DtrEnable = false;
				System.Threading.Thread.Sleep(0);
				_port.Port.Close();
			}
		}

		protected override void DeviceDataLinkSettings(MbusDataLinkParam access)
		{
			_port.Port.BaudRate = Convert.ToInt32(access.DeviceBaudrate);
			_port.Port.Parity = Parity.Even;
			_port.Port.DataBits = 8;
			_port.Port.StopBits = StopBits.One;
			_port.Port.Handshake = Handshake.None;
			// Reads may take the longest answer time plus 20 ms, and writes get at least 500 ms.
			_port.Port.ReadTimeout = (int)MaxAnswerTime(access) + 20;
			_port.Port.WriteTimeout = Math.Max(500, _port.Port.ReadTimeout);
		}

		protected virtual uint MaxAnswerTime(MbusDataLinkParam access)
		{
			// At 2400 baud, 363000 / 2400 = 151, and adding 1 and 50 gives 202 ms before both
			// extra delays are added: the one from the access parameters and this zone's own.
			return 363000 / (access.DeviceBaudrate) + 1u + 50u + access.ExtraAnswerDelay + this.ExtraAnswerDelay;
		}

		/// <summary>
		/// At 2400 baud, 33000 / 2400 = 13, plus 1 gives 14 ms plus ExtraFrameGap.
		/// </summary>
		protected virtual uint MaxFrameGap(MbusDataLinkParam access) { return 33000 / access.DeviceBaudrate + 1u + this.ExtraFrameGap; }

		protected virtual uint NoRetryPeriod(MbusDataLinkParam access, MbusFrameFormat expectedFrames)
		{
			ushort expectedByteCount = 0;
			// Later checks overwrite earlier ones, so the largest expected frame wins: Variable
			// gives 261 bytes even when Ack is also set.
			if ((expectedFrames & MbusFrameFormat.Ack) != 0) expectedByteCount = 1;
			if ((expectedFrames & MbusFrameFormat.Fixed) != 0) expectedByteCount = 5;
			if ((expectedFrames & MbusFrameFormat.Variable) != 0) expectedByteCount = 255 + 6;
			// At 2400 baud with a variable frame and no extra delays: 202 + 14 + 1195 = 1411 ms.
			return MaxAnswerTime(access) + MaxFrameGap(access) + ByteDuration(access, expectedByteCount);
		}

		protected virtual void OpenSerialPort(ModemSignal signals)
		{
			int i = 0;
			// Makes two tries. The first IO or argument error is traced and retried, and the
			// second is rethrown.
			do
			{
				i++;
				try { _port.Port.Open(); }
				catch (System.IO.IOException err) { ReportCommunicationException("OpenSerialPort", i, 2, null, err); if (i >= 2) throw err; }
				catch (ArgumentException err) { ReportCommunicationException("OpenSerialPort", i, 2, null, err); if (i >= 2) throw err; }
			} while (_port.Port.IsOpen == false);
			_port.Port.DtrEnable = (signals & ModemSignal.DTR) != 0;
			_port.Port.RtsEnable = (signals & ModemSignal.RTS) != 0;
		}

		protected virtual byte[] ReceiveResponse(MbusDataLinkParam access)
		{
			// 261 bytes fit the largest long frame: four header bytes, up to 255 data bytes,
			// checksum and stop byte.
			byte[] responseBuffer = new byte[261];
			SetAnswerTimeout(access);
			// The first byte waits up to the full answer time, and the rest use shorter per-frame
			// timeouts.
			_port.ReceiveByteArray(responseBuffer, 0, 1);
			int currentPosition = 1;
			// Any first byte other than 0x10 or 0x68, such as a single-byte acknowledgement, ends
			// the read after one byte.
			switch (responseBuffer[0])
			{
				// A short frame has 4 more bytes after 0x10, so 5 in all.
				case 0x10: SetFrameReceptionTimeout(access, sizeof(byte) + sizeof(ushort) + sizeof(byte)); _port.ReceiveByteArray(responseBuffer, currentPosition, sizeof(byte) + sizeof(ushort) + sizeof(byte)); currentPosition += sizeof(byte) + sizeof(ushort) + sizeof(byte);							break;
				// Three header bytes come first, then L + 2 bytes, where L is responseBuffer[1].
				// For example, L = 10 reads 1 + 3 + 12 = 16 bytes.
				case 0x68: SetFrameReceptionTimeout(access, sizeof(byte) * 2 + sizeof(byte)); _port.ReceiveByteArray(responseBuffer, currentPosition, sizeof(byte) * 2 + sizeof(byte)); currentPosition += sizeof(byte) * 2 + sizeof(byte); SetFrameReceptionTimeout(access, responseBuffer[1]); _port.ReceiveByteArray(responseBuffer, currentPosition, responseBuffer[1] + sizeof(ushort)); currentPosition += responseBuffer[1] + sizeof(ushort);
					break;
			}
			// Trims the result to the bytes actually read.
			byte[] response = new byte[currentPosition];
			Buffer.BlockCopy(responseBuffer, 0, response, 0, currentPosition);
			return response;
		}

		private void ReportCommunicationException(string title, int tryNo, int tryMax, byte[] dataToSend, Exception except)
		{
			Trace.WriteLine(title, "Error");
			// The indent is raised for the details and lowered again at the end.
			Trace.IndentLevel += 1;
			Trace.WriteLine(tryNo + "/" + tryMax, "tryNo/tryMax");
			if (dataToSend != null)
				Trace.WriteLine(BitConverter.ToString(dataToSend), "dataToSend");
			if (Port != null)
				Trace.WriteLine(Port.Port, "Port.Port");
			else
				Trace.WriteLine("null", "Port");
			Trace.WriteLine(ExtraAnswerDelay.ToString(), "ExtraAnswerDelay");
			Trace.WriteLine(ExtraFrameGap.ToString(), "ExtraFrameGap");
			Trace.WriteLine(except, "exception");
			Trace.IndentLevel -= 1;
		}

		internal override void ResetTransmissionError()
		{
			_totalTransmissions = 0;
			_totalFailedTransmissions = 0;
		}

		protected virtual void SendRequest(MbusDataLinkParam access, byte[] request)
		{
			// Empties the input before sending, so bytes left over from an earlier exchange are
			// not read as this request's answer.
			_port.Port.DiscardInBuffer();
			while (_port.Port.BytesToRead > 0)
			{
				byte[] data = new byte[_port.Port.BytesToRead];
				_port.Port.Read(data, 0, data.Length);
			}
			_port.SendByteArray(request, 0, request.Length, true);
		}

		/// <summary>
		/// Does nothing here; derived zones can override it to send before each request.
		/// </summary>
		protected virtual void SendWakeup(MbusDataLinkParam access) { return; }

		protected virtual void SetAnswerTimeout(MbusDataLinkParam access)
		{
			_port.Port.ReadTimeout = Convert.ToInt32(MaxAnswerTime(access) + 20u);
		}

		protected virtual void SetFrameReceptionTimeout(MbusDataLinkParam access, ushort maxByteToReceive)
		{
			// At 2400 baud for 3 bytes: 14 + 20 + 13 * 105 / 100 = 47 ms.
			_port.Port.ReadTimeout = (Int32)MaxFrameGap(access) + 20 + (Int32)(ByteDuration(access, maxByteToReceive) * 105 / 100);
		}

		protected override MbusFrame Transmission(MbusDataLinkParam access, MbusFrame toSend, MbusFrameFormat expectedFrames)
		{
			byte[] request = toSend.Frame;
			DeviceDataLinkSettings(access);
			MbusFrame response = new MbusFrame(MbusFrameFormat.Unknow);
			int i = 0;
			do
			{
				i++;
				_totalTransmissions++;
				response.Format = MbusFrameFormat.Unknow;
				// Waits until the deadline left by the previous send or exchange has passed.
				Wait(_dontSendBefore);
				try
				{
					SendWakeup(access);
					// Covers the request's own byte time as well, so if SendRequest throws, the
					// next attempt still waits this long.
					_dontSendBefore = (int)(Environment.TickCount + ByteDuration(access, (ushort)request.Length) + NoRetryPeriod(access, expectedFrames));
					SendRequest(access, request);
					// Once the request is out, the deadline restarts from now.
					_dontSendBefore = Environment.TickCount + (int)NoRetryPeriod(access, expectedFrames);
					if (expectedFrames != MbusFrameFormat.Empty)
					{
						response.Frame = ReceiveResponse(access);
					}
					else
					{
						response.Frame = ByteArray.Empty;
						// With no answer expected, the whole no-retry period is waited out here.
						Wait(_dontSendBefore);
					}
					// A response whose format is still Unknow counts as a failed attempt and loops
					// again.
					if (response.Format == MbusFrameFormat.Unknow)
						throw new MbusTransmissionException(String.Format(MbusRes.UnknownFrameType, BitConverter.ToString(response.Frame)));
				}
				catch (SerialCommException err)
				{
					ReportCommunicationException("Transmission", i, 3, request, err);
					_totalFailedTransmissions++;
					if (i >= 3) throw new MbusTransmissionException(String.Format(MbusRes.TransmissionError, err.Message), err);
				}
				catch (MbusTransmissionException err)
				{
					ReportCommunicationException("Transmission", i, 3, request, err);
					_totalFailedTransmissions++;
					if (i >= 3) throw err;
				}
			} while (response.Format == MbusFrameFormat.Unknow);
			_lastValidFrameReceived = Environment.TickCount;
			// After a success, the next send may start one byte time plus 10 ms later.
			_dontSendBefore = Environment.TickCount + (int)ByteDuration(access, 1) + 10;
			return response;
		}

		protected virtual void Wait(int expiry) { int p = expiry - Environment.TickCount; if (p > 0) System.Threading.Thread.Sleep(p); }

		/// <summary>
		/// Failures divided by attempts; with no attempts it is 0/0, which as a float is NaN.
		/// </summary>
		internal override float TransmissionErrorRate { get { return ((float)_totalFailedTransmissions) / ((float)_totalTransmissions); } }

		protected int _totalTransmissions;
		protected int _totalFailedTransmissions;
	}
}
