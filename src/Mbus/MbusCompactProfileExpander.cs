/*
 * Expands a compact profile into ordinary records appended to the given list. Expand stores its
 * arguments in fields that all the other methods read, finds a base date record and a base value
 * record by scanning the list backwards, then for each of ValueCount entries adds a date record
 * and a value record, each built as bytes and passed back through the decoder. Only the absolute
 * increment mode is handled; any other mode throws NotImplementedException.
 */
using System;

namespace Cynovan.Mbus
{
  /// Retrieves hourly / daily / monthly profile of energy / volume from meter
  internal class MbusCompactProfileExpander
  {
    MbusRecordDate _baseTime;
    MbusRecord _baseValue;
    int _block;
    MbusRecordCompactProfileWithRegisters _compact;
    MbusDataDirections _direction;
    MbusDecoder _decoder;
    string _manufacturer;
    MbusRecordList _recordList;
    /// Translate a compact profile into regular MBUS records.
    internal virtual void Expand(MbusRecordCompactProfileWithRegisters compact, string manufacturer,
      MbusDataDirections direction, int block, MbusDecoder decoder, MbusRecordList recordList)
    {
      _compact = compact;
      _manufacturer = manufacturer;
      _direction = direction;
      _block = block;
      _decoder = decoder;
      _recordList = recordList;
      _baseTime = SearchBaseTimeRecord();
      _baseValue = SearchBaseValueRecord();
      for (uint i = 0; i < _compact.ValueCount; ++i)
      {
        MbusRecord expanded = ExpandTime(i);
        if (expanded != null)
          recordList.Add(expanded);
        expanded = ExpandValue(i);
        if (expanded != null)
          recordList.Add(expanded);
      }
    }
    protected virtual MbusRecordDate ExpandTime(uint index)
    {
      MbusRecordDate time = null;
      // A date needs a positive interval and a valid base date, and index 0 gets no date when no
      // base value record was found.
      if (_compact.Interval > 0
          && _baseTime != null
          && _baseTime.IsValidDateTime()
          && (index > 0 || _baseValue != null))
      {
        byte[] recordData = _baseTime.Raw;
        time = _decoder.ExtractMbusRecord(
          ref recordData, _manufacturer, _direction, _block) as MbusRecordDate;
        // E.g. base storage 10 and index 2 give storage 13, or 12 without a base value, and the
        // date then advances by the storage difference times the interval.
        time.Storage = time.Storage + index + 1;
        if (_baseValue == null)
          --time.Storage; // because storage N+1 gave date of storage N in BCD function N12
        time.AsDateTime = IncrementTime(time.AsDateTime, (int)(time.Storage - _baseTime.Storage));
      }
      return time;
    }
    protected virtual MbusRecord ExpandValue(uint index)
    {
      if (_compact.IncrementMode != CompactProfileIncrementMode.Absolute)
        throw new NotImplementedException("The compact profile increment modes are not yet implemented.");
      ulong storage = _compact.Storage + index + 1;
      if (_baseValue == null)
        --storage;
      // The bytes are a DIB from the profile's subunit, tariff, new storage, function and the low
      // four bits of Data[0], then the value VIB, then ValueSize bytes from Data after its first
      // two bytes; with ValueSize 4, index 3 reads Data[14..17].
      byte[] recordData = Utils.ByteArray.Concat(
        MbusRecord.EncodeDibField(_compact.Subunit, _compact.Tariff, storage, _compact.Func, (byte)(_compact.Data[0] & 0x0F)),
        _compact.VibOfValue,
        Utils.ByteArray.Copy(_compact.Data, 2 + (int)(_compact.ValueSize * index), (int)_compact.ValueSize));
      return _decoder.ExtractMbusRecord(ref recordData, _manufacturer, _direction, _block);
    }
    protected virtual DateTime IncrementTime(DateTime t, int intervalNumber)
    {
      DateTime newT = new DateTime(t.Ticks);
      // Second adds Interval × intervalNumber seconds, e.g. 900 × 4 = 3600; units other than
      // Second and HalfMonth leave the time unchanged.
      switch (_compact.IntervalUnit)
      {
        case CompactProfileIntervalUnit.Second:
          newT = newT.AddSeconds(_compact.Interval * intervalNumber);
          break;
        case CompactProfileIntervalUnit.HalfMonth:
          newT = IncrementTimeInHalfMonth(newT, intervalNumber);
          break;
        default:
          break;
      }
      while (newT.Year > 2099)
        newT = newT.AddYears(-100);
      return newT;
    }
    /// <summary>
    /// An odd half-month count adds 15 days or, from day 16 on, steps to the next month minus 15
    /// days, so 20 January plus 3 half months gives 5 March. Months past 12 carry into the year and
    /// the day is clamped, so 31 January plus 2 gives the last day of February.
    /// </summary>
    protected virtual DateTime IncrementTimeInHalfMonth(DateTime t, int intervalNumber)
    {
      int hmOffset = (int)(_compact.Interval * intervalNumber);
      int year = t.Year;
      int month = t.Month;   // 1..12
      int day = t.Day;       // 1..31

      month += hmOffset / 2;
      if ((hmOffset & 1) != 0)
      {
        if (day < 16)
          day += 15;
        else
        {
          ++month;
          day -= 15;
        }
      }
      year += (month - 1) / 12;
      month = (month - 1) % 12 + 1;
      return new DateTime(year, month, Math.Min(day, DateTime.DaysInMonth(year, month)),
        t.Hour, t.Minute, t.Second);
    }
    protected virtual bool IsBaseTime(MbusRecord rec)
    {
      return rec is MbusRecordDate && rec.Storage == _compact.Storage;
    }
    protected virtual bool IsBaseValue(MbusRecord rec)
    {
      return Utils.ByteArray.IsEqual(rec.Vib, _compact.VibOfValue)
        && rec.Subunit == _compact.Subunit
        && rec.Tariff == _compact.Tariff
        && rec.Storage == _compact.Storage;
    }
    /// <summary>
    /// Searching backwards returns the match nearest the end of the list.
    /// </summary>
    protected virtual MbusRecordDate SearchBaseTimeRecord()
    {
      for (int i = _recordList.Count - 1; i >= 0; --i)
      {
        if (IsBaseTime(_recordList[i]))
          return _recordList[i] as MbusRecordDate;
      }
      return null;
    }
    protected virtual MbusRecord SearchBaseValueRecord()
    {
      for (int i = _recordList.Count - 1; i >= 0; --i)
      {
        if (IsBaseValue(_recordList[i]))
          return _recordList[i];
      }
      return null;
    }
  }
}
