/*
 * Static extension helpers that walk XSD schemas held as LINQ to XML trees and answer what the
 * form engine needs: which node matches a name or path, which named type or global element stands
 * behind a node, whether a node is required, which choice branch fits a set of names, and at what
 * ordinal position an element sits. GetXsdDataElement resolves a node in a fixed order: its type
 * attribute (GetXsdTypeByNode, GetXsdTypeByName), then its ref (GetReferenceElement), then an
 * extension base (GetBaseElement), and finally the node itself. Names carrying an alias before ':'
 * are looked up in the IXsdSchema list passed as additionalShemas, using NamespaceAliasInParent,
 * TargetNamespaceName, IsImport and IsInclude. Most lookups return null unless exactly one
 * candidate matches. GetBaseElement rewrites the tree it is given in place.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using System.Xml.Linq;

using System.Xml;
using System.Text.RegularExpressions;
using LANBEREL.Utility.Extensions;
using LANBEREL.FormInfrastructure;
using LANBEREL.WpfFormEngine.XAML;
using LANBEREL.WpfFormEngine.XML;

namespace LANBEREL.WpfFormEngine.XSD
{
    /// <summary>
    /// Разбирает xsd и ищет необходимые для программы данные
    /// </summary>
    internal static class XsdParsing
    {
        /// <summary>
        /// Local name of the node attribute that GetXsdTypeByNode reads; its value goes to
        /// GetXsdTypeByName as the xmlns filter that selects imported schemas by
        /// TargetNamespaceName.
        /// </summary>
        private static string DefaultNamespace = "xmlns";

        /// <summary>
        /// Separates an alias from a local name in ref, type and path strings such as "ns:Item";
        /// most splits take the alias from before the first occurrence, while
        /// GetTagWithoutNamespaceAlias keeps only the text after the last one.
        /// </summary>
        private static char NamespaceAliasSeparator = ':';


        /// <summary>
        /// Получение элемента схемы XSD
        /// </summary>
        /// <param name="xsdDocument">XSD-документ</param>
        /// <returns></returns>
        public static XElement GetSchemaRoot(this XDocument xsdDocument)
        {
            // Only direct children of the document root are checked, and the first one whose local
            // name is XSD_ELEMENT is returned; First throws InvalidOperationException when there
            // is none.
            return xsdDocument.Root.Elements().Where(e => e.Name.LocalName == XSDNamespace.XSD_ELEMENT).ToList().First();           
        }

        /// <summary>
        /// Поиск узла в узле
        /// </summary>
        /// <param name="xsdNode"></param>
        /// <param name="path"></param>
        /// <param name="nodeTypeName"></param>
        /// <returns></returns>
        public static XElement GetNodeFromElement(this XElement xsdNode, string path, string nodeTypeName, IEnumerable<IXsdSchema> additionalShemas = null)
        {
            // Stays null unless exactly one candidate is found, so both "no match" and "ambiguous"
            // give null.
            XElement element = null;
            // A name attribute on xsdNode switches the search to the scoped form below, which also
            // matches refs and group refs; without it, only name matches count.
            XAttribute nameAttribute = xsdNode.Attribute(XSDNamespace.XSD_NAME);
            // True when exactly one descendant's first attribute is a ref whose value equals the
            // whole aliased path; in that case the alias is kept in path instead of being cut off
            // below.
            bool elementRefIsSelf = xsdNode.DescendantNodes().Where(e => e is XElement && ((XElement)e).FirstAttribute != null && ((XElement)e).FirstAttribute.Name != null && ((XElement)e).FirstAttribute.Name.LocalName == XSDNamespace.XSD_REF && ((XElement)e).FirstAttribute.Value == path && path.Contains(NamespaceAliasSeparator)).ToList().Count == 1;
            List<XElement> foundedElements;
           

            // Three path shapes are handled: "ns:Item" without parentheses loses its alias and
            // becomes "Item"; "(ns:Grp)Item" may lose the alias in the branch below; anything else
            // is used as given.
            if (path.Contains(NamespaceAliasSeparator) && !elementRefIsSelf &&!path.Contains("("))
                path = path.Substring(path.IndexOf(NamespaceAliasSeparator) + 1);
            else if (path.Contains(NamespaceAliasSeparator) && path.Contains("(") && additionalShemas!=null)
            {
                // Assumes the path opens with "(": for "(ns:Grp)Item" this takes the characters
                // from index 1 up to ':', giving "ns".
                string namespaceAlias = path.Substring(1, path.IndexOf(NamespaceAliasSeparator)-1);

                // Picks the extra schema whose DefaultNamespaceName equals xsdNode's default
                // namespace; FirstOrDefault yields null when none does, which the next check
                // allows for.
                IXsdSchema schema = additionalShemas.ToList().FirstOrDefault(e => e.DefaultNamespaceName == xsdNode.GetDefaultNamespace().ToString());

                // Only when that schema is known in the parent under the same alias is "ns:"
                // removed, so "(ns:Grp)Item" becomes "(Grp)Item"; otherwise the path keeps its
                // alias.
                if (schema.IsNotNull() && schema.NamespaceAliasInParent == namespaceAlias)
                    path = path.Replace(namespaceAlias + NamespaceAliasSeparator.ToString(), "");
            }

            foundedElements = new List<XElement>();

            // With a name on xsdNode, First in the ancestor test below cannot fail, because
            // xsdNode itself is a named ancestor of every descendant.
            if (nameAttribute != null)
            {

                // A descendant matches when it is a nodeTypeName node named path, or carries a
                // non-empty ref equal to path once both sides lose their alias ("ns:Item" against
                // "Item"), or is a group whose ref equals the parenthesized group in path ("Grp"
                // for "(Grp)Item"); in every case its nearest named ancestor must be xsdNode, so
                // nodes inside nested named elements or types are skipped.
                foundedElements = xsdNode.Descendants().Where(e =>
                    ((e.Name.LocalName == nodeTypeName && e.Attribute(XSDNamespace.XSD_NAME) != null && e.Attribute(XSDNamespace.XSD_NAME).Value == path) ||
                    (e.Attribute(XSDNamespace.XSD_REF) != null &&
                        !e.Attribute(XSDNamespace.XSD_REF).Value.IsNullEmpty() &&
                        GetTagWithoutNamespaceAlias(e.Attribute(XSDNamespace.XSD_REF).Value) == GetTagWithoutNamespaceAlias(path)||
                        e.Name.LocalName == XSDNamespace.XSD_GROUP && e.Attribute(XSDNamespace.XSD_REF).Value == GetGroupFromTagPath(path)
                    )) && e.Ancestors().First(el => el.Attribute(XSDNamespace.XSD_NAME) != null) == xsdNode
                ).ToList();
            }
            else
            {
                // Unnamed xsdNode: any descendant at any depth with the requested local name and
                // exact name counts, with no scoping by named ancestors.
                foundedElements = foundedElements = xsdNode.Descendants().Where(e => e.Name.LocalName == nodeTypeName && e.Attribute(XSDNamespace.XSD_NAME) != null && e.Attribute(XSDNamespace.XSD_NAME).Value == path).ToList();
            }
            
            int elementsCount = foundedElements.Count();
            // The zero test is covered by the equality test; only a single match is returned.
            if (elementsCount != 0 && elementsCount==1)
                element = foundedElements.First();

            return element;
        }

        /// <summary>
        /// Keeps the text after the last separator, e.g. "a:b:Item" gives "Item"; a value without
        /// ':' is returned unchanged.
        /// </summary>
        private static string GetTagWithoutNamespaceAlias(string value)
        {
            if (value.Contains(NamespaceAliasSeparator))
                value = value.Split(NamespaceAliasSeparator).Last();

            return value;
        }


        private static string GetGroupFromTagPath(string path)
        {
            // Greedy pattern from the first "(" to the last ")": "(Grp)Item" matches "(Grp)" and
            // trimming leaves "Grp"; with no parentheses Regex.Match gives an empty Value.
            string pattern = @"\(.*\)";
            return Regex.Match(path, pattern).Value.Trim('(', ')');
        }

        private static string GetTagPathWithoutGroup(string path)
        {
            // Same greedy pattern, passed to ReplaceByRegEx with an empty replacement, so the
            // whole parenthesized group prefix is dropped, e.g. "(ns:Grp)Item" leaves "Item".
            string pattern = @"\(.*\)";
            return path.ReplaceByRegEx(pattern, "");
        }

        /// <summary>
        /// Поиск элемента в узле
        /// </summary>
        /// <param name="xsdNode"></param>
        /// <param name="name"></param>
        /// <returns></returns>
        public static XElement GetElementFromDataNode(XElement xsdNode, string name, IEnumerable<IXsdSchema> additionalShemas)
        {
            // Tries the resolved data element of xsdNode first and falls back to elements reached
            // through group references; the first non-null result wins.
            XElement scopeElement = null;

            // No path is passed, so a ref on xsdNode is resolved only through its plain ref value.
            XElement dataElement = GetXsdDataElement(xsdNode, null, additionalShemas);

            // additionalShemas is not passed here, so the aliased "(ns:Grp)" branch of
            // GetNodeFromElement does not run for this direct lookup.
            scopeElement = GetNodeFromElement(dataElement, name, XSDNamespace.XSD_ELEMENT, null);


            if (scopeElement == null)
            {
                // Every group node anywhere under xsdNode is tried in document order until one
                // yields a result.
                foreach (var groupElement in xsdNode.Descendants().Where(d => d.Name.LocalName == XSDNamespace.XSD_GROUP))
                {
                    // Builds the composite path that GetNodeFromElement and GetReferenceElement
                    // understand: a group ref "ns:Common" and name "Code" give "(ns:Common)Code".
                    string elementName = "(" + groupElement.Attributes().FirstOrDefault(a => a.Name.LocalName == XSDNamespace.XSD_REF).Value + ")" + name;
                    // Matches the group node itself through its ref, since the scoped search
                    // compares group refs with the parenthesized part of the path.
                    XElement elementInGroup = GetNodeFromElement(xsdNode, elementName, XSDNamespace.XSD_ELEMENT, null);
                    // GetReferenceElement throws when a group or its element cannot be pinned
                    // down, and a null elementInGroup fails inside GetXsdDataElement; the empty
                    // catch turns both into "try the next group".
                    try
                    {
                        scopeElement = GetXsdDataElement(elementInGroup, elementName, additionalShemas);
                        
                    }
                    catch (Exception)
                    {
                    }
                    if (scopeElement != null)
                        break;
                }
            }

            return scopeElement;
        }

        /// <summary>
        /// Поиск реального XSD-типа элемента
        /// </summary>
        /// <param name="xsdEqual">Узел схемы</param>
        /// <returns></returns>
        public static XElement GetXsdDataElement(this XElement xsdEqual, string path=null, IEnumerable<IXsdSchema> additionalShemas = null)
        {
            // A named type from the type attribute has priority; refs and extensions are only
            // considered when no type is found.
            XElement result = GetXsdTypeByNode(xsdEqual, additionalShemas);
            if (result == null)
            {
                // The path is forwarded so a group ref can be resolved to the element named after
                // the parenthesized group.
                result = GetReferenceElement(xsdEqual, path, additionalShemas);

                // For element refs, a referenced global element that itself has a type is resolved
                // again to its type definition; an element found through a group ref is returned
                // as is.
                if (result != null && xsdEqual.Name.LocalName != XSDNamespace.XSD_GROUP)
                    if (result.Attributes().Any(e => e.Name.LocalName == XSDNamespace.XSD_TYPE))
                        result = GetXsdDataElement(result, path, additionalShemas);

            }

            // Reached only when neither type nor ref produced anything; GetBaseElement may inline
            // base types into xsdEqual's own tree.
            if (result==null)
                result = GetBaseElement(xsdEqual, additionalShemas);

            // As a last resort the node is its own data element, so a non-null input never yields
            // null here, though GetReferenceElement can throw.
            if (result == null)
                result = xsdEqual;

            return result;
        }

       
        /// <summary>
        /// Возвращает элемент-расширение, к которому присоединена копия родительского типа
        /// </summary>
        /// <param name="xsdEqual"></param>
        /// <param name="additionalShemas"></param>
        /// <returns></returns>
        public static XElement GetBaseElement(this XElement xsdEqual, IEnumerable<IXsdSchema> additionalShemas = null)
        {
            // Takes the first extension in document order within xsdEqual and its descendants,
            // including xsdEqual itself.
            XElement baseElement = xsdEqual.DescendantsAndSelf().FirstOrDefault(e => e.Name.LocalName == XSDNamespace.XSD_EXTENSION);
            // A detached node is skipped because the base type is looked up from the owning
            // document's root.
            if (baseElement != null && baseElement.Document != null)
            {
                XAttribute baseAttribute = baseElement.Attribute(XSDNamespace.XSD_BASE);
                // The base attribute must be present on the extension; its value is resolved like
                // any type name, including alias and extra schema handling.
                XElement typeElement = GetXsdTypeByName(baseElement.Document, baseAttribute.Value, additionalShemas);
                if (typeElement != null)
                {
                    // Works on a copy so the global named type stays intact for other lookups and
                    // for other elements that use it.
                    typeElement = new XElement(typeElement);

                    // Removing the name keeps the inlined copy from acting as a named scope:
                    // GetFirstParent, GetChildren and similar searches stop at the nearest named
                    // ancestor, so the extension's children stay owned by the enclosing element.
                    XAttribute nameAttribute = typeElement.Attribute(XSDNamespace.XSD_NAME);

                    if (nameAttribute != null)
                        nameAttribute.Remove();

                    // The extension's own children are appended after the base type's content;
                    // LINQ to XML adds copies of elements that already have a parent, and the
                    // originals leave with the extension node below.
                    foreach (XElement element in baseElement.Elements().ToList())
                        typeElement.Add(element);

                    // The merged copy takes the extension's place in the tree, keeping the
                    // position among its siblings.
                    baseElement.AddAfterSelf(typeElement);
                    baseElement.Remove();

                    // Repeats until no extension remains, which also expands extensions brought in
                    // by an inlined base type that itself derives from another type.
                    if (xsdEqual.DescendantsAndSelf().Any(e => e.Name.LocalName == XSDNamespace.XSD_EXTENSION))
                        GetBaseElement(xsdEqual, additionalShemas);

                    // The changed input node is returned, not the inlined type.
                    return xsdEqual;
                }
            }

            // Null when there is no extension, the node is detached, or the base type is not
            // found; in these cases the tree is left unchanged.
            return null;
        }

        /// <summary>
        /// Возвращает определение типа по ссылке на существующий элемент
        /// </summary>
        /// <param name="xsdEqual">Узел схемы</param>
        /// <returns></returns>
        private static XElement GetReferenceElement(XElement xsdEqual, string path, IEnumerable<IXsdSchema> additionalShemas = null)
        {
            // Without a ref this returns null so the caller can move on; with a ref it either
            // returns a node or throws.
            XAttribute reference = xsdEqual.Attribute(XSDNamespace.XSD_REF);
            if (reference != null)
            {
                XDocument document = xsdEqual.Document;
                // Root-level lookups need the owning document.
                if (document == null) throw new Exception("Элемент не принадлежит документу");

                // Group refs need a composite path "(Grp)Item" or "(ns:Grp)Item", as built by
                // GetElementFromDataNode, naming the element to find inside the group.
                if (xsdEqual.Name.LocalName == XSDNamespace.XSD_GROUP)
                {
                    // The element name inside the group, e.g. "Item" for "(ns:Grp)Item".
                    string tagName = GetTagPathWithoutGroup(path);
                    string namespaceForType = string.Empty;
                    bool includesAlreadyChecked = false;

                    // For "(ns:Grp)Item" this gives alias "ns" and trims path first to "Grp)Item"
                    // and then to "Grp".
                    if (path.Contains(NamespaceAliasSeparator))
                    {
                        namespaceForType = path.Substring(1, path.IndexOf(':') - 1);
                        path = path.Remove(0, path.IndexOf(':') + 1);
                        path = path.Remove(path.IndexOf(')'));

                        includesAlreadyChecked = true;
                    }

                    XElement rootGrops;
                    if (includesAlreadyChecked)
                    {
                        // The schema known in the parent under that alias; several schemas sharing
                        // the alias make SingleOrDefault throw.
                        IXsdSchema schema = additionalShemas.SingleOrDefault(el => el.NamespaceAliasInParent == namespaceForType);

                        // Exactly one first-level group of that schema must carry the name, or
                        // Single throws.
                        rootGrops = schema
                                        .FirstLevelElements.Where(e => e.Name.LocalName == XSDNamespace.XSD_GROUP).ToList()
                            .Single(e => e.Attribute(XSDNamespace.XSD_NAME) != null && e.Attribute(XSDNamespace.XSD_NAME).Value == path);

                        // If the group only refers to the element by ref, the global declaration
                        // with that name in the same schema is returned; Single requires exactly
                        // one first-level node of any kind with that name.
                        if (rootGrops.Descendants().Any(e => e.Name.LocalName == XSDNamespace.XSD_ELEMENT && e.Attribute(XSDNamespace.XSD_REF) != null && e.Attribute(XSDNamespace.XSD_REF).Value == tagName))
                        {
                            return schema
                                .FirstLevelElements.Single(e => e.Attribute(XSDNamespace.XSD_NAME) != null && e.Attribute(XSDNamespace.XSD_NAME).Value == tagName);
                        }
                    }
                    else
                    {
                        // Without an alias, groups from included schemas are searched together
                        // with the current document's top-level nodes.
                        IList<XElement> elements = new List<XElement>();
                        elements.AddRange(
                            additionalShemas.Where(e => e.IsInclude).SelectMany(e => e.GroupsElements));

                        // Here the group is matched by the ref value of the node itself rather
                        // than by path; Union drops nodes that appear in both sources.
                        rootGrops = document.Root.Elements().Union(elements).SingleOrDefault(
                            e =>e.Name.LocalName == XSDNamespace.XSD_GROUP &&
                                e.Attribute(XSDNamespace.XSD_NAME) != null &&
                                e.Attribute(XSDNamespace.XSD_NAME).Value == reference.Value);

                        if (rootGrops.Descendants().Any(e => e.Name.LocalName == XSDNamespace.XSD_ELEMENT && e.Attribute(XSDNamespace.XSD_REF) != null && e.Attribute(XSDNamespace.XSD_REF).Value == tagName))
                        {
                            // A ref inside the group leads to the global declaration of that name;
                            // SingleOrDefault can return null, and GetXsdDataElement then falls
                            // back to GetBaseElement.
                            return document.Root.Elements().Union(elements).SingleOrDefault(
                                e => e.Attribute(XSDNamespace.XSD_NAME) != null && e.Attribute(XSDNamespace.XSD_NAME).Value == tagName
                                );
                        }
                    }

                    if (rootGrops == null)
                        throw new Exception("Невозможно определить элемент схемы с именем " + reference.Value);

                    // Otherwise the element must be declared inside the group, at any depth,
                    // exactly once by name.
                    var elementReferences = rootGrops.Descendants().Where(e => e.Name.LocalName == XSDNamespace.XSD_ELEMENT && e.Attribute(XSDNamespace.XSD_NAME) != null && e.Attribute(XSDNamespace.XSD_NAME).Value == tagName);
                    if (elementReferences.Count() == 1)
                        return elementReferences.First();

                    throw new Exception("Невозможно определить элемент схемы с именем " + reference.Value);
                }
                else
                {
                    // Element refs accept an optional path "ns:Item" that points into the extra
                    // schema known under alias "ns".
                    bool includesAlreadyChecked = false;
                    
                    IList<XElement> rootElements = new List<XElement>();
                    string namespaceForType = string.Empty;

                    // Unlike the group branch, a null or blank path is allowed and means "look in
                    // the current document".
                    if (!path.IsNullEmptyOrWhiteSpace() && path.Contains(NamespaceAliasSeparator))
                    {
                        namespaceForType = path.Substring(0, path.IndexOf(NamespaceAliasSeparator));
                        path = path.Remove(0, path.IndexOf(NamespaceAliasSeparator) + 1);

                        includesAlreadyChecked = true;
                    }

                    // For "ns:Item" only top-level element declarations named "Item" in the schema
                    // with alias "ns" count.
                    if (includesAlreadyChecked)
                    {
                        rootElements = additionalShemas.SingleOrDefault(el => el.NamespaceAliasInParent == namespaceForType)
                            .FirstLevelElements.Where(e => e.Name.LocalName == XSDNamespace.XSD_ELEMENT).ToList()
                            .Where(e => e.Attribute(XSDNamespace.XSD_NAME) != null && e.Attribute(XSDNamespace.XSD_NAME).Value == path).ToList();
                    }
                    else
                    {
                        // Without an aliased path the full ref value is compared with top-level
                        // element names, so a prefixed ref such as "ns:Item" finds nothing here.
                        rootElements = document.Root.Elements().Where(e =>
                            e.Name.LocalName == XSDNamespace.XSD_ELEMENT &&
                            e.Attribute(XSDNamespace.XSD_NAME) != null &&
                            e.Attribute(XSDNamespace.XSD_NAME).Value == reference.Value
                        ).ToList();
                    }

                    // Only a unique match is returned; zero or several fall through to the
                    // exception below.
                    if (rootElements.Count == 1)
                        return rootElements.First();
                }

                throw new Exception("Невозможно определить элемент схемы с именем " + reference.Value);
            }
            
            return null;
        }

        /// <summary>
        /// Поиск реального XSD-типа элемента
        /// </summary>
        /// <param name="node">Узел схемы</param>
        /// <returns></returns>
        public static XElement GetXsdTypeByNode(XElement node, IEnumerable<IXsdSchema> additionalShemas)
        {
            
            // Null when the node has no type attribute or is not part of a document.
            XElement dataElement = null;
            XAttribute xsdType = node.Attribute(XSDNamespace.XSD_TYPE);
            if (xsdType != null)
            {
                XDocument document = node.Document;
                if (document != null)
                    dataElement = GetXsdTypeByName(document, xsdType.Value, additionalShemas, node.Attributes().With(a => a.FirstOrDefault(e=>e.Name.LocalName==DefaultNamespace).With(e=>e.Value)));
            }
            return dataElement;
        }

        /// <summary>
        /// Поиск реального XSD-типа элемента
        /// </summary>
        /// <param name="document">Документ типа</param>
        /// <param name="typeName">Имя типа</param>
        /// <param name="xmlns">Данные пространства имен type (если есть у элемента)</param>
        /// <returns></returns>
        public static XElement GetXsdTypeByName(this XDocument document, string typeName, IEnumerable<IXsdSchema> additionalShemas, string xmlns = null)
        {
            // Null unless exactly one named complexType or simpleType matches in the chosen search
            // set.
            XElement dataElement = null;

            IList<XElement> rootTypes = new List<XElement>();
            IList<XElement> addedShemasElements = new List<XElement>();
            IEnumerable<XElement> searchedTypes = new List<XElement>();

            bool isTheSameTargetNamespace = false;

            // Without extra schemas this block is skipped, so only the document's top-level nodes
            // are searched and an aliased name is compared verbatim.
            if (additionalShemas != null && additionalShemas.Count() > 0)
            {
                // Types of imported schemas whose target namespace equals xmlns are collected, and
                // the search is then limited to that collected set.
                if (!xmlns.IsNullEmptyOrWhiteSpace())
                {
                    var additionalSchemasWithxmlns = additionalShemas.Where(e => e.TargetNamespaceName == xmlns);
                    foreach (var item in additionalSchemasWithxmlns)
                    {
                        if (item.IsImport)
                        {
                            addedShemasElements.AddRange(item.TypesElements);
                            isTheSameTargetNamespace = true;
                        }
                    }
                }
                // An aliased name is looked up in the schemas known in the parent under that alias
                // and loses its prefix, e.g. "ns:Code" becomes "Code".
                if (typeName.Contains(NamespaceAliasSeparator))
                {
                    string namespaceForType = typeName.Substring(0, typeName.IndexOf(NamespaceAliasSeparator));

                    IEnumerable<IXsdSchema> schemasWithAlias = additionalShemas.Where(s => s.NamespaceAliasInParent == namespaceForType);
                    if (schemasWithAlias != null && schemasWithAlias.Count() > 0)
                    {
                        addedShemasElements.AddRange(schemasWithAlias.SelectMany(e => e.TypesElements));
                        typeName = typeName.Remove(0, typeName.IndexOf(NamespaceAliasSeparator) + 1);
                    }

                    // The flag is set even when no schema has the alias, so a name such as
                    // "xs:string" with no "xs" schema is searched only in the collected set and
                    // gives null.
                    isTheSameTargetNamespace = true;
                }
                // Included schemas share the current target namespace, so their types join the
                // current document's top-level nodes.
                if (!isTheSameTargetNamespace)
                {
                    rootTypes.AddRange(additionalShemas.Where(e => e.IsInclude).SelectMany(e => e.TypesElements));
                }
            }

            // In the aliased or imported case the current document is not searched at all.
            if (isTheSameTargetNamespace)
            {
                searchedTypes = addedShemasElements.Where(e =>
                    (e.Name.LocalName == XSDNamespace.XSD_COMPLEXTYPE || e.Name.LocalName == XSDNamespace.XSD_SIMPLETYPE) &&
                    e.Attribute(XSDNamespace.XSD_NAME) != null && e.Attribute(XSDNamespace.XSD_NAME).Value == typeName).ToList();
            }
            else
            {
                // Union keeps nodes that appear both at the top level and among the included
                // schemas' types only once.
                searchedTypes = document.Root.Elements().Union(rootTypes).Where(e =>
                    (e.Name.LocalName == XSDNamespace.XSD_COMPLEXTYPE || e.Name.LocalName == XSDNamespace.XSD_SIMPLETYPE) &&
                    e.Attribute(XSDNamespace.XSD_NAME) != null && e.Attribute(XSDNamespace.XSD_NAME).Value == typeName).ToList();
            }          

            if (searchedTypes.Count() != 0 && searchedTypes.Count() == 1)
                dataElement = searchedTypes.First();

            return dataElement;
        }

        /// <summary>
        /// Получнеие списка элементов для выбора
        /// </summary>
        /// <param name="names">Список событий, которые должны быть выбраны</param>
        /// <param name="currentXsd">Узел схемы</param>
        /// <returns></returns>
        public static XElement GetChoiceElement(this List<string> names, XElement currentXsd)
        {
            // Unlike other lookups, this compares the full XName, so choice nodes are recognized
            // only in the namespace given by XSD_NAMESPACE.
            XName choice = XSDNamespace.XSD_NAMESPACE + XSDNamespace.XSD_CHOICE;
            // The candidates are the direct children of every choice whose nearest named ancestor
            // is currentXsd, so choices inside nested named elements are ignored.
            List<XElement> choices = currentXsd.Descendants().Where(e => e.Name == choice && e.Ancestors().FirstOrDefault(a => a.Attribute(XSDNamespace.XSD_NAME) != null) == currentXsd).Elements().ToList();
            // Score per candidate: a named child scores 1 if its name is in names; an unnamed
            // child, such as a sequence, scores the number of its direct named children whose
            // names are in names.
            Dictionary<XElement, int> prokbearElements = new Dictionary<XElement, int>();
            foreach (var elem in choices)
            {
                XAttribute name = elem.Attribute(XSDNamespace.XSD_NAME);
                if (name != null)
                {
                    if (names.Contains(name.Value))
                        prokbearElements[elem] = 1;
                }
                else
                {
                    List<XElement> inChoice = elem.Elements().Where(e => e.Attribute(XSDNamespace.XSD_NAME) != null && names.Contains(e.Attribute(XSDNamespace.XSD_NAME).Value)).ToList();
                    if (inChoice.Count > 0)
                        prokbearElements[elem] = inChoice.Count;
                }
            }

            // No candidate scored, so nothing fits.
            if (prokbearElements.Count == 0)
                return null;

            // A single scoring candidate is the answer whatever its score.
            if (prokbearElements.Count == 1)
                return prokbearElements.First().Key;
            else
            {
                // With one wanted name, an answer exists only when exactly one scoring candidate
                // carries a name: for names {"A"} with element A and a sequence holding A, element
                // A wins; two named candidates or only unnamed ones give null.
                if (names.Count == 1)
                {
                    XElement answer = null;
                    foreach (var element in prokbearElements)
                    {
                        if (element.Key.Attribute(XSDNamespace.XSD_NAME) != null)
                        {
                            if (answer != null)
                                return null;

                            answer = element.Key;
                        }
                    }

                    return answer;
                }
                else
                {
                    // Several names: the highest score wins, e.g. for {"A","B"} a sequence holding
                    // A and B (2) beats element A (1); all scores are at least 1, so the first
                    // entry sets the maximum without a tie.
                    int? maximum = 0;
                    XElement answer = null;
                    bool tie = false;
                    foreach (var element in prokbearElements)
                    {
                        // A tie at the final maximum gives null. A tie with a value that is later
                        // beaten still resolves to the higher score.
                        if (maximum != 0 && element.Value == maximum)
                        {
                            tie = true;
                        }

                        if (element.Value > maximum)
                        {
                            maximum = element.Value;
                            answer = element.Key;
                            tie = false;
                        }
                    }

                    if (tie)
                        return null;

                    return answer;
                }
            }
        }

        /// <summary>
        /// Ищет ограничение в потомках переданного узла
        /// </summary>
        /// <param name="node">Узел схемы</param>
        /// <returns></returns>
        public static XElement GetSimpleTypeFromNode(XElement node)
        {
            XElement annotationElement = null;
            // Searches all descendants, not just direct children, and returns null unless exactly
            // one simpleType is found.
            List<XElement> foundSimpleTypes = node.Descendants().Where(e => e.Name.LocalName == XSDNamespace.XSD_SIMPLETYPE).ToList();
            int annotationCount = foundSimpleTypes.Count;
            if (annotationCount != 0 && annotationCount == 1)
                annotationElement = foundSimpleTypes.First();
            return annotationElement;
        }

        /// <summary>
        /// Ищет аннотацию в потомках переданного узла
        /// </summary>
        /// <param name="node">Узел схемы</param>
        /// <returns></returns>
        public static XElement GetAnnotation(this XElement node)
        {
            XElement annotationElement = null;
            // Only direct children count; zero or several annotations give null.
            List<XElement> foundAnnotations = node.Elements().Where(e => e.Name.LocalName == XSDNamespace.XSD_ANNOTATION).ToList();
            int annotationCount = foundAnnotations.Count();
            if (annotationCount != 0 && annotationCount == 1)
                annotationElement = foundAnnotations.First();
            return annotationElement;
        }

        /// <summary>
        /// Проверка на элемент
        /// </summary>
        /// <param name="node">Узел схемы</param>
        /// <returns></returns>
        public static bool IsElement(this XElement node)
        {
            // Only the local name is compared, so the namespace prefix is not checked.
            if (node.Name.LocalName == XSDNamespace.XSD_ELEMENT)
                return true;
            return false;
        }

        /// <summary>
        /// Проверка на обязательный элемент
        /// </summary>
        /// <param name="node">Узел схемы</param>
        /// <param name="minOccurs">Ссылка на минимальное значение</param>
        /// <param name="maxOccurs">Ссылка на максимальное значение</param>
        /// <returns></returns>
        public static bool IsElementRequired(this XElement node, ref string minOccurs, ref string maxOccurs)
        {
            // Fills both output values first, so callers receive the occurrence bounds even when
            // the result is false.
            GetMinMaxOccurs(node, ref minOccurs, ref maxOccurs);

            XElement parentNode = node.Parent;
            // A child of a choice is never required, whatever its minOccurs.
            if (parentNode != null && parentNode.Name.LocalName == XSDNamespace.XSD_CHOICE)
                return false;

            if (minOccurs == null)
                return true;

            // Convert.ToInt16 throws on non-numeric text or values beyond Int16; "0" gives false,
            // and a missing attribute, read as "1", gives true.
            if (Convert.ToInt16(minOccurs) > 0)
                return true;
            return false;
        }

        /// <summary>
        /// Проверка на обязательный элемент
        /// </summary>
        /// <param name="node">Узел схемы</param>        
        /// <returns></returns>
        public static bool IsElementRequired(this XElement node)
        {
            string minOccurs = null;
            string maxOccurs = null;
            // GetMinMaxOccurs sets minOccurs to "0" for choice children, so this overload also
            // reports them as optional.
            GetMinMaxOccurs(node, ref minOccurs, ref maxOccurs);
            if (minOccurs == null)
                return true;

            if (Convert.ToInt16(minOccurs) > 0)
                return true;
            return false;
        }

        /// <summary>
        /// Разбор множественности узла
        /// </summary>
        /// <param name="xsdElement"></param>
        /// <param name="minOccurs">Переменная для множественности от</param>
        /// <param name="maxOccurs">Переменная для множественности до</param>
        public static void GetMinMaxOccurs(XElement xsdElement, ref string minOccurs, ref string maxOccurs)
        {
            // A choice parent forces minOccurs to "0" and ignores the attribute; otherwise the
            // attribute value is used, or "1" when it is missing.
            XElement choiceElement = xsdElement.Parent;
            if (choiceElement != null && choiceElement.Name.LocalName == XSDNamespace.XSD_CHOICE)
            {
                minOccurs = "0";
            }
            else
            {
                XAttribute minOccursAttribute = xsdElement.Attribute(XSDNamespace.XSD_MINOCCURS);
                if (minOccursAttribute != null)
                    minOccurs = minOccursAttribute.Value;
                else
                    minOccurs = "1";
            }
            // maxOccurs defaults to "1" and is passed on as text, so "unbounded" arrives
            // unchanged.
            XAttribute maxOccursAttribute = xsdElement.Attribute(XSDNamespace.XSD_MAXOCCURS);
            if (maxOccursAttribute != null)
                maxOccurs = maxOccursAttribute.Value;
            else
                maxOccurs = "1";
        }

        /// <summary>
        /// Проверка, что все элементы необязательные или включают в себя необязательные
        /// </summary>
        /// <param name="elements"></param>
        /// <returns></returns>
        public static bool AllOptionalNodes(this List<XElement> elements)
        {
            // An empty list counts as all optional and returns true.
            foreach (var element in elements)
            {
                // Attributes are optional unless their use value equals XSD_VALUE_REQUIRED.
                if (element.Name.LocalName == XSDNamespace.XSD_ATTRIBUTE)
                {
                    if (!IsAttributeRequired(element))
                        continue;
                    else
                        return false;
                }
                else
                {
                    // Any other node goes through the minOccurs rules, so a choice child counts as
                    // optional.
                    if (IsElementRequired(element))
                        return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Проверка на условный тип
        /// </summary>
        /// <param name="xsdNode">Узел схемы</param>        
        /// <returns></returns>
        public static bool AllOptionalNodesInNodeOrType(XElement xsdNode, IEnumerable<IXsdSchema> additionalShemas)
        {
            bool result = false;

            // A node whose parent is a sequence always yields false.
            XElement checkingElement = xsdNode.Parent;
            if (checkingElement != null && checkingElement.Name.LocalName == XSDNamespace.XSD_SEQUENCE)
                return result;

            // GetChildrenNodeInElementOrType repeats the type lookup on whatever node it receives.
            XElement typeNode = GetXsdTypeByNode(xsdNode, additionalShemas);
            List<XElement> allowedNodesInObject; 
            if (typeNode != null)
            {
                allowedNodesInObject = GetChildrenNodeInElementOrType(typeNode, additionalShemas);
            }
            else
            {
                allowedNodesInObject = GetChildrenNodeInElementOrType(xsdNode, additionalShemas);
            }

            // Without any named child nodes the node is not treated as optional.
            if (allowedNodesInObject.Count == 0)
            {
                result = false;
            }
            else
            {
                result = AllOptionalNodes(allowedNodesInObject);
            }

            return result;
        }

        /// <summary>
        /// Проверка на обязательный атрибут
        /// </summary>
        /// <param name="node">Узел схемы</param>
        /// <returns></returns>
        public static bool IsAttributeRequired(this XElement node)
        {
            // Only the exact value XSD_VALUE_REQUIRED makes an attribute required; a missing use
            // attribute means optional.
            XAttribute attribute = node.Attribute(XSDNamespace.XSD_USE);
            if (attribute != null)
            {
                if (attribute.Value == XSDNamespace.XSD_VALUE_REQUIRED)
                    return true;
                else
                    return false;
            }
            return false;
        }

        /// <summary>
        /// Проверка ссылка на атриббут родительского типа
        /// </summary>
        /// <param name="node">Узел схемы</param>
        /// <param name="value">Ссылка на суффикс родительского типа</param>
        /// <returns></returns>
        public static bool IsBaseType(this XElement node, ref string value)
        {
            // value is reset to null first, so it is only set on a true result.
            bool result = false;
            value = null;
            XAttribute typeAttribute = node.Attribute(XSDNamespace.XSD_TYPE);
            if (typeAttribute != null)
            {
                // A type that splits into exactly two parts gives the second part as value; no
                // splitter (one part) or several splitters give false.
                string[] splitter = typeAttribute.Value.Split(XSDNamespace.XSD_SPLITTER);
                if (splitter.Count() == 2)
                {
                    value = splitter[1];
                    result = true;
                }
            }
            return result;
        }

        /// <summary>
        /// Проверка на ограничение родительского типа
        /// </summary>
        /// <param name="node">Узел схемы</param>
        /// <returns></returns>
        public static bool IsRestrictionBaseType(this XElement node)
        {
            // Same two-part test as IsBaseType, applied to the base attribute and without
            // returning the suffix.
            bool result = false;
            XAttribute typeAttribute = node.Attribute(XSDNamespace.XSD_BASE);
            if (typeAttribute != null)
            {
                string[] splitter = typeAttribute.Value.Split(XSDNamespace.XSD_SPLITTER);
                if (splitter.Count() == 2)
                    result = true;
            }
            return result;
        }

        /// <summary>
        /// Ищет ограничение в потомках переданного узла
        /// </summary>
        /// <param name="node">Узел схемы</param>        
        /// <returns></returns>
        public static XElement GetRestrictionFromNode(this XElement node)
        {
            // For a simpleType three sources are tried in order: a direct restriction, a
            // restriction built from a union's memberTypes, and a restriction inside a simpleType
            // nested in a union.
            XElement restrictionElement = null;
            if (node.Name.LocalName == XSDNamespace.XSD_SIMPLETYPE)
            {
                restrictionElement = GetRestrictionFromSimpleType(node);
                if (restrictionElement == null)
                {
                    restrictionElement = GetRestrictionFromMemberType(node);
                }
                if (restrictionElement == null)
                {
                    restrictionElement = GetRestrictionFromSimpleTypeUnion(node);
                }
            }
            else
            {
                // For any other node, exactly one direct simpleType child is required; its
                // restriction, or null, is returned.
                List<XElement> foundSimpleTypes = node.Elements().Where(e => e.Name.LocalName == XSDNamespace.XSD_SIMPLETYPE).ToList();
                if (foundSimpleTypes.Count() == 1)
                    restrictionElement = GetRestrictionFromSimpleType(foundSimpleTypes.First());
            }
            return restrictionElement;
        }

        /// <summary>
        /// Ищет ограничение в потомках переданного узла xsd:union
        /// </summary>
        /// <param name="node">Узел схемы</param>
        /// <returns></returns>
        private static XElement GetRestrictionFromMemberType(XElement node)
        {
            XElement restrictionElement = null;                    
            // Needs exactly one union, and that union needs exactly one memberTypes attribute.
            List<XElement> unionElements = node.Elements().Where(e => e.Name.LocalName == XSDNamespace.XSD_UNION).ToList();

            if (unionElements != null && unionElements.Count() == 1)
            {
                List<XAttribute> memberTypesAttribute = unionElements.First().Attributes().Where(a => a.Name.LocalName == XSDNamespace.XSD_MEMBETTYPES).ToList();
                if (memberTypesAttribute.Count()==1)
                {
                    string baseTypeName = memberTypesAttribute.First().Value;
                    // Removes the " empty" member, so "xs:string empty" becomes "xs:string"; any
                    // other list of member types is kept as one string.
                    baseTypeName = baseTypeName.Replace(" empty", string.Empty);
                    // The restriction is a new detached element built from XSD_RESTRICTION,
                    // holding only the base attribute and no facets or owning document.
                    restrictionElement = new XElement(XSDNamespace.XSD_RESTRICTION, new XAttribute(XSDNamespace.XSD_BASE, baseTypeName));
                }                                
            }

            return restrictionElement;
        }

        private static XElement GetRestrictionFromSimpleTypeUnion(XElement node)
        {
            XElement restrictionElement = null;
            List<XElement> unionElements = node.Elements().Where(e => e.Name.LocalName == XSDNamespace.XSD_UNION).ToList();
            if (unionElements != null)
            {
                // Takes the first simpleType among the children of all union nodes.
                XElement unionSimpleType = unionElements.Elements().FirstOrDefault(e => e.Name.LocalName == XSDNamespace.XSD_SIMPLETYPE);
                if (unionSimpleType != null)
                    restrictionElement = GetRestrictionFromSimpleType(unionSimpleType);
            }
            return restrictionElement;
        }
        /// <summary>
        /// Ищет ограничение в потомках переданного узла xsd:simpleType
        /// </summary>
        /// <param name="simpleType">Узел схемы</param>        
        /// <returns></returns>
        public static XElement GetRestrictionFromSimpleType(XElement simpleType)
        {
            XElement restrictionElement = null;
            // Only direct children count; zero or several restrictions give null.
            List<XElement> foundRestrictions = simpleType.Elements().Where(e => e.Name.LocalName == XSDNamespace.XSD_RESTRICTION).ToList();
            int restrictionCount = foundRestrictions.Count();
            if (restrictionCount != 0 && restrictionCount == 1)
                restrictionElement = foundRestrictions.First();                       
            return restrictionElement;
        }

        /// <summary>
        /// Рассчитывает последовательный номер элемента схемы
        /// </summary>
        /// <param name="xsdElement">Узел схемы</param>
        /// <param name="parentGroupElement">Родительская группа</param>
        /// <returns></returns>
        public static int? GetPositionElement(this XElement xsdElement, XElement parentGroupElement = null, IEnumerable<IXsdSchema> additionalShemas = null)
        {
            // Only element nodes get a position; any other node gives null.
            int? filledPosition = null;

            if (xsdElement.Name.LocalName == XSDNamespace.XSD_ELEMENT)
            {
                // A global element with no named ancestor gets position 0.
                XElement parentElement = GetFirstParent(xsdElement);

                if (parentElement != null)
                {
                    int? prevPosition = 0;

                    List<XElement> parentElementChildren;

                    // With a parent group, an element listed directly in the group is numbered
                    // within the group alone.
                    if (parentGroupElement != null)
                    {
                        parentElementChildren = GetChildren(parentGroupElement);

                        if (parentElementChildren.Any(e => e == xsdElement))
                        {
                            return GetPositionInList(parentElementChildren, xsdElement, additionalShemas);
                        }
                        else
                        {
                            // Otherwise the parent's position in the group becomes an offset: for
                            // group children [A, B, C] with parent B, the offset is 1.
                            prevPosition = GetPositionInList(parentElementChildren, parentElement, additionalShemas); 
                        }
                    }

                    List<XElement> parentElementChildrenAll = GetChildren(parentElement);

                    // The position among the parent's own children is added to the offset: being
                    // third in B gives 1 + 2 = 3; a null from either lookup makes the result null.
                    filledPosition = prevPosition + GetPositionInList(parentElementChildrenAll, xsdElement, additionalShemas);
                }
                else
                {
                    filledPosition = 0;
                }
            }

            return filledPosition;
        }

        /// <summary>
        /// Возвращает ближайший родительский узел схемы
        /// </summary>
        /// <param name="element">Узел схемы</param>        
        /// <returns></returns>
        public static XElement GetFirstParent(XElement element)
        {
            XElement parentElement = null;
            // Ancestors are listed nearest first, so this is the closest ancestor carrying a name
            // attribute.
            List<XElement> searchedAncestors = element.Ancestors().Where(e => e.Attribute(XSDNamespace.XSD_NAME) != null).ToList();
            if (searchedAncestors.Count() != 0)
                parentElement = searchedAncestors.First();
            return parentElement;
        }

        /// <summary>
        /// Возвращает потомков данного родительского элемента
        /// </summary>
        /// <param name="element">Узел схемы</param>        
        /// <returns></returns>
        public static List<XElement> GetChildren(XElement element)
        {
            // Element and group nodes with a name or ref whose nearest named ancestor is element;
            // element should carry a name itself, and First throws for a descendant with no named
            // ancestor at all.
            return element.Descendants().Where(e =>
                    (e.Attribute(XSDNamespace.XSD_NAME) != null || e.Attribute(XSDNamespace.XSD_REF) != null) &&
                    (e.Name.LocalName == XSDNamespace.XSD_ELEMENT || e.Name.LocalName == XSDNamespace.XSD_GROUP) &&
                        e.Ancestors().First(el => el.Attribute(XSDNamespace.XSD_NAME) != null) == element)
                        .ToList();
        }

        /// <summary>
        /// Проверка, содержит ли узел схемы группы элементов
        /// </summary>        
        /// <param name="element">Узел схемы</param>        
        /// <returns></returns>
        public static bool ContainsGroups(XElement element)
        {
            // True when at least one group ref is scoped directly to element, that is, not inside
            // a nested named node.
            if (element.Descendants().Where(e =>
                    e.Name.LocalName == XSDNamespace.XSD_GROUP && e.Attribute(XSDNamespace.XSD_REF) != null && e.Ancestors().First(el => el.Attribute(XSDNamespace.XSD_NAME) != null) == element)
                        .ToList().Count() > 0)
                return true;
            else
                return false;
        }

        public static List<XElement> GetChildrenNodeInElementOrType(XElement element, IEnumerable<IXsdSchema> additionalShemas)
        {
            XElement searchElement;
            XElement typeNode = GetXsdTypeByNode(element, additionalShemas);
            if (typeNode != null)
            {
                searchElement = typeNode;
            }
            else
            {
                searchElement = element;
            }
            // Returns every named node, such as elements, attributes or nested named types, whose
            // nearest named ancestor is the type when one resolves, or else the node itself.
            return searchElement.Descendants().Where(e => e.Attribute(XSDNamespace.XSD_NAME) != null &&
                        e.Ancestors().First(el => el.Attribute(XSDNamespace.XSD_NAME) != null) == searchElement).ToList();
        }

        /// <summary>
        /// Порядковый номер в списке, при этом группы Element ссылки разворачиваются в список
        /// </summary>
        /// <param name="list">Список</param>
        /// <param name="element">Узел схемы</param>
        /// <returns></returns>
        public static int? GetPositionInList(List<XElement> list, XElement element, IEnumerable<IXsdSchema> additionalShemas = null)
        {
            // Null for an empty list or when element is not found.
            int? result = null;

            if (list.Count != 0)
            {
                bool exists = false;
                int? position = null;

                // Walks the list counting slots, and each group that does not match element takes
                // as many slots as its children: for [X, G with 3 children, Y], Y gets 0 + 3 + 1 =
                // 4.
                foreach (XElement el in list)
                {
                    if (el.Name.LocalName == XSDNamespace.XSD_GROUP)
                    {
                        // Group entries must carry a ref; the alias is dropped before comparing
                        // with element's name.
                        string refValue = el.Attribute(XSDNamespace.XSD_REF).Value;
                        if (refValue.Contains(NamespaceAliasSeparator))
                        {
                            refValue = refValue.Remove(0, refValue.IndexOf(NamespaceAliasSeparator) + 1);
                        }

                        // element needs a name attribute whenever a group entry is reached.
                        if (refValue != element.Attribute(XSDNamespace.XSD_NAME).Value)
                        {
                            if (position == null)
                                position = 0;
                            position += GetElementsInGroup(el, additionalShemas).Count();
                        }
                        else
                        {
                            if (position == null)
                            {
                                //Если элемент (или группа) из этой схемы
                                position = 0;
                            }
                            else
                            {
                                //Если элемент из другой схемы
                                position += 1;
                            }

                            exists = true;
                            break;
                        }
                    }
                    else
                    {
                        // The first plain entry sits at 0 and each further one adds 1.
                        if (position == null)
                        {
                            position = 0;
                        }
                        else
                        {
                            position += 1;
                        }
                    }

                    if (el == element)
                    {
                        exists = true;
                        break;
                    }
                }

                // The count is reported only when the walk stopped at element or at a group named
                // like it.
                if (exists)
                    result = position;
            }

            return result;
        }

        /// <summary>
        /// Возвращает все элементы, содержащиеся в группе
        /// </summary>
        /// <param name="group">Группа</param>
        /// <returns></returns>
        private static IEnumerable<XElement> GetElementsInGroup(XElement group, IEnumerable<IXsdSchema> additionalShemas = null)
        {
            // Resolves a group ref the same way as GetReferenceElement and returns the group's
            // scoped children; additionalShemas must not be null.
            XAttribute reference = group.Attribute(XSDNamespace.XSD_REF);
            XElement rootGroup;

            bool includesAlreadyChecked = false;

            string namespaceForType = string.Empty;
            string path = reference.Value;

            // "ns:Grp" yields alias "ns" and group name "Grp".
            if (path.Contains(NamespaceAliasSeparator))
            {
                namespaceForType = path.Substring(0, path.IndexOf(NamespaceAliasSeparator));
                path = path.Remove(0, path.IndexOf(NamespaceAliasSeparator) + 1);

                includesAlreadyChecked = true;
            }

            if (includesAlreadyChecked)
            {
                // Exactly one first-level group named "Grp" must exist in the schema known under
                // that alias, or Single throws.
                rootGroup = additionalShemas.SingleOrDefault(el => el.NamespaceAliasInParent == namespaceForType)
                    .FirstLevelElements.Where(e => e.Name.LocalName == XSDNamespace.XSD_GROUP).ToList()
                    .Single(e => e.Attribute(XSDNamespace.XSD_NAME) != null && 
                        e.Attribute(XSDNamespace.XSD_NAME).Value == path);
            }
            else
            {
                IList<XElement> allowedShemasGroups = new List<XElement>();
                // Without an alias, groups of included schemas are searched alongside the current
                // document's top-level nodes.
                allowedShemasGroups.AddRange(additionalShemas.Where(e => e.IsInclude).SelectMany(e => e.GroupsElements));


                // Matched by the full ref value; SingleOrDefault throws on several matches and
                // returns null when none exists.
                rootGroup = group.Document.Root.Elements().Union(allowedShemasGroups).SingleOrDefault(e =>
                    e.Name.LocalName == XSDNamespace.XSD_GROUP &&
                    e.Attribute(XSDNamespace.XSD_NAME) != null &&
                    e.Attribute(XSDNamespace.XSD_NAME).Value == reference.Value
                );
            }
            // Only children directly scoped to the group are returned, and each nested group
            // counts as one entry.
            return GetChildren(rootGroup);
        }

        /// <summary>
        /// Возвращает Processing Instructions в схеме
        /// </summary>
        /// <param name="xsd">Схема</param>        
        /// <returns></returns>
        public static string[] GetProcessingInstructions(XDocument xsd)
        {
            List<string> processingInstructions = new List<string>();
            // Only nodes at document level are read, not instructions inside the root; ToString
            // gives each one's full text.
            foreach (XNode processingInstruction in xsd.Nodes().Where(p => p.NodeType == XmlNodeType.ProcessingInstruction).ToList())
            {
                processingInstructions.Add(processingInstruction.ToString());
            }
            return processingInstructions.ToArray();
        }

        /// <summary>
        /// Поиск узла в родительских узлах и элементах
        /// </summary>
        /// <param name="node">Узел схемы, для которого ведется поиск</param>
        /// <param name="elementName">Имя элемента</param>
        /// <returns></returns>
        public static XElement GetAncestor(XElement node, string elementName,string attributeName)
        {
            // Starts from the topmost node of the tree, so despite the name the whole tree is
            // searched, and the first node in document order named elementName is taken.
            XElement ancestorWithTheElement = node.AncestorsAndSelf().Last().DescendantsAndSelf().FirstOrDefault(e => e.Attribute(XSDNamespace.XSD_NAME) != null && e.Attribute(XSDNamespace.XSD_NAME).Value == elementName);

            // With an attribute name the match is narrowed to that property's node; a null match
            // here makes GetElementForAttribute throw.
            if(!string.IsNullOrEmpty(attributeName))
                ancestorWithTheElement = GetElementForAttribute(ancestorWithTheElement, attributeName);

            return ancestorWithTheElement;
        }

        #region
        /// <summary>
        /// Возвращает имя элемента
        /// </summary>
        /// <param name="element">Узел схемы</param>
        /// <returns></returns>
        public static string GetAtrNameValue(this XElement element)
        {
            // Null when the node has no name attribute.
            string result = null;
            XAttribute nameAtribute = element.Attribute(XSDNamespace.XSD_NAME);
            if (nameAtribute != null)
            {
                result = nameAtribute.Value;
            }
            return result;
        }
        #endregion

        /// <summary>
        /// Ищет элемент и свойству с именем <paramref name="attributeName"/>
        /// </summary>
        /// <param name="current">Узел со свойством</param>
        /// <param name="attributeName">Имя свойства</param>
        /// <returns>Узел вхождения</returns>
        private static XElement GetElementForAttribute(XElement current, string attributeName)
        {
            // Drops one leading character when the name starts with XAML_ATTRIBUTE_INDICATOR.
            if (attributeName.StartsWith(XamlNamespace.XAML_ATTRIBUTE_INDICATOR))
                attributeName = attributeName.Substring(1);

            //1-й способ: ищем общим методом возможное вхождение
            XElement result = current.DescendantsAndSelf().FirstOrDefault(e => e.Attribute(XSDNamespace.XSD_NAME) != null && e.Attribute(XSDNamespace.XSD_NAME).Value == attributeName);
            
            //2-й способ: элемент с именем свойства может быть внутри типа. Попробуем его поискать
            if (result == null)
                result =  FindElementInType(current, attributeName); 

            return result;
        }

        /// <summary>
        /// Поиск элемента внутри раскрытого типа (неявного)
        /// </summary>
        /// <param name="current">Элемент</param>
        /// <param name="targetElementName">Имя целевого элемента</param>
        /// <returns></returns>
        private static XElement FindElementInType(XElement current, string targetElementName)
        {
            XElement result = null;

            //Несмотря на то, что в элементе XSD может быть не сразу указано (неявно) например complexType, - фактически этот тип следует считать присутствующим.            
            XAttribute type = current.Attribute(XSDNamespace.XSD_TYPE);
            if (type != null)
            {
                // The type value is compared verbatim across the whole tree, so "ns:T" does not
                // find a type named "T".
                XElement typeElement = current.AncestorsAndSelf().Last().DescendantsAndSelf().FirstOrDefault(e => e.Attribute(XSDNamespace.XSD_NAME) != null && e.Attribute(XSDNamespace.XSD_NAME).Value == type.Value);
                if (typeElement != null)
                {
                    // The first descendant of the type with the target name, at any depth.
                    result = typeElement.Descendants().FirstOrDefault(e => e.Attribute(XSDNamespace.XSD_NAME) != null && e.Attribute(XSDNamespace.XSD_NAME).Value == targetElementName);
                }
            }
            return result;
        }

        /// <summary>
        /// Возвращает элемент XSD-схемы по пути элемента
        /// </summary>
        /// <param name="root"></param>
        /// <param name="path">Путь записи</param>
        /// <returns></returns>
        public static XElement GetElementByPath(XElement root, string path)
        {
            // One leading splitter is dropped so the first segment is not empty.
            if (path.StartsWith(XamlNamespace.XAML_SPLITER.ToString()))
                path = path.Substring(1);

            // Each segment narrows current in turn, so every lookup starts from the node found for
            // the previous segment.
            string[] pathElements = path.Split(XamlNamespace.XAML_SPLITER);

            XElement current = root;
            foreach (string pathElement in pathElements)
            {
                // Segments recognized by XmlParsing.IsAttribute are resolved as properties; all
                // others as element names.
                if (!XmlParsing.IsAttribute(pathElement))
                {                    
                    // Searches the current node and all its descendants, taking the first match in
                    // document order.
                    XElement depend = current.DescendantsAndSelf().FirstOrDefault(e => e.Attribute(XSDNamespace.XSD_NAME) != null && e.Attribute(XSDNamespace.XSD_NAME).Value == pathElement);
                    // Falls back to the type named by current's type attribute; a null result
                    // makes the next segment throw, or is returned when this was the last segment.
                    if (depend == null)
                    {
                        depend = FindElementInType(current, pathElement);
                    }
                    current = depend;
                }
                else
                {
                    // Attribute segments may also point into the type referenced by current.
                    current = GetElementForAttribute(current, pathElement);
                }
            }

            // The node for the last segment, or null when that segment was not found.
            return current;
        }

    }
}
