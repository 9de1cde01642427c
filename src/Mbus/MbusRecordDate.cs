/*
 * Converts the date and time fields of an M-Bus record into checked items, text, XML attributes
 * and a DateTime, and converts them back. Each coding subclass decodes its own bit layout from
 * _data into the shared byte fields and sets _available. Every reader here then goes through
 * GetItem and the per-item getters, which pair a value with an attribute: Ok, wildcard, out of
 * range, not available or not specified. The AsDateTime setter writes the shared fields and then
 * calls Encode, so the subclass repacks them into _data. Decode has to run before any getter;
 * until then all fields are zero and no item is marked available.
 */
using System;
using System.Globalization;
using System.Xml;
using Cynovan.Utils;

namespace Cynovan.Mbus
{
	/// <summary>
	/// Subclasses mostly differ in which items they offer and where the bits sit. The checking
	/// rules and the fallbacks live here.
	/// </summary>
	abstract class MbusRecordDate : MbusRecord
	{
		/// <summary>
		/// Indexed by casting the position to MbusDateItem, so the order must follow that enum. The
		/// entry for a wildcard item becomes the repeat period appended in GetIntBinAsString, and
		/// an empty entry adds no period.
		/// </summary>
		protected static readonly string[] IsoTimePeriodName = new string[]
		{
			"/P1Y",
			"/P1M",
			"/P1D",
			"/PT1H",
			"/PT1M",
			"/PT1S",
			string.Empty,
			string.Empty,
		};

		// availability
		protected MbusDateItems _available;

		// date
		protected byte _day;
		/// <summary>
		/// Century pivot for GetYear: a computed year below it is moved up by 100 years. It is set
		/// only in the constructor.
		/// </summary>
		int _firstYear;
		protected byte _hour;
		/// <summary>
		/// GetYear adds this as hundreds to 1900. The F coding reads it from the data, and the
		/// other codings set it to zero.
		/// </summary>
		protected byte _hundredYear;
		protected byte _invalidTime;
		protected byte _minute;
		protected byte _month;
		protected byte _second;
		protected byte _summerTime;
		protected byte _year;

		#region Construction

		internal MbusRecordDate(byte[] dib,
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
			: base(dib, vib, vifStr, lvar, data, coding, name, multiplier, physicalUnit, block, origin)
		{
			_firstYear = 2000;
		}

		#endregion Construction

		/// <summary>
		/// Packs the shared fields back into _data with the same masks that the subclass's Decode
		/// reads. The AsDateTime setter calls it after setting every field.
		/// </summary>
		protected abstract void Encode();

		/// <summary>
		/// Day 0 is the wildcard here. Any day from 1 to 31 counts as Ok whatever the month, so an
		/// impossible date such as 31 February only fails later, in IsValidDateTime or AsDateTime.
		/// </summary>
		protected virtual MbusDateItemAttribute GetDay(out int day)
		{
			// The raw value is handed out even when the attribute is not Ok, so callers must check
			// the attribute before they use the value.
			day = _day;
			if ((_available & MbusDateItems.Day) == 0)
			{
				return MbusDateItemAttribute.NotAvailable;
			}
			else
			{
				if (_day >= 1 && _day <= 31)
				{
					return MbusDateItemAttribute.Ok;
				}
				else
				{
					if (_day == 0)
					{
						return MbusDateItemAttribute.EveryPeriod;
					}
					else
					{
						return MbusDateItemAttribute.OutOfRange;
					}
				}
			}
		}

		/// <summary>
		/// A byte is never below zero, so 0 to 23 is Ok and 31 (0x1F) is the wildcard. Values 24 to
		/// 30, and values above 31, are out of range.
		/// </summary>
		protected virtual MbusDateItemAttribute GetHour(out int hour)
		{
			hour = _hour;
			if ((_available & MbusDateItems.Hour) == 0)
			{
				return MbusDateItemAttribute.NotAvailable;
			}
			else
			{
				if (_hour >= 0 && _hour <= 23)
				{
					return MbusDateItemAttribute.Ok;
				}
				else
				{
					if (_hour == 0x1F)
					{
						return MbusDateItemAttribute.EveryPeriod;
					}
					else
					{
						return MbusDateItemAttribute.OutOfRange;
					}
				}
			}
		}

		/// <summary>
		/// Returns the tick count of AsDateTime, so missing or invalid items take that property's
		/// fallbacks.
		/// </summary>
		protected override double GetIntBinAsFloat()
		{
			return this.AsDateTime.Ticks;
		}

		/// <summary>
		/// Builds an ISO 8601 text. It has a date part if day, month or year is available and a
		/// time part if hour or minute is, and the two are joined by 'T'. An "R/" prefix and a
		/// period suffix are added when an item is a wildcard. Example: an F record with year field
		/// 23, hundred-year 0, month 5, day 14, hour 8 and minute 30 gives 2023-05-14T08:30, with
		/// no seconds because F does not offer them.
		/// </summary>
		protected override string GetIntBinAsString()
		{
			string date = string.Empty;
			string time = string.Empty;
			string period = string.Empty;

			if ((_available & (MbusDateItems.Day | MbusDateItems.Month | MbusDateItems.Year)) != 0)
			{
				int year, month, day;
				// A year, month or day that is missing, a wildcard or out of range falls back to
				// 2000-01-01, so the date part keeps its fixed shape.
				if (GetYear(out year) != MbusDateItemAttribute.Ok)
					year = 2000;
				if (GetMonth(out month) != MbusDateItemAttribute.Ok)
					month = 1;
				if (GetDay(out day) != MbusDateItemAttribute.Ok)
					day = 1;
				date = year.ToString("D4", NumberFormatInfo.InvariantInfo)
					+ '-' + month.ToString("D2", NumberFormatInfo.InvariantInfo)
					+ '-' + day.ToString("D2", NumberFormatInfo.InvariantInfo);
			}

			if ((_available & (MbusDateItems.Hour | MbusDateItems.Minute)) != 0)
			{
				int hour, minute, second;
				if (GetHour(out hour) != MbusDateItemAttribute.Ok)
					hour = 0;
				if (GetMinute(out minute) != MbusDateItemAttribute.Ok)
					minute = 0;
				time = hour.ToString("D2", NumberFormatInfo.InvariantInfo) + ":" + minute.ToString("D2", NumberFormatInfo.InvariantInfo);
				// Seconds are added only when the coding provides them.
				if ((_available & MbusDateItems.Second) != 0)
				{
					if (GetSecond(out second) != MbusDateItemAttribute.Ok)
						second = 0;
					time += ":" + second.ToString("D2", NumberFormatInfo.InvariantInfo);
				}
			}

			// Every item is checked, and a later wildcard overwrites an earlier one, so at most
			// one period is kept.
			for (int i = 0; i < IsoTimePeriodName.Length; ++i)
			{
				int tmp;
				if (GetItem((MbusDateItem)i, out tmp) == MbusDateItemAttribute.EveryPeriod)
				{
					period = IsoTimePeriodName[i];
				}
			}

			string s;
			if (!string.IsNullOrEmpty(date) && !string.IsNullOrEmpty(time))
			{
				s = date + 'T' + time;
			}
			else
			{
				s = date + time;
			}
			if (!string.IsNullOrEmpty(period))
			{
				s = "R/" + s + period;
			}

			return s;
		}

		/// <summary>
		/// Any nonzero flag reads as 1. The flag has no wildcard and no range check, only the
		/// availability check.
		/// </summary>
		protected virtual MbusDateItemAttribute GetInvalidTime(out int invalidTime)
		{
			if (_invalidTime == 0)
				invalidTime = 0;
			else
				invalidTime = 1;
			if ((_available & MbusDateItems.InvalidTime) != 0)
				return MbusDateItemAttribute.Ok;
			else
				return MbusDateItemAttribute.NotAvailable;
		}

		/// <summary>
		/// Central dispatcher used by the string, attribute, integer and period code. Because the
		/// getters are virtual, a subclass can change an item's rules in one place. An unknown item
		/// gives 0 and NotAvailable.
		/// </summary>
		protected virtual MbusDateItemAttribute GetItem(MbusDateItem item, out int asInteger)
		{
			switch (item)
			{
			case MbusDateItem.Year:
				return GetYear(out asInteger);
			case MbusDateItem.Month:
				return GetMonth(out asInteger);
			case MbusDateItem.Day:
				return GetDay(out asInteger);
			case MbusDateItem.Hour:
				return GetHour(out asInteger);
			case MbusDateItem.Minute:
				return GetMinute(out asInteger);
			case MbusDateItem.Second:
				return GetSecond(out asInteger);
			case MbusDateItem.SummerTime:
				return GetSummerTime(out asInteger);
			case MbusDateItem.InvalidTime:
				return GetInvalidTime(out asInteger);
			default:
				asInteger = 0;
				return MbusDateItemAttribute.NotAvailable;
			}
		}

		/// <summary>
		/// Drops the attribute, so for a wildcard or out-of-range item this is the raw field value.
		/// For example, a wildcard month gives 15.
		/// </summary>
		internal virtual int GetItemAsInteger(MbusDateItem item)
		{
			int asInteger;
			GetItem(item, out asInteger);
			return asInteger;
		}

		/// <summary>
		/// Not available and not specified give an empty string, and wildcards give "*".
		/// Out-of-range values are still shown, zero-padded like valid ones.
		/// </summary>
		internal virtual string GetItemAsString(MbusDateItem item)
		{
			int asInteger;
			switch (GetItem(item, out asInteger))
			{
			case MbusDateItemAttribute.NotAvailable:
			case MbusDateItemAttribute.NotSpecified:
				return string.Empty;
			case MbusDateItemAttribute.Ok:
			case MbusDateItemAttribute.OutOfRange:
				{
					switch (item)
					{
					case MbusDateItem.Year:
						return asInteger.ToString("D4", NumberFormatInfo.InvariantInfo);
					case MbusDateItem.Month:
					case MbusDateItem.Day:
					case MbusDateItem.Hour:
					case MbusDateItem.Minute:
					case MbusDateItem.Second:
						return asInteger.ToString("D2", NumberFormatInfo.InvariantInfo);
					case MbusDateItem.SummerTime:
					case MbusDateItem.InvalidTime:
						return asInteger.ToString("D1", NumberFormatInfo.InvariantInfo);
					default:
						return asInteger.ToString("D", NumberFormatInfo.InvariantInfo);
					}
				}
			case MbusDateItemAttribute.EveryPeriod:
				return "*";
			}
			return string.Empty;
		}

		internal virtual MbusDateItemAttribute GetItemAttribute(MbusDateItem item)
		{
			int asInteger;
			return GetItem(item, out asInteger);
		}

		/// <summary>
		/// 63 (0x3F) is the wildcard. Values 60 to 62, and values above 63, are out of range.
		/// </summary>
		protected virtual MbusDateItemAttribute GetMinute(out int minute)
		{
			minute = _minute;
			if ((_available & MbusDateItems.Minute) == 0)
			{
				return MbusDateItemAttribute.NotAvailable;
			}
			else
			{
				if (_minute >= 0 && _minute <= 59)
				{
					return MbusDateItemAttribute.Ok;
				}
				else
				{
					if (_minute == 0x3F)
					{
						return MbusDateItemAttribute.EveryPeriod;
					}
					else
					{
						return MbusDateItemAttribute.OutOfRange;
					}
				}
			}
		}

		/// <summary>
		/// Months 1 to 12 are Ok, 0 is not specified and 15 is the wildcard. Values 13, 14 and
		/// anything above 15 are out of range.
		/// </summary>
		protected virtual MbusDateItemAttribute GetMonth(out int month)
		{
			month = _month;
			if ((_available & MbusDateItems.Month) == 0)
			{
				return MbusDateItemAttribute.NotAvailable;
			}
			else
			{
				if (_month >= 1 && _month <= 12)
				{
					return MbusDateItemAttribute.Ok;
				}
				else
				{
					if (_month == 0)
					{
						// Mfct specific. Equivalent to not available.
						return MbusDateItemAttribute.NotSpecified;
					}
					else
					{
						if (_month == 15)
						{
							return MbusDateItemAttribute.EveryPeriod;
						}
						else
						{
							return MbusDateItemAttribute.OutOfRange;
						}
					}
				}
			}
		}

		/// <summary>
		/// 63 is the wildcard. Values 60 to 62, and values above 63, are out of range.
		/// </summary>
		protected virtual MbusDateItemAttribute GetSecond(out int second)
		{
			second = _second;
			if ((_available & MbusDateItems.Second) == 0)
			{
				return MbusDateItemAttribute.NotAvailable;
			}
			else
			{
				if (_second >= 0 && _second <= 59)
				{
					return MbusDateItemAttribute.Ok;
				}
				else
				{
					if (_second == 63)
					{
						return MbusDateItemAttribute.EveryPeriod;
					}
					else
					{
						return MbusDateItemAttribute.OutOfRange;
					}
				}
			}
		}

		/// <summary>
		/// Any nonzero flag reads as 1. Only availability decides the attribute.
		/// </summary>
		protected virtual MbusDateItemAttribute GetSummerTime(out int summerTime)
		{
			if (_summerTime == 0)
				summerTime = 0;
			else
				summerTime = 1;
			if ((_available & MbusDateItems.SummerTime) != 0)
				return MbusDateItemAttribute.Ok;
			else
				return MbusDateItemAttribute.NotAvailable;
		}

		/// <summary>
		/// Only a year field of 0 to 99 is converted: 1900, plus the hundreds from _hundredYear,
		/// plus the two digits, lifted by 100 if the result is below the pivot. With hundred-year
		/// 0, field 23 gives 1923 and then 2023, and field 99 gives 2099. With hundred-year 1,
		/// field 5 gives 2005 directly. A field of 127 is the wildcard and leaves year at the raw
		/// 127.
		/// </summary>
		protected virtual MbusDateItemAttribute GetYear(out int year)
		{
			year = _year;
			if ((_available & MbusDateItems.Year) == 0)
			{
				return MbusDateItemAttribute.NotAvailable;
			}
			else
			{
				if (_year >= 0 && _year <= 99)
				{
					year = 1900 + _hundredYear * 100 + _year;
					if (year < _firstYear)
						year += 100;
					return MbusDateItemAttribute.Ok;
				}
				else
				{
					if (_year == 127)
					{
						return MbusDateItemAttribute.EveryPeriod;
					}
					else
					{
						return MbusDateItemAttribute.OutOfRange;
					}
				}
			}
		}

		/// <summary>
		/// Needs an Ok year but passes the raw month, day and time fields to DateTime. A wildcard
		/// month (15) or day 30 in month 2 makes the constructor throw, and the result is false.
		/// </summary>
		internal virtual bool IsValidDateTime()
		{
			int year;
			if (this.GetYear(out year) == MbusDateItemAttribute.Ok)
			{
				try
				{
					new DateTime(year, _month, _day, _hour, _minute, _second);
					return true;
				}
				catch (Exception)
				{
					return false;
				}
			}
			return false;
		}

		/// <summary>
		/// Adds one attribute per item to the Value child that the base creates. Missing,
		/// unspecified and out-of-range items are left out, and wildcards are written as "*".
		/// Second is available only in some codings, so it appears only for those.
		/// </summary>
		internal override XmlElement SaveToXml(XmlElement parent)
		{
			XmlElement element = base.SaveToXml(parent);
			XmlElement value = (XmlElement)element.SelectSingleNode("Value");
			SetXmlAttribute(value, MbusDateItem.Year, "Year", "D4");
			if (value.HasAttribute("Year"))
			{
				// For some meters the year written in the header is actually
				// wrong. Add a pseudonisation of the year to help identify
				// telegrams that use the wrong year.[MBUS-77]
				string pseudonisation = value.GetAttribute("Year");
				// Keeps the last two characters, so 2023 gives 23. A "*" year is shorter than
				// three characters and is copied as it is.
				if (pseudonisation.Length > 2)
					pseudonisation = pseudonisation.Substring(pseudonisation.Length - 2, 2);
				value.SetAttribute("YearMod100", pseudonisation);
			}
			SetXmlAttribute(value, MbusDateItem.Month, "Month", "D2");
			SetXmlAttribute(value, MbusDateItem.Day, "Day", "D2");
			SetXmlAttribute(value, MbusDateItem.Hour, "Hour", "D2");
			SetXmlAttribute(value, MbusDateItem.Minute, "Minute", "D2");
			SetXmlAttribute(value, MbusDateItem.Second, "Second", "D2");
			return element;
		}

		protected override void SetIntBinAsFloat(double value)
		{
			this.AsDateTime = new DateTime((long)value);
		}

		/// <summary>
		/// Parsed with the invariant culture and stored through the AsDateTime setter, so the new
		/// value is written into _data immediately.
		/// </summary>
		protected override void SetIntBinAsString(string value)
		{
			this.AsDateTime = DateTime.Parse(value, DateTimeFormatInfo.InvariantInfo);
		}

		/// <summary>
		/// Calls GetItem twice, once for the attribute and once for the value. The format is
		/// applied only to Ok values.
		/// </summary>
		protected void SetXmlAttribute(XmlElement value,
			                           MbusDateItem item,
			                           string name,
			                           string format)
		{
			switch (GetItemAttribute(item))
			{
			case MbusDateItemAttribute.Ok:
				value.SetAttribute(name, GetItemAsInteger(item).ToString(format));
				break;
			case MbusDateItemAttribute.OutOfRange:
			case MbusDateItemAttribute.NotAvailable:
			case MbusDateItemAttribute.NotSpecified:
				// Do not write
				break;
			case MbusDateItemAttribute.EveryPeriod:
				value.SetAttribute(name, "*");
				break;
			}
		}

		/// <summary>
		/// Never throws, because every part has a fallback.
		/// </summary>
		internal DateTime AsDateTime
		{
			get
			{
				int year;
				if (this.GetYear(out year) != MbusDateItemAttribute.Ok)
					year = 2000;
				int month;
				if (this.GetMonth(out month) != MbusDateItemAttribute.Ok)
					month = 1;
				int day;
				if (this.GetDay(out day) != MbusDateItemAttribute.Ok)
					day = 1;
				DateTime date;
				try
				{
					// A date that DateTime rejects, such as day 30 in month 2, makes the whole
					// date 2000-01-01 rather than keeping the year and month.
					date = new DateTime(year, month, day);
				}
				catch (Exception)
				{
					date = new DateTime(2000, 1, 1);
				}
				int hour;
				if (this.GetHour(out hour) != MbusDateItemAttribute.Ok)
					hour = 0;
				int minute;
				if (this.GetMinute(out minute) != MbusDateItemAttribute.Ok)
					minute = 0;
				int second;
				if (this.GetSecond(out second) != MbusDateItemAttribute.Ok)
					second = 0;
				// If the time is rejected, the kept date is used at midnight.
				try
				{
					return new DateTime(date.Year, date.Month, date.Day, hour, minute, second);
				}
				catch (Exception)
				{
					return new DateTime(date.Year, date.Month, date.Day, 0, 0, 0);
				}
			}
			// Clearing the hundred-year field leaves the century to the 2000 pivot, so only years
			// 2000 to 2099 survive a round trip. Encode writes the fields back into the data.
			set
			{
				_hundredYear = 0;
				// For example, 1999 stores 99, which GetYear then reads back as 2099.
				_year = (byte)(value.Year % 100);
				_month = (byte)value.Month;
				_day = (byte)value.Day;
				_hour = (byte)value.Hour;
				_minute = (byte)value.Minute;
				_second = (byte)value.Second;
				Encode();
			}
		}
	}
}
