/*
 * Wraps manufacturer-specific data as a record with no VIB, string coding and multiplier 1. Its
 * float value is NaN and its text is the data in hex.
 */
using System;
using Cynovan.Utils;

namespace Cynovan.Mbus
{
	internal class MbusRecordManufacturerDataBlock : MbusRecord 
	{
		internal MbusRecordManufacturerDataBlock(byte[] dib, byte[] data, int block)
			: base(dib, ByteArray.Empty, ByteArray.Empty, ByteArray.Empty, data, MbusRecordCoding.String, "ManufacturerDataBlock", 1.0, String.Empty, block, MbusRecordOrigins.ManufacturerDataBlock) { }

		// From string
		protected override double GetStringAsFloat() { return Double.NaN; }
		/// <summary>
		/// Data {0x0A, 0x1B} gives "0A-1B" and then "0A1B".
		/// </summary>
		protected override string GetStringAsString() { return BitConverter.ToString(Data).Replace("-", String.Empty); }

		internal bool MoreDataInNextTelegram { get { return Dib.Length == 1 && Dib[0] == 0x1F; } }
	}
}
