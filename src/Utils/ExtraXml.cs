/*
 * Helpers that act on the first child matched by SelectSingleNode, plus an XSL transform run
 * through the MSXML COM DOMDocument.
 */
using System.Xml;
using MSXML2;

namespace Cynovan.Utils
{
  /// XML helpers
  public static class ExtraXml
  {
    /// <summary>
    /// The name serves both as the XPath query that finds the child and as the tag name that
    /// creates it, so it fits only a plain element name; a new element is appended last.
    /// </summary>
    public static XmlElement GetElementOrCreate(XmlElement parent, string childTagName)
    {
      XmlElement child = (XmlElement)parent.SelectSingleNode(childTagName);
      if (child == null)
      {
        child = parent.OwnerDocument.CreateElement(childTagName);
        parent.AppendChild(child);
      }
      return child;
    }
    public static string GetInnerTextOfChildElement(XmlElement parent, string childTagName)
    {
      return GetInnerTextOfChildElement(parent, childTagName, string.Empty);
    }
    /// <summary>
    /// The default is returned only when no child matches; an existing empty child gives an empty
    /// string.
    /// </summary>
    public static string GetInnerTextOfChildElement(XmlElement parent, string childTagName, string defaultInnerText)
    {
      XmlNode child = parent.SelectSingleNode(childTagName);
      if (child != null)
        return child.InnerText;
      return defaultInnerText;
    }
    public static void RemoveChildElement(XmlElement parent, string childTagName)
    {
      XmlNode child = parent.SelectSingleNode(childTagName);
      if (child != null)
        parent.RemoveChild(child);
    }
    /// Apply an XSL stylesheet to XML data and return the result
    public static string XslTransformation(string xmlData, string xslStylesheet)
    {
      DOMDocument xmlDoc = new DOMDocument();
      xmlDoc.resolveExternals = false;
      xmlDoc.loadXML(xmlData);
      DOMDocument xslDoc = new DOMDocument();
      xslDoc.resolveExternals = false;
      xslDoc.loadXML(xslStylesheet);
      return xmlDoc.transformNode(xslDoc);
    }
  }
}
