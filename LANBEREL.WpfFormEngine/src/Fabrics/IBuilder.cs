/*
 * A builder that takes values as a string, an XML element or an attribute, then yields a tree of
 * tags and an untyped value.
 */
using System.Collections.Generic;
using System.Xml.Linq;

namespace LANBEREL.WpfFormEngine.Fabrics
{
    public interface IBuilder
    {
        IEnumerable<XElement> CreateTreeTags();
        object GetValue();
        void AddValue(string value);
        void AddValue(XElement xml);
        void AddValue(XAttribute atr);
    }
}
