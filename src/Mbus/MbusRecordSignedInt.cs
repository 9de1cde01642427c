using System;
using System.Text;
using Cynovan.Utils;

namespace Cynovan.Mbus
{
	/// <summary>
	/// Integer record whose binary value is read as signed and scaled by the multiplier.
	/// </summary>
	internal class MbusRecordSignedInt : MbusRecord
	{
		public MbusRecordSignedInt(byte[] dib, byte[] vib, byte[] vifStr, byte[] lvar, byte[] data, MbusRecordCoding coding, string name, double multiplier, string physicalUnit, int block, MbusRecordOrigins origin)
			: base(dib, vib, vifStr, lvar, data, coding, name, multiplier, physicalUnit, block, origin) { }

		// From IntBin
		protected override double GetIntBinAsFloat() 
		{
			byte[] d = Data;
			// An empty data field yields NaN instead of zero, so a missing value is not mistaken
			// for a reading of 0.
			return d.Length == 0 ? Double.NaN : MbusConverter.IntBinToInt64(d) * Multiplier;
		}

		protected override void SetIntBinAsFloat(double value) 
		{
			// Divides by the multiplier to get back the raw count, rounds it to the nearest whole
			// number, and keeps only as many bytes as the current data field holds.
			_data = ByteArray.Copy(ByteArray.GetBytes((long)Math.Round(value / Multiplier), true), 0, _data.Length);
		}
	}
}
