/*
 * Describes one entry of a VIF code table, parsed from a semicolon-separated line, and tests
 * whether a record matches it. A record matches when its direction overlaps the entry's and its
 * manufacturer is equal to the entry's, or the entry's is "???". Its DIB and VIB bytes must also
 * equal the entry's codes on every masked bit. The other fields give the name, multiplier, unit
 * and type name for a matched record.
 */
using System;
using System.Text;
using Cynovan.Utils;

namespace Cynovan.Mbus
{
	internal class MbusVifCode	
	{
		private MbusVifCode() { }

		internal MbusVifCode(string line)
		{
			// The ten fields are direction, manufacturer, DIB, DIB mask, VIB, VIB mask, name,
			// multiplier, unit and type name; a line with fewer fields throws.
			string[] s = line.Split(';');

			switch (s[0].Trim())
			{
				case "S":
					_dataDirection = MbusDataDirections.SlaveToMaster;
					break;
				case "M":
					_dataDirection = MbusDataDirections.MasterToSlave;
					break;
				// Any value other than S or M, including an empty one, allows both directions.
				default:
					_dataDirection = MbusDataDirections.SlaveToMaster | MbusDataDirections.MasterToSlave;
					break;
			}

			// Only the first three characters are kept, and an empty manufacturer becomes the
			// "???" wildcard.
			_manufacturer = s[1].Substring(0, Math.Min(3, s[1].Length));
			if (_manufacturer.Length == 0) _manufacturer = "???";

			_dib = ByteArray.GetBytes(s[2]);
			_dibMask = ByteArray.GetBytes(s[3]);
			_vib = ByteArray.GetBytes(s[4]);
			_vibMask = ByteArray.GetBytes(s[5]);

			_name = s[6];
			// Parsed with invariant culture, so "0.001" reads the same under any locale.
			_multiplier = Convert.ToDouble(s[7], System.Globalization.NumberFormatInfo.InvariantInfo);
			_physicalUnit = s[8];
			_typeName = s[9];
		}

		internal virtual bool Match(MbusDataDirections dataDirection, string manufacturer, byte[] dib, byte[] vib)
		{
			return (dataDirection & _dataDirection) != 0
				&& (_manufacturer == "???" || manufacturer == _manufacturer)
				&& IsContained(_dib, _dibMask, dib)
				&& IsContained(_vib, _vibMask, vib);
		}

		protected static bool IsContained(byte[] code, byte[] mask, byte[] container)
		{
			// Only the code's length in leading bytes is compared, so a longer container can still
			// match. For example, code 0x04 with mask 0x0F matches 0x14 but not 0x05.
			if (code.Length > container.Length) return false;
			for (int i = 0; i < code.Length; i++)
				if (((code[i] ^ container[i]) & mask[i]) != 0)
					return false;
			return true;
		}

		internal MbusDataDirections DataDirection { get { return _dataDirection; } }
		internal byte[] Dib { get { return _dib; } }
		internal byte[] DibMask { get { return _dibMask; } }
		internal string Manufacturer { get { return _manufacturer; } }
		internal double Multiplier { get { return _multiplier; } }
		internal string Name { get { return _name; } }
		internal string PhysicalUnit { get { return _physicalUnit; } }
		internal string TypeName { get { return _typeName; } }
		internal byte[] Vib { get { return _vib; } }
		internal byte[] VibMask { get { return _vibMask; } }

		MbusDataDirections _dataDirection;
		string _manufacturer;
		byte[] _dib;
		byte[] _dibMask;
		byte[] _vib;
		byte[] _vibMask;
		string _name;
		double _multiplier;
		string _physicalUnit;
		string _typeName;
	}
}
