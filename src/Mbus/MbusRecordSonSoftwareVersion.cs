/*
 * Shows a BCD-coded software version record as a dotted version string chosen by data length. Any
 * other coding or length, including 5 bytes, keeps the base string.
 */
using Cynovan.Utils;

namespace Cynovan.Mbus
{
	internal class MbusRecordSonSoftwareVersion : MbusRecord
	{
		public MbusRecordSonSoftwareVersion(byte[] dib, byte[] vib, byte[] vifStr, byte[] lvar, byte[] data, MbusRecordCoding coding, string name, double multiplier, string physicalUnit, int block, MbusRecordOrigins origin)
			: base(dib, vib, vifStr, lvar, data, coding, name, multiplier, physicalUnit, block, origin) { }

		// As strings
		internal override string AsString
		{
			get
			{
				string asString = base.AsString;

				if (Coding == MbusRecordCoding.Bcd)
					switch (Data.Length)
					{
						case 2:
							// Format X.Y
							return MbusConverter.BcdToByte(Data[1]).ToString() + "." + MbusConverter.BcdToByte(Data[0]).ToString();
						case 3:
						// A 4-byte value shows only its three lowest bytes.
						case 4:
							// Format X.Y.Z
							return MbusConverter.BcdToByte(Data[2]).ToString() + '.' + MbusConverter.BcdToByte(Data[1]).ToString() + '.' + MbusConverter.BcdToByte(Data[0]).ToString();
						case 5:
							return asString;
						// Bytes 4, 3 and 2 give X.Y.Z, bytes 1 and 0 form a four-digit number, and
						// byte 5 is ignored: {0x07, 0x12, 0x03, 0x02, 0x01, 0x00} gives "1.2.3
						// (1207)".
						case 6:
							// Format X.Y.Z (W)
							return MbusConverter.BcdToByte(Data[4]).ToString() + '.' + MbusConverter.BcdToByte(Data[3]).ToString() + '.' + MbusConverter.BcdToByte(Data[2]).ToString() + " (" + (MbusConverter.BcdToByte(Data[1]) * 100 + MbusConverter.BcdToByte(Data[0])).ToString() + ")";
					}
				return asString;
			}
		}
	}
}
