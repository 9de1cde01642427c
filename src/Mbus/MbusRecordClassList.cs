/*
 * An ordered, mutable list of Type objects built on Collection<Type>.
 */
using System;
using System.Collections.ObjectModel;

namespace Cynovan.Mbus
{
	internal class MbusRecordClassList : Collection<Type>
	{
		public MbusRecordClassList()
		{
		}
	}
}
