using System;
using System.Windows.Forms;

namespace Cynovan.Mbus
{
  /// @addtogroup mbusdriver
  /// @{

  /// This class is the interface between the user's program and the MBUS device.
  /// The functions are named after their MBUS short frame equivalent.
  internal abstract class MbusAbstractZone
  {
    /// <summary>
    /// Must succeed before any frame method is called, since they all go through Transmission.
    /// </summary>
    internal abstract void Connect();
    /// <summary>
    /// Base version reports no device for any address; zones that can search by secondary address
    /// override it.
    /// </summary>
    internal virtual MbusDetectDevice DetectDevice(byte[] secondaryAddress)
    {
      return MbusDetectDevice.None;
    }
    /// Check if this object has been connected to a MBUS interface by Connect
    internal abstract bool IsConnected
    {
      get;
    }
    /// MBUS Request Class 2 Data, short frame request
    internal MbusFrame REQ_UD2(MbusDataLinkParam access, bool fcb)
    {
      // Empty payload with FCV set selects the fixed short frame in the full overload.
      return REQ_UD2(access, fcb, Utils.ByteArray.Empty, true);
    }
    internal virtual MbusFrame REQ_UD2(MbusDataLinkParam access, bool fcb, byte[] data, bool fcv)
    {
      MbusFrame toSend;
      // No user data means a fixed-format request; any data turns it into a variable-format
      // request.
      if (data.Length == 0)
        toSend = new MbusFrame(MbusFrameFormat.Fixed, MbusControl.REQ_UD2, fcv, fcv && fcb, access.PrimaryAddress); 
      else
        toSend = new MbusFrame(MbusFrameFormat.Variable, MbusControl.REQ_UD2, fcv, fcv && fcb, access.PrimaryAddress, data);

      MbusFrameFormat expectedFrames;
      // A broadcast gets no reply, so only an empty frame is expected; otherwise a data response
      // or a single-character acknowledge is accepted.
      if (access.PrimaryAddress == MbusPrimaryAddress.Broadcast)
        expectedFrames = MbusFrameFormat.Empty;
      else
        expectedFrames = MbusFrameFormat.Variable | MbusFrameFormat.Ack;
      MbusFrame response = Transmission(access, toSend, expectedFrames);
      // A reply sharing no format bit with the expected set is rejected, and its raw bytes are put
      // in the message.
      if ((response.Format & expectedFrames) == 0)
        throw new MbusTransmissionException(string.Format(MbusRes.UnexpectedFrameType, BitConverter.ToString(response.Frame)));
      return response;
    }
    internal virtual void SND_NKE(MbusDataLinkParam access)
    {
      // SND_NKE always clears FCV and FCB, so the next FCB toggle sequence starts fresh.
      MbusFrame toSend = new MbusFrame(MbusFrameFormat.Fixed, MbusControl.SND_NKE, false, false, access.PrimaryAddress); 
      MbusFrameFormat expectedFrames;
      if (access.PrimaryAddress == MbusPrimaryAddress.Broadcast)
        expectedFrames = MbusFrameFormat.Empty;
      else
        expectedFrames = MbusFrameFormat.Ack;

      MbusFrame response = this.Transmission(access, toSend, expectedFrames);
      if ((response.Format & expectedFrames) == 0)
        throw new MbusTransmissionException(string.Format(MbusRes.UnexpectedFrameType, BitConverter.ToString(response.Frame)));
    }
    /// MBUS Send User Data
    internal void SND_UD(MbusDataLinkParam access, bool fcb, byte[] data)
    {
      SND_UD(access, fcb, data, true);
    }
    internal virtual void SND_UD(MbusDataLinkParam access, bool fcb, byte[] data, bool fcv)
    {
      // FCB is forced false when FCV is false, so the bit is only sent when the meter is told to
      // check it.
      MbusFrame toSend = new MbusFrame(MbusFrameFormat.Variable, MbusControl.SND_UD, fcv, fcv && fcb, access.PrimaryAddress, data); 
      MbusFrameFormat expectedFrames;
      if (access.PrimaryAddress == MbusPrimaryAddress.Broadcast)
        expectedFrames = MbusFrameFormat.Empty;
      else
        expectedFrames = MbusFrameFormat.Ack;

      MbusFrame response = Transmission(access, toSend, expectedFrames);
      if ((response.Format & expectedFrames) == 0)
        throw new MbusTransmissionException(string.Format(MbusRes.UnexpectedFrameType, BitConverter.ToString(response.Frame)));
    }
    /// Ask the MBUS device to initialize or to check related stuff
    protected abstract void DeviceDataLinkSettings(MbusDataLinkParam access);
    /// Disconnect from MBUS interface
    internal abstract void Disconnect();
    /// Reset connection errors count (timeout error, etc)
    internal abstract void ResetTransmissionError();
    /// <summary>
    /// NaN when a zone keeps no error statistics.
    /// </summary>
    internal virtual float TransmissionErrorRate
    {
      get
      {
        return float.NaN;
      }
    }
    /// Do MBUS data link transmission
    protected abstract MbusFrame Transmission(MbusDataLinkParam access, MbusFrame toSend, MbusFrameFormat expectedFrames);
  }
}
