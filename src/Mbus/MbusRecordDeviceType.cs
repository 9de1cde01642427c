/*
 * Turns a binary device-type code into a name for display. For binary records it also adds decimal
 * and hex forms of the code to the XML output.
 */
using System;
using System.Xml;

namespace Cynovan.Mbus
{
	class MbusRecordDeviceType : MbusRecord
	{
		/// <summary>
		/// Indexed by code: 7 is Water, 21 (15h) is HotWater and 33 (21h) is Valve. Codes without a
		/// name hold their hex number as fixed text, and the last entry is a placeholder for codes
		/// beyond the table.
		/// </summary>
		protected static readonly string[] DeviceTypeName = new string[]
		{
			"Other",
			"Oil",
			"Electricity",
			"Gas",
			"Heat",
			"Steam",
			"WarmWater",
			"Water",
			"HeatCostAllocator",
			"CompressedAir",
			"CoolingOutlet",
			"CoolingInlet",
			"HeatInlet",
			"HeatCooling",
			"BusSystemComponent",
			"UnknownDeviceType",
			"10h",
			"11h",
			"12h",
			"13h",
			"14h",
			"HotWater",
			"ColdWater",
			"HotColdWater",
			"Pressure",
			"AdConverter",
			"1Ah",
			"1Bh",
			"1Ch",
			"1Dh",
			"1Eh",
			"1Fh",
			"20h",
			"Valve",
			"{0:X2}h",
		};

		#region Construction

		public MbusRecordDeviceType(byte[] dib,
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
			// Clamps to the table, so a negative value picks the first entry and any code of 34 or
			// more picks the last entry, formatted with the clamped index.
			int value = Math.Min(Math.Max(Convert.ToInt32(this.GetIntBinAsFloat()), 0), DeviceTypeName.Length - 1);
			return string.Format(DeviceTypeName[value], value);
		}

		internal override XmlElement SaveToXml(XmlElement parent)
		{
			XmlElement element = base.SaveToXml(parent);
			// Only binary records get the numeric attributes. Other codings keep just the base
			// output.
			switch (this.Coding)
			{
			case MbusRecordCoding.IntBin:
				{
					XmlElement value = (XmlElement)element.SelectSingleNode("Value");
					value.SetAttribute("DecValue", Convert.ToUInt64(this.AsFloat).ToString());
					// X2 pads to at least two hex digits, so 7 gives 07 and 300 gives 12C.
					value.SetAttribute("HexValue", Convert.ToUInt64(this.AsFloat).ToString("X2"));
				}
				break;
			}
			return element;
		}
	}
}
