// Stand-in for the MSXML2 COM DOMDocument, which is Windows-only: it keeps the three members that
// ExtraXml.XslTransformation calls and does the transform with System.Xml.Xsl.
using System.IO;
using System.Xml;
using System.Xml.Xsl;

namespace MSXML2
{
    public class DOMDocument
    {
        private readonly XmlDocument _document = new XmlDocument();

        /// <summary>When false, no DTD or external entity is fetched while loading.</summary>
        public bool resolveExternals = true;

        /// <summary>Returns false, as MSXML does, when the text is not well-formed.</summary>
        public bool loadXML(string xml)
        {
            _document.XmlResolver = resolveExternals ? new XmlUrlResolver() : null;
            try
            {
                _document.LoadXml(xml);
                return true;
            }
            catch (XmlException)
            {
                _document.RemoveAll();
                return false;
            }
        }

        /// <summary>Transforms this document by the stylesheet; xsl:include and xsl:import hrefs
        /// are resolved as stylesheets need them.</summary>
        public string transformNode(DOMDocument stylesheet)
        {
            XslCompiledTransform transform = new XslCompiledTransform();
            transform.Load(stylesheet._document, XsltSettings.Default, new XmlUrlResolver());
            StringWriter result = new StringWriter();
            transform.Transform(_document, null, result);
            return result.ToString();
        }
    }
}
