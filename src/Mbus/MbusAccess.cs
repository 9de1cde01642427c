namespace Cynovan.Mbus
{
  /// \brief MBUS access parameters
  ///
  /// This object tells how to contact a slave device.  The primary and
  /// secondary address are the constituents of the address.
  internal class MbusAccess : MbusDataLinkParam
  {
    /// <summary>
    /// Created once per access object and exposed only through the getter, so callers change it in
    /// place.
    /// </summary>
    MbusSecondaryAddress _secondaryAddress = new MbusSecondaryAddress();
    internal MbusAccess()
    {
    }
    internal MbusSecondaryAddress SecondaryAddress { get { return _secondaryAddress; } }
  }
}
