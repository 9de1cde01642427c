using System;

namespace Cynovan.Mbus
{
	// Conditions directly related to the user's actions
	// e.g. trying to execute undefined operation
	internal class MbusUserException : Exception
	{
		/// <summary>
		/// Raised for errors caused by the user's request, not by communication.
		/// </summary>
		internal MbusUserException() : base() { }
		internal MbusUserException(string message) : base(message) { }
		internal MbusUserException(string message, Exception inner) : base(message, inner) { }
	}
}
