/*
 * Holds one M-Bus data record as its raw byte parts (DIB, VIB, VIF string, LVAR, data) and
 * converts the data bytes to numbers and text, and back, according to the record coding. AsFloat
 * and AsString pick a Get or Set method for each coding, and each method scales by the multiplier;
 * subclasses override these virtual methods. Decode must run after construction to split the DIB
 * into subunit, tariff, storage and function. The setters for those four fields rebuild the DIB
 * through EncodeDibField. Key, Raw and SaveToXml read the same state to name, serialize and export
 * the record.
 */
using System;
using System.Globalization;
using System.Xml;
using Cynovan.Utils;

namespace Cynovan.Mbus
{
	internal class MbusRecord
	{
		#region Private Fields

		/// <summary>
		/// Number of a data block containing this record.
		/// </summary>
		private int _block;
        
		/// <summary>
		/// Selects which Get/Set pair AsFloat and AsString use to interpret the data bytes.
		/// </summary>
		private MbusRecordCoding _coding;

		/// <summary>
		/// Value bytes of the record. The numeric setters keep their current length, so a new value
		/// has to fit the existing width.
		/// </summary>
		protected byte[] _data;
		/// <summary>
		/// Data information block: the DIF first, then any DIFEs. Decode reads it, and the Func,
		/// Storage, Subunit and Tariff setters replace it.
		/// </summary>
		protected byte[] _dib;

		/// <summary>
		/// Together with _storage, _subunit and _tariff, this holds its default until Decode fills
		/// it from the DIB; the DIB-rewriting setters encode whatever these four fields hold at
		/// that moment.
		/// </summary>
		private MbusFunc _func;
		/// <summary>
		/// Length byte for variable-length data; SetStringAsString writes the new text length into
		/// its first byte.
		/// </summary>
		protected byte[] _lvar;

		/// <summary>
		/// Scale from raw count to value: getters multiply by it and setters divide by it.
		/// </summary>
		private double _multiplier;
		private string _name;
		private MbusRecordOrigins _origin;

		private string _physicalUnit;
		/// <summary>
		/// Joins name, subunit, tariff, storage and function in Key.
		/// </summary>
		protected const char _separator = '-';

		private ulong _storage;
		private uint _subunit;

		/// <summary>
		/// Custom data associated with the record
		/// </summary>
		private object _tag;

		private uint _tariff;
		protected byte[] _vib;
		protected byte[] _vifStr;

		#endregion Private Fields

		#region Internal Constructors

		/// <summary>
		/// Used by Clone to get an empty instance that Assign then fills.
		/// </summary>
		protected MbusRecord()
		{
		}
        
		/// <summary>
		/// Stores the parts as given; subunit, tariff, storage and function are not read from the
		/// DIB until Decode is called.
		/// </summary>
		public MbusRecord(byte[] dib, byte[] vib, byte[] vifStr, byte[] lvar, byte[] data, MbusRecordCoding coding,
		                  string name,
		                  double multiplier, string physicalUnit, int block, MbusRecordOrigins origin)
		{
			_dib = dib;
			_vib = vib;
			_vifStr = vifStr;
			_lvar = lvar;
			_data = data;
			_coding = coding;
			_name = name;
			_multiplier = multiplier;
			_physicalUnit = physicalUnit;
			_block = block;
			_origin = origin;
		}

		#endregion Internal Constructors

		#region Internal Methods

		/// <summary>
		/// Assigns the specified record.
		/// </summary>
		/// <param name="source">The model.</param>
		protected virtual void Assign(MbusRecord source)
		{
			// A null source leaves the record unchanged. Byte arrays go through ByteArray.Clone,
			// while the tag object is shared by reference.
			if (source != null) {
				_dib = ByteArray.Clone(source._dib);
				_vib = ByteArray.Clone(source._vib);
				_vifStr = ByteArray.Clone(source._vifStr);
				_lvar = ByteArray.Clone(source._lvar);
				_data = ByteArray.Clone(source._data);
				_coding = source._coding;
				_name = source._name;
				_subunit = source._subunit;
				_tariff = source._tariff;
				_storage = source._storage;
				_func = source._func;
				_multiplier = source._multiplier;
				_physicalUnit = source._physicalUnit;
				_block = source._block;
				_origin = source._origin;
				_tag = source._tag;
			}
		}

		internal virtual MbusRecord Clone()
		{
			// Creates a base MbusRecord and copies this record's fields into it through Assign.
			var retval = new MbusRecord();
			retval.Assign(this);
			return retval;
		}

		internal virtual void Decode()
		{
			// Writes straight into the four fields; subclasses call this first and then decode
			// their own parts.
			DecodeDibField(_dib, out _subunit, out _tariff, out _storage, out _func);
		}
        
		protected static void DecodeDibField(byte[] dib, out uint subunit, out uint tariff, out ulong storage,
		                                     out MbusFunc func)
		{
			subunit = 0;
			tariff = 0;
			storage = 0;
			func = MbusFunc.Instantaneous;

			byte dibNibble;
			// DIFEs are read from last to first, so after the left shifts the first DIFE ends up
			// in the lowest bits. Each DIFE adds 4 storage bits, 2 tariff bits and 1 subunit bit,
			// and its extension bit 7 is shifted out. An empty DIB skips everything and leaves all
			// outputs at their start values.
			for (var i = dib.Length - 1; i >= 1; i--) {
				dibNibble = dib[i];
				//Storage
				storage = (storage << 4) | (uint) (dibNibble & 0x0F);
				dibNibble >>= 4;

				// Tariff
				tariff = (tariff << 2) | (uint) (dibNibble & 0x03);
				dibNibble >>= 2;

				//Subunit
				subunit = (subunit << 1) | (uint) (dibNibble & 0x01);
			}

			// first DIF
			if (dib.Length >= 1) {
				// The DIF supplies the function from bits 4-5 and the lowest storage bit from bit
				// 6. Example: DIB {0xCC, 0x13} gives storage (3 << 1) | 1 = 7, tariff 1, subunit 0
				// and function 0.
				dibNibble = (byte) (dib[0] >> 4);
				func = (MbusFunc) (dibNibble & 0x03);
				dibNibble >>= 2;
				storage = (storage << 1) | (uint) (dibNibble & 0x01);
			}
		}
        
		internal static byte[] EncodeDibField(uint subunit, uint tariff, ulong storage, MbusFunc func,
		                                      byte lengthAndEncoding)
		{
			// This is the inverse of DecodeDibField. The DIF keeps the low nibble of
			// lengthAndEncoding, takes func in bits 4-5 and takes storage bit 0 in bit 6.
			var retval = new byte[] {(byte) ((lengthAndEncoding & 0x0F) | ((byte) func << 4) | (byte) ((storage & 0x01) << 6))};
			storage >>= 1;
            
			// A DIFE is appended while any subunit, tariff or storage bits remain, and the
			// previous byte gets extension bit 0x80 first. Example: subunit 0, tariff 1, storage
			// 7, func 0 and 0x0C give {0xCC, 0x13}.
			while (!((subunit <= 0) && (tariff <= 0)) || storage != 0) {
				retval[retval.Length - 1] |= 0x80;
				retval = ByteArray.Concat(retval,
				                          new[]
				                          {(byte) ((storage & 0x0F) | ((tariff & 0x03) << 4) | ((subunit & 0x01) << 6))});
				storage >>= 4;
				tariff >>= 2;
				subunit >>= 1;
			}
			return retval;
		}

		protected virtual double GetBcdAsFloat()
		{
			// Empty data or a BCD error gives NaN, which makes GetBcdAsString fall back to the raw
			// BCD text.
			if (_data.Length != 0 && !MbusConverter.IsBcdError(_data)) {
				return MbusConverter.BcdToInt64(_data) * Multiplier;
			}
			return double.NaN;
		}

		protected virtual string GetBcdAsString()
		{
			var result = GetBcdAsFloat();
			if (double.IsNaN(result)) {
				return MbusConverter.BcdToString(_data);
			}
			string format;
			// Each byte holds two BCD digits, and decimals is the number of fraction digits
			// implied by the multiplier. Example: 4 bytes and multiplier 0.01 give decimals 2 and
			// format "000000.00", so 123.45 prints as "000123.45".
			var totalDigits = _data.Length * 2;
			var decimals = Convert.ToInt32(Math.Round(-Math.Log10(_multiplier)));
			// A multiplier of 1 or more gives decimals of 0 or less, so the format has no fraction
			// part and totalDigits - decimals integer digits.
			if (decimals <= 0) {
				format = new string('0', totalDigits - decimals);
			} else {
				format = new string('0', Math.Max((totalDigits - decimals), 1)) + "." + new string('0', decimals);
			}
			return result.ToString(format, NumberFormatInfo.InvariantInfo);
		}

		protected virtual double GetIntBinAsFloat()
		{
			if (_data.Length != 0) {
				return MbusConverter.IntBinToUInt64(_data) * Multiplier;
			}
			return double.NaN;
		}

		protected virtual string GetIntBinAsString()
		{
			var result = GetIntBinAsFloat();
			// Fraction digits follow the multiplier: 0.001 gives "F3", and 1 or more gives "F0".
			var decimals = Convert.ToInt32(Math.Round(-Math.Log10(Multiplier)));
			return result.ToString("F" + Math.Max(decimals, 0), NumberFormatInfo.InvariantInfo);
		}

		protected virtual double GetNegativeBcdAsFloat()
		{
			// Uses the same digits as BCD with the sign flipped; NaN stays NaN.
			return -GetBcdAsFloat();
		}

		protected virtual string GetNegativeBcdAsString()
		{
			var result = GetNegativeBcdAsFloat();
			if (double.IsNaN(result)) {
				return MbusConverter.BcdToString(_data);
			}
			string format;
			var totalDigits = _data.Length * 2;
			// Same padding rule as GetBcdAsString; the custom format puts the minus sign in front
			// of the padded digits.
			var decimals = Convert.ToInt32(Math.Round(-Math.Log10(_multiplier)));
			if (decimals <= 0) {
				format = new string('0', totalDigits - decimals);
			} else {
				format = new string('0', Math.Max((totalDigits - decimals), 1)) + "." + new string('0', decimals);
			}
			return result.ToString(format, NumberFormatInfo.InvariantInfo);
		}

		protected virtual double GetNoDataAsFloat()
		{
			return double.NaN;
		}

		protected virtual string GetNoDataAsString()
		{
			return string.Empty;
		}

		protected virtual double GetRealAsFloat()
		{
			// The multiplier is applied after MbusConverter.RealToDouble reads the bytes.
			return MbusConverter.RealToDouble(_data) * _multiplier;
		}

		protected virtual string GetRealAsString()
		{
			string format;
			// 4-byte values print with 7 significant digits; 8 bytes and any other length use 15.
			switch (_data.Length) {
				case 4:
					format = "G7";
					break;
				case 8:
					format = "G15";
					break;
				default:
					format = "G15";
					break;
			}
			return GetRealAsFloat().ToString(format, NumberFormatInfo.InvariantInfo);
		}

		protected virtual double GetStringAsFloat()
		{
			var stringValue = GetStringAsString();
			// Any exception from parsing the text gives NaN instead of propagating.
			try {
				return double.Parse(stringValue, NumberFormatInfo.InvariantInfo) * _multiplier;
			}
			catch (Exception) {
				return double.NaN;
			}
		}

		protected virtual string GetStringAsString()
		{
			return MbusConverter.TextToString(_data);
		}

		internal virtual XmlElement SaveToXml(XmlElement parent)
		{
			// The element is appended to parent before it is filled. The four DIB fields are
			// written only for the Records origin, matching Key, and PhysicalUnit is written only
			// when it has text.
			var recordElement = parent.OwnerDocument.CreateElement("MbusRecord");
			parent.AppendChild(recordElement);
			recordElement.SetAttribute("AccessKey", Key);
			recordElement.SetAttribute("Name", Name);
			if (this.Origin == MbusRecordOrigins.Records) {
				recordElement.SetAttribute("SubUnit", Subunit.ToString());
				recordElement.SetAttribute("Tariff", Tariff.ToString());
				recordElement.SetAttribute("Storage", Storage.ToString());
				recordElement.SetAttribute("Function", ((int)Func).ToString());
			}
			var valueElement = parent.OwnerDocument.CreateElement("Value");
			recordElement.AppendChild(valueElement);
			valueElement.InnerText = AsString;
			if (!string.IsNullOrEmpty(PhysicalUnit)) {
				var physicalUnitElement = parent.OwnerDocument.CreateElement("PhysicalUnit");
				recordElement.AppendChild(physicalUnitElement);
				physicalUnitElement.InnerText = PhysicalUnit;
			}
			return recordElement;
		}

		protected virtual void SetBcdAsFloat(double value)
		{
			// The value is divided by the multiplier and rounded to the nearest whole count. It is
			// then packed into the same number of bytes as before, so the record length does not
			// change.
			_data = MbusConverter.Int64ToBcd((long) Math.Round(value / _multiplier), _data.Length);
		}

		protected virtual void SetBcdAsString(string value)
		{
			SetBcdAsFloat(double.Parse(value, NumberFormatInfo.InvariantInfo));
		}

		protected virtual void SetIntBinAsFloat(double value)
		{
			// The count is rounded to the nearest whole number, and negative input is kept in two's
			// complement. The little-endian bytes are then trimmed to the current data length.
			_data = ByteArray.Copy(ByteArray.GetBytes((long) Math.Round(value / _multiplier), true), 0, _data.Length);
		}

		protected virtual void SetIntBinAsString(string value)
		{
			SetIntBinAsFloat(double.Parse(value, NumberFormatInfo.InvariantInfo));
		}

		protected virtual void SetNegativeBcdAsFloat(double value)
		{
			// Zero passes this check, and only the magnitude is stored. Example: -12.5 with
			// multiplier 0.1 stores BCD 125.
			if (value > 0) {
				throw new MbusDecoderException(string.Format("Only negative numbers are allowed for the record: {0}",
				                                             Key));
			}
			SetBcdAsFloat(-value);
		}

		protected virtual void SetNegativeBcdAsString(string value)
		{
			SetNegativeBcdAsFloat(double.Parse(value, NumberFormatInfo.InvariantInfo));
		}

		protected virtual void SetNoDataAsFloat(double value)
		{
			throw new MbusDecoderException(string.Format("Cannot change the value of 'no data' record: {0}", Key));
		}

		protected virtual void SetNoDataAsString(string value)
		{
			throw new MbusDecoderException(string.Format("Cannot change the value of 'no data' record: {0}", Key));
		}

		protected virtual void SetRealAsFloat(double value)
		{
			// The value is divided by the multiplier so that GetRealAsFloat reads it back. Data of
			// any length other than 4 or 8 is left as it was.
			switch (_data.Length) {
				case 4:
					_data = ByteArray.GetBytes((float) (value / _multiplier), true);
					break;
				case 8:
					_data = ByteArray.GetBytes(value / _multiplier, true);
					break;
			}
		}

		protected virtual void SetRealAsString(string value)
		{
			SetRealAsFloat(double.Parse(value, NumberFormatInfo.InvariantInfo));
		}

		protected virtual void SetStringAsFloat(double value)
		{
			throw new NotImplementedException("MbusRecord.SetStringAsFloat");
		}

		protected virtual void SetStringAsString(string value)
		{
			_data = MbusConverter.StringToText(value);
			// Text is capped at 191 bytes, and the length goes into the first LVAR byte, so _lvar
			// needs at least one byte. Example: 200 bytes of text keep the first 191, and LVAR
			// becomes 191.
			if (_data.Length > 191) {
				_data = ByteArray.Copy(_data, 0, 191);
			}
			_lvar[0] = (byte) _data.Length;
		}

		#endregion Internal Methods

		#region Internal Properties

		internal virtual double AsFloat
		{
			get
			{
				// Codings not listed read as NaN, and the setter ignores them.
				switch (_coding) {
					case MbusRecordCoding.NoData:
						return GetNoDataAsFloat();
					case MbusRecordCoding.IntBin:
						return GetIntBinAsFloat();
					case MbusRecordCoding.Real:
						return GetRealAsFloat();
					case MbusRecordCoding.Bcd:
						return GetBcdAsFloat();
					case MbusRecordCoding.String:
						return GetStringAsFloat();
					case MbusRecordCoding.NegativeBcd:
						return GetNegativeBcdAsFloat();
					default:
						return double.NaN;
				}
			}
			set
			{
				switch (_coding) {
					case MbusRecordCoding.NoData:
						SetNoDataAsFloat(value);
						break;
					case MbusRecordCoding.IntBin:
						SetIntBinAsFloat(value);
						break;
					case MbusRecordCoding.Real:
						SetRealAsFloat(value);
						break;
					case MbusRecordCoding.Bcd:
						SetBcdAsFloat(value);
						break;
					case MbusRecordCoding.String:
						SetStringAsFloat(value);
						break;
					case MbusRecordCoding.NegativeBcd:
						SetNegativeBcdAsFloat(value);
						break;
				}
			}
		}

		internal virtual string AsString
		{
			get
			{
				// Codings not listed read as an empty string and are ignored on set.
				switch (_coding) {
					case MbusRecordCoding.NoData:
						return GetNoDataAsString();
					case MbusRecordCoding.IntBin:
						return GetIntBinAsString();
					case MbusRecordCoding.Real:
						return GetRealAsString();
					case MbusRecordCoding.Bcd:
						return GetBcdAsString();
					case MbusRecordCoding.String:
						return GetStringAsString();
					case MbusRecordCoding.NegativeBcd:
						return GetNegativeBcdAsString();
					default:
						return string.Empty;
				}
			}
			set
			{
				switch (_coding) {
					case MbusRecordCoding.NoData:
						SetNoDataAsString(value);
						break;
					case MbusRecordCoding.IntBin:
						SetIntBinAsString(value);
						break;
					case MbusRecordCoding.Real:
						SetRealAsString(value);
						break;
					case MbusRecordCoding.Bcd:
						SetBcdAsString(value);
						break;
					case MbusRecordCoding.String:
						SetStringAsString(value);
						break;
					case MbusRecordCoding.NegativeBcd:
						SetNegativeBcdAsString(value);
						break;
				}
			}
		}

		internal int Block
		{
			get { return _block;}

			set { _block = value;}
		}

		internal MbusRecordCoding Coding
		{
			get { return _coding;}
		}

		internal byte[] Data
		{
			// Callers receive the result of ByteArray.Clone, not the field itself.
			get { return ByteArray.Clone(_data); }
		}

		internal byte[] Dib
		{
			get { return ByteArray.Clone(_dib); }
		}

		internal MbusFunc Func
		{
			get { return _func;}

			set
			{
				this._func = value;
				// Rebuilds the whole DIB from the four fields and the DIF's low nibble, so the
				// DIB, and therefore Raw, can grow or shrink. This needs a DIB of at least one
				// byte and a prior Decode so the other three fields are current.
				this._dib = EncodeDibField(this._subunit, this._tariff, this._storage, this._func, (byte) (_dib[0] & 0x0F));
			}
		}

		internal string Key
		{
			get
			{
				// The Records origin appends subunit, tariff, storage and function, for example
				// "Energy-0-1-7-0". Every other origin returns the name alone.
				switch (this.Origin) {
					case MbusRecordOrigins.DataLink:
					case MbusRecordOrigins.Header:
					case MbusRecordOrigins.EncryptedDataBlock:
					case MbusRecordOrigins.RecordsIdleFiller:
					case MbusRecordOrigins.ManufacturerDataBlock:
						return Name;
					case MbusRecordOrigins.Records:
						return Name + _separator + Subunit + _separator + Tariff + _separator + Storage + _separator +
						       ((int)Func);
				}
				return Name;
			}
		}

		internal byte[] LVar
		{
			get { return ByteArray.Clone(_lvar); }
		}

		protected double Multiplier
		{
			get { return _multiplier;}
		}

		/// <summary>
		/// Gets the name if the record.
		/// </summary>
		/// <value>The name.</value>
		internal string Name
		{
			get { return _name;}
		}

		internal MbusRecordOrigins Origin
		{
			get { return _origin;}

			set { _origin = value;}
		}

		internal string PhysicalUnit
		{
			get { return _physicalUnit;}
		}

		internal byte[] Raw
		{
			get
			{
				// Concatenates DIB, VIB, VIF string, LVAR and data in that order, so every part
				// must be non-null.
				var result = new byte[_dib.Length + _vib.Length + _vifStr.Length + _lvar.Length + _data.Length];
				var pos = 0;
				Buffer.BlockCopy(_dib, 0, result, pos, _dib.Length);
				pos += _dib.Length;
				Buffer.BlockCopy(_vib, 0, result, pos, _vib.Length);
				pos += _vib.Length;
				Buffer.BlockCopy(_vifStr, 0, result, pos, _vifStr.Length);
				pos += _vifStr.Length;
				Buffer.BlockCopy(_lvar, 0, result, pos, _lvar.Length);
				pos += _lvar.Length;
				Buffer.BlockCopy(_data, 0, result, pos, _data.Length);
				pos += _data.Length;
				return result;
			}
		}


		internal ulong Storage
		{
			get { return _storage;}

			set
			{
				this._storage = value;
				// Same DIB rebuild as the Func setter.
				this._dib = EncodeDibField(this._subunit, this._tariff, this._storage, this._func, (byte) (_dib[0] & 0x0F));
			}
		}

		internal uint Subunit
		{
			get { return _subunit;}

			set
			{
				this._subunit = value;
				// Same DIB rebuild as the Func setter.
				this._dib = EncodeDibField(this._subunit, this._tariff, this._storage, this._func, (byte) (_dib[0] & 0x0F));
			}
		}

		internal object Tag
		{
			get { return _tag;}

			set { _tag = value;}
		}

		internal uint Tariff
		{
			get { return _tariff;}

			set
			{
				this._tariff = value;
				// Same DIB rebuild as the Func setter.
				this._dib = EncodeDibField(this._subunit, this._tariff, this._storage, this._func, (byte) (_dib[0] & 0x0F));
			}
		}

		internal byte[] Vib
		{
			get { return ByteArray.Clone(_vib); }
		}

		internal byte[] VifStr
		{
			get { return ByteArray.Clone(_vifStr); }
		}

		#endregion Internal Properties
	}
}
