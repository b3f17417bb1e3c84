/*
 * Returns the opened document bytes as text, decoded with the encoding that the GetEncoding
 * extension reports for them; null content gives null.
 */
using System.Text;
using LANBEREL.Utility.Extensions;

namespace LANBEREL.HtmlFormRenderingCore.JsProxy
{
    internal class XmlJsProxy : IXmlJsProxy
    {
        private readonly byte[] _xmlContent;

        public XmlJsProxy(byte[] xmlContent)
        {
            _xmlContent = xmlContent;
        }

        public string GetXml()
        {
            return _xmlContent?.GetEncoding().GetString(_xmlContent);
        }
    }
}
