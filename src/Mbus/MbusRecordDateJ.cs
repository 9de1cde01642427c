/*
 * Decodes and encodes the J layout: a time of day with hours, minutes and seconds and no date.
 */
using Cynovan.Utils;

namespace Cynovan.Mbus
{
	// J: time_of_day, OMS preferred
	class MbusRecordDateJ : MbusRecordDate
	{
		#region Construction

		public MbusRecordDateJ(byte[] dib,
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
			_available = MbusDateItems.Hour
			           | MbusDateItems.Minute | MbusDateItems.Second;
			// The date fields get fixed values, but year, month and day are not marked available.
			// AsDateTime therefore gives the time on 2000-01-01, and GetIntBinAsString prints only
			// HH:MM:SS.
			_hundredYear = 0;
			_year = 0;
			_month = 1;
			_day = 1;
			_hour = (byte)ByteArray.GetBitsField(_data,      0x00001F0000L);
			_minute = (byte)ByteArray.GetBitsField(_data,    0x0000003F00L);
			_second = (byte)ByteArray.GetBitsField(_data,    0x000000003FL);
			_summerTime = 0;
			_invalidTime = 0;
		}

		/// <summary>
		/// Writes back only the time fields. The date part of a value set through AsDateTime is
		/// dropped.
		/// </summary>
		protected override void Encode()
		{
			ByteArray.SetBitsField(_data,  0x00001F0000L, _hour);
			ByteArray.SetBitsField(_data,  0x0000003F00L, _minute);
			ByteArray.SetBitsField(_data,  0x000000003FL, _second);
		}
	}
}
