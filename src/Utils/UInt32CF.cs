/*
 * Parses a string to uint, returning false with result 0 instead of throwing when the string is
 * null, empty, badly formatted or out of range.
 */
using System;
using System.Globalization;

namespace Cynovan.Utils
{
  /// UInt32 parsing helpers
  public static class UInt32CF
  {
    public static bool TryParse(string s, out uint result)
    {
      result = 0u;
      if (string.IsNullOrEmpty(s))
        return false;
      try
      {
        // E.g. "-5" is out of range for uint; the exception is caught and false is returned.
        result = uint.Parse(s);
        return true;
      }
      catch (Exception)
      {
        return false;
      }
    }
    public static bool TryParse(string s, NumberStyles style, IFormatProvider provider, out uint result)
    {
      result = 0u;
      if (string.IsNullOrEmpty(s))
        return false;
      try
      {
        result = uint.Parse(s, style, provider);
        return true;
      }
      catch (Exception)
      {
        return false;
      }
    }
  }
}
