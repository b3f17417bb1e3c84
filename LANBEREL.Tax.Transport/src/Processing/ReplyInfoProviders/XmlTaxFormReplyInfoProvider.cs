/*
 * Parses the raw bytes into an XElement once, at construction, and lets subclasses read single
 * attribute values by XPath.
 */
using System.IO;
using System.Xml;
using System.Xml.Linq;
using System.Xml.XPath;
using System.Linq;
using System.Collections;

namespace LANBEREL.Tax.Transport.Processing.ReplyInfoProviders
{
    public abstract class XmlTaxFormReplyInfoProvider : TaxFormReplyInfoProviderBase
    {
        protected readonly XElement Xml;

        protected XmlTaxFormReplyInfoProvider(byte[] data)
            : base(data)
        {
            using (var ms = new MemoryStream(data))
            {
                using (var reader = XmlReader.Create(ms))
                {
                    this.Xml = XElement.Load(reader);
                }
            }
        }

        protected string AttributeValue(string xPath)
        {
            // For an attribute path the result is a sequence of XAttribute; the first match in
            // document order is returned, or null when none match.
            var nodes = this.Xml.XPathEvaluate(xPath) as IEnumerable;
            if (nodes != null)
            {
                return nodes.Cast<XAttribute>().Select(a => a.Value).FirstOrDefault();
            }

            return null;
        }
    }
}
