/*
 * Wraps DateTime.ParseExact so that failure returns false with DateTime.MinValue instead of
 * throwing; null or empty text fails before parsing, and any exception counts as failure.
 */
using System;
using System.Globalization;

namespace Cynovan.Utils
{
  /// DateTime parsing helpers
  public static class DateTimeCF
  {
    public static bool TryParseExact(string s, string format, IFormatProvider provider, DateTimeStyles style, out DateTime result)
    {
      result = DateTime.MinValue;
      if (string.IsNullOrEmpty(s))
        return false;
      try
      {
        result = DateTime.ParseExact(s, format, provider, style);
        return true;
      }
      catch (Exception)
      {
        return false;
      }
    }
  }
}
