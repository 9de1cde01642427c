using System.Xml;

namespace Cynovan.Mbus
{
	// Idle Filler is a single byte with a value of binary 0010 1111.
	// It is used to fill the encoded variable data structure to the end of the
	// current block before encryption.
	// It is only used in encoded variable data structures.
	class MbusRecordIdleFiller : MbusRecord
	{
		#region Construction

		internal MbusRecordIdleFiller(byte[] data, int block)
			: base(Utils.ByteArray.Empty,
			       Utils.ByteArray.Empty,
			       Utils.ByteArray.Empty,
			       Utils.ByteArray.Empty,
			       data,
			       MbusRecordCoding.NoData,
			       "IdleFiller",
			       1.0,
			       string.Empty,
			       block,
			       MbusRecordOrigins.RecordsIdleFiller)
		{
		}

		#endregion Construction

		/// <summary>
		/// Returns null so the filler adds nothing to the report. Callers must accept a null
		/// element.
		/// </summary>
		internal override XmlElement SaveToXml(XmlElement parent)
		{
			return null;
		}
	}
}
