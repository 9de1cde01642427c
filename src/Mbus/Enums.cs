/*
 * Enumerations for the M-Bus layer: serial error and modem signal bits, frame control codes, frame
 * formats, record codings and origins, date item indexes and masks, addresses and status bits. The
 * [Flags] types are bit sets meant to be combined; the others are plain value lists.
 */
using System;

namespace Cynovan.Mbus
{
    /// <summary>
    /// Each error has its own bit, so several can be reported at once: RxParity with RxTimeout
    /// gives 68, and None (0) means no bit is set.
    /// </summary>
    [Flags]
    public enum CommErrors : int
    {
        None = 0,
        RxBreak = 1,
        RxFrame = 2,
        RxParity = 4,
        RxOverrun = 8,
        RxOverflow = 16,
        RxNothing = 32,
        RxTimeout = 64,
        TxFull = 128,
        TxTimeout = 256,
        TxBadEcho = 512,
    }

    internal enum CompactProfileIncrementMode : int
    {
        Absolute = 0,
        Increment = 1,
        Decrement = 2,
        Signed = 3,
    }

    internal enum CompactProfileIntervalUnit : int
    {
        Second = 0,
        HalfMonth = 1,
    }

    [Flags]
    internal enum MbusControl : byte
    {
        /// <summary>
        /// SND_NKE shares the value 64 with PRM, so a value of 64 cannot tell the two apart.
        /// REQ_UD2 with FCB and FCV added is 75 + 32 + 16 = 123.
        /// </summary>
        RSP_UD = 8,
        FCV = 16,
        FCB = 32,
        PRM = 64,
        SND_NKE = 64,
        SND_UD = 67,
        REQ_UD1 = 74,
        REQ_UD2 = 75,
    }

    [Flags]
    internal enum MbusDataDirections : int
    {
        SlaveToMaster = 1,
        MasterToSlave = 2,
    }

    /// <summary>
    /// Index of each date field. The matching MbusDateItems flag is 1 shifted left by this index,
    /// so Minute 4 gives 16 and InvalidTime 7 gives 128.
    /// </summary>
    internal enum MbusDateItem : int
    {
        Year = 0,
        Month = 1,
        Day = 2,
        Hour = 3,
        Minute = 4,
        Second = 5,
        SummerTime = 6,
        InvalidTime = 7,
    }

    internal enum MbusDateItemAttribute : int
    {
        Ok = 0,
        NotAvailable = 1,
        OutOfRange = 2,
        EveryPeriod = 3,
        NotSpecified = 4,
    }

    [Flags]
    internal enum MbusDateItems : int
    {
        Year = 1,
        Month = 2,
        Day = 4,
        Hour = 8,
        Minute = 16,
        Second = 32,
        SummerTime = 64,
        InvalidTime = 128,
    }

    internal enum MbusDetectDevice : int
    {
        None = 0,
        One = 1,
        Several = 2,
    }

    /// <summary>
    /// Device type codes of the secondary address; the names are those of MbusRecordDeviceType.
    /// </summary>
    internal enum MbusDeviceType : byte
    {
        HeatCostAllocator = 8,
    }

    /// <summary>
    /// No member is zero, so a default value of this type matches no name. A mask such as Fixed |
    /// Variable (24) covers two formats.
    /// </summary>
    [Flags]
    internal enum MbusFrameFormat : int
    {
        Unknow = 1,
        Empty = 2,
        Ack = 4,
        Fixed = 8,
        Variable = 16,
    }

    internal enum MbusFunc : int
    {
        Instantaneous = 0,
        Maximum = 1,
        Minimum = 2,
        DuringError = 3,
    }

    internal enum MbusPrimaryAddress : byte
    {
        Unconfigured = 0,
        MasterRepeater = 251,
        Secondary = 253,
        PointToPoint = 254,
        Broadcast = 255,
    }

    internal enum MbusRecordCoding : int
    {
        NoData = 0,
        IntBin = 1,
        Real = 2,
        Bcd = 3,
        String = 4,
        NegativeBcd = 5,
    }

    [Flags]
    internal enum MbusRecordOrigins : int
    {
        DataLink = 1,
        Header = 2,
        EncryptedDataBlock = 4,
        Records = 8,
        RecordsIdleFiller = 16,
        ManufacturerDataBlock = 32,
    }

    /// <summary>
    /// Status bits with NoError as the empty set; PowerLow and TemporaryError together give 20.
    /// </summary>
    [Flags]
    internal enum MbusStatus : int
    {
        NoError = 0,
        ApplicationBusy = 1,
        ApplicationError = 2,
        PowerLow = 4,
        PermanentError = 8,
        TemporaryError = 16,
        Specific1 = 32,
        Specific2 = 64,
        Specific3 = 128,
    }

    [Flags]
    public enum ModemSignal : int
    {
        DTR = 1,
        RTS = 2,
        CTS = 4,
        DSR = 8,
        RI = 16,
        DCD = 32,
    }

    public enum RxFilter : int
    {
        None = 0,
        Echo = 1,
        Noise = 2,
    }
}
