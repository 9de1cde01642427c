// Stand-in for the 636 radio modem and the radio meters behind it, which can't be had here. It
// reads M-Bus frames on standard input and answers on standard output; socat joins it to a pty
// that the program opens as its serial port. Every answer is computed from the frames received.
//
//   mono Modem636.exe [--log FILE] [--meter ADDRESS/MAN/VERSION/TYPE]... [--absent ADDRESS]...
//
// A meter appears at a radio address with the kind of the first device entry naming it, or of a
// --meter argument; an --absent address has no meter, so its radio processes fail. --log appends
// each write that reaches a meter ("WRITE address hex").
using System;
using System.Collections.Generic;
using System.IO;
using System.Resources;
using System.Security.Cryptography;
using Cynovan.Utils;

namespace Modem636StandIn
{
    internal static class Program
    {
        private static int Main(string[] args)
        {
            Modem modem = new Modem(args);
            Console.Error.WriteLine("Modem636 stand-in ready");
            Stream input = Console.OpenStandardInput();
            Stream output = Console.OpenStandardOutput();
            byte[] frame;
            while ((frame = ReadFrame(input)) != null)
            {
                byte[] answer = modem.Answer(frame);
                output.Write(answer, 0, answer.Length);
                output.Flush();
            }
            return 0;
        }

        /// <summary>
        /// The next short (10 C A CS 16) or long (68 L L 68 … CS 16) frame; other bytes are
        /// skipped. Null at the end of the input.
        /// </summary>
        private static byte[] ReadFrame(Stream input)
        {
            int start;
            do
            {
                start = input.ReadByte();
                if (start < 0) return null;
            } while (start != 0x10 && start != 0x68);
            byte[] head = Read(input, start == 0x10 ? 4 : 3);
            if (head == null || start == 0x10) return head == null ? null : ByteArray.Concat(new byte[] { 0x10 }, head);
            byte[] rest = Read(input, head[0] + 2);
            return rest == null ? null : ByteArray.Concat(new byte[] { 0x68 }, head, rest);
        }

        private static byte[] Read(Stream input, int count)
        {
            byte[] data = new byte[count];
            for (int offset = 0, n; offset < count; offset += n)
            {
                n = input.Read(data, offset, count - offset);
                if (n <= 0) return null;
            }
            return data;
        }
    }

    /// <summary>
    /// The program's own VIF table (MbusRes), the reference for which records a meter sends.
    /// </summary>
    internal class VifTable
    {
        private readonly string[][] _base;
        private readonly string[][] _combinable;

        internal VifTable()
        {
            ResourceManager res = new ResourceManager("Cynovan.Mbus.MbusRes", typeof(ByteArray).Assembly);
            _base = Lines(res.GetString("VifBaseDefault"));
            _combinable = Lines(res.GetString("VifCombinableDefault"));
        }

        private static string[][] Lines(string table)
        {
            List<string[]> lines = new List<string[]>();
            foreach (string line in table.Replace("\r\n", "\n").Split('\n'))
                if (line.Length > 0) lines.Add(line.Split(';'));
            return lines.ToArray();
        }

        private static bool Matches(string[] line, string manufacturer, byte[] dib, byte[] vib)
        {
            return line[0] != "M" && (line[1].Length == 0 || line[1] == manufacturer)
                && IsContained(line[2], line[3], dib) && IsContained(line[4], line[5], vib);
        }

        private static bool IsContained(string code, string mask, byte[] container)
        {
            byte[] c = ByteArray.GetBytes(code), m = ByteArray.GetBytes(mask);
            if (c.Length > container.Length) return false;
            for (int i = 0; i < c.Length; i++)
                if (((c[i] ^ container[i]) & m[i]) != 0) return false;
            return true;
        }

        /// <summary>
        /// The VIB of the first slave-to-master line of that name, and multiplier if given, whose
        /// DIB fits the DIF.
        /// </summary>
        internal byte[] Vib(string name, string manufacturer, byte dif, string multiplier = null)
        {
            foreach (string[] line in _base)
                if (line[6] == name && (multiplier == null || line[7] == multiplier)
                    && Matches(line, manufacturer, new byte[] { dif }, ByteArray.GetBytes(line[4])))
                    return ByteArray.GetBytes(line[4]);
            throw new InvalidOperationException("No VIF named " + name);
        }

        /// <summary>True when the table decodes the record, VIF and every VIFE.</summary>
        internal bool Knows(string manufacturer, byte[] dib, byte[] vib)
        {
            string[][] table = _base;
            for (int used = 0; vib.Length > 0; vib = ByteArray.Delete(vib, 0, used), table = _combinable)
            {
                string[] found = Array.Find(table, line => Matches(line, manufacturer, dib, vib));
                if (found == null) return false;
                used = ByteArray.GetBytes(found[4]).Length;
            }
            return true;
        }
    }

    /// <summary>
    /// A radio meter: its secondary address, its clock, the records it reports, and what its
    /// password and encryption settings are.
    /// </summary>
    internal class Meter
    {
        private readonly VifTable _table;
        private readonly byte[] _address;
        private readonly string _manufacturer;
        private readonly List<byte[][]> _records = new List<byte[][]>();
        private TimeSpan _clockOffset;
        private uint _password;
        private byte _accessRightLevel;
        private byte[] _aesKey;
        private bool _encrypt;
        private byte _accessNumber;

        internal Meter(VifTable table, byte[] secondaryAddress)
        {
            _table = table;
            _address = secondaryAddress;
            _manufacturer = Modem.Manufacturer(ByteArray.Copy(secondaryAddress, 4, 2));
            Set(new byte[] { 0x0C }, table.Vib("Volume", "", 0x0C, "0.001"), new byte[4]);
            Set(new byte[] { 0x02 }, table.Vib("ErrorFlags", "", 0x02), new byte[2]);
            // The 556 reports the software version that its patch step looks for.
            if (_manufacturer == "SON" && secondaryAddress[6] == 16 && secondaryAddress[7] == 8)
                Set(new byte[] { 0x01 }, table.Vib("OtherSoftwareVersion", "SON", 0x01), new byte[] { 105 });
        }

        internal string Name { get { return Modem.Bcd(ByteArray.Copy(_address, 0, 4)).ToString("D8"); } }

        private static string Key(byte[] dib, byte[] vib)
        {
            byte[] kind = ByteArray.Clone(dib);
            kind[0] &= 0xF0;
            return BitConverter.ToString(kind) + "/" + BitConverter.ToString(vib);
        }

        private void Set(byte[] dib, byte[] vib, byte[] data)
        {
            int i = _records.FindIndex(r => Key(r[0], r[1]) == Key(dib, vib));
            if (i < 0) _records.Add(new[] { dib, vib, data });
            else _records[i] = new[] { dib, vib, data };
        }

        /// <summary>
        /// Applies the records of a SND_UD (CI 51) as the meter takes them: the password gives
        /// the access right level, and a wrong one refuses what follows; the clock, the AES key
        /// and switch, and every standard record that the VIF table knows, which it reports from
        /// then on.
        /// A manufacturer data block (0F) ends the records.
        /// </summary>
        internal void Write(byte[] userData)
        {
            bool refused = false;
            try
            {
                for (int i = 1; i < userData.Length && (userData[i] & 0x0F) != 0x0F; )
                {
                    int start = i;
                    while ((userData[i++] & 0x80) != 0) { }
                    int vibStart = i;
                    while ((userData[i++] & 0x80) != 0) { }
                    byte[] dib = ByteArray.Copy(userData, start, vibStart - start);
                    byte[] vib = ByteArray.Copy(userData, vibStart, i - vibStart);
                    int length = DataLength(dib[0], userData, ref i);
                    byte[] data = ByteArray.Copy(userData, i, length);
                    i += length;
                    string key = Key(dib, vib);
                    if (key == "00/FD-13")
                    {
                        _accessRightLevel = (byte)(Modem.Bcd(data) == _password ? 1 : 0);
                        refused = _accessRightLevel == 0;
                    }
                    else if (refused)
                        continue;
                    else if (key == "40/FD-13")
                        _password = Modem.Bcd(data);
                    else if (key.EndsWith("/FD-19"))
                        _aesKey = data;
                    else if (key == "00/FF-FF-39")
                        _encrypt = data[0] != 0;
                    else if (key == "00/6D" && length == 4)
                        _clockOffset = Modem.DateF(data) - DateTime.Now;
                    else if ((vib[0] & 0x7F) != 0x7F && _table.Knows(_manufacturer, dib, vib))
                        Set(dib, vib, data);
                }
            }
            catch (IndexOutOfRangeException)
            {
            }
            catch (ArgumentException)
            {
            }
        }

        private static int DataLength(byte dif, byte[] userData, ref int i)
        {
            int[] lengths = { 0, 1, 2, 3, 4, 4, 6, 8, 0, 1, 2, 3, 4, 0, 6, 0 };
            if ((dif & 0x0F) != 0x0D) return lengths[dif & 0x0F];
            byte lvar = userData[i++];
            if (lvar <= 0xBF) return lvar;
            if (lvar >= 0xF0 && lvar <= 0xF4) return 4 * (lvar - 0xEC);
            return lvar == 0xF8 ? 8 : lvar & 0x0F;
        }

        /// <summary>
        /// The answer to a radio read: frames of CI 72 user data, all but the last marked "more
        /// data" (1F); the first with the clock and the records, the others with the volume of a
        /// past storage. Records are encrypted (mode 5) once a key and encryption were written.
        /// </summary>
        internal List<byte[]> Frames(int maximalFrameNumber)
        {
            List<byte[]> frames = new List<byte[]>();
            for (int n = 1; n <= Math.Max(1, maximalFrameNumber); n++)
            {
                byte[] records;
                if (n == 1)
                {
                    records = ByteArray.Concat(new byte[] { 0x04 }, _table.Vib("DateTime", "", 0x04),
                        Modem.DateF(DateTime.Now + _clockOffset));
                    foreach (byte[][] record in _records)
                        records = ByteArray.Concat(records, record[0], record[1], record[2]);
                    if (_manufacturer == "SON")
                        records = ByteArray.Concat(records, new byte[] { 0x01 },
                            _table.Vib("DeviceAccessRightLevel", "SON", 0x01), new byte[] { _accessRightLevel });
                }
                else
                {
                    byte[][] volume = _records[0];
                    // Storage n-1: its low bit in the DIF, the rest in a DIFE.
                    records = ByteArray.Concat(new byte[] { (byte)(0x8C | ((n - 1) & 1) << 6), (byte)((n - 1) >> 1) },
                        volume[1], volume[2]);
                }
                frames.Add(UserData(records, n < maximalFrameNumber));
            }
            return frames;
        }

        private byte[] UserData(byte[] records, bool moreData)
        {
            byte accessNumber = ++_accessNumber;
            byte[] signature = { 0, 0 };
            if (_encrypt && _aesKey != null && _aesKey.Length == 16)
            {
                records = ByteArray.Concat(new byte[] { 0x2F, 0x2F }, records);
                records = ByteArray.Concat(records, ByteArray.Fill(0x2F, (16 - records.Length % 16) % 16));
                RijndaelManaged aes = new RijndaelManaged();
                aes.Mode = CipherMode.CBC;
                aes.Padding = PaddingMode.None;
                aes.Key = _aesKey;
                aes.IV = ByteArray.Concat(ByteArray.Copy(_address, 4, 2), ByteArray.Copy(_address, 0, 4),
                    ByteArray.Copy(_address, 6, 2), ByteArray.Fill(accessNumber, 8));
                records = aes.CreateEncryptor().TransformFinalBlock(records, 0, records.Length);
                signature = new byte[] { (byte)records.Length, 0x05 };
            }
            return ByteArray.Concat(new byte[] { 0x72 }, _address, new byte[] { accessNumber, 0x00 }, signature,
                records, moreData ? new byte[] { 0x1F } : ByteArray.Empty);
        }
    }

    /// <summary>
    /// The 636 modem at primary address 251; the meter chosen by the last device entry answers
    /// through it at 254.
    /// </summary>
    internal class Modem
    {
        private const byte ModemAddress = 251;
        private const byte MeterAddress = 254;
        private readonly VifTable _table = new VifTable();
        private readonly Dictionary<uint, Meter> _meters = new Dictionary<uint, Meter>();
        private readonly List<uint> _absent = new List<uint>();
        private readonly string _log;
        private byte _parameterActivation = 0x01;
        private DateTime _clock;
        private uint _radioAddress;
        private byte[] _secondaryAddress;
        private int _maximalFrameNumber;
        private readonly List<byte[]> _writes = new List<byte[]>();
        private int _process;
        private bool _processDone;
        private byte _accessNumber;
        private List<byte[]> _frames = new List<byte[]>();
        private int _nextFrame;

        internal Modem(string[] args)
        {
            for (int i = 0; i + 1 < args.Length; i += 2)
            {
                string[] value = args[i + 1].Split('/');
                if (args[i] == "--log")
                    _log = args[i + 1];
                else if (args[i] == "--absent")
                    _absent.Add(uint.Parse(value[0]));
                else if (args[i] == "--meter")
                    _meters[uint.Parse(value[0])] = new Meter(_table, ByteArray.Concat(ToBcd(uint.Parse(value[0])),
                        ManufacturerCode(value[1]), new byte[] { byte.Parse(value[2]), byte.Parse(value[3]) }));
            }
        }

        internal byte[] Answer(byte[] frame)
        {
            byte control = (byte)(frame[frame[0] == 0x10 ? 1 : 4] & 0x4F);
            byte address = frame[frame[0] == 0x10 ? 2 : 5];
            if (control == 0x4B)
                return LongFrame(address, address == ModemAddress ? ModemUserData() : MeterUserData());
            if (control == 0x40 && address == MeterAddress)
                _nextFrame = 0;
            if (control == 0x43)
            {
                byte[] userData = ByteArray.Copy(frame, 6, frame.Length - 8);
                if (address == ModemAddress)
                    ModemWrite(userData);
                else
                    _writes.Add(userData);
            }
            return new byte[] { 0xE5 };
        }

        private void ModemWrite(byte[] userData)
        {
            if (Starts(userData, 0x51, 0x0D, 0xFF, 0x16))
            {
                // The device entry: secondary address, radio address, radio device type, options,
                // maximal frame number, application reset subcode, date of last reading.
                _secondaryAddress = ByteArray.Copy(userData, 5, 8);
                _radioAddress = Bcd(ByteArray.Copy(userData, 13, 4));
                _maximalFrameNumber = userData[19];
                _writes.Clear();
            }
            else if (Starts(userData, 0x51, 0x01, 0xFF, 0x24))
            {
                Meter meter = ChosenMeter();
                _processDone = meter != null;
                if (meter != null && userData[4] == 0x01)
                {
                    foreach (byte[] write in _writes)
                    {
                        meter.Write(write);
                        if (_log != null)
                            File.AppendAllText(_log, "WRITE " + meter.Name + " " + BitConverter.ToString(write).Replace("-", "") + "\n");
                    }
                }
                _writes.Clear();
                _frames = meter != null ? meter.Frames(_maximalFrameNumber) : new List<byte[]>();
                _nextFrame = 0;
                _process = 1;
            }
            else if (Starts(userData, 0x51, 0x04, 0x6D))
            {
                _clock = DateF(ByteArray.Copy(userData, 3, 4));
                byte[] activation = ByteArray.Concat(new byte[] { 0x01 }, _table.Vib("StateOfParameterActivation", "", 0x01));
                if (userData.Length == 7 + activation.Length + 1 && Starts(ByteArray.Copy(userData, 7, activation.Length), activation))
                    _parameterActivation = userData[userData.Length - 1];
            }
        }

        private Meter ChosenMeter()
        {
            if (_secondaryAddress == null || _absent.Contains(_radioAddress)) return null;
            Meter meter;
            if (!_meters.TryGetValue(_radioAddress, out meter))
                _meters[_radioAddress] = meter = new Meter(_table, _secondaryAddress);
            return meter;
        }

        /// <summary>
        /// Idle: the state of parameter activation. After a radio process has started: one
        /// progress frame (70 08 radio state), then the final status with Specific3 set on
        /// failure, and the radio debug value as error flags of tariff 3.
        /// </summary>
        private byte[] ModemUserData()
        {
            switch (_process)
            {
                case 1:
                    _process = 2;
                    return new byte[] { 0x70, 0x08, 0x0C };
                case 2:
                    _process = 0;
                    return ByteArray.Concat(new byte[] { 0x7A, ++_accessNumber, (byte)(_processDone ? 0x00 : 0x80), 0x00, 0x00, 0x82, 0x30 },
                        _table.Vib("ErrorFlags", "", 0x02), new byte[] { 0x00, 0x00 });
                default:
                    return ByteArray.Concat(new byte[] { 0x78, 0x01 }, _table.Vib("StateOfParameterActivation", "", 0x01),
                        new byte[] { _parameterActivation });
            }
        }

        private byte[] MeterUserData()
        {
            return _nextFrame < _frames.Count ? _frames[_nextFrame++] : new byte[] { 0x78 };
        }

        private static byte[] LongFrame(byte address, byte[] userData)
        {
            byte[] body = ByteArray.Concat(new byte[] { 0x08, address }, userData);
            return ByteArray.Concat(new byte[] { 0x68, (byte)body.Length, (byte)body.Length, 0x68 }, body,
                new byte[] { ByteArray.CheckSum(body), 0x16 });
        }

        private static bool Starts(byte[] data, params byte[] prefix)
        {
            return data.Length >= prefix.Length && ByteArray.IsEqual(ByteArray.Copy(data, 0, prefix.Length), prefix);
        }

        internal static uint Bcd(byte[] data)
        {
            uint value = 0;
            for (int i = data.Length - 1; i >= 0; i--)
                value = value * 100 + (uint)(data[i] >> 4) * 10 + (uint)(data[i] & 0x0F);
            return value;
        }

        private static byte[] ToBcd(uint value)
        {
            byte[] data = new byte[4];
            for (int i = 0; i < 4; i++, value /= 100)
                data[i] = (byte)((value % 100 / 10) << 4 | value % 10);
            return data;
        }

        internal static string Manufacturer(byte[] code)
        {
            int n = code[0] | code[1] << 8;
            return new string(new[] { (char)(64 + (n >> 10 & 31)), (char)(64 + (n >> 5 & 31)), (char)(64 + (n & 31)) });
        }

        private static byte[] ManufacturerCode(string name)
        {
            int n = (name[0] - 64) << 10 | (name[1] - 64) << 5 | (name[2] - 64);
            return new[] { (byte)n, (byte)(n >> 8) };
        }

        /// <summary>Date and time of type F: minute, hour, day and year, month and year.</summary>
        internal static byte[] DateF(DateTime t)
        {
            int year = t.Year % 100;
            return new[] { (byte)t.Minute, (byte)t.Hour, (byte)(t.Day | (year & 7) << 5), (byte)(t.Month | (year & 0x78) << 1) };
        }

        internal static DateTime DateF(byte[] d)
        {
            int year = (d[2] >> 5) | (d[3] >> 4) << 3;
            return new DateTime(2000 + year, d[3] & 0x0F, d[2] & 0x1F, d[1] & 0x1F, d[0] & 0x3F, 0);
        }
    }
}
