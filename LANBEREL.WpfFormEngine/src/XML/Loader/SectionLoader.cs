/*
 * Prepares a XAML section tree before loading, then renames the tree by parent and position. For
 * each container section it gathers copies of its child sections into a companion template element
 * named with the section name plus a suffix. Before recurses from a section into its child
 * sections, and each level inserts its template element into its own section only after that
 * level's children are processed. A child is copied only if it has xsd info or is a
 * SelectingWorkerSection, has occurrence limits other than exactly one, is not Mode Static, and no
 * template with the same base name exists yet.
 */
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using LANBEREL.WpfFormEngine.ExecutionForms;
using LANBEREL.WpfFormEngine.Services.Rename;
using LANBEREL.WpfFormEngine.XAML;

namespace LANBEREL.WpfFormEngine.XML.Loader
{
    internal class SectionLoader : ISectionLoader 
    {
        /// <summary>
        /// Only these element names can own a template element; for any other element InitTemplates
        /// returns null and nothing is copied.
        /// </summary>
        private static readonly List<XName> _sectionNames = new List<XName>
        {
            XamlNamespace.XAML_EX_SECTION,
            XamlNamespace.XAML_EX_TABCONTROL,
            XamlNamespace.XAML_SELECTINGEXSECTION,
            XamlNamespace.XAML_SECTIONTABCONTROL,
            XamlNamespace.XAML_SELECTINGWORKERSECTION
        };

        private IRenameService<XElement, XElement> _rename;

        public SectionLoader()
        {
            _rename = new RenameService();
        }

        public void BeforeLoad(XElement xaml)
        {
            Before(xaml);
            // Renaming runs on the tree after the template elements have been inserted into it.
            _rename.RenameCurrentByParentAndPosition(xaml, null, null);
        }

        private void Before(XElement xaml)
        {
            XElement template = InitTemplates(xaml);
            LoadTemplates(xaml, template);
            AddTemplates(xaml, template);
        }

        private static void AddTemplates(XElement xaml, XElement template)
        {
            // The template element is inserted only when it has children and is still detached. A
            // template element found inside the XAML already has a parent and stays where it is.
            if (template != null && template.Elements().Count() != 0 && template.Parent == null)
            {
                var firstElement = xaml.Elements().FirstOrDefault();
                // When the first child's name ends with the resource indicator, the template goes
                // right after it; otherwise it becomes the first child.
                if (firstElement != null && firstElement.Name.LocalName.EndsWith(XamlNamespace.XAML_RES_INDICATOR))
                {
                    firstElement.AddAfterSelf(template);
                }
                else
                {
                    xaml.AddFirst(template);
                }
            }
        }

        private XElement InitTemplates(XElement xaml)
        {
            XElement _template = null;
            if (_sectionNames.Contains(xaml.Name))
            {
                _template = xaml.Elements().FirstOrDefault(e => e.Name.LocalName.EndsWith(XamlNamespace.XAML_EX_DYNAMIC_TEMPLATEELEMENTS));
                if (_template == null)
                {
                    // The new element takes the section's local name plus the template suffix in
                    // the section's namespace, and it stays detached until AddTemplates.
                    _template = new XElement(XName.Get(xaml.Name.LocalName + XamlNamespace.XAML_EX_DYNAMIC_TEMPLATEELEMENTS, xaml.Name.Namespace.NamespaceName));
                }
                else //вставка шаблонных элементов вручную
                {
                    var elementsArray = _template.Elements().FirstOrDefault();
                    // Hand-written templates wrapped in an Array element are moved up into the
                    // template element, and the wrapper is removed.
                    if (elementsArray != null && elementsArray.Name == XamlNamespace.XAML_ARRAY)
                    {
                        elementsArray.Remove();
                        // ToArray takes a snapshot of the children, so removing each one does not
                        // disturb the loop.
                        foreach (var newTmpl in elementsArray.Elements().ToArray())
                        {
                            newTmpl.Remove();
                            _template.Add(newTmpl);
                        }
                    }
                }
            }
            return _template;
        }


        /// <summary>
        /// Проводит загрузку шаблонов в template. Определяет по xsd подробности.
        /// </summary>
        private void LoadTemplates(XElement xaml, XElement template)
        {
            var sections = xaml.Elements()
                .Where(e => e.Name == XamlNamespace.XAML_EX_SECTION || e.Name == XamlNamespace.XAML_EX_TAB
                            || e.Name == XamlNamespace.XAML_SELECTINGEXSECTION || e.Name == XamlNamespace.XAML_SELECTINGWORKERSECTION).ToList();
            foreach (var section in sections)
            {
                var xsdInfo = ControlHelper.infoFabric.GetXsdInfo(section);
                if (xsdInfo.IsNull && section.Name != XamlNamespace.XAML_SELECTINGWORKERSECTION) //SelectingWorkerSection не имеет xsd информации
                {
                    continue;
                }
                // Recursion runs before the occurrence and Mode checks, so a section skipped below
                // still gets its own children's templates gathered.
                Before(section);
                var modeAttr = section.Attribute("Mode");
                if (xsdInfo.GetMinOccurs == 1 && xsdInfo.GetMaxOccurs == "1")
                {
                    //нет шаблона она является уже шаблоном - статик.
                    continue;
                }
                // A section with no occurrence limits at all also gets no template.
                if (!xsdInfo.GetMinOccurs.HasValue && xsdInfo.GetMaxOccurs == null)
                {
                    continue;
                }
                if (modeAttr != null)
                {
                    // Mode="Static" in the XAML keeps the section out of the templates whatever
                    // the xsd says.
                    if (modeAttr.Value == SectionMode.Static.ToString())
                    {
                        continue;
                    }
                }
                if (template != null)
                {
                    bool isExist = false;
                    string onlyName;
                    // Duplicates are found by the base name from ControlHelper.GetOnlyName, so
                    // repeated copies of one section yield a single template. A section with no
                    // name attribute keeps isExist false and is always copied.
                    XAttribute sourceAttr = XamlHelper.GetNameAttribute(section);
                    if (sourceAttr != null)
                    {
                        onlyName = ControlHelper.GetOnlyName(sourceAttr.Value);
                        foreach (var templateElement in template.Elements().ToArray())
                        {
                            string curOnlyName = null;
                            XAttribute curAttr = XamlHelper.GetNameAttribute(templateElement);
                            if (curAttr != null)
                            {
                                curOnlyName = ControlHelper.GetOnlyName(curAttr.Value);
                            }
                            if (onlyName == curOnlyName)
                            {
                                isExist = true;
                                break;
                            }
                        }
                    }
                    if (!isExist)
                    {
                        // new XElement(section) adds a deep copy and leaves the original section
                        // in place.
                        template.Add(new XElement(section));
                    }
                }
            }
        }
    }
}
