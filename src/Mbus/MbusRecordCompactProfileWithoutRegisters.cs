/*
 * Represents a compact profile record that changes only how String-coded data is read: as hex text
 * of the data bytes, with no numeric value. All other codings, setters and decoding come from
 * MbusRecord.
 */
using System;

namespace Cynovan.Mbus
{
	internal class MbusRecordCompactProfileWithoutRegisters : MbusRecord
	{
		#region Public Constructors

		public MbusRecordCompactProfileWithoutRegisters(byte[] dib, byte[] vib, byte[] vifStr, byte[] lvar, byte[] data,
		                                                MbusRecordCoding coding, string name,
		                                                double multiplier, string physicalUnit, int block,
		                                                MbusRecordOrigins origin)
			: base(dib, vib, vifStr, lvar, data, coding, name, multiplier, physicalUnit, block, origin)
		{
		}

		#endregion Public Constructors

		#region Protected Methods

		protected override double GetStringAsFloat()
		{
			// String data has no numeric reading here, so AsFloat gives NaN.
			return double.NaN;
		}

		protected override string GetStringAsString()
		{
			// Two hex digits per data byte, for example {0x12, 0xAB} gives "12AB".
			return BitConverter.ToString(Data).Replace("-", string.Empty);
		}

		#endregion Protected Methods
	}
}
