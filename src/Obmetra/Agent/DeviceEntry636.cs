/*
 * Holds the fields that describe one radio device for the modem and serializes them into a single
 * framed byte block. Values are set through the properties before Raw is read, and Raw is rebuilt
 * on every read, so later changes are reflected.
 */
using System;

using Cynovan.Mbus;
using Cynovan.Utils;

namespace Cynovan.Obmetra.Agent
{
    internal class DeviceEntry636
    {
        #region Fields

        private byte _applicationResetSubcode;
        /// <summary>
        /// This field has no setter, so Raw always carries this initial date of last reading.
        /// </summary>
        private DateTime _dateOfLastReading = new DateTime(2000, 1, 1);
        private byte _maximalFrameNumber;
        private byte _options;
        private uint _radioAddress;
        private byte _radioDeviceType;
        private RadioAddressList _radioRepeaterAddresses = new RadioAddressList();
        private MbusSecondaryAddress _secondaryAddress = new MbusSecondaryAddress();

        #endregion

        #region Constructors

        internal DeviceEntry636()
        {
        }

        #endregion

        #region Properties

        internal byte ApplicationResetSubcode
        {
            get { return _applicationResetSubcode; }
            set { _applicationResetSubcode = value; }
        }

        internal DateTime DateOfLastReading
        {
            get { return _dateOfLastReading; }
        }

        internal byte MaximalFrameNumber
        {
            get { return _maximalFrameNumber; }
            set { _maximalFrameNumber = value; }
        }

        internal byte Options
        {
            get { return _options; }
            set { _options = value; }
        }

        internal uint RadioAddress
        {
            get { return _radioAddress; }
            set { _radioAddress = value; }
        }

        internal byte RadioDeviceType
        {
            get { return _radioDeviceType; }
            set { _radioDeviceType = value; }
        }

        internal RadioAddressList RadioRepeaterAddresses
        {
            get { return _radioRepeaterAddresses; }
        }

        internal byte[] Raw
        {
            get
            {
                // Each repeater address takes 4 BCD bytes, in list order, so two repeaters add 8
                // bytes at the end.
                byte[] raw = new byte[_radioRepeaterAddresses.Count * 4];
                for (int i = 0; i < _radioRepeaterAddresses.Count; i++)
                {
                    Buffer.BlockCopy(MbusConverter.UInt64ToBcd(_radioRepeaterAddresses[i], 4), 0, raw, i * 4, 4);
                }
                // The body order is: secondary address bytes; the radio address as 4 BCD bytes;
                // device type, options, maximal frame number and reset subcode as single bytes in
                // that order; the date of last reading; then the repeaters.
                raw = ByteArray.Concat(
                    _secondaryAddress.Raw,
                    MbusConverter.UInt64ToBcd(_radioAddress, 4),
                    new byte[] { _radioDeviceType, _options, _maximalFrameNumber, _applicationResetSubcode },
                    MbusConverter.DateTimeToDateG(_dateOfLastReading),
                    raw
                );
                // The body is preceded by a fixed three-byte prefix and a single length byte that
                // counts only the body. The length is cast to byte, so a body longer than 255
                // bytes keeps only the low 8 bits of its length.
                return ByteArray.Concat(
                    new byte[] { 0x0D, 0xFF, 0x16 },
                    new byte[] { (byte)raw.Length },
                    raw
                );
            }
        }

        internal MbusSecondaryAddress SecondaryAddress
        {
            get { return _secondaryAddress; }
        }

        #endregion
    }
}
