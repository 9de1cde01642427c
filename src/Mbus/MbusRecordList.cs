/*
 * Keeps a telegram's decoded records in order and finds them by key. It writes them into XML
 * grouped by block and origin, and reports whether more data follows in a next telegram.
 */
using System.Collections.ObjectModel;
using System.Xml;
using Cynovan.Utils;

namespace Cynovan.Mbus
{
	class MbusRecordList : Collection<MbusRecord>
	{
		/// <summary>
		/// Returns the first record with this key in any block, or null. Use the block overload
		/// when the same key appears in several blocks.
		/// </summary>
		internal MbusRecord Find(string key)
		{
			foreach (MbusRecord record in this)
			{
				if (record.Key == key)
					return record;
			}
			return null;
		}

		internal MbusRecord Find(string key, int block)
		{
			foreach (MbusRecord record in this)
			{
				if (record.Block == block && record.Key == key)
					return record;
			}
			return null;
		}

		internal void SaveToXml(XmlElement parent)
		{
			foreach (MbusRecord record in this)
			{
				XmlElement container;
				// There is one MbusBlock element per block number, created when its first record
				// is written. Blocks therefore appear in the order in which they first occur.
				XmlElement blockElement = (XmlElement)parent.SelectSingleNode("MbusBlock[@Number='" + record.Block.ToString() + "']");
				if (blockElement == null)
				{
					blockElement = parent.OwnerDocument.CreateElement("MbusBlock");
					parent.AppendChild(blockElement);
					blockElement.SetAttribute("Number", record.Block.ToString());
				}
				switch (record.Origin)
				{
				case MbusRecordOrigins.EncryptedDataBlock:
				case MbusRecordOrigins.Records:
				case MbusRecordOrigins.RecordsIdleFiller:
					container = ExtraXml.GetElementOrCreate(blockElement, "Records");
					break;
				// Manufacturer data goes straight into the block element, with no wrapper.
				case MbusRecordOrigins.ManufacturerDataBlock:
					container = blockElement;
					break;
				case MbusRecordOrigins.DataLink:
					container = ExtraXml.GetElementOrCreate(blockElement, "DataLink");
					break;
				case MbusRecordOrigins.Header:
					container = ExtraXml.GetElementOrCreate(blockElement, "Header");
					break;
				default:
					// MbusRecordOrigins.None	// should not appear
					container = ExtraXml.GetElementOrCreate(blockElement, "Unknown");
					break;
				}
				// An idle filler writes nothing here, but it still passes through
				// GetElementOrCreate for the Records wrapper.
				record.SaveToXml(container);
			}
		}

		/// <summary>
		/// Only the last record is checked. The result is true only when that record is a
		/// manufacturer data block that says more data follows, and an empty list gives false.
		/// </summary>
		internal bool MoreDataInNextTelegram
		{
			get
			{
				if (this.Count == 0)
				{
					return false;
				}
				else
				{
					MbusRecord record = this[this.Count-1];
					return (record is MbusRecordManufacturerDataBlock)
						&& ((MbusRecordManufacturerDataBlock)record).MoreDataInNextTelegram;
				}
			}
		}
	}
}
