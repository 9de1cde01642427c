/*
 * Exposes a record's first data byte as a status value. When the record is saved to XML, that byte
 * is added in hex, in binary and as its bit fields, as attributes on the Value element.
 */
using System;
using System.Xml;

namespace Cynovan.Mbus
{
	internal class MbusRecordStatus : MbusRecord
	{
		public MbusRecordStatus(byte[] dib, byte[] vib, byte[] vifStr, byte[] lvar, byte[] data, MbusRecordCoding coding, string name, double multiplier, string physicalUnit, int block, MbusRecordOrigins origin)
			: base(dib, vib, vifStr, lvar, data, coding, name, multiplier, physicalUnit, block, origin) { }

		// Status properties
		internal MbusStatus Status { get { return Data.Length < 1 ? MbusStatus.NoError : (MbusStatus)Data[0]; } }

		internal override XmlElement SaveToXml(XmlElement parent)
		{
			byte status = Data[0];

			XmlElement element = base.SaveToXml(parent);

			// Relies on the element from the base save having a Value child.
			XmlElement value = (XmlElement)element.SelectSingleNode("Value");

			value.SetAttribute("HexValue", status.ToString("X2"));
			value.SetAttribute("BinValue", Convert.ToString(status, 2).PadLeft(8, '0'));
			// Bits 0-1 form a two-bit field and each later attribute is one bit. For example, 0x15
			// gives ApplicationError 1, PowerLow 1, PermanentError 0 and TemporaryError 1.
			value.SetAttribute("ApplicationError", (status & 0x03).ToString());
			value.SetAttribute("PowerLow", ((status >> 2) & 0x01).ToString());
			value.SetAttribute("PermanentError", ((status >> 3) & 0x01).ToString());
			value.SetAttribute("TemporaryError", ((status >> 4) & 0x01).ToString());
			value.SetAttribute("Specific1", ((status >> 5) & 0x01).ToString());
			value.SetAttribute("Specific2", ((status >> 6) & 0x01).ToString());
			value.SetAttribute("Specific3", ((status >> 7) & 0x01).ToString());

			return element;
		}
	}
}
