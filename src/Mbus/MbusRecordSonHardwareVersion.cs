/*
 * Shows a hardware version record as a dotted version string. The layout is chosen from the coding
 * and the data length, and every other case falls back to the base string.
 */
using Cynovan.Utils;

namespace Cynovan.Mbus
{
	internal class MbusRecordSonHardwareVersion : MbusRecord
	{
		public MbusRecordSonHardwareVersion(byte[] dib, byte[] vib, byte[] vifStr, byte[] lvar, byte[] data, MbusRecordCoding coding, string name, double multiplier, string physicalUnit, int block, MbusRecordOrigins origin)
			: base(dib, vib, vifStr, lvar, data, coding, name, multiplier, physicalUnit, block, origin) { }

		// As strings
		internal override string AsString
		{
			get
			{
				string asString = base.AsString;

				switch (Coding)
				{
					case MbusRecordCoding.IntBin:
						switch (Data.Length)
						{
							// One byte holds tenths, so 23 gives "2.3".
							case 1:
								// Format X.Y
								return (Data[0] / 10).ToString() + "." + (Data[0] % 10).ToString();

							// The two bytes are little-endian: {0x2C, 0x01} is 300, shown as
							// "30.0".
							case 2:
								// Format X.Y
								return ((Data[0] + 256 * Data[1]) / 10).ToString() + "." + ((Data[0] + 256 * Data[1]) % 10).ToString();
							default:
								return asString;
						}

					case MbusRecordCoding.Real:
						return asString;
					case MbusRecordCoding.Bcd:
						switch (Data.Length)
						{
							// The BCD bytes are read highest last, so {0x05, 0x01} gives "1.5".
							case 2:
								// Format X.Y
								return MbusConverter.BcdToByte(Data[1]).ToString() + "." + MbusConverter.BcdToByte(Data[0]).ToString();
							case 3:
								// Format X.Y.Z
								return MbusConverter.BcdToByte(Data[2]).ToString() + '.' + MbusConverter.BcdToByte(Data[1]).ToString() + '.' + MbusConverter.BcdToByte(Data[0]).ToString();
							default:
								return asString;
							
						}

					default:
						return asString;
				}
			}
		}
	}
}
