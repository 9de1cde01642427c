/*
 * Adds a hex form of a firmware check code to the record's XML output.
 */
using System.Xml;

namespace Cynovan.Mbus
{
	class MbusRecordFirmwareCheckCode : MbusRecord
	{
		#region Construction

		public MbusRecordFirmwareCheckCode(byte[] dib,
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
			XmlElement value = (XmlElement)element.SelectSingleNode("Value");
			// The float value is truncated to a whole number before it is formatted.
			long checkCode = (long)this.AsFloat;
			// Two hex digits per data byte keep the leading zeros. With 2 bytes and the value 26,
			// the attribute is 001A.
			int hexDigits = Data.Length * 2;
			value.SetAttribute("HexValue", checkCode.ToString("X" + hexDigits.ToString()));
			return element;
		}
	}
}
