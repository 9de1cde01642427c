using System;
using System.IO.Ports;

using Cynovan.Obmetra;
using Cynovan.Utils;

namespace Cynovan.Mbus
{
	#region MbusFrame class

	/// <summary>
	/// Represent M-Bus telegram and provides methods for its creation and decoding.
	/// </summary>
	internal class MbusFrame
	{
		private MbusPrimaryAddress _address;
		private MbusControl _control;
		private MbusFrameFormat _format;
		private byte[] _frame;
		private byte[] _userData;

		/// <summary>
		/// The parameterless path leaves both buffers as empty arrays rather than null, so the
		/// length checks in DecodeFrame and EncodeFrame can run on a fresh instance.
		/// </summary>
		private MbusFrame()
		{
			_userData = ByteArray.Empty;
			_frame = ByteArray.Empty;
		}

		internal MbusFrame(MbusFrameFormat format) : this()
		{
			_format = format;
		}

		internal MbusFrame(MbusFrameFormat format, MbusControl control, bool fcv, bool fcb, MbusPrimaryAddress primaryAddress)
			: this()
		{
			_format = format;
			_control = control;
			// The FCV and FCB flags are written after the control value is assigned, because each
			// setter edits bits inside the control value and would be lost if it were assigned
			// later.
			Fcv = fcv;
			Fcb = fcb;
			_address = primaryAddress;
		}

		internal MbusFrame(MbusFrameFormat format, MbusControl control, bool fcv, bool fcb, MbusPrimaryAddress primaryAddress, byte[] userData)
			: this()
		{
			_format = format;
			_control = control;
			Fcv = fcv;
			Fcb = fcb;
			_address = primaryAddress;
			_userData = userData;
		}

		/// <summary>
		/// Sums the bytes from offset up to offset + count and keeps only the low 8 bits. For
		/// example, 0x53 + 0xFE = 0x151 gives a checksum of 0x51.
		/// </summary>
		internal static byte CalculateCheckSum(byte[] data, int offset, int count)
		{
			int sum = 0;
			for (int i = offset; i < (offset + count); i++)
				sum += data[i];
			return (byte)(sum & 0xff);
		}

		/// <summary>
		/// Sets the format from the raw bytes. Control and address change only for fixed and
		/// variable frames, and user data changes only for variable frames, so other formats leave
		/// the earlier values in place.
		/// </summary>
		protected void DecodeFrame()
		{
			// zero-length telegram
			if (_frame.Length == 0)
			{
				_format = MbusFrameFormat.Empty;
			}
			// single-character telegram
			else if ((_frame.Length == 1) && (_frame[0] == 0xe5))
			{
				_format = MbusFrameFormat.Ack;
			}
			// fixed format (start - control - address - checksum - stop)
			else if ((_frame.Length == 5) && (_frame[0] == 0x10) &&
				(_frame[3] == CalculateCheckSum(_frame, 1, 2)) && (_frame[4] == 0x16))
			{
				_format = MbusFrameFormat.Fixed;
				_control = (MbusControl)_frame[1];
				_address = (MbusPrimaryAddress) _frame[2];
			}
			// variable format (start - length - length - start - userData - checksum - stop)
			else if ((_frame.Length >= 8) && (_frame[0] == 0x68) &&
				(_frame[1] == (_frame.Length - 6)) && (_frame[2] == _frame[1]) && (_frame[3] == 0x68) &&
				(_frame[_frame.Length - 2] == CalculateCheckSum(_frame, 4, _frame.Length - 6)) &&
				(_frame[_frame.Length - 1] == 0x16))
			{
				_format = MbusFrameFormat.Variable;
				_control = (MbusControl)_frame[4];
				_address = (MbusPrimaryAddress)_frame[5];
				// The user data is everything between the address byte and the checksum, which is
				// the total length minus the 8 framing bytes.
				_userData = new byte[_frame.Length - 8];
				Buffer.BlockCopy(_frame, 6, _userData, 0, _userData.Length);
			}
			else
			{
				_format = MbusFrameFormat.Unknow;
			}
		}

		protected void EncodeFrame()
		{
			switch (_format)
			{
				// Unknown format leaves the current buffer unchanged, so reading Frame returns
				// whatever was last set.
				case MbusFrameFormat.Unknow:
					break;

				case MbusFrameFormat.Empty:
					_frame = ByteArray.Empty;
					break;

				case MbusFrameFormat.Ack:
					_frame = new byte[] { 0xe5 };
					break;

				case MbusFrameFormat.Fixed:
					{
						byte[] frame = new byte[5];
						frame[0] = 0x10;
						frame[1] = (byte)_control;
						frame[2] = (byte)_address;
						frame[4] = 0x16;
						_frame = frame;
						// The checksum covers only the control and address bytes.
						_frame[3] = CalculateCheckSum(_frame, 1, 2);
					}
					break;

				case MbusFrameFormat.Variable:
					_frame = new byte[_userData.Length + 8];
					Buffer.BlockCopy(_userData, 0, _frame, 6, _userData.Length);
					_frame[0] = 0x68;
					// Convert.ToByte throws OverflowException when there are more than 253
					// user-data bytes, because the length byte cannot go above 255.
					_frame[1] = (Convert.ToByte(_userData.Length + 2));
					_frame[2] = _frame[1];
					_frame[3] = 0x68;
					_frame[4] = (byte)_control;
					_frame[5] = (byte)_address;
					// The checksum covers everything from the control byte up to the last
					// user-data byte.
					_frame[_frame.Length - 2] = CalculateCheckSum(_frame, 4, _frame.Length - 6);
					_frame[_frame.Length - 1] = 0x16;
					break;

				default:
					_frame = ByteArray.Empty;
					break;
			}
		}

		#region Properties

		/// <summary>
		/// Get or set primary address of the frame.
		/// </summary>
		internal MbusPrimaryAddress Address
		{
			get { return _address; }
			set { _address = value; }
		}

		/// <summary>
		/// Get or set control value of the frame.
		/// FCV and FCB bits are not included in this value. For typical MBus commands
		/// use instead ApplicationReset, RequestClass1, RequestClass2, SetBaudRateUnknowAddress,
		/// SlaveSelect, SndNke, SndUd, SetBaudRateDefaultAddress
		/// and MbusControl.FCB and MbusControl.FCV flags.
		/// </summary>
		internal MbusControl Control
		{
			get { return _control; }
			set { _control = value; }
		}

		/// <summary>
		/// Get or set frame count bit.
		/// </summary>
		internal bool Fcb
		{
			get { return (Control & MbusControl.FCB) != 0; }
			set
			{
				if (value)
					Control |= MbusControl.FCB;
				else
					Control = Control & ~MbusControl.FCB;
			}
		}

		/// <summary>
		/// Get or set frame count valid bit.
		/// </summary>
		internal bool Fcv
		{
			get { return (Control & MbusControl.FCV) != 0; }
			set
			{
				if (value)
					Control |= MbusControl.FCV;
				else
					Control = Control & ~MbusControl.FCV;
			}
		}

		/// <summary>
		/// Get or set format of the frame.
		/// </summary>
		internal MbusFrameFormat Format
		{
			get { return _format; }
			set
			{
				// Setting Unknown drops the encoded buffer. Other formats keep it until the next
				// read of Frame encodes it again.
				if (value == MbusFrameFormat.Unknow) _frame = ByteArray.Empty;
				_format = value;
			}
		}

		/// <summary>
		/// Get or set encoded frame.
		/// </summary>
		internal byte[] Frame
		{
			// Every read encodes the frame again from the current fields, so changes to Control,
			// Address or UserData take effect here.
			get
			{
				EncodeFrame();
				return _frame;
			}
			set
			{
				// Assigning a frame decodes it at once, and that overwrites the format and the
				// fields taken from it.
				_frame = value;
				DecodeFrame();
			}
		}

		/// <summary>
		/// Get or set user data.
		/// </summary>
		internal byte[] UserData
		{
			get { return _userData; }
			set { _userData = value; }
		}

		#endregion
	}

	#endregion
}
