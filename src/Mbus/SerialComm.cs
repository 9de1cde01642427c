using System;
using System.IO.Ports;
using System.Threading;

using Cynovan;

namespace Cynovan.Mbus {

    // SerialComm class
    //
    // any error that occurs during communications creates an exception.

    public class SerialComm {

        // any errors that occur during communcations will be represented
        // by one or more bits in this field

        private CommErrors _errors;

        // this property specifies how received data will be filtered

        private RxFilter _filter;

        // when _errors is checked for an error condition, this const represents
        // all of the possible error reports from a receive operation

        private const CommErrors RxCommErrors =
            CommErrors.RxBreak |
            CommErrors.RxFrame |
            CommErrors.RxNothing|
            CommErrors.RxOverflow |
            CommErrors.RxOverrun |
            CommErrors.RxParity |
            CommErrors.RxTimeout;

        // TxCommErrors const
        //
        // when _errors is checked for an error condition, this const represents
        // all of the possiblee error reports from a transmit operation

        private const CommErrors TxCommErrors =
            CommErrors.TxBadEcho |
            CommErrors.TxFull |
            CommErrors.TxTimeout;

        // this object manages the serial port

        private System.IO.Ports.SerialPort _port = new System.IO.Ports.SerialPort();

        // SerialComm class

        public SerialComm() {

            // register the serial event handler

            _port.ErrorReceived += this.StoreSerialErrorReceived;
        }

        // BitPerByte method
        //
        // this method calculates the number of bits in a byte that is being
        // received, including data, start and stop bits and parity

        public float BitPerByte() {

            // Start bit plus data bits; stop bits and parity are added below. With 8 data bits,
            // one stop bit and no parity this gives 1 + 8 + 1 = 10.
            float bits = 1 + _port.DataBits;

            switch (_port.StopBits) {
                case StopBits.One:
                    bits = bits + 1;
                    break;

                case StopBits.Two:
                    bits = bits + 2;
                    break;

                case StopBits.OnePointFive:
                    bits = bits + 1.5f;
                    break;
            }
            // Any parity other than None (odd, even, mark or space) costs exactly one extra bit on
            // the wire.
            if (Parity.None != _port.Parity) {
                bits = bits + 1;
            }
            return bits;
        }

        // ByteDuration method
        //
        // this method calculates the time required to read an array of a
        // certain number of bytes, in milliseconds based on baud rate,
        // data bits, stop bits and parity

        protected int ByteDuration(int number) {
            // Integer truncation rounds down. At 9600 baud and 10 bits per byte, 12 bytes take 12
            // * 10 * 1000 / 9600 = 12.5, returned as 12 ms.
            return (int) (number * this.BitPerByte() * 1000 / _port.BaudRate);
        }

        // ReceiveByteArray method

        public void ReceiveByteArray(byte[] data, int offset, int count) {
            try {
                do {
                    // Read may return fewer bytes than asked for, so the loop advances offset and
                    // shrinks count until the whole span is filled or a timeout ends it.
                    int n = _port.Read(data, offset, count);

                    offset += n;
                    count -= n;
                } while (count > 0);
            }
            catch (TimeoutException) {
                // A timeout is recorded as a flag rather than rethrown, so it is reported together
                // with any line errors by the check below.
                _errors |= CommErrors.RxTimeout;
            }

            // Only receive-side bits are raised and cleared here; transmit errors stay pending for
            // the next send.
            ThrowExceptionIfError(RxCommErrors);

            return;
        }

        // SendByteArray method

        public void SendByteArray(byte[] data, int offset, int count, bool waitCompletion) {

            // Taken before the write so the sleep below covers only what is left of the wire time,
            // not the time Write already spent.
            int startTick = Environment.TickCount;

            try {
                _port.Write(data, offset, count);
            }
            catch (TimeoutException) {

                _errors |= CommErrors.TxTimeout;
            }

            ThrowExceptionIfError(TxCommErrors);

            // Echo and noise filtering need the transmission to have finished, so the echo or
            // noise has arrived before it is read or discarded.
            if (waitCompletion || _filter == RxFilter.Echo || _filter == RxFilter.Noise) {

                // The tick difference can be zero or negative when Write blocked long enough; no
                // sleep happens then.
                int remainingMs = startTick + ByteDuration(count) - Environment.TickCount;

                if (remainingMs > 0) {
                    System.Threading.Thread.Sleep(remainingMs);
                }
            }

            switch (_filter) {
                case RxFilter.None:
                    // worry not
                    break;

                case RxFilter.Echo:
                    // copy the data so that we kee the transmitted data intact
                    byte[] receivedData = new byte[data.Length];
                    // The whole buffer is copied so bytes outside offset..offset+count match in
                    // the comparison and the caller's data is not overwritten.
                    System.Buffer.BlockCopy(data, 0, receivedData, 0, data.Length);

                    try {
                        // use the copied data for receiving
                        this.ReceiveByteArray(receivedData, offset, count);
                    } catch (SerialCommException) {
                        // A failed echo read is turned into a bad-echo transmit error; the receive
                        // error bits it set have been cleared by that failed read.
                        _errors |= CommErrors.TxBadEcho;
                    }

                    // compare the copied data with the original data
                    for (int i = offset; i < offset + count; ++i) {
                        // The first mismatched byte is enough to flag a bad echo.
                        if (receivedData[i] != data[i]) {
                            _errors |= CommErrors.TxBadEcho;
                            break;
                        }
                    }

                    ThrowExceptionIfError(TxCommErrors);
                    break;

                case RxFilter.Noise:
                    // we need to discard whatever noise we received
                    _port.DiscardInBuffer();
                    break;
            }

            return;
        }

        /// <summary>
        /// Runs on a port event thread; it only ORs bits into _errors, which the next send or
        /// receive check turns into an exception.
        /// </summary>
        protected void StoreSerialErrorReceived(object sender, SerialErrorReceivedEventArgs e) {

            switch (e.EventType) {
                case SerialError.RXOver:
                    _errors |= CommErrors.RxOverflow;
                    break;

                case SerialError.Overrun:
                    _errors |= CommErrors.RxOverrun;
                    break;

                case SerialError.RXParity:
                    _errors |= CommErrors.RxParity;
                    break;

                case SerialError.Frame:
                    _errors |= CommErrors.RxFrame;
                    break;

                case SerialError.TXFull:
                    _errors |= CommErrors.TxFull;
                    break;
            }
        }

        // ThrowExceptionIfError method
        //
        // i admit this is kind of brutal

        protected void ThrowExceptionIfError(CommErrors selection) {
            CommErrors pendingErrors = this._errors & selection;

            if (CommErrors.None != pendingErrors) {
                // Only the reported bits are cleared, so errors of the other direction survive for
                // their own check.
                this._errors &= ~pendingErrors;              // turns off those bits
                throw new SerialCommException(String.Format(
                    MbusRes.CommunicationError,
                    _port.PortName,
                    pendingErrors));
            }
        }

        public System.IO.Ports.SerialPort Port {
            get {
                return _port;
            }
        }

        // Filter property
        //
        // this method lets us change the way transmitted echoes are treated

        public RxFilter Filter {
            get {
                return _filter;
            }
            set {
                _filter = value;
            }
        }
    }
    // class SerialCommException

    internal class SerialCommException : System.Exception {

        public SerialCommException() {
        }

        public SerialCommException(string message) : base(message) {
        }

        public SerialCommException(string message, Exception inner) : base(message, inner) {
        }
    }
}
