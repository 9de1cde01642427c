<?xml version="1.0" encoding="utf-8"?>
<!-- Shared view of a task, included by each agent's own view. -->
<xsl:stylesheet version="1.0" xmlns:xsl="http://www.w3.org/1999/XSL/Transform">
  <xsl:output method="html" encoding="utf-8" />

  <xsl:template match="/Task">
    <html>
      <head><title><xsl:value-of select="@Caption" /></title></head>
      <body style="font-family: sans-serif; font-size: small">
        <h3><xsl:value-of select="@Caption" /></h3>
        <p>Status: <xsl:value-of select="@Status" /></p>
        <table border="1" cellspacing="0" cellpadding="2">
          <tr><th colspan="2">Parameter</th></tr>
          <xsl:for-each select="Param//*[not(*) or @*]">
            <tr>
              <td><xsl:value-of select="name()" /></td>
              <td>
                <xsl:if test="not(*)"><xsl:value-of select="." /><xsl:if test="string(.) and @*"><xsl:text> </xsl:text></xsl:if></xsl:if>
                <xsl:for-each select="@*"><xsl:value-of select="name()" />=<xsl:value-of select="." /><xsl:if test="position() != last()"><xsl:text> </xsl:text></xsl:if></xsl:for-each>
              </td>
            </tr>
          </xsl:for-each>
        </table>
        <xsl:apply-templates select="Warnings" />
        <xsl:apply-templates select="Data" />
      </body>
    </html>
  </xsl:template>

  <xsl:template match="Warnings">
    <p style="color: red">
      <xsl:for-each select="Warning"><xsl:value-of select="Caption" /><br /></xsl:for-each>
    </p>
  </xsl:template>

  <xsl:template match="Data">
    <p>
      Ergebnis: <xsl:value-of select="Result" /><br />
      Datum: <xsl:value-of select="ResultDate" /><br />
      <xsl:if test="RadioDebug">Funkdiagnose: <xsl:value-of select="RadioDebug/@HexValue" /></xsl:if>
    </p>
    <xsl:for-each select="MbusBlock">
      <table border="1" cellspacing="0" cellpadding="2">
        <tr><th colspan="3">Telegramm <xsl:value-of select="@Number" /></th></tr>
        <xsl:for-each select=".//MbusRecord">
          <tr>
            <td><xsl:value-of select="@Name" /></td>
            <td><xsl:value-of select="Value" /></td>
            <td><xsl:value-of select="PhysicalUnit" /></td>
          </tr>
        </xsl:for-each>
      </table>
    </xsl:for-each>
  </xsl:template>
</xsl:stylesheet>
