/*
 * Shows a time zone record as UTC offset text, reading the record's float value as a fraction of a
 * day.
 */
using System;
using Cynovan.Utils;

namespace Cynovan.Mbus
{
	internal class MbusRecordTimeZone : MbusRecord
	{
		public MbusRecordTimeZone(byte[] dib, byte[] vib, byte[] vifStr, byte[] lvar, byte[] data, MbusRecordCoding coding, string name, double multiplier, string physicalUnit, int block, MbusRecordOrigins origin)
			: base(dib, vib, vifStr, lvar, data, coding, name, multiplier, physicalUnit, block, origin) { }

		// From IntBin
		protected override string GetIntBinAsString()
		{
			string UTCsign;
			// For example, -0.125 days is -180 minutes, giving "UTC-03:00".
			int offsetMinutes = Convert.ToInt32(AsFloat * 24 * 60);
			if (offsetMinutes < 0)
				UTCsign = "UTC-";
			else
				UTCsign = "UTC+";

			return UTCsign + (Math.Abs(offsetMinutes) / 60).ToString("D2") + ':' + (Math.Abs(offsetMinutes) % 60).ToString("D2");
		}
	}
}
