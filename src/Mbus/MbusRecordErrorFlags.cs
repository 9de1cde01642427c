using System;
using System.Xml;

namespace Cynovan.Mbus
{
	// Record type 0x04 is used for Error flags which is an unsigned integer.
	// The number of bytes is determined by the value in the data information
	// field, see table A.9 for the Data Information.
	// It is used by a number of Manufacturer Specific application errors.
	// If it is used in manufacturer specific encoded records the Manufacturer
	// must state what each bit represents.[MBUS]
	class MbusRecordErrorFlags : MbusRecord
	{
		#region Construction

		public MbusRecordErrorFlags(byte[] dib,
			                        byte[] vib,
			                        byte[] vifStr,
			                        byte[] lvar,
			                        byte[] data,
			                        MbusRecordCoding coding,
			                        string name,
			                        double multiplier,
			                        string physicalUnit,
			                        int block,
			                        MbusRecordOrigins origin)
			: base(dib,
			       vib,
			       vifStr,
			       lvar,
			       data,
			       coding,
			       name,
			       multiplier,
			       physicalUnit,
			       block,
			       origin)
		{
		}

		#endregion Construction

		internal override void Decode()
		{
			base.Decode();
		}

		internal override XmlElement SaveToXml(XmlElement parent)
		{
			XmlElement element = base.SaveToXml(parent);
			// Bits 0 to 3 are named flags, and bits 4 to 7 hold a 4-bit signal level. Higher bytes
			// are listed bit by bit straight from the data.
			long flags = Convert.ToInt64(this.AsFloat);
			XmlElement value = (XmlElement)element.SelectSingleNode("Value");
			int hexDigits = Data.Length * 2;
			// The hex string is padded to two digits per data byte. For 2 bytes the format is
			// "X4".
			value.SetAttribute("HexValue", flags.ToString("X" + hexDigits.ToString()));
			value.SetAttribute("BinValue", Convert.ToString(flags, 2).PadLeft(8 * Data.Length, '0'));
			value.SetAttribute("Tamper", (flags & 1).ToString());
			value.SetAttribute("BatteryLow", ((flags>>1) & 1).ToString());
			value.SetAttribute("ExternalAlarm", ((flags>>2) & 1).ToString());
			value.SetAttribute("BatteryCut", ((flags>>3) & 1).ToString());
			int signalLevel = (int)((flags>>4) & 15);
			// Levels 1 to 13 map to -100 to 20 in steps of 10. For example, 11 gives 0. Levels 0,
			// 14 and 15 add no Rssi attribute.
			if (signalLevel >= 1 && signalLevel <= 13)
				value.SetAttribute("Rssi", ((signalLevel - 11) * 10).ToString());
			for (int j=4; j<=7; ++j)
				value.SetAttribute("Bit" + j.ToString(), ((flags>>j) & 1).ToString());
			// This starts at the second byte, because the bits of the first byte are already
			// written above.
			for (int j=1; j<Data.Length; ++j)
				for (int k=0; k<=7; ++k)
					value.SetAttribute("Bit" + (j * 8 + k).ToString(), ((Data[j]>>k) & 1).ToString());
			return element;
		}
	}
}
