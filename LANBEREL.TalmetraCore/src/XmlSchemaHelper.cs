/*
 * Static helpers that read facts from System.Xml.Schema post-validation info: annotation text,
 * whether a node is required or repeatable, and which child element or attribute of a complex type
 * has a given name. The Find methods walk only the compiled particle and attribute collections of
 * a single type, looking at direct children plus one level of choice. ClearSchemaInfo,
 * CopySchemaInfo and IsEmptySchema work as a set on XmlSchemaInfo: clearing writes the values
 * IsEmptySchema tests for, and a copy keeps the earlier values in a separate object.
 */
using System.Linq;
using System.Xml.Schema;

namespace LANBEREL.TalmetraCore
{
    public static class XmlSchemaHelper
    {
        /// <summary>
        /// Compared against MaxOccursString, the text form of maxOccurs.
        /// </summary>
        private const string unbounded = "unbounded";

        /// <summary>
        /// The element declaration wins over the attribute when both are set; a node with neither
        /// yields an empty string.
        /// </summary>
        public static string GetAnnatationFromSchemaInfo(IXmlSchemaInfo info)
        {
            if (info.SchemaElement != null)
                return GetAnnatationText(info.SchemaElement.Annotation);
            if (info.SchemaAttribute != null)
                return GetAnnatationText(info.SchemaAttribute.Annotation);
            return string.Empty;
        }

        /// <summary>
        /// Scans items in order, skipping appinfo and any documentation with no markup, and returns
        /// the Value of the first markup node of the first documentation that has one. For
        /// &lt;xs:documentation&gt;Total amount&lt;/xs:documentation&gt; the result is "Total
        /// amount"; an element node in first place has a null Value.
        /// </summary>
        public static string GetAnnatationText(this XmlSchemaAnnotation annatation)
        {
            if (annatation == null)
                return string.Empty;
            foreach (object annatItem in annatation.Items)
            {
                if (annatItem is XmlSchemaDocumentation)
                {
                    var documentation = annatItem as XmlSchemaDocumentation;
                    var documTexts = documentation.Markup;
                    if (documTexts.Count() > 0)
                        return documTexts[0].Value;
                }
            }
            return string.Empty;
        }

        /// <summary>
        /// For an element, it is required when minOccurs is above zero, so the default of 1 gives
        /// true and minOccurs="0" gives false. For an attribute, only use="required" counts. With
        /// neither declaration the node is treated as required.
        /// </summary>
        public static bool GetIsRequiredFromSchemaInfo(IXmlSchemaInfo info)
        {
            if (info.SchemaElement != null)
            {
                var min = info.SchemaElement.MinOccurs;
                return (min > 0);
            }
            if (info.SchemaAttribute != null)
            {
                return (info.SchemaAttribute.Use == XmlSchemaUse.Required);
            }
            return true;
        }

        /// <summary>
        /// The schema type must be a complex type, or the cast throws. Only attributes declared
        /// directly in its Attributes collection are compared, by local name with no namespace
        /// check. Attribute group references are skipped, and no match yields null.
        /// </summary>
        public static XmlSchemaAttribute FindAttributeInside(string tag, IXmlSchemaInfo schemaInfo)
        {
            XmlSchemaAttribute matchedSchemaEl = null;
            var schemaType = (XmlSchemaComplexType)schemaInfo.SchemaType;
            foreach (var schemaObject in schemaType.Attributes)
            {
                if (schemaObject is XmlSchemaAttribute)
                {
                    var xsdAttr = (XmlSchemaAttribute)schemaObject;
                    if (xsdAttr.Name == tag)
                    {
                        matchedSchemaEl = xsdAttr;
                        break;
                    }
                }
            }
            return matchedSchemaEl;
        }

        public static XmlSchemaElement FindElementInside(string tag, IXmlSchemaInfo schemaInfo)
        {
            var schemaType = schemaInfo.SchemaType;
            return FindElementInside(tag, schemaType);
        }

        /// <summary>
        /// The content particle must be a sequence, choice or all, since a group reference makes
        /// the cast throw; a type with no particle, such as empty or simple content, returns null.
        /// Direct child elements are compared by name, and a nested choice is searched one level
        /// down through FindElemInChoice. Nested sequences are not entered, and the first match in
        /// declaration order wins.
        /// </summary>
        public static XmlSchemaElement FindElementInside(string tag, XmlSchemaType shemaType)
        {
            XmlSchemaElement matchedSchemaEl = null;
            var group = (XmlSchemaGroupBase)((XmlSchemaComplexType)shemaType).Particle;
            if (group == null)
            {
                return null;
            }
            foreach (var schemaObject in group.Items)
            {
                if (schemaObject is XmlSchemaElement)
                {
                    var xsdEl = (XmlSchemaElement)schemaObject;
                    if (xsdEl.Name == tag)
                    {
                        matchedSchemaEl = xsdEl;
                        break;
                    }
                }
                if (schemaObject is XmlSchemaChoice)
                {
                    var xsdEl = (XmlSchemaChoice)schemaObject;
                    var choiсedElement = FindElemInChoice(tag, xsdEl);
                    if (choiсedElement != null)
                    {
                        matchedSchemaEl = choiсedElement;
                        break;
                    }
                }
            }
            return matchedSchemaEl;
        }

        /// <summary>
        /// maxOccurs="unbounded" or any bound above 1 marks an array, so maxOccurs="5" gives true
        /// and the default of 1 gives false. Attributes and nodes without an element declaration
        /// give false.
        /// </summary>
        public static bool GetIsArrayFromSchemaInfo(XmlSchemaInfo xsdSchemaInfo)
        {
            if (xsdSchemaInfo.SchemaElement != null)
            {
                return (xsdSchemaInfo.SchemaElement.MaxOccursString == unbounded || xsdSchemaInfo.SchemaElement.MaxOccurs > 1);
            }
            return false;
        }

        /// <summary>
        /// Looks only at elements directly inside the choice; sequences or choices nested within it
        /// are not searched.
        /// </summary>
        public static XmlSchemaElement FindElemInChoice ( string tag , XmlSchemaChoice elem )
        {
            foreach (var xsdObject in elem.Items)
            {
                if (xsdObject is XmlSchemaElement)
                {
                    var xsdEl = (XmlSchemaElement)xsdObject;
                    if (xsdEl.Name == tag)
                    {
                        return xsdEl;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Удаляет данные в XmlSchemaInfo
        /// Для пустых тэгов в схемах
        /// </summary>
        public static void ClearSchemaInfo(XmlSchemaInfo xmlSchemaInfo)
        {
            xmlSchemaInfo.ContentType = XmlSchemaContentType.Empty;
            xmlSchemaInfo.Validity = XmlSchemaValidity.NotKnown;
            xmlSchemaInfo.IsDefault = false;
            xmlSchemaInfo.IsNil = false;
            xmlSchemaInfo.MemberType = null;
            xmlSchemaInfo.SchemaAttribute = null;
            xmlSchemaInfo.SchemaElement = null;
            xmlSchemaInfo.SchemaType = null;
        }

        /// <summary>
        /// Copies field by field into a new object. The schema declarations and types are shared
        /// references, not cloned, so clearing the original afterwards leaves the copy's values
        /// intact.
        /// </summary>
        public static XmlSchemaInfo CopySchemaInfo(XmlSchemaInfo xmlSchemaInfo)
        {
            return new XmlSchemaInfo()
            {
                ContentType = xmlSchemaInfo.ContentType,
                Validity = xmlSchemaInfo.Validity,
                IsDefault = xmlSchemaInfo.IsDefault,
                IsNil = xmlSchemaInfo.IsNil,
                MemberType = xmlSchemaInfo.MemberType,
                SchemaAttribute = xmlSchemaInfo.SchemaAttribute,
                SchemaElement = xmlSchemaInfo.SchemaElement,
                SchemaType = xmlSchemaInfo.SchemaType
            };
        }

        /// <summary>
        /// Проверяет IXmlSchemaInfo на пустоту ( из ClearSchemaInfo )
        /// </summary>
        public static bool IsEmptySchema(this IXmlSchemaInfo schemaInfo)
        {
            // True when every tested field holds the value ClearSchemaInfo writes. ContentType is
            // not tested, so info with any content type can still count as empty.
            return (schemaInfo.Validity == XmlSchemaValidity.NotKnown && schemaInfo.IsDefault == false &&
                    schemaInfo.IsNil == false && schemaInfo.MemberType == null && schemaInfo.SchemaAttribute == null &&
                    schemaInfo.SchemaElement == null && schemaInfo.SchemaType == null);
        }
    }
}
