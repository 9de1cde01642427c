/*
 * Parses a string to int, returning false with result 0 instead of throwing when the string is
 * null, empty, badly formatted or out of range.
 */
using System;
using System.Globalization;

namespace Cynovan.Utils
{
  /// Int32 parsing helpers
  public static class Int32CF
  {
    public static bool TryParse(string s, out int result)
    {
      result = 0;
      if (string.IsNullOrEmpty(s))
        return false;
      try
      {
        // E.g. "2147483648" overflows; the exception is caught and false is returned.
        result = int.Parse(s);
        return true;
      }
      catch (Exception)
      {
        return false;
      }
    }
    public static bool TryParse(string s, NumberStyles style, IFormatProvider provider, out int result)
    {
      result = 0;
      if (string.IsNullOrEmpty(s))
        return false;
      try
      {
        result = int.Parse(s, style, provider);
        return true;
      }
      catch (Exception)
      {
        return false;
      }
    }
  }
}
