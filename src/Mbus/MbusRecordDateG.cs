/*
 * Decodes and encodes the G layout: a date with day, month and two-digit year.
 */
using Cynovan.Utils;

namespace Cynovan.Mbus
{
	// G: date, preferred in manufacturer specific records
	class MbusRecordDateG : MbusRecordDate
	{
		#region Construction

		public MbusRecordDateG(byte[] dib,
			                   byte[] vib,
			                   byte[] vifStr,
			                   byte[] lvar,
			                   byte[] data,
			                   MbusRecordCoding coding,
			                   string name,
			                   double multiplier,
			                   string physicalUnit,
			                   int block,
			                   MbusRecordOrigins origin)
			: base(dib,
			       vib,
			       vifStr,
			       lvar,
			       data,
			       coding,
			       name,
			       multiplier,
			       physicalUnit,
			       block,
			       origin)
		{
		}

		#endregion Construction

		internal override void Decode()
		{
			base.Decode();
			_available = MbusDateItems.Day
			           | MbusDateItems.Month
			           | MbusDateItems.Year;
			// This layout has no century, so zero sends every year through the 2000 pivot and
			// years read as 2000 to 2099.
			_hundredYear = 0;
			_year = (byte)ByteArray.GetBitsField(_data, 0x0000F0E0L);
			_month = (byte)ByteArray.GetBitsField(_data, 0x00000F00L);
			_day = (byte)ByteArray.GetBitsField(_data, 0x0000001FL);
			// The time fields and flags are zeroed so that the shared code sees midnight.
			_hour = 0;
			_minute = 0;
			_second = 0;
			_summerTime = 0;
			_invalidTime = 0;
		}

		/// <summary>
		/// Writes back only the three date fields, using the same masks as Decode. The time values
		/// set through AsDateTime are not stored.
		/// </summary>
		protected override void Encode()
		{
			ByteArray.SetBitsField(_data, 0x0000F0E0L, _year);
			ByteArray.SetBitsField(_data, 0x00000F00L, _month);
			ByteArray.SetBitsField(_data, 0x0000001FL, _day);
		}
	}
}
