/*
 * Drives the radio modem over M-Bus. Open connects its zone, reads its records once and sends the
 * current time together with its parameter flags; after that, device entries can be added and
 * radio read or write processes started. Each process sends a command, then polls the modem until
 * a final status frame arrives, raising RadioStateChanged as progress frames report new states.
 * Records is the modem device's own record list, so each final frame replaces what the previous
 * call decoded. Close disconnects the zone.
 */
using System;
using System.Threading;

using Cynovan.Mbus;
using Cynovan.Utils;

namespace Cynovan.Obmetra.Agent
{
    internal class Modem636
    {
        #region Fields

        /// <summary>
        /// Raised only when RadioState actually changes, on the thread that is polling.
        /// </summary>
        internal event RadioStateChangedEventHandler RadioStateChanged;

        private MbusDevice _modem = new MbusDevice();
        private RadioState636 _radioState;
        private MbusModem636Zone _zone = new MbusModem636Zone();

        #endregion

        #region Constructors

        internal Modem636()
        {
            _modem.Zone = _zone;
            _modem.Access.PrimaryAddress = MbusPrimaryAddress.MasterRepeater;
        }

        #endregion

        #region Methods

        internal void AddDeviceEntry(DeviceEntry636 deviceEntry)
        {
            // The data link is reset before each entry upload.
            _modem.ResetDataLink();
            _modem.SendUserData(ByteArray.Concat(
                new byte[] { 0x51 },
                deviceEntry.Raw
            ));
        }

        internal void Close()
        {
            _zone.Disconnect();
        }

        protected virtual void OnRadioStateChanged(RadioStateChangedEventArgs e)
        {
            if (RadioStateChanged != null)
            {
                RadioStateChanged(this, e);
            }
        }

        internal void Open()
        {
            _zone.Connect();
            // The records read here supply the parameter flags used below.
            _modem.ReadAndDecode(1, 1);
            byte[] userData = ByteArray.Concat(
                new byte[] { 0x51, 0x04, 0x6D },
                MbusConverter.DateTimeToDateTimeF(ExtraDateTime.StandardTimeNow)
            );
            MbusRecord rec = _modem.Records.Find("StateOfParameterActivation-0-0-0-0");
            if (rec != null)
            {
                // The record value is reduced to its magnitude modulo 256: a value of 300 gives
                // 44, and -5 gives 5.
                ParameterFlags636 flags = (ParameterFlags636)(byte)(Math.Abs(rec.AsFloat) % 256);
                userData = ByteArray.Concat(
                    userData,
                    new byte[] { 0x01, 0xFD, 0x66, 0x00 }
                );
                // The last byte of the appended block carries the existing flags with
                // LedsStateInBusyFrame added; the other flags are kept.
                userData[userData.Length - 1] = (byte)(flags | ParameterFlags636.LedsStateInBusyFrame);
            }
            _modem.SendUserData(userData);
        }

        internal bool RadioReadProcess()
        {
            // The read and write commands differ only in their last byte: 0 here and 1 in
            // RadioWriteProcess.
            _modem.SendUserData(new byte[] { 0x51, 0x01, 0xFF, 0x24, 0x00 });
            MbusRecordStatus status = WaitForStatusOfRadioProcess();
            // Success needs a Status record with the Specific3 bit clear; a missing Status record
            // counts as failure.
            return status != null && (status.Status & MbusStatus.Specific3) == 0;
        }

        internal bool RadioWriteProcess()
        {
            _modem.SendUserData(new byte[] { 0x51, 0x01, 0xFF, 0x24, 0x01 });
            MbusRecordStatus status = WaitForStatusOfRadioProcess();
            return status != null && (status.Status & MbusStatus.Specific3) == 0;
        }

        private MbusRecordStatus WaitForStatusOfRadioProcess()
        {
            // Together with the sleep inside the loop, the first request is sent after about 200
            // ms, and each later one 100 ms after the previous response.
            Thread.Sleep(100);
            while (true)
            {
                Thread.Sleep(100);
                MbusFrame frame = _modem.RequestUserData();
                if (frame.Format == MbusFrameFormat.Variable && frame.Control == MbusControl.RSP_UD)
                {
                    // User data that starts with 0x70 0x08 is a progress frame. Its third byte,
                    // when present, becomes the new RadioState, and polling continues.
                    if (frame.UserData.Length >= 2 && frame.UserData[0] == 0x70 && frame.UserData[1] == 0x08)
                    {
                        if (frame.UserData.Length >= 3)
                            RadioState = (RadioState636)frame.UserData[2];
                    }
                    else
                    {
                        // Any other response is final: the state returns to None, the shared
                        // record list is cleared and refilled from this frame, and its Status
                        // record is returned.
                        RadioState = RadioState636.None;
                        Records.Clear();
                        MbusMainDecoder.DecodeUserData(frame.UserData, 0, Records, string.Empty);
                        return (MbusRecordStatus)Records.Find("Status");
                    }
                }
                else
                {
                    // Any frame other than a variable RSP_UD ends the wait with this exception,
                    // carrying the frame bytes in hex; apart from the return above, this is the
                    // only way out of the loop.
                    throw new MbusTransmissionException(string.Format("Unexpected frame type.\r\nFrame: {0}", BitConverter.ToString(frame.Frame)));
                }
            }
        }

        #endregion

        #region Properties

        internal string PortName
        {
            // Passes straight through to the serial port under the zone.
            get { return _zone.Port.Port.PortName; }
            set { _zone.Port.Port.PortName = value; }
        }

        internal RadioState636 RadioState
        {
            get { return _radioState; }
            set
            {
                // The event fires only on a change, so a run of progress frames reporting the same
                // state raises it once.
                if (_radioState != value)
                {
                    _radioState = value;
                    OnRadioStateChanged(new RadioStateChangedEventArgs(value));
                }
            }
        }

        internal MbusRecordList Records
        {
            get { return _modem.Records; }
        }

        internal MbusAbstractZone Zone
        {
            get { return _zone; }
        }

        #endregion
    }
}
