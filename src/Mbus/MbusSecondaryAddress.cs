/*
 * Holds an M-Bus secondary address and converts between its text forms and its 8-byte raw layout.
 * The ID number is kept as 4 BCD bytes and the manufacturer as a 2-byte code of three 5-bit
 * letters. Wildcard digits '?' are stored as 0xF nibbles, and "???" as 0xFFFF. Raw puts the ID in
 * bytes 0-3, the manufacturer in 4-5, the version in 6 and the device type in 7.
 */
using System;
using System.Collections.Generic;
using Cynovan.Utils;

namespace Cynovan.Mbus
{
	internal class MbusSecondaryAddress
	{
		public const string IdNumberWildcard = "????????";
		public const string ManufacturerWildcard = "???";
		public const byte DeviceTypeWildcard = 0xFF;
		public const byte VersionWildcard = 0xFF;

		/// <summary>
		/// Builds an address in which every part is a wildcard.
		/// </summary>
		public MbusSecondaryAddress() : this(IdNumberWildcard, ManufacturerWildcard, VersionWildcard, DeviceTypeWildcard) { }
		public MbusSecondaryAddress(string idNumber, string manufacturer, byte version, byte deviceType)
		{
			_idNumber = StringToIdNumber(idNumber);
			_manufacturer = StringToManufacturer(manufacturer);
			_version = version;
			_deviceType = deviceType;
		}

		public static string IdNumberToString(byte[] data)
		{
			char[] id = new char[] { '0', '0', '0', '0', '0', '0', '0', '0' };
			// Byte 0 holds the two lowest digits, so {0x78, 0x56, 0x34, 0x12} gives "12345678".
			// Nibbles A-F become '?', and fewer than 4 bytes leave leading zeros.
			for (int i = 0; i < Math.Min(data.Length, 4); i++)
			{
				"0123456789??????".CopyTo(data[i] & 0x0F, id, id.Length - 1 - 2 * i, 1);
				"0123456789??????".CopyTo((data[i] >> 4) & 0x0F, id, id.Length - 2 - 2 * i, 1);
			}
			return new string(id);
		}

		public static string ManufacturerToString(byte[] data)
		{
			char[] man = new char[] { '_', '_', '_' };
			// The code is little-endian, and each letter is 5 bits plus 0x40, with the last letter
			// in the lowest bits. For example, {0x43, 0x04} is 1091, which is 1, 2 and 3, giving
			// "ABC".
			UInt16 code = (UInt16)(data[0] + data[1] * 256);
			if (code == 0xFFFF)
				return ManufacturerWildcard;
			for (int i = man.Length - 1; i >= 0; i--)
			{
				man[i] = (char)((code & 0x1F) + 0x40);
				code = (UInt16)(code >> 5);
			}
			return new string(man);
		}

		public static byte[] StringToIdNumber(string idNumber)
		{
			if (idNumber.Length > 8)
				throw new FormatException(String.Format(Cynovan.Mbus.MbusRes.IdNumberExceeds8Digits, idNumber));
			char[] id = new char[] { '0', '0', '0', '0', '0', '0', '0', '0' };
			// Shorter IDs are left-padded with '0', so "123" becomes "00000123".
			idNumber.CopyTo(Math.Max(idNumber.Length - 8, 0), id, Math.Max(8 - idNumber.Length, 0), Math.Min(idNumber.Length, 8));
			UInt32 binaryCoded = 0;
			// Each character is shifted in as a nibble with the first digit highest. A '?' becomes
			// 0xF, and any other non-digit throws.
			for (int i = 0; i < id.Length; i++)
				if (id[i] >= '0' && id[i] <= '9') binaryCoded = (binaryCoded << 4) + id[i] - 0x30;
				else if (id[i] == '?') binaryCoded = (binaryCoded << 4) + 0x0F;
				else throw new FormatException(String.Format(MbusRes.InvalidIdNumber, idNumber));
			return MbusConverter.UInt32ToIntBin(binaryCoded);
		}

		public static byte[] StringToManufacturer(string manufacturer)
		{
			if (manufacturer.Length > 3)
				throw new FormatException(String.Format(MbusRes.ManIdExceeds3Letters, manufacturer));
			if (manufacturer == ManufacturerWildcard)
				return MbusConverter.UInt16ToIntBin(0xFFFF);
			// Short names are padded with '_', which is 0x5F and codes as 31.
			char[] man = new char[] { '_', '_', '_' };
			manufacturer.CopyTo(0, man, 0, Math.Min(manufacturer.Length, 3));
			UInt16 code = 0;
			for (int i = 0; i < man.Length; i++)
			{
				// Only 0x40-0x5F is allowed, so lowercase letters throw.
				if (man[i] < 0x40 || man[i] > 0x5F)
					throw new FormatException(String.Format(MbusRes.InvalidManIdLetter, man[i]));
				code = (UInt16)(((code) << 5) + (((byte)man[i] - 0x40) & 0x1F));
			}
			return MbusConverter.UInt16ToIntBin(code);
		}

		public byte DeviceType { get { return _deviceType; } set { _deviceType = value; } }
		public string IdNumber { get { return IdNumberToString(_idNumber); } set { _idNumber = StringToIdNumber(value); } }
		public string Manufacturer { get { return ManufacturerToString(_manufacturer); } set { _manufacturer = StringToManufacturer(value); } }
		public byte[] Raw
		{
			get
			{
				byte[] raw = new byte[sizeof(byte) * 8];
				Buffer.BlockCopy(_idNumber, 0, raw, 0, sizeof(byte) * 4);
				Buffer.BlockCopy(_manufacturer, 0, raw, sizeof(byte) * 4, sizeof(byte) * 2);
				raw[6] = _version;
				raw[7] = _deviceType;
				return raw;
			}
			set
			{
				System.Diagnostics.Trace.Assert(value.Length == 8, "Secondary address must have 8 bytes.");
				// Copies into the existing ID and manufacturer arrays rather than replacing them.
				Buffer.BlockCopy(value, 0, _idNumber, 0, sizeof(byte) * 4);
				Buffer.BlockCopy(value, sizeof(byte) * 4, _manufacturer, 0, sizeof(byte) * 2);
				_version = value[6];
				_deviceType = value[7];
			}
		}
		public byte Version { get { return _version; } set { _version = value; } }

		private byte _deviceType;
		private byte[] _idNumber;
		private byte[] _manufacturer;
		private byte _version;
	}
}
