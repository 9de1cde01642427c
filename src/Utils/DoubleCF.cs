/*
 * Parses doubles without throwing. The short overload allows signs, decimal points, exponents and
 * thousands separators in the current culture; null, empty or unparsable text gives false and 0.0.
 */
using System;
using System.Globalization;

namespace Cynovan.Utils
{
  /// Double parsing helpers
  public static class DoubleCF
  {
    public static bool TryParse(string s, out double result)
    {
      return TryParse(s, NumberStyles.Float | NumberStyles.AllowThousands, null, out result);
    }
    public static bool TryParse(string s, NumberStyles style, IFormatProvider provider, out double result)
    {
      result = 0.0;
      if (string.IsNullOrEmpty(s))
        return false;
      try
      {
        result = double.Parse(s, style, provider);
        return true;
      }
      catch (Exception)
      {
        return false;
      }
    }
  }
}
