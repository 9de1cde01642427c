/*
 * Holds an encrypted block as a String-coded record with no DIB or VIB, and shows its raw bytes as
 * hex.
 */
using System;

namespace Cynovan.Mbus
{
	class MbusRecordEncryptedDataBlock : MbusRecord
	{
		#region Construction

		internal MbusRecordEncryptedDataBlock(byte[] data, int block)
			: base(Utils.ByteArray.Empty,
			       Utils.ByteArray.Empty,
			       Utils.ByteArray.Empty,
			       Utils.ByteArray.Empty,
			       data,
			       MbusRecordCoding.String,
			       "EncryptedDataBlock",
			       1.0d,
			       string.Empty,
			       block,
			       MbusRecordOrigins.EncryptedDataBlock)
		{
		}

		#endregion Construction

		/// <summary>
		/// The block is not a number, so the float form is NaN.
		/// </summary>
		protected override double GetStringAsFloat()
		{
			return double.NaN;
		}

		/// <summary>
		/// Bytes 0A and FF give 0AFF, because the dashes that BitConverter puts between bytes are
		/// removed.
		/// </summary>
		protected override string GetStringAsString()
		{
			// In order to avoid encoding issues, data is presented as hex.
			return BitConverter.ToString(Data).Replace("-", string.Empty);
		}
	}
}
