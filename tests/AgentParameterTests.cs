/*
 * Checks how AgentParameter turns culture-dependent user text into culture-free XML values and
 * back. Each test works on a fresh bare Param element.
 */
using System;
using System.Globalization;
using System.Xml;
using Cynovan.Obmetra.Agent;
using Xunit;

namespace F_Tool__DE.Tests
{
    public class AgentParameterTests
    {
        private static AgentParameter NewParam()
        {
            var doc = new XmlDocument();
            doc.LoadXml("<Param/>");
            return new AgentParameter(doc.DocumentElement);
        }

        [Fact]
        public void NumberIsStoredInvariantAndReadBack()
        {
            AgentParameter param = NewParam();
            // The input uses the current culture's decimal separator. The stored text is invariant
            // and formatted with F3, so twelve and a half becomes "12.500".
            param.SetDouble("InitialValue", "12" + NumberFormatInfo.CurrentInfo.NumberDecimalSeparator + "5", "F3");
            Assert.Equal("12.500", param.Element.SelectSingleNode("InitialValue").InnerText);
            double value;
            Assert.True(param.TryGetDouble("InitialValue", out value));
            Assert.Equal(12.5, value);

            // Text that does not parse removes the element instead of storing it.
            param.SetDouble("InitialValue", "twelve", "F3");
            Assert.Null(param.Element.SelectSingleNode("InitialValue"));
        }

        [Fact]
        public void MonthDayIsTypedDayFirstAndStoredInYear2000()
        {
            AgentParameter param = NewParam();
            string separator = DateTimeFormatInfo.CurrentInfo.DateSeparator;
            // Typed day first, 5 and 3 are stored as 5 March of the year 2000. They are read back
            // with two digits each and the culture's separator.
            param.SetMonthDay("SetDay", "5" + separator + "3");
            Assert.Equal("2000-03-05", param.Element.SelectSingleNode("SetDay").InnerText);
            Assert.Equal("05" + separator + "03", param.GetMonthDay("SetDay"));

            // Day 32 cannot form a date, so reading the value back gives an empty string.
            param.SetMonthDay("SetDay", "32" + separator + "1");
            Assert.Equal(string.Empty, param.GetMonthDay("SetDay"));
        }

        [Fact]
        public void DatesAreStoredWithTheGregorianYearUnderAnyCalendar()
        {
            CultureInfo culture = CultureInfo.CurrentCulture;
            // th-TH uses the Thai Buddhist calendar by default, and its year number differs from
            // the Gregorian one.
            CultureInfo.CurrentCulture = new CultureInfo("th-TH");
            try
            {
                AgentParameter param = NewParam();
                param.SetDate("SetDay", true, new DateTime(2024, 3, 1));
                Assert.Equal("2024-03-01", param.Element.SelectSingleNode("SetDay").InnerText);
                param.SetMonthDay("SetDay", "5/3");
                Assert.Equal("2000-03-05", param.Element.SelectSingleNode("SetDay").InnerText);
            }
            finally
            {
                // The culture is restored even when an assertion fails, so later tests on this
                // thread keep their usual culture.
                CultureInfo.CurrentCulture = culture;
            }
        }
    }
}
