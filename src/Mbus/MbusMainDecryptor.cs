/*
 * Finds records keyed "EncryptedDataBlock" and replaces each one with the records decoded from its
 * plaintext. The record just before the encrypted block supplies a mode number; mode 5 selects
 * AES-128 in CBC mode without padding, which is tried in turn with up to three keys from settings.
 * The IV is built from the Manufacturer, IdentificationNumber, Version, DeviceType and
 * AccessNumber records of the same block. A key counts as correct only if the plaintext starts
 * with 2Fh 2Fh and then decodes as CI-field 78h user data without throwing. If no attempt
 * succeeds, the encrypted record is left in place.
 */
using System;
using System.Security.Cryptography;

using Cynovan.Obmetra;
using Cynovan.Utils;

namespace Cynovan.Mbus
{
	#region MbusMainDecryptor class

	internal class MbusMainDecryptor
	{
		#region Methods

		/// <summary>
		/// The IV setter requires exactly 16 bytes, so the four field data arrays must total 8
		/// bytes alongside the 8 access-number bytes.
		/// </summary>
		protected static byte[] Aes128InitializationVector(MbusRecordList recordList, int block)
		{
			MbusRecord manufacturer = recordList.Find("Manufacturer", block);
			MbusRecord identificationNumber = recordList.Find("IdentificationNumber", block);
			MbusRecord version = recordList.Find("Version", block);
			MbusRecord deviceType = recordList.Find("DeviceType", block);
			MbusRecord accessNumber = recordList.Find("AccessNumber", block);

			// ManufacturerField : IdentificationNumber : Version : DeviceType : AccessNumber repeated 8x
			return ByteArray.Concat(
				manufacturer.Data,
				identificationNumber.Data,
				version.Data,
				deviceType.Data,
				ByteArray.Fill(accessNumber.Data[0], 8));
		}

		internal static void DecryptAndDecode(MbusRecordList recordList)
		{
			// Count is read on each pass because a successful replacement changes the length of
			// the list.
			for (int i = 0; i < recordList.Count; i++)
			{
				if (recordList[i].Key == "EncryptedDataBlock")
				{
					TryReplaceEncryptedDataBlockByRecords(recordList, i);
				}
			}
		}

		protected static byte[] GetGlobalKeyAes128(int index)
		{
			// Settings entries are selected by their Item attribute, which is 1, 2 or 3 as called
			// from TryAes128Cbc.
			return ByteArray.GetBytes(Settings.GetString("/Settings/AesKeys/AesKey[@Item='" + index + "']"));
		}

		protected static bool TryAes128Cbc(MbusRecordList recordList, int index, MbusRecordList decrypted)
		{
			// Keys are tried in order 1 to 3, and a key that is not 16 bytes long is skipped.
			for (int i = 1; i <= 3; i++)
			{
				byte[] key = GetGlobalKeyAes128(i);
				if (key.Length == 16 && TryAes128CbcDecryptAndDecode(recordList, index, decrypted, key))
					return true;
			}
			return false;
		}

		protected static bool TryAes128CbcDecryptAndDecode(MbusRecordList recordList, int index,
			MbusRecordList decrypted, byte[] key)
		{
			bool success = false;

			// Cleared so that records left by an earlier key's failed decode are not mixed into
			// this attempt.
			decrypted.Clear();
			int block = recordList[index].Block;

			RijndaelManaged rijndaelManaged = new RijndaelManaged();
			rijndaelManaged.BlockSize = 128;
			rijndaelManaged.KeySize = 128;
			rijndaelManaged.Mode = CipherMode.CBC;
			rijndaelManaged.Padding = PaddingMode.None;
			rijndaelManaged.Key = key;
			rijndaelManaged.IV = Aes128InitializationVector(recordList, block);

			byte[] buffer = recordList[index].Data;
			// With no padding, data that is not a whole number of 16-byte blocks makes the
			// decryptor throw, and that counts as a failed attempt.
			try
			{
				buffer = rijndaelManaged.CreateDecryptor().TransformFinalBlock(buffer, 0, buffer.Length);
			}
			catch (CryptographicException)
			{
				return false;
			}

			// The 2Fh 2Fh prefix is the only check that the key was right, since unpadded CBC
			// decryption succeeds with any key.
			if ((buffer.Length >= 2) && (buffer[0] == 0x2f) && (buffer[1] == 0x2f))
			{
				// CI-field = 78h
				buffer = ByteArray.Concat(new byte[] { 0x78 }, buffer);

				try
				{
					MbusMainDecoder.DecodeUserData(buffer, block, decrypted,
						recordList.Find("Manufacturer", block).AsString);
					success = true;
				}
				catch (Exception)
				{
				}
			}

			return success;
		}

		protected static bool TryDecryptAndDecode(MbusRecordList recordList, int index, MbusRecordList decrypted)
		{
			// Bits 8 to 11 of the previous record's value select the method: for example, 0x0510
			// gives (0x0510 >> 8) & 0x0F = 5, which selects AES.
			int mode = (int)recordList[index - 1].AsFloat;

			switch ((mode >> 8) & 0x0f)
			{
				case 5:
					return TryAes128Cbc(recordList, index, decrypted);
			}
			return false;
		}

		protected static void TryReplaceEncryptedDataBlockByRecords(MbusRecordList recordList, int index)
		{
			MbusRecordList decrypted = new MbusRecordList();
			if (TryDecryptAndDecode(recordList, index, decrypted))
			{
				recordList.RemoveAt(index);
				foreach (MbusRecord item in decrypted)
				{
					// Advancing index keeps the decoded records in their original order at the
					// position of the removed block.
					recordList.Insert(index, item);
					index++;
				}
			}
		}

		#endregion
	}

	#endregion
}
