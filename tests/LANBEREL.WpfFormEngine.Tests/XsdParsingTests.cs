/*
 * Checks that looking up a field's schema declaration by name returns the element in the searched
 * element's own sequence, not a same-named element nested deeper.
 */
using System.Xml.Linq;
using LANBEREL.WpfFormEngine.VOC;
using Xunit;

namespace LANBEREL.WpfFormEngine.Tests
{
    /// <summary>
    /// How a form field's tag finds its declaration in the report's schema.
    /// </summary>
    public class XsdParsingTests
    {
        [Fact]
        public void Field_is_found_in_its_own_element_although_a_nested_element_has_the_same_name()
        {
            var doc = XElement.Parse(
                "<xs:element name='Doc' xmlns:xs='http://www.w3.org/2001/XMLSchema'><xs:complexType><xs:sequence>" +
                "<xs:element name='Sum'/>" +
                "<xs:element name='Item'><xs:complexType><xs:sequence><xs:element name='Sum'/></xs:sequence></xs:complexType></xs:element>" +
                "</xs:sequence></xs:complexType></xs:element>");

            // GetMethod without binding flags finds only a public method, and passing null as the
            // target means the method is static.
            var find = typeof(DictionaryHelper).Assembly.GetType("LANBEREL.WpfFormEngine.XSD.XsdParsing").GetMethod("GetNodeFromElement");
            var found = (XElement)find.Invoke(null, new object[] { doc, "Sum", "element", null });

            // Assert.Same needs the very node of this tree: the first element in Doc's sequence,
            // which is the outer Sum and not the one inside Item.
            Assert.Same(doc.Element(doc.Name.Namespace + "complexType").Element(doc.Name.Namespace + "sequence").Element(doc.Name.Namespace + "element"), found);
        }
    }
}
