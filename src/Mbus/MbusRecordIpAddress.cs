/*
 * Shows a binary record value as a dotted IPv4 address.
 */
using System;

namespace Cynovan.Mbus
{
	class MbusRecordIpAddress : MbusRecord
	{
		#region Construction

		public MbusRecordIpAddress(byte[] dib,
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

		/// <summary>
		/// Takes the low byte first and puts each following byte in front of it, so the most
		/// significant byte ends up first. For 0x0A000001 the text goes 1, then 0.1, then 0.0.1,
		/// and finally 10.0.0.1.
		/// </summary>
		protected override string GetIntBinAsString()
		{
			uint ui = Convert.ToUInt32(this.AsFloat);
			string s = (ui & 0xff).ToString();
			for (int i = 1; i < 4; ++i)
			{
				ui >>= 8;
				s = (ui & 0xff).ToString() + "." + s;
			}
			return s;
		}
	}
}
