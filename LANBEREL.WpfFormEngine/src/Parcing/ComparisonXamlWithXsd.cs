/*
 * Works out validation details for a XAML form element from its XSD description and attaches them
 * to the element. AddXsdInfoToXaml first calls GetXsdInfo, which collects the annotation, the
 * restriction, the position, the occurrence bounds and the use flag. GetRestriction walks the
 * chain of base types recursively, and MergeRestriction folds each level's facets into the result.
 * For a required or always-present node whose restriction has exactly one enumeration, that value
 * is written into the XAML as a static value. After that, a receiver obtained from the shared
 * static infoFabric gets an element built by CreateValidationInfoFromXsdInfo and stripped of
 * namespaces by ClearNameSpace.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Collections;
using System.Data;
using System.Xml.Linq;
using System.Xml.Schema;
using LANBEREL.FormInfrastructure;
using LANBEREL.Utility;
using LANBEREL.WpfFormEngine.XAML;
using LANBEREL.WpfFormEngine.XSD;
using System.Xml;
using LANBEREL.WpfFormEngine.Fabrics;
using LANBEREL.WpfFormEngine.Services;

namespace LANBEREL.WpfFormEngine.Parcing
{
    /// <summary>
    /// Класс, описывающий правила сравнения xaml c xsd
    /// </summary>
    public static class ComparisonXamlWithXsd
    {
        /// <summary>
        /// Public and replaceable static factory shared by every caller; AddXsdInfoToXaml asks it
        /// for a receiver for each XAML element, so swapping it changes where the validation nodes
        /// go.
        /// </summary>
        public static IXsdInfoFabric infoFabric = new XsdInfoFabric();


        /// <summary>
        /// Метод изменяет xaml, добавляя дополнительную информацию, посчитанную из xsd
        /// </summary>
        /// <param name="xaml">xaml-содержимое схемы</param>
        /// <param name="xsdInfo">xsd-cхема, описывающая структуру элемента</param>
        /// <param name="xsdTypeInfo">схема, аггрегирующая элемент</param>
        /// <param name="parentGroupElement">группирующий элемент</param>
        /// <param name="additionalShemas">список дополнительных схем</param>
        public static void AddXsdInfoToXaml(
            XElement xaml, XElement xsdInfo,
            XElement xsdTypeInfo = null,
            XElement parentGroupElement = null,
            IEnumerable<IXsdSchema> additionalShemas = null)
        {
            // Computed first because both the static value and the validation node are derived
            // from it.
            XsdInformation xsdInfoFromXsd = GetXsdInfo(xsdInfo, xsdTypeInfo, parentGroupElement, additionalShemas);


            // When this attribute is present and converts to true, a single enumeration is not
            // turned into a static value; a missing attribute lets it happen.
            var isNotUseEnumerationXsdInfo = xaml.Attribute(XamlNamespace.XAML_XSDEXCHANGEINFO_ISNOTUSEENUMERATIONFROMXSD);

            // Only required or always-present nodes get a fixed value, so an optional node with a
            // single enumeration is left as it is.
            if ((xsdInfoFromXsd.use == XSDNamespace.XSD_VALUE_REQUIRED) || (xsdInfoFromXsd.use == XamlNamespace.XAML_USE_ALWAYS))
            {
                if (isNotUseEnumerationXsdInfo == null || Convert.ToBoolean(isNotUseEnumerationXsdInfo.Value) == false)
                {
                    // Null when there is no restriction or when the enumeration count is anything
                    // other than one.
                    string staticValueFromXsd = GetStaticValueFromRestriction(xsdInfoFromXsd.restriction);
                    if (staticValueFromXsd != null)
                    {
                        XamlParsing.SetStaticValue(ref xaml, staticValueFromXsd);
                    }
                }
            }
            var infoReciever = infoFabric.RegXsdInfo(xaml);
            // A null receiver means this XAML element takes no validation info, and the node is
            // not built at all.
            if (infoReciever != null)
            {
                // Namespaces are stripped before handing the node over, so the receiver sees local
                // names only.
                XElement xsdValidationInfo = ClearNameSpace(CreateValidationInfoFromXsdInfo(xsdInfoFromXsd));
                infoReciever.AddInfo(xsdValidationInfo);
            }
        }

        /// <summary>
        /// Метод вычисляет по xsd необходимую дополнительную информацию для последующей обработки
        /// </summary>
        /// <param name="xsdInfo">xsd-описание xaml-элемента</param>
        /// <param name="xsdTypeInfo">описание типа группы элемента</param>
        /// <param name="parentGroupElement">родительская группа элемента</param>
        /// <param name="additionalShemas">список дополнительных схем</param>
        private static XsdInformation GetXsdInfo(XElement xsdInfo, XElement xsdTypeInfo = null, XElement parentGroupElement = null, IEnumerable<IXsdSchema> additionalShemas = null)
        {
            XsdInformation info = new XsdInformation();
            XElement searchElement;

            // The annotation always comes from the element's own node, even when a separate type
            // description is given.
            info.annotation = xsdInfo.GetAnnotation();

            // The restriction is looked up in the type description when one is passed, otherwise
            // in the element node itself.
            if (xsdTypeInfo == null)
            {
                searchElement = xsdInfo;
            }
            else
            {
                searchElement = xsdTypeInfo;
            }

            info.restriction = GetRestriction(searchElement, additionalShemas);

            // A null position means none was found, and then no position attribute is written.
            int? position = xsdInfo.GetPositionElement(parentGroupElement, additionalShemas);
            if (position != null)
            {
                info.position = position.ToString();
            }
            //Для элемента xsd елемент имя
            if (xsdInfo.IsElement())
            {
                info.nodeName = XSDNamespace.XSD_ELEMENT;
                // IsElementRequired also fills minOccurs and maxOccurs through ref; these values
                // are kept and written out even when the element is optional.
                if (xsdInfo.IsElementRequired(ref info.minOccurs, ref info.maxOccurs))
                {
                    // Collects named descendants whose nearest named ancestor is searchElement,
                    // that is, the first level of named children. For A containing B containing C,
                    // B is collected and C is not, because C's nearest named ancestor is B.
                    List<XElement> emptyElements = (from e in searchElement.Descendants()
                                                    where e.Attribute(XSDNamespace.XSD_NAME) != null
                                                    && e.Ancestors().First(el => el.Attribute(XSDNamespace.XSD_NAME) != null) == searchElement
                                                    select e).ToList();
                    // A required element whose named children are all optional is marked always
                    // rather than required; an element with no named children stays required.
                    if (emptyElements.Count() > 0 && emptyElements.AllOptionalNodes())
                    {
                        info.use = XamlNamespace.XAML_USE_ALWAYS;
                    }
                    else
                    {
                        info.use = XSDNamespace.XSD_VALUE_REQUIRED;
                    }
                }
                else
                {
                    info.use = XSDNamespace.XSD_VALUE_OPTIONAL;
                }
            }
            else
            {
                // Any node that is not an element is treated as an attribute, so it carries no
                // occurrence or position data.
                info.nodeName = XSDNamespace.XSD_ATTRIBUTE;
                if (xsdInfo.IsAttributeRequired())
                {
                    info.use = XSDNamespace.XSD_VALUE_REQUIRED;
                }
                else
                {
                    info.use = XSDNamespace.XSD_VALUE_OPTIONAL;
                }
            }

            return info;
        }
        /// <summary>
        /// Выделяет ограничения (restriction)
        /// </summary>
        /// <param name="seartch">xsd-столбец интересующего элемента</param>
        /// <param name="additionalShemas">Коллекция дополнительных xsd-схем</param>
        /// <returns>Ограничения (restriction)</returns>
        private static XElement GetRestriction(XElement seartch, IEnumerable<IXsdSchema> additionalShemas)
        {
            XElement restriction = null;
            //проверим, не является ли указанный элемент базовым типом
            string baseType = null;
            // For a built-in base type, a synthetic restriction is returned that holds only the
            // base attribute and no facets.
            if (seartch.IsBaseType(ref baseType))
            {
                return CreateRestrictionByBaseType(baseType);
            }

            XElement restrictionInfo = seartch.GetRestrictionFromNode();
            if (restrictionInfo == null)
            {
                return restriction;
            }

            //Проверим, не является ли ограничение типом xsd:типа
            if (restrictionInfo.IsRestrictionBaseType())
            {
                return restrictionInfo;
            }

            //Если ограничение расширяет существующий тип,
            //то попытаемся отыскать его по его имени и объединить
            //с текущим ограничением
            //в результате получим суммарное ограничение
            XAttribute baseTypeRes = restrictionInfo.Attribute(XSDNamespace.XSD_BASE);
            if (baseTypeRes == null)
            {
                return restriction;
            }

            XElement extensibleXsdTypeInfo = null;

            // The base type name is looked up in the node's own document and in the additional
            // schemas. If the base cannot be found or has no restriction, null is returned and the
            // local facets are lost too.
            XElement extensibleBaseXsdTypeInfo = seartch.Document.GetXsdTypeByName(baseTypeRes.Value, additionalShemas);
            if (extensibleBaseXsdTypeInfo == null)
            {
                return restriction;
            }

            // Recursion follows the chain: for C restricting B restricting a built-in type, B's
            // result is computed first and C's facets are then merged over it.
            extensibleXsdTypeInfo = GetRestriction(extensibleBaseXsdTypeInfo, additionalShemas);

            if (extensibleXsdTypeInfo == null)
            {
                return restriction;
            }

            restriction = MergeRestriction(restrictionInfo, extensibleXsdTypeInfo);


            return restriction;
        }

        private static XElement CreateRestrictionByBaseType(string typeName)
        {
            return new XElement(XSDNamespace.XSD_RESTRICTION, new XAttribute(XSDNamespace.XSD_BASE, typeName));
        }

        private static XElement MergeRestriction(XElement typeElement, XElement typeBase)
        {
            // Works on a copy, so the base schema node is not changed; the copy keeps the base's
            // own base attribute.
            XElement restriction = new XElement(typeBase);

            if (restriction != null && typeElement != null)
            {
                // Local facets are appended after the base facets, and base facets of the same
                // kind are removed first, so the derived type narrows its base.
                var localNames = typeElement.Elements().Select(e => e.Name).ToList();
                // For example, a base with maxLength 10 and enumerations X and Y, merged with
                // local enumerations A and B, gives maxLength 10, A, B: both base enumerations are
                // dropped.
                restriction.Elements().Where(e => localNames.Contains(e.Name)).Remove();
                foreach (var node in typeElement.Elements().ToList())
                {
                    XElement xsdRestrictionValue = new XElement(node);
                    restriction.Add(xsdRestrictionValue);
                }
            }

            return restriction;
        }

        /// <summary>
        ///  В случае, если в ограничении присутствует единственный атрибут,
        ///  метод возвращает его значение для сохранения в xaml
        /// </summary>
        /// <param name="restriction">Информация об ограничении</param>
        /// <returns>Статическое значение</returns>
        private static string GetStaticValueFromRestriction(XElement restriction)
        {
            string staticValue = null;
            if (restriction == null)
            {
                return staticValue;
            }

            // Matching is done by local name, so the schema prefix does not matter.
            List<XElement> enumerations = (from elementEnumeration in restriction.Elements()
                                           where elementEnumeration.Name.LocalName == XSDNamespace.XSD_ENUMERATION
                                           select elementEnumeration).ToList();

            // Exactly one enumeration yields a value; zero or several yield null.
            if (enumerations.Count == 1)
            {
                staticValue = GetParams.GetValue(enumerations.First());
            }

            return staticValue;
        }

        /// <summary>
        /// Метод формирует узел, предназначенный для добавления в xaml
        /// </summary>
        /// <param name="info">Структура</param>
        /// <returns>Узел, предназначенный для добавления в xaml</returns>
        private static XElement CreateValidationInfoFromXsdInfo(XsdInformation info)
        {
            // The node name is either the XSD element or the XSD attribute name chosen in
            // GetXsdInfo.
            XElement result = new XElement(info.nodeName);

            if (info.nodeName == XSDNamespace.XSD_ELEMENT)
            {
                XAttribute maxOccursAttr = new XAttribute(XSDNamespace.XSD_MAXOCCURS, info.maxOccurs);
                XAttribute minOccursAttr = new XAttribute(XSDNamespace.XSD_MINOCCURS, info.minOccurs);
                XAttribute positionAttr = null;
                if (info.position != null)
                {
                    positionAttr = new XAttribute(XamlNamespace.XAML_POSITION, info.position);
                }

                // XElement.Add ignores null content, so no position attribute appears when the
                // position is unknown.
                result.Add(minOccursAttr, maxOccursAttr, positionAttr);
            }

            XAttribute useAttr = new XAttribute(XSDNamespace.XSD_USE, info.use);

            // A null annotation or restriction is skipped in the same way; the restriction goes in
            // as a child element.
            result.Add(useAttr, info.annotation, info.restriction);

            return result;
        }

        /// <summary>
        /// Rebuilds the element recursively with local names only, both for the element and for its
        /// attributes.
        /// </summary>
        private static XElement ClearNameSpace(XElement element)
        {
            XElement result = new XElement(element.Name.LocalName);
            foreach (var att in element.Attributes())
            {
                String value = att.Value;

                // The test is made on the element being copied; attributes of a pattern element
                // keep their whole value, so a regular expression that contains a colon is not
                // cut.
                if (att.Parent != null && att.Parent.NodeType == XmlNodeType.Element
                    && att.Parent.Name.LocalName == XSDNamespace.XSD_PATTERN)
                {
                    XAttribute xa = new XAttribute(att.Name.LocalName, value);
                    result.Add(xa);
                }
                else
                {
                    // Other values drop a prefix: "xs:string" becomes "string". A value with no
                    // colon or with several colons is kept as is.
                    string[] parts = value.Split(new char[] { ':' });
                    if (parts.Count() == 2)
                    {
                        value = parts[1];
                    }

                    XAttribute xa = new XAttribute(att.Name.LocalName, value);
                    result.Add(xa);
                }

            }
            // A leaf element keeps its text; for an element with children only the child elements
            // are copied, and any text mixed in between them is not carried over.
            if (element.Elements().Count() == 0)
            {
                result.Value = element.Value;
            }
            else
            {
                foreach (var el in element.Elements())
                {
                    XElement xe = ClearNameSpace(el);
                    result.Add(xe);
                }
            }

            return result;
        }

    }
}
