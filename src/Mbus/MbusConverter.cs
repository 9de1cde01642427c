using System;
using Cynovan.Utils;

namespace Cynovan.Mbus {
	#region MbusConverter

	// MBUS value converter utilities.
	internal static class MbusConverter {
		#region BCD Routines

		/// <summary>BCD to byte.</summary>
		public static byte BcdToByte( byte bcd ) {
			// Packed BCD, low nibble is the units digit: 0x42 gives 4*10+2 = 42. Nibbles above 9
			// are not checked.
			return (byte)( ( bcd & 0x0F ) + ( bcd >> 4 ) * 10 );
		}

		/// <summary>BCD to int64, f is the virtual flag on the most significant nibble.</summary>
		public static long BcdToInt64(byte[] data) {
			long result = 0;

			// Index walks nibbles from the most significant (high nibble of the last byte) down to
			// the low nibble of byte 0, so the data is little-endian by byte.
			int index = data.Length * 2 - 1;
			// A 0xF high nibble in the last byte marks a negative value and is skipped as a digit.
			// Example: {0x23, 0xF1} gives -123. A single-byte input is never treated as negative.
			bool negative = index > 0 && (data[index / 2] & 0xf0) == 0xf0;
			if (negative) {
				--index;
			}
			while (index >= 0) {
				if ((index & 1) != 0) {
					// Odd nibble indexes are high nibbles, even ones low nibbles.
					result = result*10 + ((data[index/2] >> 4) & 0x0f);
				} else {
					result = result*10 + ((data[index/2]) & 0x0f);
				}
				--index;
			}
			
			return negative ? -result : result;
		}

		/// <summary>BCD to string.</summary>
		public static string BcdToString(byte[] data) {
			// Two characters per byte, written back to front so the last byte's high nibble comes
			// first in the string.
			char[] chars = new char[data.Length * 2];
			for (int i = 0; i < data.Length; ++i) {
				"0123456789AbC E-".CopyTo(data[i] & 0x0F, chars, chars.Length - 1 - i * 2, 1);
				"0123456789AbC E-".CopyTo(data[i] >> 4 & 0x0F, chars, chars.Length - 2 - i * 2, 1);
			}

			return new string(chars);
		}

		/// <summary>Bits field of the data to ulong.</summary>
		public static ulong BitsFieldToUInt64(byte[] data, ulong bits) {
			// Zero-padded 8-byte buffer; data longer than 8 bytes makes BlockCopy throw.
			byte[] temp = BitConverter.GetBytes((ulong)0);
			Buffer.BlockCopy(data, 0, temp, 0, data.Length);
			return GetBitsField(BitConverter.ToUInt64(temp, 0), bits, false);
		}

		/// <summary>DateTime to type "G date" format.</summary>
		public static byte[] DateTimeToDateG(DateTime date) {
			// Two-digit year split over both bytes: bits 0..2 go to the top of the day byte, bits
			// 3..6 to the top of the month byte. Example: 2023-05-17 gives year 23 = 0b0010111,
			// bytes 0xF1 and 0x25.
			return new byte[] {
				(byte)((date.Day & 0x1F) | ((date.Year % 100 & 0x07) << 5)),
				(byte)((date.Month & 0x0F) | ((date.Year % 100 & 0x78) << 1))
			};
		}

		/// <summary>DateTime to type "F datetime" format.</summary>
		public static byte[] DateTimeToDateTimeF(DateTime dateTime) {
			// Same date layout as DateTimeToDateG, preceded by a minute byte and an hour byte.
			return new byte[] {
				(byte)(dateTime.Minute & 0x3F),
				(byte)(dateTime.Hour & 0x1F),
				(byte)((dateTime.Day & 0x1F) | ((dateTime.Year % 100 & 0x07) << 5)),
				(byte)((dateTime.Month & 0x0F) | ((dateTime.Year % 100 & 0x78) << 1))
			};
		}

		/// <summary>double to REAL encoding.</summary>
		public static byte[] DoubleToReal(double n, int size) {
			byte[] data;
			switch ( size ) {
				case 4: { data = BitConverter.GetBytes( (float)n ); break; }
				case 8: { data = BitConverter.GetBytes( n ); break; }
				// Sizes other than 4 or 8 yield an empty array, not an exception.
				default: { data = ByteArray.Empty; break; }
			}
			// The wire order is little-endian, so big-endian hosts reverse the bytes.
			if ( !BitConverter.IsLittleEndian ) Array.Reverse( data );

			return data;
		}

		/// <summary>Rearranges the selected bits to a field.</summary>
		private static ulong GetBitsField(ulong data, ulong bits, bool signed) {
			// Copies the bits selected by the mask into a packed value, most significant first.
			// Example: bits 0xF0 on data 0xA5 gives 0xA.
			ulong r = 0;
			ulong mask = 0;
			ulong bit = 0x8000000000000000;

			do {
				if ((bit & bits) != 0) {
					if ((bit & data) != 0) {
						r = (r << 1) | 1;
					} else {
						r <<= 1;
					}
					mask = (mask << 1) | 1;
				}
				bit >>= 1;
			} while (bit != 0);

			// Sign-extends from the top bit of the packed field when signed is set.
			if (signed && (r & (mask + 1) >> 1) != 0) {
				r |= ~mask;
			}

			return r;
		}

		#endregion
		#region Encodings/Decodings

		/// <summary>Short to 8/16 bit VIF/INT encoding.</summary>
		public static byte[] Int16ToIntBin(Int16 n) {
			return Int64ToIntBin(n, 2);
		}

		/// <summary>Integer to 8/16/32 bit VIF/INT encoding.</summary>
		public static byte[] Int32ToIntBin(Int32 n) {
			return Int64ToIntBin(n, 4);
		}

		/// <summary>Long64 to BCD encoding.</summary>
		public static byte[] Int64ToBcd(Int64 n, int size) {
			if (n >= 0) {
				return UInt64ToBcd((UInt64)n, size);
			}
			// Negative values encode the magnitude and set the high nibble of the last byte to
			// 0xF, matching BcdToInt64. The most significant digit is lost if size leaves no spare
			// nibble. Negating long.MinValue overflows.
			byte[] r = UInt64ToBcd((UInt64)(-n), size);
			r[r.Length - 1] |= 0xF0;
			return r;
		}

		/// <summary>Long64 to VIF/INT encoding.</summary>
		public static byte[] Int64ToIntBin(Int64 n) {
			return Int64ToIntBin(n, 8);
		}

		/// <summary>Long64 to 8/16/24/32/48/64 bit VIF/INT encoding.</summary>
		public static byte[] Int64ToIntBin(Int64 n, int size) {
			byte[] data = BitConverter.GetBytes(n);

			if ( !BitConverter.IsLittleEndian ) Array.Reverse( data ); // IMPORTANT!

			// Truncation keeps the low-order bytes, so values that do not fit in size bytes are
			// cut off silently.
			if (data.Length > size) {
				data = ByteArray.Copy(data, 0, size);
			}

			return data;
		}

		/// <summary>SByte to 8 bit VIF/INT encoding.</summary>
		public static byte[] Int8ToIntBin(SByte n) {
			return Int64ToIntBin(n, 1);
		}

		/// <summary>8/16/24/32/48/64 bit VIF/INT value to Long64 decoding.</summary>
		public static Int64 IntBinToInt64(byte[] data) {
			byte[] temp;

			// Sign extension: a set top bit in the last (most significant) byte fills the higher
			// bytes with 0xFF. Example: {0xFE} gives -2. Inputs over 8 bytes are truncated.
			if (data.Length > 0 && (data[data.Length - 1] & 0x80) != 0) { // Sign
				temp = new byte[] {0xff, 0xff, 0xff, 0xff, 0xff, 0xff, 0xff, 0xff};
			} else {
				temp = new byte[8];
			}
			// BlockCopy src and dst indexes must be expressed in byte not element (depends on array type).
			Buffer.BlockCopy(data, 0, temp, 0, Math.Min(data.Length, temp.Length));
			if ( !BitConverter.IsLittleEndian ) Array.Reverse( temp ); // IMPORTANT!

			return BitConverter.ToInt64( temp, 0 );
		}

		/// <summary>8/16/24/32/48/64 bit VIF/INT value to ULong64 decoding.</summary>
		public static UInt64 IntBinToUInt64(byte[] data) {
			byte[] temp = new byte[8];
			// BlockCopy src and dst indexes must be expressed in byte not element (depends on array type).
			Buffer.BlockCopy(data, 0, temp, 0, Math.Min(data.Length, temp.Length));
			if ( !BitConverter.IsLittleEndian ) Array.Reverse( temp ); // IMPORTANT!

			return BitConverter.ToUInt64( temp, 0 );
		}

		/// <summary>Tests if BCD value is valid.</summary>
		public static bool IsBcdError(byte[] data) {
			// An empty value counts as an error.
			if (data.Length == 0) {
				return true;
			}

			int index = 0;
			// Every byte except the last must hold two decimal digits.
			while (index <= data.Length - 2) {
				if ((data[index] & 0x0f) > 9 || (data[index] & 0xf0) > 0x90) {
					return true;
				}
				++index;
			}

			// Only the last byte's high nibble may also be 0xF, the negative marker.
			return ((data[index] & 0x0f) > 9 || ((data[index] & 0xf0) > 0x90 && (data[index] & 0xf0) != 0xf0));
		}

		/// <summary>REAL to double decoding.</summary>
		public static double RealToDouble(byte[] data) {
			// Cloned so the reversal never touches the caller's array.
			byte[] temp = (byte[])data.Clone();
			if ( !BitConverter.IsLittleEndian ) Array.Reverse( temp ); // IMPORTANT!
			// Lengths other than 4 or 8 decode to NaN.
			switch ( temp.Length ) {
				case 4: { return BitConverter.ToSingle( temp, 0 ); }
				case 8: { return BitConverter.ToDouble( temp, 0 ); }
				default: { return Double.NaN; }
			}
		}

		/// <summary>String to TEXT encoding.</summary>
		public static byte[] StringToText(string s) {
			byte[] data = System.Text.Encoding.ASCII.GetBytes(s);
			// TEXT is stored with the last character first, hence the reversal; TextToString
			// undoes it.
			Array.Reverse(data);

			return data;
		}

		/// <summary>TEXT to string decoding.</summary>
		public static string TextToString(byte[] data) {
			byte[] temp = ByteArray.Clone( data );
			Array.Reverse(temp);

			return System.Text.Encoding.ASCII.GetString(temp, 0, temp.Length);
		}

		/// <summary>UShort to 8/16 bit VIF/INT encoding.</summary>
		public static byte[] UInt16ToIntBin(UInt16 n) {
			return UInt64ToIntBin(n, 2);
		}

		/// <summary>UInt to 8/16/32 bit VIF/INT encoding.</summary>
		public static byte[] UInt32ToIntBin(UInt32 n) {
			return UInt64ToIntBin(n, 4);
		}

		/// <summary>ULong64 to 8/16/24/32/48/64 bit BCD encoding.</summary>
		public static byte[] UInt64ToBcd(UInt64 n, int size) {
			// Two decimal digits per byte, least significant byte first. Example: 1234 with size 2
			// gives {0x34, 0x12}. Digits that do not fit are dropped.
			byte[] result = new byte[size];
			for (int i = 0; i < result.Length; ++i) {
				result[i] = (byte)(n % 10UL);
				n /= 10;
				result[i] |= (byte)((n % 10UL) << 4);
				n /= 10;
			}

			return result;
		}

		/// <summary>ULong64 to 8/16/24/32/48/64 bit VIF/INT encoding.</summary>
		public static byte[] UInt64ToIntBin(UInt64 n) {
			return UInt64ToIntBin(n, 8);
		}

		/// <summary>ULong64 to 8/16/24/32/48/64 bit VIF/INT encoding.</summary>
		public static byte[] UInt64ToIntBin(UInt64 n, int size) {
			byte[] data = BitConverter.GetBytes(n);
			if ( !BitConverter.IsLittleEndian ) Array.Reverse( data ); // IMPORTANT!

			if (data.Length > size) {
				data = ByteArray.Copy(data, 0, size);
			}

			return data;
		}

		/// <summary>Byte to 8 bit VIF/INT encoding.</summary>
		public static byte[] UInt8ToIntBin(byte n) {
			return new byte[] {n};
		}
		#endregion
	}

	#endregion
}
