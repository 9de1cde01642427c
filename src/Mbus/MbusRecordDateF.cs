/*
 * Decodes and encodes the F layout: a date with hours and minutes, summer-time and invalid-time
 * flags, and a hundred-year field, but no seconds.
 */
using Cynovan.Utils;

namespace Cynovan.Mbus
{
	// F: date_and_time, preferred in manufacturer specific records
	class MbusRecordDateF : MbusRecordDate
	{
		#region Construction

		public MbusRecordDateF(byte[] dib,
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

		/// <summary>
		/// Runs the base decoding first, then lists the items that F provides and reads each field
		/// from _data by bit mask.
		/// </summary>
		internal override void Decode()
		{
			base.Decode();
			_available = MbusDateItems.Day
				| MbusDateItems.Hour
				| MbusDateItems.InvalidTime
				| MbusDateItems.Minute
				| MbusDateItems.Month
				| MbusDateItems.SummerTime
				| MbusDateItems.Year;
			// F is the only coding here that reads a hundred-year value. GetYear adds it as
			// hundreds before applying the 2000 pivot.
			_hundredYear = (byte)ByteArray.GetBitsField(_data, 0x00006000L);
			_year = (byte)ByteArray.GetBitsField(_data, 0xF0E00000L);
			_month = (byte)ByteArray.GetBitsField(_data, 0x0F000000L);
			_day = (byte)ByteArray.GetBitsField(_data, 0x001F0000L);
			_hour = (byte)ByteArray.GetBitsField(_data, 0x00001F00L);
			_minute = (byte)ByteArray.GetBitsField(_data, 0x0000003FL);
			// Seconds are not in this layout and are fixed at 0, so AsDateTime and IsValidDateTime
			// see a whole minute.
			_second = 0;
			_summerTime = (byte)ByteArray.GetBitsField(_data, 0x00008000L);
			_invalidTime = (byte)ByteArray.GetBitsField(_data, 0x00000080L);
		}

		/// <summary>
		/// Uses the same masks as Decode. A change to one must also be made in the other, or a date
		/// that is set will not read back.
		/// </summary>
		protected override void Encode()
		{
			ByteArray.SetBitsField(_data, 0x00006000L, _hundredYear);
			ByteArray.SetBitsField(_data, 0xF0E00000L, _year);
			ByteArray.SetBitsField(_data, 0x0F000000L, _month);
			ByteArray.SetBitsField(_data, 0x001F0000L, _day);
			ByteArray.SetBitsField(_data, 0x00001F00L, _hour);
			ByteArray.SetBitsField(_data, 0x0000003FL, _minute);
			ByteArray.SetBitsField(_data, 0x00008000L, _summerTime);
			ByteArray.SetBitsField(_data, 0x00000080L, _invalidTime);
		}
	}
}
