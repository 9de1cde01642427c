/*
 * Turns a day-of-week number, coded as BCD or as binary, into a name, and adds its decimal value
 * to the XML output.
 */
using System;
using System.Xml;

namespace Cynovan.Mbus
{
	class MbusRecordDayOfWeek : MbusRecord
	{
		/// <summary>
		/// Index 0 is the all-days entry, and indexes 1 to 7 run from Monday to Sunday. The last
		/// entry holds a format placeholder.
		/// </summary>
		protected static readonly string[] DayOfWeekName = new string[]
		{
			"AllDays",
			"Monday",
			"Tuesday",
			"Wednesday",
			"Thursday",
			"Friday",
			"Saturday",
			"Sunday",
			"{0:X2}h",
		};

		#region Construction

		public MbusRecordDayOfWeek(byte[] dib,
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

		protected override string GetBcdAsString()
		{
			return this.GetDayOfWeekAsString(this.GetBcdAsFloat());
		}

		/// <summary>
		/// Rounds the number to an int and clamps it to the table range. So -1 gives AllDays, 3
		/// gives Wednesday, and any value from 8 upwards selects the last entry, formatted with the
		/// clamped index.
		/// </summary>
		protected virtual string GetDayOfWeekAsString(double dayOfWeek)
		{
			int value = Math.Min(Math.Max(Convert.ToInt32(dayOfWeek), 0), DayOfWeekName.Length - 1);
			return string.Format(DayOfWeekName[value], value);
		}

		protected override string GetIntBinAsString()
		{
			return GetDayOfWeekAsString(GetIntBinAsFloat());
		}

		internal override XmlElement SaveToXml(XmlElement parent)
		{
			XmlElement element = base.SaveToXml(parent);
			XmlElement value = (XmlElement)element.SelectSingleNode("Value");
			// DecValue comes from AsFloat, whichever coding the record uses.
			value.SetAttribute("DecValue", Convert.ToUInt64(this.AsFloat).ToString());
			return element;
		}
	}
}
