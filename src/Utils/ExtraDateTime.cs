using System;
using System.Globalization;
using Cynovan.Obmetra.Properties;

namespace Cynovan.Utils
{
  /// Date and time helpers
  public static class ExtraDateTime
  {
    /// Day and month, as ToString writes them; "/" stands for the culture's date separator.
    public const string ShortMonthDayPattern = "dd/MM";
    /// Day and month as the user types them, with or without leading zeros.
    public const string ShortMonthDayParseFormat = "d/M";

    /// The local time without the daylight-saving shift; meter clocks are set in standard time.
    public static DateTime StandardTimeNow
    {
      get { return DateTime.UtcNow + TimeZoneInfo.Local.BaseUtcOffset; }
    }
    /// ShortMonthDayPattern as the user reads it, e.g. "TT.MM".
    public static string LocalizedShortMonthDayPattern
    {
      get { return ShortMonthDayPattern.Replace("d", Resources.SingleLetterForDay).Replace("M", Resources.SingleLetterForMonth).Replace("/", DateTimeFormatInfo.CurrentInfo.DateSeparator); }
    }
  }
}
