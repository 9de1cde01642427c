/*
 * A static registry of user-data decoders, record classes and VIF code tables, filled once by the
 * static constructor and shared by every caller. DecodeUserData copies the user data, picks the
 * most recently registered decoder that accepts it, and lets that decoder append records to the
 * given list. Decoders build records through CreateRecord, which resolves a registered class by
 * name and constructs it by reflection through an eleven-parameter constructor. Decoder errors are
 * rethrown with the number of bytes consumed and a hex dump of the input. Initialize exists only
 * to force the static constructor to run.
 */
using System;
using System.IO.Ports;
using System.Reflection;

using Cynovan.Obmetra;
using Cynovan.Utils;

namespace Cynovan.Mbus
{
	#region MbusMainDecoder class

	internal static class MbusMainDecoder
	{
		/// <summary>
		/// Searched from the end, so later entries take precedence over earlier ones.
		/// </summary>
		private static MbusDecoderList _decoderList;
		private static MbusRecordClassList _recordClass;
		private static MbusVifCodeList _vifBase;
		private static MbusVifCodeList _vifCombinable;

		/// <summary>
		/// VIF tables are loaded first, then record classes, then decoders; this runs once, before
		/// the first access to any member.
		/// </summary>
		static MbusMainDecoder()
		{
			_decoderList = new MbusDecoderList();
			_recordClass = new MbusRecordClassList();
			_vifBase = new MbusVifCodeList();
			_vifCombinable = new MbusVifCodeList();

			// register default VIF codes
			SetDefaultVifCodeList();

			// register built-in MbusRecord classes
			RegisterRecordClass(typeof(MbusRecord));
			RegisterRecordClass(typeof(MbusRecordSignedInt));
			RegisterRecordClass(typeof(MbusRecordManufacturer));
			RegisterRecordClass(typeof(MbusRecordDeviceType));
			RegisterRecordClass(typeof(MbusRecordStatus));
			RegisterRecordClass(typeof(MbusRecordDayOfWeek));
			RegisterRecordClass(typeof(MbusRecordDateF));
			RegisterRecordClass(typeof(MbusRecordDateG));
			RegisterRecordClass(typeof(MbusRecordDateI));
			RegisterRecordClass(typeof(MbusRecordDateJ));
			RegisterRecordClass(typeof(MbusRecordErrorFlags));
			RegisterRecordClass(typeof(MbusRecordCompactProfileWithRegisters));
			RegisterRecordClass(typeof(MbusRecordCompactProfileWithoutRegisters));
			RegisterRecordClass(typeof(MbusRecordTimeZone));
			RegisterRecordClass(typeof(MbusRecordIpAddress));
			RegisterRecordClass(typeof(MbusRecordSonHardwareVersion));
			RegisterRecordClass(typeof(MbusRecordSonSoftwareVersion));
			RegisterRecordClass(typeof(MbusRecordFirmwareCheckCode));

			// built-in DecoderClasses
			AddCustomDecoder(new MbusDecoder51h());
			AddCustomDecoder(new MbusDecoder52h());
			AddCustomDecoder(new MbusDecoder72h());
			AddCustomDecoder(new MbusDecoder78h());
			AddCustomDecoder(new MbusDecoder7Ah());
		}

		internal static void AddCustomDecoder(MbusDecoder decoder)
		{
			_decoderList.Add(decoder);
		}

		/// <summary>
		/// For example, typeName "DateF" resolves to MbusRecordDateF; an unregistered name falls
		/// back to the base MbusRecord. Returns null when the resolved type has no constructor with
		/// exactly these eleven parameter types.
		/// </summary>
		internal static MbusRecord CreateRecord(string typeName, byte[] dib, byte[] vib, byte[] vifStr,
			byte[] lvar, byte[] data, MbusRecordCoding coding, string name, double multiplier, string physicalUnit,
			int block, MbusRecordOrigins origin)
		{
			Type recordType = FindRecordClass("MbusRecord" + typeName);

			if (recordType == null)
				recordType = typeof(MbusRecord);

			// create MbusRecord or derived class
			ConstructorInfo constructor = recordType.GetConstructor(new System.Type[] {typeof(byte[]), typeof(byte[]), 
				typeof(byte[]), typeof(byte[]), typeof(byte[]), typeof(MbusRecordCoding),
				typeof(string), typeof(double), typeof(string), typeof(int), typeof(MbusRecordOrigins)});
			if (constructor != null)
			{
				MbusRecord record = (MbusRecord)constructor.Invoke(new object[] { dib, vib, vifStr, lvar, data, coding,
					name, multiplier, physicalUnit, block, origin });
				// The record decodes its own content before it is returned, so callers receive a
				// ready value.
				record.Decode();
				return record;
			}
			return null;
		}

		internal static void DecodeUserData(byte[] userData, int block, MbusRecordList recordList, string manufacturer)
		{
			// The decoder takes the buffer by ref and may replace it with a shorter one. The
			// caller's array stays intact, and the length difference reports the position of a
			// failure: for example, a 20-byte input with 12 bytes left gives 8.
			byte[] buffer = (byte[])userData.Clone();

			// Decoders are given "???" rather than an empty manufacturer string.
			if (manufacturer == String.Empty)
				manufacturer = "???";

			try
			{
				// find MbusDecoder
				MbusDecoder decoder = FindDecoder(buffer, manufacturer);
				if (decoder == null)
				{
					// With no matching decoder, the message tells empty input apart from an
					// unrecognised first byte, the CI field.
					if (userData.Length < 1)
						throw new MbusDecoderException(MbusRes.MissingDataForCiField);
					else
						throw new MbusDecoderException(String.Format(MbusRes.UnknownCiField, userData[0]));
				}

				// decode
				decoder.DecodeUserData(ref buffer, block, recordList, manufacturer);
			}
			catch (MbusDecoderException ex)
			{
				// Only MbusDecoderException is wrapped here; other exception types pass through
				// unchanged.
				throw new MbusDecoderException(String.Format(MbusRes.MbusDecoderError, ex.Message, userData.Length - buffer.Length,
					BitConverter.ToString(userData)), ex);
			}
		}

		private static MbusDecoder FindDecoder(byte[] userData, string manufacturer)
		{
			for (int i = _decoderList.Count - 1; i >= 0; i--)
			{
				if (_decoderList[i].IsDecodable(userData, manufacturer))
				{
					return _decoderList[i];
				}
			}
			return null;
		}

		private static Type FindRecordClass(string className)
		{
			// Matches on the simple type name without the namespace; the first registered match
			// wins.
			foreach (Type item in _recordClass)
				if (item.Name == className)
					return item;

			return null;
		}

		/// <summary>
		/// Dummy method to call static constructor.
		/// </summary>
		public static void Initialize() { }

		/// <summary>
		/// A type is admitted only if it is MbusRecord or derives from it, is not already listed,
		/// and has the eleven-parameter constructor that CreateRecord needs. Otherwise Trace.Fail
		/// reports it and nothing is thrown.
		/// </summary>
		internal static void RegisterRecordClass(Type item)
		{
			ConstructorInfo constructor = item != null ? item.GetConstructor(new Type[] { typeof(byte[]), typeof(byte[]),
				typeof(byte[]), typeof(byte[]), typeof(byte[]), typeof(MbusRecordCoding), typeof(string),
				typeof(double), typeof(string), typeof(int), typeof(MbusRecordOrigins) }) : null;

			// is item a class and derived from MbusRecord and item is not already in the list and it has constructor
			if (item != null && item.IsClass && (item.IsSubclassOf(typeof(MbusRecord)) ||
				item == typeof(MbusRecord)) && _recordClass.IndexOf(item) == -1 && constructor != null)
			{
				_recordClass.Add(item);
			}
			else
			{
				System.Diagnostics.Trace.Fail("RegisterRecordClass failed", "item = " + (item != null ? item.Name : "null"));
			}
		}

		private static void SetDefaultVifCodeList()
		{
			_vifBase.Clear();
			// Resource text is split into one entry per line, with CRLF first normalised to LF so
			// no stray carriage returns remain.
			_vifBase.LoadFromStrings(MbusRes.VifBaseDefault.Replace("\r\n", "\n").Split('\n'));
			_vifCombinable.Clear();
			_vifCombinable.LoadFromStrings(MbusRes.VifCombinableDefault.Replace("\r\n", "\n").Split('\n'));
		}

		#region Properties

		/// <summary>
		/// Returns the shared instance itself, so any change made through it affects all later
		/// decoding.
		/// </summary>
		internal static MbusVifCodeList VifBase
		{
			get { return _vifBase; }
		}

		internal static MbusVifCodeList VifCombinable
		{
			get { return _vifCombinable; }
		}

		#endregion
	}

	#endregion
}
