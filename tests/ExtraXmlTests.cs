/*
 * Checks that XslTransformation lets a stylesheet held as text include a second stylesheet from
 * disk.
 */
using System;
using System.IO;
using Cynovan.Utils;
using Xunit;

namespace F_Tool__DE.Tests
{
    public class ExtraXmlTests
    {
        [Fact]
        public void ViewIncludesItsSharedStylesheet()
        {
            string folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            File.WriteAllText(Path.Combine(folder, "Shared.xsl"),
                "<xsl:stylesheet version='1.0' xmlns:xsl='http://www.w3.org/1999/XSL/Transform'>" +
                "<xsl:template match='Task'><p><xsl:value-of select='@Caption'/></p></xsl:template></xsl:stylesheet>");
            // The include names the shared file by its absolute file URI, because a stylesheet
            // read from a string has no base location to resolve a relative path against.
            string view = "<xsl:stylesheet version='1.0' xmlns:xsl='http://www.w3.org/1999/XSL/Transform'>" +
                "<xsl:include href='" + new Uri(Path.Combine(folder, "Shared.xsl")).AbsoluteUri + "'/></xsl:stylesheet>";

            string html = ExtraXml.XslTransformation("<Task Caption='Meter 7'/>", view);

            Assert.Contains("<p>Meter 7</p>", html);
        }
    }
}
