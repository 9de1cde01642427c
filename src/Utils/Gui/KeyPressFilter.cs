/*
 * Key press handlers that mark a character as handled and beep when it is outside an allowed set,
 * so the text box never receives it.
 */
using System;
using System.Globalization;
using System.Media;
using System.Windows.Forms;

namespace Cynovan.Utils.Gui
{
  /// Reject key presses that do not fit the expected input
  public static class KeyPressFilter
  {
    /// <summary>
    /// Backspace is in every set so deleting still works; the decimal, sign and date separators are
    /// read once, from the culture current when the class is first used.
    /// </summary>
    static readonly string UnsignedIntegerChars = "0123456789\b";
    static readonly string UnsignedDecimalChars = string.Concat(UnsignedIntegerChars, NumberFormatInfo.CurrentInfo.NumberDecimalSeparator);
    static readonly string SignedFloatChars = string.Concat(UnsignedDecimalChars, "Ee", NumberFormatInfo.CurrentInfo.NegativeSign);
    static readonly string DateChars = string.Concat(UnsignedIntegerChars, DateTimeFormatInfo.CurrentInfo.DateSeparator);
    static readonly string HexaChars = "0123456789ABCDEFabcdef\b";
    static readonly string HexaByteArrayChars = string.Concat(HexaChars, " ");

    public static void Date(KeyPressEventArgs e)
    {
      // With Ctrl alone held the key passes unfiltered, so shortcuts such as Ctrl+C or Ctrl+V
      // still work; Ctrl together with another modifier is filtered.
      if (Control.ModifierKeys == Keys.Control)
        return;
      if (!DateChars.Contains(e.KeyChar.ToString()))
      {
        e.Handled = true;
        SystemSounds.Beep.Play();
      }
    }
    public static void SignedFloat(KeyPressEventArgs e)
    {
      if (Control.ModifierKeys == Keys.Control)
        return;
      if (!SignedFloatChars.Contains(e.KeyChar.ToString()))
      {
        e.Handled = true;
        SystemSounds.Beep.Play();
      }
    }
    public static void UnsignedDecimal(KeyPressEventArgs e)
    {
      if (Control.ModifierKeys == Keys.Control)
        return;
      if (!UnsignedDecimalChars.Contains(e.KeyChar.ToString()))
      {
        e.Handled = true;
        SystemSounds.Beep.Play();
      }
    }
    public static void UnsignedInteger(KeyPressEventArgs e)
    {
      if (Control.ModifierKeys == Keys.Control)
        return;
      if (!UnsignedIntegerChars.Contains(e.KeyChar.ToString()))
      {
        e.Handled = true;
        SystemSounds.Beep.Play();
      }
    }
    public static void HexaByteArray(KeyPressEventArgs e)
    {
      // This filter has no Ctrl exception, so only hex digits, space and backspace get through.
      if (HexaByteArrayChars.IndexOf(e.KeyChar) < 0)
      {
        e.Handled = true;
        SystemSounds.Beep.Play();
      }
    }
  }
}
