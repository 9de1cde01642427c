/*
 * Holds VIF code entries in load order. Find returns the first entry that matches, so an earlier
 * line takes precedence, or null if none matches. Null or empty lines are skipped when loading.
 */
using System;
using System.Collections.ObjectModel;

namespace Cynovan.Mbus
{
	internal class MbusVifCodeList: Collection<MbusVifCode>
	{
		internal MbusVifCode Find(MbusDataDirections dataDirection, string manufacturer, byte[] dib, byte[] vib)
		{
			foreach (MbusVifCode item in this)
			{
				if (item.Match(dataDirection, manufacturer, dib, vib))
					return item;
			}
			return null;
		}

		internal void LoadFromStrings(string[] strings)
		{
			foreach (string item in strings)
				if (!String.IsNullOrEmpty(item))
					this.Add(new MbusVifCode(item));
		}
	}
}
