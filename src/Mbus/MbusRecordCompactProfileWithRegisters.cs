/*
 * Handles a compact profile record: variable-length data whose first two bytes are a spacing
 * control byte and a spacing value byte, followed by values of one fixed size. Decode first splits
 * the DIB through the base class, then checks this layout, derives the VIB shared by the values
 * and works out the interval. SpacingControl and SpacingValue read the data bytes directly, and
 * IncrementMode, ValueSize and ValueCount are computed from them on each read. String-coded data
 * is shown as hex and has no numeric value.
 */
using System;
using Cynovan.Utils;

namespace Cynovan.Mbus
{
	internal class MbusRecordCompactProfileWithRegisters : MbusRecord
	{
		#region Private Fields

		private uint _interval;

		private CompactProfileIntervalUnit _intervalUnit;

		private byte[] _vibOfValue;

		#endregion Private Fields

		#region Public Constructors

		public MbusRecordCompactProfileWithRegisters(byte[] dib, byte[] vib, byte[] vifStr, byte[] lvar, byte[] data,
		                                             MbusRecordCoding coding, string name,
		                                             double multiplier, string physicalUnit, int block,
		                                             MbusRecordOrigins origin)
			: base(dib, vib, vifStr, lvar, data, coding, name, multiplier, physicalUnit, block, origin)
		{
		}

		#endregion Public Constructors

		#region Protected Methods

		protected virtual void CheckCompactProfileConformity()
		{
			// Rejects a DIF low nibble other than 0x0D, a VIB shorter than two bytes or data
			// shorter than two bytes.
			if ((_dib.Length < 1) || ((_dib[0] & 0x0F) != 0x0D)) {
				throw new MbusDecoderException(
					"The record coding of compact profile must be variable length (DIF=xxxx1101b).");
			}

			if (_vib.Length < 2) {
				throw new MbusDecoderException(
					"The compact profile VIB must contain at least VIF and orthogonal VIFE).");
			}

			if (_data.Length < 2) {
				throw new MbusDecoderException(
					"The compact profile data must contain at least a spacing control byte and a spacing value byte.");
			}

			// Codes 0x00, 0x08, 0x0D and 0x0F map to size 0 in DifToSize, so rejecting them keeps
			// ValueCount from dividing by zero.
			switch (_data[0] & 0x0F) {
				/*
				 * Invalid value codings in the spacing control byte.
				 */
				case 0x00:
				case 0x08:
				case 0x0D:
				case 0x0F:
					throw new MbusDecoderException(
						string.Format("The compact profile value coding 0x{0:X2} in spacing control byte is invalid.",
						              Data[0] & 0x0F));

				case 0x0E:
					break;
			}
		}

		internal override void Decode()
		{
			base.Decode();
			CheckCompactProfileConformity();
			// The values' VIB is this VIB without its last byte, with the extension bit cleared on
			// the new last byte. Example: {0x84, 0x90, 0x1E} becomes {0x84, 0x10}.
			_vibOfValue = ByteArray.Copy(_vib, 0, _vib.Length - 1);
			this._vibOfValue[_vibOfValue.Length - 1] &= 0x7F;
			DecodeInterval();
		}

		protected virtual void DecodeInterval()
		{
			const int HalfMonthInterval = 253;
			const int ExtendedInterval = 254;

			_interval = 0;

			// Spacing values 1 to 250 count seconds, scaled by bits 4-5 of the spacing control.
			// Example: 15 with bits 01 gives 900.
			if (SpacingValue >= 1 && SpacingValue <= 250) {
				_intervalUnit = CompactProfileIntervalUnit.Second;
				switch ((SpacingControl & (3 << 4)) >> 4) {
					case 0x00: // Second
						_interval = SpacingValue;
						break;
					case 0x01: // Minute
						_interval = SpacingValue * 60U;
						break;
					case 0x02: // Hour
						_interval = SpacingValue * 60U * 60U;
						break;
					case 0x03: // Day
						_interval = SpacingValue * 60U * 60U * 24U;
						break;
				}
				return;
			}
			// Other spacing values count half months. 253 with bits 11 gives 1, and 254 with bits
			// 01, 10 or 11 gives 24, 12 or 2. Every other combination, including spacing value 0,
			// leaves the interval at 0.
			_intervalUnit = CompactProfileIntervalUnit.HalfMonth;
			switch (SpacingValue) {
				case HalfMonthInterval:
					if (((SpacingControl & (3 << 4)) >> 4) == 0x03) {
						_interval = 1; // = one half of month = fifteen days.
					}
					break;
				case ExtendedInterval:
					switch ((SpacingControl & (3 << 4)) >> 4) {
						case 0x01: // One year.
							_interval = 24;
							break;
						case 0x02: // One half year.
							_interval = 12;
							break;
						case 0x03: // One month.
							_interval = 2;
							break;
					}
					break;
			}
		}

		protected override double GetStringAsFloat()
		{
			return double.NaN;
		}

		protected override string GetStringAsString()
		{
			// Two hex digits per data byte without separators, for example {0x12, 0xAB} gives
			// "12AB".
			return BitConverter.ToString(Data).Replace("-", string.Empty);
		}

		protected override void SetStringAsString(string value)
		{
			// Leaves LVAR unchanged, unlike the base setter.
			_data = ByteArray.GetBytes(value);
		}

		#endregion Protected Methods

		#region Private Constants

		/// <summary>
		/// Byte size of one value, indexed by the low nibble of the spacing control.
		/// </summary>
		private static readonly byte[] DifToSize = {0, 1, 2, 3, 4, 4, 6, 8, 0, 1, 2, 3, 4, 0, 6, 0};

		#endregion Private Constants

		#region Internal Properties

		internal CompactProfileIncrementMode IncrementMode
		{
			// Taken from bits 6-7 of the spacing control.
			get { return (CompactProfileIncrementMode) ((SpacingControl & (3 << 6)) >> 6); }
		}

		internal uint Interval
		{
			get { return _interval; }
		}

		internal CompactProfileIntervalUnit IntervalUnit
		{
			get { return _intervalUnit; }
		}

		internal byte SpacingControl
		{
			get { return _data[0]; }
		}

		internal byte SpacingValue
		{
			get { return _data[1]; }
		}

		internal uint ValueCount
		{
			// Integer division over the bytes after the two spacing bytes. Example: 14 data bytes
			// with value size 4 give 3 values.
			get { return (uint) ((_data.Length - 2)/ValueSize); }
		}

		internal uint ValueSize
		{
			get { return DifToSize[SpacingControl & 0x0F]; }
		}

		internal byte[] VibOfValue
		{
			get { return ByteArray.Clone(this._vibOfValue); }
		}

		#endregion Internal Properties
	}
}
