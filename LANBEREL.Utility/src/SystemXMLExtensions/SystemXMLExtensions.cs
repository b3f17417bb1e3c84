using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace LANBEREL.Utility.SystemXMLExtensions
{
    /// <summary>
    /// LINQ to XML lookups by local name, whatever the namespace.
    /// </summary>
    public static class SystemXMLExtensions
    {
        public static IEnumerable<XElement> DescendantsByLocalName(this XContainer container, string localName)
        {
            return container.Descendants().Where(e => e.Name.LocalName == localName);
        }

        public static IEnumerable<XElement> ElementsByLocalName(this XContainer container, string localName)
        {
            return container.Elements().Where(e => e.Name.LocalName == localName);
        }

        /// <summary>
        /// The first child element with the local name; null when there is none.
        /// </summary>
        public static XElement ElementByLocalName(this XContainer container, string localName)
        {
            return container.ElementsByLocalName(localName).FirstOrDefault();
        }

        /// <summary>
        /// Puts every element and attribute of the document into no namespace and drops the
        /// namespace declarations, so XPath without prefixes matches.
        /// </summary>
        public static void ClearRequiredNamespace(this XDocument document)
        {
            if (document.Root == null)
                return;
            foreach (var element in document.Root.DescendantsAndSelf())
            {
                element.Name = element.Name.LocalName;
                var attributes = element.Attributes()
                    .Where(a => !a.IsNamespaceDeclaration)
                    .Select(a => a.Name.Namespace == XNamespace.None ? a : new XAttribute(a.Name.LocalName, a.Value))
                    .ToList();
                element.ReplaceAttributes(attributes);
            }
        }
    }
}
