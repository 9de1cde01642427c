/*
 * Decodes M-Bus user data into records appended to an MbusRecordList, and serves as the base for
 * decoders that each accept one leading control byte. The helpers consume bytes from the front of
 * the user data passed by ref, so the order of calls matters: header parts come first, then an
 * optional encrypted block, then a loop over data records until nothing is left. Each data record
 * is split into DIB, VIB, optional VIF string, optional LVAR and data. Its coding and size come
 * from the LVAR or, failing that, from the low DIF nibble through a static table. The VIB is
 * resolved through MbusMainDecoder's VIF tables and the record is built by
 * MbusMainDecoder.CreateRecord, while truncated input and unknown codes raise
 * MbusDecoderException.
 */
using System;
using Cynovan.Utils;

namespace Cynovan.Mbus {
	#region MbusDecoder

	// MBUS user-data abstract decoder class.
	internal abstract class MbusDecoder {
		#region Nested type: DataCodingAndSize

		/// <summary>
		/// Pairs a record coding with the number of data bytes to read for it; a size of zero reads
		/// no bytes.
		/// </summary>
		private struct DataCodingAndSize {
			internal MbusRecordCoding Coding;
			internal byte Size;
		}

		#endregion

		// DIF to data info array.
		private static readonly DataCodingAndSize[] DifToDataInfo;

		// Static constructor.
		static MbusDecoder() {
			// Indexed by the low DIF nibble. For example, DIF 0x04 gives a 4-byte IntBin value,
			// 0x05 a 4-byte REAL and 0x0C a 4-byte BCD value.
			DifToDataInfo = new DataCodingAndSize[16];
			DifToDataInfo[0] = new DataCodingAndSize { Coding = MbusRecordCoding.NoData, Size = 0 };
			DifToDataInfo[1] = new DataCodingAndSize { Coding = MbusRecordCoding.IntBin, Size = 1 };
			DifToDataInfo[2] = new DataCodingAndSize { Coding = MbusRecordCoding.IntBin, Size = 2 };
			DifToDataInfo[3] = new DataCodingAndSize { Coding = MbusRecordCoding.IntBin, Size = 3 };
			DifToDataInfo[4] = new DataCodingAndSize { Coding = MbusRecordCoding.IntBin, Size = 4 };
			DifToDataInfo[5] = new DataCodingAndSize { Coding = MbusRecordCoding.Real, Size = 4 };
			DifToDataInfo[6] = new DataCodingAndSize { Coding = MbusRecordCoding.IntBin, Size = 6 };
			DifToDataInfo[7] = new DataCodingAndSize { Coding = MbusRecordCoding.IntBin, Size = 8 };
			DifToDataInfo[8] = new DataCodingAndSize { Coding = MbusRecordCoding.NoData, Size = 0 };
			DifToDataInfo[9] = new DataCodingAndSize { Coding = MbusRecordCoding.Bcd, Size = 1 };
			DifToDataInfo[10] = new DataCodingAndSize { Coding = MbusRecordCoding.Bcd, Size = 2 };
			DifToDataInfo[11] = new DataCodingAndSize { Coding = MbusRecordCoding.Bcd, Size = 3 };
			DifToDataInfo[12] = new DataCodingAndSize { Coding = MbusRecordCoding.Bcd, Size = 4 };
			DifToDataInfo[13] = new DataCodingAndSize { Coding = MbusRecordCoding.String, Size = 0 };
			DifToDataInfo[14] = new DataCodingAndSize { Coding = MbusRecordCoding.Bcd, Size = 6 };
			DifToDataInfo[15] = new DataCodingAndSize { Coding = MbusRecordCoding.NoData, Size = 0 };
		}

		// Expand compact profile.
		protected virtual void ExpandCompactProfile(MbusRecordCompactProfileWithRegisters compact, string manufacturer, MbusDataDirections direction, int block, MbusRecordList recordList) {
			// Hands this decoder and the same record list to a new MbusCompactProfileExpander;
			// overriding this method changes how compact profiles are expanded.
			new MbusCompactProfileExpander().Expand(compact, manufacturer, direction, block, this, recordList);
		}

		// Extract data array from userdata array.
		protected static byte[] Extract(ref byte[] userData, int size, string errorMessage) {
			// Throws with the caller's message when fewer than size bytes remain, and in that case
			// userData is left untouched.
			if (userData.Length < size) {
				throw new MbusDecoderException(errorMessage);
			}

			byte[] result = new byte[size];
			Buffer.BlockCopy(userData, 0, result, 0, result.Length);
			// Replaces the caller's array with a new one holding only the remaining bytes, so the
			// next extraction starts right after this one. A size of zero returns an empty array
			// and leaves the contents as they were.
			byte[] remainder = new byte[userData.Length - size];
			Buffer.BlockCopy(userData, size, remainder, 0, remainder.Length);
			userData = remainder;

			return result;
		}

		// Extract MBUS record from userdata array.
		protected static void ExtractAndSplitRecord(ref byte[] userData, out byte[] dib, out byte[] vib, out byte[] vifStr, out byte[] lvar, out byte[] data, out MbusRecordCoding coding) {
			// The order is fixed: DIB, VIB, VIF string, LVAR, then data. Each part only knows
			// where it starts once the previous ones are removed, and the LVAR and data sizes
			// depend on the DIB.
			dib = ExtractInformationBlock(ref userData);
			vib = ExtractInformationBlock(ref userData);

			// Check for ASCII extension.
			vifStr = ExtractVifStr( ref userData, vib );

			lvar = ExtractLvar(ref userData, dib);
			data = ExtractData(ref userData, dib, lvar, out coding);
		}

		// Extract data depending on DIF and LVAR.
		private static byte[] ExtractData(ref byte[] userData, byte[] dib, byte[] lvar, out MbusRecordCoding coding) {
			DataCodingAndSize codingAndSize;

			if (dib.Length >= 1) {
				if (lvar.Length > 0) {
					// LVAR 0x00–0xBF means text of that many bytes. 0xC0–0xC9 and 0xD0–0xD9 mean
					// positive or negative BCD of n bytes, 0xE0–0xEF means binary of n bytes, 0xF8
					// means an 8-byte REAL, and any other value throws. For example, LVAR 0xC3
					// reads 3 BCD bytes.
					if (lvar[0] >= 0x00 && lvar[0] <= 0xBF) {
						codingAndSize.Coding = MbusRecordCoding.String;
						codingAndSize.Size = lvar[0];
					} else if (lvar[0] >= 0xC0 && lvar[0] <= 0xC9) {
						codingAndSize.Coding = MbusRecordCoding.Bcd;
						codingAndSize.Size = Convert.ToByte(lvar[0] - 0xC0);
					} else if (lvar[0] >= 0xD0 && lvar[0] <= 0xD9) {
						codingAndSize.Coding = MbusRecordCoding.NegativeBcd;
						codingAndSize.Size = Convert.ToByte(lvar[0] - 0xD0);
					} else if (lvar[0] >= 0xE0 && lvar[0] <= 0xEF) {
						codingAndSize.Coding = MbusRecordCoding.IntBin;
						codingAndSize.Size = Convert.ToByte(lvar[0] - 0xE0);
					} else if (lvar[0] == 0xF8) {
						codingAndSize.Coding = MbusRecordCoding.Real;
						codingAndSize.Size = 8;
					} else {
						throw new MbusDecoderException(String.Format(MbusRes.UnknownLVarCoding, lvar[0]));
					}
				} else {
					// Without an LVAR the low DIF nibble picks the table entry, so DIF 0x0B reads
					// 3 BCD bytes.
					codingAndSize = DifToDataInfo[dib[0] & 0x0F];
				}
			} else {
				codingAndSize.Coding = MbusRecordCoding.NoData;
				codingAndSize.Size = 0;
			}

			coding = codingAndSize.Coding;
			return Extract(ref userData, codingAndSize.Size, MbusRes.MissingDataForDataRecord);
		}

		// Extract encrypted MBUS data byte array.
		protected virtual void ExtractEncryptedMbusRecords(ref byte[] userData, int block, MbusRecordList recordList) {
			int count;
			// Reads the mode from the list's last record, which the callers here arrange to be the
			// two-byte Signature from header part 2.
			int mode = (int)recordList[recordList.Count - 1].AsFloat;
			// Bits 8–11 of the mode decide the block length. A value of 0 means none; 2 or 3 means
			// the low byte; 5 means mode & 0xF0; any other value means everything left. For
			// example, mode 0x0530 takes 0x30 = 48 bytes.
			switch ((mode >> 8) & 0x0F) {
				case 0: {
					count = 0; // No encryption.
					break;
				}
				case 2:
				case 3: {
					count = mode & 0xFF;
					break;
				}
				case 5: {
					count = mode & 0xF0;
					break;
				}
				default: {
					count = userData.Length; // Full record data.
					break;
				}
			}
			// The block is consumed, so the record parsing that follows only sees the bytes after
			// it. The block is also bounds-checked, throwing when the mode asks for more than
			// remains.
			if (count > 0) {
				recordList.Add(new MbusRecordEncryptedDataBlock(Extract(ref userData, count, MbusRes.MissingDataForTheHeader), block));
			}
		}

		// Extract global readout request record.
		protected virtual MbusRecord ExtractGlobalReadoutRequest(ref byte[] userData, MbusDataDirections direction, int block) {
			// Discards everything after the 0x7F DIF and returns null, which ends the record loop.
			userData = ByteArray.Empty;
			return null;
		}

		/// <summary>
		/// Consumes 8 bytes: a 4-byte BCD identification number, a 2-byte manufacturer, a 1-byte
		/// version and a 1-byte device type. Each becomes a Header record with empty DIB and VIB.
		/// If data runs out, the records added before the failure stay in the list.
		/// </summary>
		protected virtual void ExtractHeaderPart1(ref Byte[] userData, Int32 block, MbusRecordList recordList) {
			recordList.Add(
				new MbusRecord(ByteArray.Empty, ByteArray.Empty, ByteArray.Empty, ByteArray.Empty,
					Extract(ref userData, 4, MbusRes.MissingDataForTheHeader), MbusRecordCoding.Bcd,
					"IdentificationNumber", 1, String.Empty, block, MbusRecordOrigins.Header));
			recordList.Add(
				new MbusRecordManufacturer(ByteArray.Empty, ByteArray.Empty, ByteArray.Empty, ByteArray.Empty,
					Extract(ref userData, 2, MbusRes.MissingDataForTheHeader), MbusRecordCoding.IntBin,
					"Manufacturer", 1, String.Empty, block, MbusRecordOrigins.Header));
			recordList.Add(
				new MbusRecord(ByteArray.Empty, ByteArray.Empty, ByteArray.Empty, ByteArray.Empty,
					Extract(ref userData, 1, MbusRes.MissingDataForTheHeader), MbusRecordCoding.IntBin,
					"Version", 1, String.Empty, block, MbusRecordOrigins.Header));
			recordList.Add(
				new MbusRecordDeviceType(ByteArray.Empty, ByteArray.Empty, ByteArray.Empty, ByteArray.Empty,
					Extract(ref userData, 1, MbusRes.MissingDataForTheHeader), MbusRecordCoding.IntBin,
					"DeviceType", 1, String.Empty, block, MbusRecordOrigins.Header));
		}

		/// <summary>
		/// Consumes 4 bytes: access number, status and a 2-byte signature. The signature must end
		/// up last because ExtractEncryptedMbusRecords reads its mode from the list's final record.
		/// </summary>
		protected virtual void ExtractHeaderPart2(ref Byte[] userData, Int32 block, MbusRecordList recordList) {
			recordList.Add(
				new MbusRecord(ByteArray.Empty, ByteArray.Empty, ByteArray.Empty, ByteArray.Empty,
					Extract(ref userData, 1, MbusRes.MissingDataForTheHeader), MbusRecordCoding.IntBin,
					"AccessNumber", 1, String.Empty, block, MbusRecordOrigins.Header));
			recordList.Add(
				new MbusRecordStatus(ByteArray.Empty, ByteArray.Empty, ByteArray.Empty, ByteArray.Empty,
					Extract(ref userData, 1, MbusRes.MissingDataForTheHeader), MbusRecordCoding.IntBin,
					"Status", 1, String.Empty, block, MbusRecordOrigins.Header));
			recordList.Add(
				new MbusRecord(ByteArray.Empty, ByteArray.Empty, ByteArray.Empty, ByteArray.Empty,
					Extract(ref userData, 2, MbusRes.MissingDataForTheHeader), MbusRecordCoding.IntBin,
					"Signature", 1, String.Empty, block, MbusRecordOrigins.Header));
		}

		// Extract idle filler record.
		protected virtual MbusRecord ExtractIdleFiller(ref byte[] userData, int block) {
			// Collects the run of consecutive 0x2F bytes into one idle filler record.
			// ExtractMbusRecords calls this only when the first byte is 0x2F, so the run holds at
			// least one byte.
			int i = 0;
			while (i < userData.Length && userData[i] == 0x2F) {
				++i;
			}

			MbusRecord result = new MbusRecordIdleFiller(ByteArray.Copy(userData, 0, i), block);
			userData = ByteArray.Delete( userData, 0, i );

			return result;
		}

		// Extract information block from userdata array.
		private static byte[] ExtractInformationBlock(ref byte[] userData) {
			// Each byte with bit 7 set announces another, so the block ends at the first byte with
			// bit 7 clear; for example, 0x84 0x10 0x13 yields the 2-byte block 0x84 0x10. If no
			// byte has bit 7 clear, count + 1 exceeds the length and Extract throws.
			int count = 0;
			while (count < userData.Length && (userData[count] & 0x80) != 0) {
				++count;
			}
			return Extract(ref userData, count + 1, MbusRes.MissingDataForDataRecord);
		}

		// Extract LVAR depending on DIF.
		private static byte[] ExtractLvar(ref byte[] userData, byte[] dib) {
			// Only a low DIF nibble of 0x0D reads a one-byte LVAR. A nibble of 0x0F throws, and
			// every other DIF has no LVAR.
			byte[] result = ByteArray.Empty;

			if (dib.Length >= 1) {
				switch (dib[0] & 0x0F) {
					case 0x0D: {
						return Extract(ref userData, 1, MbusRes.MissingDataForDataRecord);
					}
					case 0x0E: {
						return result;
					}
					case 0x0F: {
						throw new MbusDecoderException(String.Format(MbusRes.UnknownDifSpecialFunc, dib[0]));
					}
				}
			}

			return result;
		}

		// Extract manufacturer-specific record.
		protected virtual MbusRecord ExtractManufacturerSpecific(ref byte[] userData, string manufacturer, MbusDataDirections direction, int block) {
			// Keeps the DIF byte separate from all remaining bytes, which become the manufacturer
			// data; nothing after it is parsed as records.
			MbusRecord result = new MbusRecordManufacturerDataBlock(ByteArray.Copy(userData, 0, 1), ByteArray.Delete(userData, 0, 1), block);
			userData = ByteArray.Empty;

			return result;
		}

		// Extract MBUS record from userdata array and decode record.
		internal virtual MbusRecord ExtractMbusRecord(ref byte[] userData, string manufacturer, MbusDataDirections direction, int block) {
			byte[] dib, vib, vifStr, lvar, data;
			MbusRecordCoding coding;
			ExtractAndSplitRecord(ref userData, out dib, out vib, out vifStr, out lvar, out data, out coding);

			// The base code matched from direction, manufacturer, DIB and VIB gives the name,
			// multiplier, unit and type name. The unit's format string receives the VIF text as
			// its argument.
			MbusVifCode code = MbusMainDecoder.VifBase.Find(direction, manufacturer, dib, vib);
			if (code == null) {
				throw new MbusDecoderException(String.Format(MbusRes.UnknownVifCode, BitConverter.ToString(vib)));
			}
			string name = code.Name;
			double multiplier = code.Multiplier;
			string unit = String.Format(code.PhysicalUnit, MbusConverter.TextToString(vifStr));
			string typeName = code.TypeName;
			// VIB bytes beyond those the matched code covers are resolved one code at a time
			// through the combinable table. Each code wraps the current name, unit and type name
			// as its format argument and multiplies the multiplier, so a base of 0.001 combined
			// with 1000 gives 1.
			for (byte[] remain = ByteArray.Delete(vib, 0, code.Vib.Length); remain.Length != 0; remain = ByteArray.Delete(remain, 0, code.Vib.Length)) {
				code = MbusMainDecoder.VifCombinable.Find(direction, manufacturer, dib, remain);
				if (code == null) {
					throw new MbusDecoderException(String.Format(MbusRes.UnknownCombinableVifCode, BitConverter.ToString(vib)));
				}
				name = String.Format(code.Name, name);
				multiplier *= code.Multiplier;
				unit = String.Format(code.PhysicalUnit, unit);
				typeName = String.Format(code.TypeName, typeName);
			}

			return MbusMainDecoder.CreateRecord(typeName, dib, vib, vifStr, lvar, data, coding, name, multiplier, unit, block, MbusRecordOrigins.Records);
		}

		protected virtual void ExtractMbusRecords(ref Byte[] userData, Int32 block, MbusDataDirections direction, String manufacturer, MbusRecordList recordList) {
			// Runs until the user data is empty. In this class every branch consumes at least one
			// byte or throws, so the loop always ends.
			while (userData.Length != 0) {
				// While the manufacturer is unknown ("???"), it is filled from a Manufacturer
				// record as soon as the list contains one.
				if (manufacturer == "???") {
					MbusRecord record = recordList.Find("Manufacturer");
					if (record != null) {
						manufacturer = record.AsString;
					}
				}
				// A low DIF nibble of 0xF marks a special function: 0x2F is filler, 0x7F is a
				// global readout, and 0x0F or 0x1F is manufacturer data. Any other such DIF
				// throws.
				if ((userData[0] & 0x0F) == 0x0F) {
					switch (userData[0]) {
						case 0x2F: {
							recordList.Add(ExtractIdleFiller(ref userData, block));
							break;
						}
						case 0x7F: {
							recordList.Add(ExtractGlobalReadoutRequest(ref userData, direction, block));
							break;
						}
						case 0x0F:
						case 0x1F: {
							recordList.Add(ExtractManufacturerSpecific(ref userData, manufacturer, direction, block));
							break;
						}
						default: {
							throw new MbusDecoderException(String.Format(MbusRes.UnknownDifSpecialFunc, userData[0]));
						}
					}
				} else {
					MbusRecord record = ExtractMbusRecord(ref userData, manufacturer, direction, block);
					recordList.Add(record);
					// Compact profile records are expanded right after being added, using the same
					// block and direction.
					if (record is MbusRecordCompactProfileWithRegisters) {
						ExpandCompactProfile((MbusRecordCompactProfileWithRegisters)record, manufacturer, direction, block, recordList);
					}
				}
			}
		}

		// Extract VIF string extension from userdata array.
		private static byte[] ExtractVifStr(ref byte[] userData, byte[] vib) {
			// A VIF of 0x7C or 0xFC means a text unit follows the VIB: a length byte, then that
			// many bytes. For example, 0x03 is followed by three characters. This text comes
			// before the LVAR and the data.
			if (vib.Length >= 1 && (vib[0] & 0x7F) == 0x7C) {
				byte[] length = Extract(ref userData, 1, MbusRes.MissingDataForDataRecord);
				return Extract(ref userData, length[0], MbusRes.MissingDataForDataRecord);
			}
			return ByteArray.Empty;
		}

		#region IsDecodable

		/// <summary>Tests if the user data can be decoded.</summary>
		/// <param name="userData">User data buffer.</param>
		/// <param name="manufacturer">Manufacturer of the device.</param>
		/// <returns>True if decodable.</returns>
		internal abstract Boolean IsDecodable(Byte[] userData, String manufacturer);

		#endregion

		#region DecodeUserData

		/// <summary>Decodes the block's user data.</summary>
		/// <param name="userData">User data buffer.</param>
		/// <param name="block">Zero based index of the telegram block.</param>
		/// <param name="recordList">Result list.</param>
		/// <param name="manufacturer">Manufacturer of the device. Needed for manufacturer specific VIF codes. </param>
		internal abstract void DecodeUserData(ref Byte[] userData, Int32 block, MbusRecordList recordList, String manufacturer);

		#endregion

	}

	#endregion
}
