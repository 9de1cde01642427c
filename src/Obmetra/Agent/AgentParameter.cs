/*
 * Reads and writes typed values stored as child elements of one task parameter element, addressed
 * by XPath relative to that element. Getters parse the stored text with the invariant culture.
 * They return a typed value, a default, or text reformatted with the caller's format, and fall
 * back to an empty string or the default when the child is missing or cannot be parsed. Setters
 * store normalized invariant text and create the child when needed. When the input is empty,
 * cannot be parsed or is marked as having no value, they remove the child entirely, so an absent
 * child means unset.
 */
using System;
using System.Xml;
using System.Globalization;

using Cynovan.Utils;

namespace Cynovan.Obmetra.Agent
{
    internal class AgentParameter
    {
        #region Fields

        private XmlElement _element;

        /// <summary>
        /// Quoting the dashes makes them literal separators, so stored dates keep the four-digit
        /// year, two-digit month and two-digit day form in every culture.
        /// </summary>
        internal readonly string IsoDateFormat = "yyyy'-'MM'-'dd";

        #endregion

        #region Constructors

        internal AgentParameter(XmlElement param)
        {
            _element = param;
        }

        #endregion

        #region Methods

        internal bool GetAction(string tagName)
        {
            int value;
            // Any nonzero integer counts as enabled; a missing, empty or non-numeric child counts
            // as disabled.
            return TryGetInt32(tagName, out value) && value != 0;
        }

        internal DateTime GetDate(string tagName, DateTime defaultValue)
        {
            DateTime value;
            if (TryGetDate(tagName, out value))
            {
                return value;
            }
            return defaultValue;
        }

        internal DateTime GetDate(string tagName, int defaultMonth, int defaultDay)
        {
            // The default is the next occurrence of the given month and day strictly after today:
            // if that day this year is today or already past, next year's date is used. With
            // defaults 1 and 1, a missing child yields January 1 of next year.
            DateTime today = DateTime.Today;
            DateTime defaultValue = new DateTime(today.Year, defaultMonth, defaultDay);
            if (defaultValue <= today)
            {
                defaultValue = defaultValue.AddYears(1);
            }
            return GetDate(tagName, defaultValue);
        }

        internal string GetDouble(string tagName, string format)
        {
            double value;
            if (TryGetDouble(tagName, out value))
            {
                // Formats with the current culture, unlike the invariant text that the setters
                // store.
                return value.ToString(format);
            }
            return string.Empty;
        }

        internal int GetIndex(string tagName, int[] conversion, int defaultIndex)
        {
            int innerValue;
            // Maps the stored number to its position in the conversion table. With conversion {0,
            // 30, 60}, a stored 60 gives 2, while 45, a missing child or non-numeric text gives
            // defaultIndex. If the table repeats a value, the first matching position wins.
            if (TryGetInt32(tagName, out innerValue))
            {
                for (int index = 0; index < conversion.Length; ++index)
                {
                    if (innerValue == conversion[index])
                    {
                        return index;
                    }
                }
            }
            return defaultIndex;
        }

        internal int GetIndex(string tagName, string[] conversion, int defaultIndex)
        {
            string innerValue;
            // Same lookup, using an exact, case-sensitive string match; a child that exists but is
            // empty is compared as an empty string.
            if (TryGetString(tagName, out innerValue))
            {
                for (int index = 0; index < conversion.Length; ++index)
                {
                    if (innerValue == conversion[index])
                    {
                        return index;
                    }
                }
            }
            return defaultIndex;
        }

        internal string GetInt32(string tagName, string format)
        {
            int value;
            if (TryGetInt32(tagName, out value))
            {
                return value.ToString(format);
            }
            return string.Empty;
        }

        internal string GetInt64(string tagName, string format)
        {
            long value;
            if (TryGetInt64(tagName, out value))
            {
                return value.ToString(format);
            }
            return string.Empty;
        }

        internal string GetMonthDay(string tagName)
        {
            DateTime value;
            if (TryGetMonthDay(tagName, out value))
            {
                // Shows the stored month and day in the short month-day pattern, dropping the
                // year.
                return value.ToString(ExtraDateTime.ShortMonthDayPattern);
            }
            return string.Empty;
        }

        internal string GetString(string tagName, string defaultValue)
        {
            string value;
            // A child that exists but is empty returns an empty string, not defaultValue.
            if (TryGetString(tagName, out value))
            {
                return value;
            }
            return defaultValue;
        }

        internal string GetUInt32(string tagName, string format)
        {
            uint value;
            if (TryGetUInt32(tagName, out value))
            {
                return value.ToString(format);
            }
            return string.Empty;
        }

        internal XmlElement SetAction(string tagName, bool enabled)
        {
            // Enabled is stored as the text 1, which GetAction reads back as true; disabled
            // removes the child instead of writing 0.
            if (enabled)
            {
                XmlElement element = ExtraXml.GetElementOrCreate(_element, tagName);
                element.InnerText = "1";
                return element;
            }
            else
            {
                ExtraXml.RemoveChildElement(_element, tagName);
                return null;
            }
        }

        internal XmlElement SetDate(string tagName, bool defined, DateTime value)
        {
            if (defined)
            {
                XmlElement element = ExtraXml.GetElementOrCreate(_element, tagName);
                // Stored without a time, so the time of day in value is lost.
                element.InnerText = value.ToString(IsoDateFormat, DateTimeFormatInfo.InvariantInfo);
                return element;
            }
            else
            {
                ExtraXml.RemoveChildElement(_element, tagName);
                return null;
            }
        }

        internal XmlElement SetDouble(string tagName, string value, string format)
        {
            double innerValue;
            if (DoubleCF.TryParse(value, out innerValue))
            {
                XmlElement element = ExtraXml.GetElementOrCreate(_element, tagName);
                // Reformatting the parsed number normalizes the stored text to the invariant
                // decimal point and the caller's format.
                element.InnerText = innerValue.ToString(format, NumberFormatInfo.InvariantInfo);
                return element;
            }
            else
            {
                ExtraXml.RemoveChildElement(_element, tagName);
                return null;
            }
        }

        internal XmlElement SetIndex(string tagName, int index, int[] conversion, int indexOfNoValue)
        {
            // A child is written only for an index inside the table that is not indexOfNoValue;
            // with conversion {0, 30, 60}, index 1 stores 30. A negative index, an index past the
            // end or indexOfNoValue removes the child.
            if (index != indexOfNoValue && index >= 0 && index < conversion.Length)
            {
                XmlElement element = ExtraXml.GetElementOrCreate(_element, tagName);
                element.InnerText = conversion[index].ToString();
                return element;
            }
            else
            {
                ExtraXml.RemoveChildElement(_element, tagName);
                return null;
            }
        }

        internal XmlElement SetIndex(string tagName, int index, string[] conversion, int indexOfNoValue)
        {
            if (index != indexOfNoValue && index >= 0 && index < conversion.Length)
            {
                XmlElement element = ExtraXml.GetElementOrCreate(_element, tagName);
                element.InnerText = conversion[index];
                return element;
            }
            else
            {
                ExtraXml.RemoveChildElement(_element, tagName);
                return null;
            }
        }

        internal XmlElement SetInt32(string tagName, string value, string format)
        {
            int innerValue;
            if (Int32CF.TryParse(value, out innerValue))
            {
                XmlElement element = ExtraXml.GetElementOrCreate(_element, tagName);
                element.InnerText = innerValue.ToString(format, NumberFormatInfo.InvariantInfo);
                return element;
            }
            else
            {
                ExtraXml.RemoveChildElement(_element, tagName);
                return null;
            }
        }

        internal XmlElement SetInt64(string tagName, string value, string format)
        {
            long innerValue;
            if (Int64CF.TryParse(value, out innerValue))
            {
                XmlElement element = ExtraXml.GetElementOrCreate(_element, tagName);
                element.InnerText = innerValue.ToString(format, NumberFormatInfo.InvariantInfo);
                return element;
            }
            else
            {
                ExtraXml.RemoveChildElement(_element, tagName);
                return null;
            }
        }

        internal XmlElement SetMonthDay(string tagName, string value)
        {
            DateTime innerValue;
            // Input is parsed with the parse format and the current culture, because the provider
            // is null.
            if (DateTimeCF.TryParseExact(value, ExtraDateTime.ShortMonthDayParseFormat, null, DateTimeStyles.None, out innerValue))
            {
                // Rebased to year 2000, a leap year, so February 29 is kept and every stored
                // month-day shares one year.
                innerValue = new DateTime(2000, innerValue.Month, innerValue.Day);
                XmlElement element = ExtraXml.GetElementOrCreate(_element, tagName);
                element.InnerText = innerValue.ToString(IsoDateFormat, DateTimeFormatInfo.InvariantInfo);
                return element;
            }
            else
            {
                ExtraXml.RemoveChildElement(_element, tagName);
                return null;
            }
        }

        internal XmlElement SetString(string tagName, string value)
        {
            // Null and empty input both remove the child, so this method never stores an empty
            // string.
            if (!string.IsNullOrEmpty(value))
            {
                XmlElement element = ExtraXml.GetElementOrCreate(_element, tagName);
                element.InnerText = value;
                return element;
            }
            else
            {
                ExtraXml.RemoveChildElement(_element, tagName);
                return null;
            }
        }

        internal XmlElement SetUInt32(string tagName, string value, string format)
        {
            uint innerValue;
            if (UInt32CF.TryParse(value, out innerValue))
            {
                XmlElement element = ExtraXml.GetElementOrCreate(_element, tagName);
                element.InnerText = innerValue.ToString(format, NumberFormatInfo.InvariantInfo);
                return element;
            }
            else
            {
                ExtraXml.RemoveChildElement(_element, tagName);
                return null;
            }
        }

        internal bool TryGetDate(string tagName, out DateTime value)
        {
            // value stays MinValue when the child is missing or is not an exact yyyy-MM-dd date.
            value = DateTime.MinValue;
            XmlNode node = _element.SelectSingleNode(tagName);
            return node != null && DateTimeCF.TryParseExact(node.InnerText, IsoDateFormat, DateTimeFormatInfo.InvariantInfo, DateTimeStyles.None, out value);
        }

        internal bool TryGetDouble(string tagName, out double value)
        {
            value = 0.0;
            XmlNode node = _element.SelectSingleNode(tagName);
            // The Float style accepts surrounding white space, a leading sign, a decimal point and
            // an exponent, but not thousands separators.
            return node != null && DoubleCF.TryParse(node.InnerText, NumberStyles.Float, NumberFormatInfo.InvariantInfo, out value);
        }

        internal bool TryGetInt32(string tagName, out int value)
        {
            value = 0;
            XmlNode node = _element.SelectSingleNode(tagName);
            // The Integer style allows only surrounding white space and a leading sign, so text
            // such as 1,000 or 1.0 fails and value is 0.
            return node != null && Int32CF.TryParse(node.InnerText, NumberStyles.Integer, NumberFormatInfo.InvariantInfo, out value);
        }

        internal bool TryGetInt64(string tagName, out long value)
        {
            value = 0;
            XmlNode node = _element.SelectSingleNode(tagName);
            return node != null && Int64CF.TryParse(node.InnerText, NumberStyles.Integer, NumberFormatInfo.InvariantInfo, out value);
        }

        internal bool TryGetMonthDay(string tagName, out DateTime value)
        {
            if (TryGetDate(tagName, out value))
            {
                // The year is forced to 2000 to match what SetMonthDay stores, so compared values
                // differ only in month and day.
                value = new DateTime(2000, value.Month, value.Day);
                return true;
            }
            return false;
        }

        internal bool TryGetString(string tagName, out string value)
        {
            // Unlike the numeric getters, this one needs no parse, so any existing child succeeds.
            XmlNode node = _element.SelectSingleNode(tagName);
            if (node != null)
            {
                value = node.InnerText;
                return true;
            }
            value = string.Empty;
            return false;
        }

        internal bool TryGetUInt32(string tagName, out uint value)
        {
            value = 0;
            XmlNode node = _element.SelectSingleNode(tagName);
            // A negative number fails to parse as unsigned, which leaves value at 0.
            return node != null && UInt32CF.TryParse(node.InnerText, NumberStyles.Integer, NumberFormatInfo.InvariantInfo, out value);
        }

        #endregion

        #region Properties

        /// <summary>
        /// Returns the wrapped element itself, so changes made through the setters are visible in
        /// the task document that holds it.
        /// </summary>
        internal XmlElement Element
        {
            get { return _element; }
        }

        #endregion
    }
}
