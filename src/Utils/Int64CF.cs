/*
 * Parses a string to long, returning false with result 0 instead of throwing when the string is
 * null, empty, badly formatted or out of range.
 */
using System;
using System.Globalization;

namespace Cynovan.Utils
{
  /// Int64 parsing helpers
  public static class Int64CF
  {
    public static bool TryParse(string s, out long result)
    {
      result = 0L;
      if (string.IsNullOrEmpty(s))
        return false;
      try
      {
        // E.g. "9223372036854775808" overflows; the exception is caught and false is returned.
        result = long.Parse(s);
        return true;
      }
      catch (Exception)
      {
        return false;
      }
    }
    public static bool TryParse(string s, NumberStyles style, IFormatProvider provider, out long result)
    {
      result = 0L;
      if (string.IsNullOrEmpty(s))
        return false;
      try
      {
        result = long.Parse(s, style, provider);
        return true;
      }
      catch (Exception)
      {
        return false;
      }
    }
  }
}
