using System;

namespace Cynovan.Mbus
{

  /// This exception thrown when connected to a M-Bus output interface but the serial port has problems.
  internal class MbusConnectionException : MbusDataLinkException
  {
    /// <summary>
    /// Same constructor set as its base exception, passing message and inner exception through.
    /// </summary>
    internal MbusConnectionException() 
          : base() { }
    internal MbusConnectionException(string message) 
          : base(message) { }
    internal MbusConnectionException(string message, Exception inner) 
          : base(message, inner) { }
  }
}
