/*
 * Byte-wide flag sets for 636 device parameters and radio and LED state, plus the delegate type
 * for radio state changes.
 */
using System;

namespace Cynovan.Obmetra.Agent
{
    [Flags]
    internal enum ParameterFlags636 : byte
    {
        NoEmptyResponse = 1,
        LedsStateInBusyFrame = 2,
        RadioDebug = 128,
    }

    [Flags]
    internal enum RadioState636 : byte
    {
        None = 0,
        LedBluetooth = 1,
        LedCharge = 2,
        LedTx = 4,
        LedRx = 8,
        Repeater = 128,
    }

    internal delegate void RadioStateChangedEventHandler(object sender, RadioStateChangedEventArgs e);
}
