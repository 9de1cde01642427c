/*
 * Static byte array helpers for building and parsing M-Bus data: concatenation, slicing and
 * deletion by copying, bit fields read and written over the array as one little-endian number,
 * byte-order conversion of numbers, a modulo-256 checksum and hex parsing. Most array-returning
 * methods build new arrays. Order reverses its argument in place, and SetBitsField and SetBit
 * write into the array passed.
 */
using System;
using System.Globalization;

namespace Cynovan.Utils
{
  /// Byte array helpers
  public static class ByteArray
  {
    /// <summary>
    /// Shared, so returning it allocates nothing; being zero-length, it cannot be changed.
    /// </summary>
    public static readonly byte[] Empty = new byte[0];

    /// The M-Bus checksum: the sum of the bytes, modulo 256.
    public static byte CheckSum(byte[] data)
    {
      // Byte addition wraps, so 0xF0 + 0x20 leaves 0x10, which is the sum modulo 256 without a
      // mask.
      byte sum = 0;
      foreach (byte b in data)
        sum += b;
      return sum;
    }
    public static byte[] Clone(byte[] source)
    {
      return source == null ? null : (byte[])source.Clone();
    }
    public static byte[] Concat(params byte[][] arrays)
    {
      int length = 0;
      // A first pass sizes the result so that one allocation holds everything; a null element
      // throws.
      foreach (byte[] array in arrays)
        length += array.Length;
      byte[] result = new byte[length];
      int offset = 0;
      foreach (byte[] array in arrays)
      {
        Buffer.BlockCopy(array, 0, result, offset, array.Length);
        offset += array.Length;
      }
      return result;
    }
    public static byte[] Copy(byte[] source, int offset, int count)
    {
      byte[] result = new byte[count];
      Buffer.BlockCopy(source, offset, result, 0, count);
      return result;
    }
    /// The array without the count bytes from offset.
    public static byte[] Delete(byte[] source, int offset, int count)
    {
      // E.g. a source of 5 bytes with offset 1 and count 2 keeps bytes 0, 3 and 4; offset plus
      // count past the end makes Copy throw.
      return Concat(Copy(source, 0, offset), Copy(source, offset + count, source.Length - offset - count));
    }
    public static byte[] Fill(byte value, int count)
    {
      byte[] result = new byte[count];
      for (int i = 0; i < count; ++i)
        result[i] = value;
      return result;
    }
    /// The bits of data selected by mask, data read as a little-endian number, packed from the
    /// mask's lowest bit up.
    public static long GetBitsField(byte[] data, long mask)
    {
      long field = 0;
      int fieldBit = 0;
      // Bits past 63 or past the data are never read. E.g. mask 0x0C over data {0x08}: bit 2 is
      // clear and bit 3 is set, giving field 0b10 = 2.
      for (int bit = 0; bit < 64 && bit < data.Length * 8; ++bit)
      {
        if ((mask & (1L << bit)) != 0)
        {
          if ((data[bit / 8] & (1 << (bit % 8))) != 0)
            field |= 1L << fieldBit;
          ++fieldBit;
        }
      }
      return field;
    }
    public static void SetBitsField(byte[] data, long mask, long value)
    {
      int fieldBit = 0;
      for (int bit = 0; bit < 64 && bit < data.Length * 8; ++bit)
      {
        if ((mask & (1L << bit)) != 0)
        {
          // Value bits are consumed from the lowest up, one per set mask bit, so value bits beyond
          // the mask's bit count are dropped.
          SetBit(bit, (value & (1L << fieldBit)) != 0, data);
          ++fieldBit;
        }
      }
    }
    /// Bit 0 is the lowest bit of the first byte.
    public static void SetBit(int bitIndex, bool value, byte[] array)
    {
      if (value)
        array[bitIndex / 8] |= (byte)(1 << (bitIndex % 8));
      else
        array[bitIndex / 8] &= (byte)~(1 << (bitIndex % 8));
    }
    public static bool IsEqual(byte[] a, byte[] b)
    {
      // Arrays of different lengths are unequal without comparing bytes.
      if (a.Length != b.Length)
        return false;
      for (int i = 0; i < a.Length; ++i)
        if (a[i] != b[i])
          return false;
      return true;
    }
    /// Hex text such as "FD0D" or "0A 1B 2C"; blanks between the pairs are ignored.
    public static byte[] GetBytes(string hex)
    {
      byte[] result;
      // No length limits apply here; an odd digit count or a non-hex pair throws FormatException.
      if (!TryParse(hex, out result, 0, int.MaxValue))
        throw new FormatException("Invalid hex text '" + hex + "'.");
      return result;
    }
    public static byte[] GetBytes(uint value, bool littleEndian)
    {
      // BitConverter gives machine order; Order reverses it when that differs from the order asked
      // for.
      return Order(BitConverter.GetBytes(value), littleEndian);
    }
    public static byte[] GetBytes(long value, bool littleEndian)
    {
      return Order(BitConverter.GetBytes(value), littleEndian);
    }
    public static byte[] GetBytes(ulong value, bool littleEndian)
    {
      return Order(BitConverter.GetBytes(value), littleEndian);
    }
    public static byte[] GetBytes(float value, bool littleEndian)
    {
      return Order(BitConverter.GetBytes(value), littleEndian);
    }
    public static byte[] GetBytes(double value, bool littleEndian)
    {
      return Order(BitConverter.GetBytes(value), littleEndian);
    }
    static byte[] Order(byte[] data, bool littleEndian)
    {
      if (BitConverter.IsLittleEndian != littleEndian)
        Array.Reverse(data);
      return data;
    }
    /// Parses hex text, blanks ignored, into between minLength and maxLength bytes.
    public static bool TryParse(string hex, out byte[] result, int minLength, int maxLength)
    {
      result = Empty;
      // E.g. "0A 1B" becomes "0A1B", four digits and so two bytes.
      string digits = hex.Replace(" ", string.Empty);
      // Lengths are compared in bytes; an odd digit count cannot form whole bytes.
      if (digits.Length % 2 != 0 || digits.Length / 2 < minLength || digits.Length / 2 > maxLength)
        return false;
      byte[] bytes = new byte[digits.Length / 2];
      for (int i = 0; i < bytes.Length; ++i)
      {
        // On any failed pair, result stays Empty, since bytes is assigned only after every pair
        // has parsed.
        if (!byte.TryParse(digits.Substring(i * 2, 2), NumberStyles.AllowHexSpecifier, CultureInfo.InvariantCulture, out bytes[i]))
          return false;
      }
      result = bytes;
      return true;
    }
  }
}
