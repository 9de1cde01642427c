/*
 * Shows a binary manufacturer field as text and parses text back into the field, both through
 * MbusSecondaryAddress.
 */
namespace Cynovan.Mbus
{
	class MbusRecordManufacturer : MbusRecord
	{
		#region Construction

		public MbusRecordManufacturer(byte[] dib,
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

		protected override string GetIntBinAsString()
		{
			// Converts the raw Data bytes rather than the numeric value.
			return MbusSecondaryAddress.ManufacturerToString(Data);
		}

		protected override void SetIntBinAsString(string value)
		{
			// Replaces the whole data array with the bytes built from the text.
			_data = MbusSecondaryAddress.StringToManufacturer(value);
		}
	}
}
