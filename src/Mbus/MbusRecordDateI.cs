using Cynovan.Utils;

namespace Cynovan.Mbus
{
	// I: date_and_time, OMS preferred
	class MbusRecordDateI : MbusRecordDate
	{
		#region Construction

		public MbusRecordDateI(byte[] dib,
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
			_available = MbusDateItems.Day | MbusDateItems.Hour
			           | MbusDateItems.InvalidTime | MbusDateItems.Minute
			           | MbusDateItems.Month | MbusDateItems.Second
			           | MbusDateItems.SummerTime | MbusDateItems.Year;
			// There is no century field here, so years fall between 2000 and 2099.
			_hundredYear = 0;
			_year = (byte)ByteArray.GetBitsField(_data,      0xF0E0000000L);
			_month = (byte)ByteArray.GetBitsField(_data,     0x0F00000000L);
			_day = (byte)ByteArray.GetBitsField(_data,       0x001F000000L);
			_hour = (byte)ByteArray.GetBitsField(_data,      0x00001F0000L);
			_minute = (byte)ByteArray.GetBitsField(_data,    0x0000003F00L);
			_second = (byte)ByteArray.GetBitsField(_data,    0x000000003FL);
			_summerTime = (byte)ByteArray.GetBitsField(_data,0x0000000040L);
			_invalidTime = (byte)ByteArray.GetBitsField(_data,0x0000008000L);
		}

		/// <summary>
		/// Uses the same masks as Decode, so the two must change together.
		/// </summary>
		protected override void Encode()
		{
			ByteArray.SetBitsField(_data,  0xF0E0000000L, _year);
			ByteArray.SetBitsField(_data,  0x0F00000000L, _month);
			ByteArray.SetBitsField(_data,  0x001F000000L, _day);
			ByteArray.SetBitsField(_data,  0x00001F0000L, _hour);
			ByteArray.SetBitsField(_data,  0x0000003F00L, _minute);
			ByteArray.SetBitsField(_data,  0x000000003FL, _second);
			ByteArray.SetBitsField(_data,  0x0000000040L, _summerTime);
			ByteArray.SetBitsField(_data,  0x0000008000L, _invalidTime);
		}

		/// <summary>
		/// The base gives EveryPeriod for day 0, and here that becomes NotSpecified. The day then
		/// prints as an empty string, is left out of the XML, adds no "R/" period in
		/// GetIntBinAsString, and falls back to 1 in AsDateTime.
		/// </summary>
		protected override MbusDateItemAttribute GetDay(out int day)
		{
			MbusDateItemAttribute attribute = base.GetDay(out day);
			if (_day == 0)
			{
				day = _day;
				attribute = MbusDateItemAttribute.NotSpecified;
			}
			return attribute;
		}

		/// <summary>
		/// The base already returns NotSpecified for an available month 0. This override also
		/// forces that result when the attribute came from another branch.
		/// </summary>
		protected override MbusDateItemAttribute GetMonth(out int month)
		{
			MbusDateItemAttribute attribute = base.GetMonth(out month);
			if (_month == 0)
			{
				month = _month;
				attribute = MbusDateItemAttribute.NotSpecified;
			}
			return attribute;
		}

		/// <summary>
		/// Year 127 (0x7F) is the base wildcard. Here the attribute becomes NotSpecified while year
		/// keeps the raw 127, so AsDateTime falls back to 2000.
		/// </summary>
		protected override MbusDateItemAttribute GetYear(out int year)
		{
			MbusDateItemAttribute attribute = base.GetYear(out year);
			if (_year == 0x007F)
			{
				year = _year;
				attribute = MbusDateItemAttribute.NotSpecified;
			}
			return attribute;
		}
	}
}
