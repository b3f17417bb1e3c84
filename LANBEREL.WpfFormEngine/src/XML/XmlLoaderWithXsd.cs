/*
 * Loads XAML forms by checking them against XSD schemas. Prepare converts the main schema, then
 * Compare walks the XAML tree. For each element, Compare resolves the tag's path steps to XSD
 * nodes, records the match through ComparisonXamlWithXsd, and disables elements whose path cannot
 * be resolved. Tagged children that an axe from the axe factory recognises are handled by that axe
 * instead of by direct comparison. MergeAddElementWithXml expands add-element templates against
 * the data XML. Non-main schemas go to the lookup helpers so they can follow references into other
 * schemas.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Controls;
using System.Xml.Linq;
using LANBEREL.WpfFormEngine.Axe;
using LANBEREL.WpfFormEngine.ExecutionForms;
using LANBEREL.WpfFormEngine.Fabrics;
using LANBEREL.WpfFormEngine.Parcing;
using LANBEREL.WpfFormEngine.TagFunction;
using LANBEREL.WpfFormEngine.XAML;
using LANBEREL.WpfFormEngine.XML.Loader;
using LANBEREL.WpfFormEngine.XSD;
using LANBEREL.FormInfrastructure;
using LANBEREL.WpfFormEngine.Fabrics.Utils;

namespace LANBEREL.WpfFormEngine.XML
{
    class XmlLoaderWithXsd : BaseXmlLoader
    {
        protected IEnumerable<IXsdSchema> _xsdShemas;
        protected IEnumerable<IXsdSchema> _additionalShemas;

        public XmlLoaderWithXsd(IEnumerable<IXsdSchema> xsdShemas,
            ViewMode viewMode, IAxeFactory axeFactory, ITagFunctionFactory tagFunctionFactory)
            : base(viewMode, axeFactory, tagFunctionFactory)
        {
            _xsdShemas = xsdShemas;
            // Where is deferred, so this query is re-evaluated over the same sequence each time it
            // is used.
            _additionalShemas = xsdShemas.Where(e => e.IsMain == false);

            _addElementFabric = new AddElementExFabric();
        }

        public override void Prepare(XDocument xamlDoc)
        {
            // Only the schema flagged IsMain is converted. Compare receives that document's root
            // element, which is handled as the schema case.
            var xsdDoc = new SchemaConverter().ToXDocument(_xsdShemas.FirstOrDefault(e => e.IsMain));
            Compare(xamlDoc.Root, xsdDoc?.Root);

            // Content controls are replaced only after every element has been compared with the
            // schema.
            XamlHelper.ReplaceContentControls(xamlDoc.Root);
        }

        protected override void BeforeLoad(XDocument xaml)
        {
            // The search includes the root itself and returns the first match in document order.
            // If nothing matches, null is passed to BeforeLoad.
            var section = xaml.Root.DescendantsAndSelf().FirstOrDefault(e =>
                e.Name == XamlNamespace.XAML_EX_TABCONTROL
                || e.Name == XamlNamespace.XAML_SECTIONTABCONTROL
                || e.Name == XamlNamespace.XAML_SECTIONTABCONTROL
                || e.Name == XamlNamespace.XAML_SELECTINGEXSECTION
                || e.Name == XamlNamespace.XAML_NAME_SELECTINGWORKERSECTION
                
                );
            var sectionLoader = new SectionLoader();
            sectionLoader.BeforeLoad(section);
        }

        /// <summary>
        /// A template with no parent, or one whose parent is a dynamic template-elements holder, is
        /// copied before use, so the original template stays unchanged. Such templates are also
        /// flagged isAdd. Other templates are modified in place.
        /// </summary>
        protected override void MergeAddElementWithXml(IAddElement addEl, XElement xml)
        {
            foreach (var template in addEl.Template)
            {
                AddElementHelper.infoFabric.GetXsdInfo(template);
                XElement templateElement;
                bool isAdd = false;
                if (template.Parent == null
                    || template.Parent.Name == XamlNamespace.XAML_EX_SECTION + XamlNamespace.XAML_EX_DYNAMIC_TEMPLATEELEMENTS
                    || template.Parent.Name == XamlNamespace.XAML_EX_TABCONTROL + XamlNamespace.XAML_EX_DYNAMIC_TEMPLATEELEMENTS
                    || template.Parent.Name == XamlNamespace.XAML_SELECTINGEXSECTION + XamlNamespace.XAML_EX_DYNAMIC_TEMPLATEELEMENTS
                    || template.Parent.Name == XamlNamespace.XAML_SELECTINGWORKERSECTION + XamlNamespace.XAML_EX_DYNAMIC_TEMPLATEELEMENTS
                    || template.Parent.Name == XamlNamespace.XAML_SECTIONTABCONTROL + XamlNamespace.XAML_EX_DYNAMIC_TEMPLATEELEMENTS
                    )
                {
                    templateElement = new XElement(template);
                    isAdd = true;
                }
                else
                    templateElement = template;

                // Templates without a tag attribute are filled through their first tagged
                // descendants. Tagged templates go to MakePathXaml.
                if (template.Attribute(XamlNamespace.XAML_ATR_TAG) == null)
                {
                    if (template.Name == XamlNamespace.XAML_SELECTINGWORKERSECTION)
                    {
                        var addEl1 = _addElementFabric.GetIAddElement(templateElement, xml);
                        var templs = addEl1.Template;
                        bool isExistDynamicChildren = false;
                        bool isExistStaticChildren = false;

                        // A worker section may hold only static children or only dynamic children;
                        // a mix of both throws.
                        CheckWorkerSectionConditions(templs, ref isExistDynamicChildren, ref isExistStaticChildren);
                        if (isExistDynamicChildren && (isExistStaticChildren))
                        {
                            throw new Exception("SELECTINGWORKERSECTION не может содержать одновременно и статические и динамические элементы");
                        }

                        if (isExistDynamicChildren)
                        {
                            foreach (var templt in templs)
                            {
                                MakePathXaml(addEl1, templt, xml, true);
                            }
                        }

                        if (isExistStaticChildren)
                        {
                            foreach (var item in templateElement.GetFirstDescedantsWithTag())
                            {
                                MergeXamlWithXml(item, xml);
                            }
                            addEl.AddElement(templateElement);
                        }
                    }
                    else
                    {
                        foreach (var item in templateElement.GetFirstDescedantsWithTag())
                        {

                            MergeXamlWithXml(item, xml);
                        }

                        // In Manual mode, the element is added only when some data element's local
                        // name equals the whole tag value of the template's first tagged
                        // descendant.
                        if (template.Attributes().Any(a => a.Name.LocalName == XamlNamespace.XAML_MODE
                            && a.Value == SectionMode.Manual.ToString()))
                        {
                            var who = template.GetFirstDescedantsWithTag().FirstOrDefault();
                            string realTag = who.Attribute(XamlNamespace.XAML_ATR_TAG).Value;
                            if (xml.DescendantsAndSelf().Any(d => d.Name.LocalName == realTag))
                            {
                                addEl.AddElement(templateElement);
                            }
                        }
                        else
                        {
                            addEl.AddElement(templateElement);
                        }
                    }
                }
                else
                    MakePathXaml(addEl, templateElement, xml, isAdd);
            }
        }

        /// <summary>
        /// The schema element itself is not matched. Instead, comparison restarts from the schema
        /// root for every XAML root in the document.
        /// </summary>
        protected void Compare(XElement currentXaml, XElement currentXsd, string previousPath = null)
        {
            if (currentXsd.Name.LocalName == XSDNamespace.XSD_SHEMA)
            {
                var ss = currentXsd.Document.GetSchemaRoot();
                foreach (var item in currentXaml.Document.GetXamlRoots())
                {
                    Compare(item, ss);
                }
                return;
            }

            // ParseTag splits the tag into path steps, and each step is looked up starting from
            // the previous step's data node.
            var itemsPath = currentXaml.ParseTag();
            var currenXsdInfo = currentXsd;
            XElement searchXsdInfo = currentXsd;
            XElement tmpGroup = null;
            foreach (var path in itemsPath)
            {
                var prXsd = GetXsdDescendantByName(currenXsdInfo, path, previousPath);
                // When a step resolves to a group, tmpGroup records the node that contains the
                // group, and the step continues from the group's data element.
                if (prXsd != null && prXsd.Name.LocalName == XSDNamespace.XSD_GROUP)
                {
                    tmpGroup = currenXsdInfo;
                    prXsd = prXsd.GetXsdDataElement(path, _additionalShemas);
                }
                else
                    tmpGroup = null;
                // When a step fails validation, the whole element is disabled and the remaining
                // steps are skipped.
                if (!ValidateMaping(currentXaml, currentXsd, path, prXsd))
                {
                    currentXaml.DisableElement();
                    currenXsdInfo = null;
                    break;
                }

                // searchXsdInfo keeps the node found for the step. currenXsdInfo keeps the data
                // element that the next step searches from.
                searchXsdInfo = prXsd;
                currenXsdInfo = prXsd.GetXsdDataElement(path, _additionalShemas);
                previousPath = path;
            }

            // With no path steps, both variables are still currentXsd. After a failed step,
            // currenXsdInfo is null, so the second branch runs and the method returns before any
            // children are visited.
            if (searchXsdInfo != null)
            {
                XElement xsdInfo = null;
                if (searchXsdInfo == currenXsdInfo)
                {
                    xsdInfo = searchXsdInfo;
                    ComparisonXamlWithXsd.AddXsdInfoToXaml(currentXaml, searchXsdInfo, null, tmpGroup, _additionalShemas);
                }
                else
                {
                    xsdInfo = currenXsdInfo;
                    ComparisonXamlWithXsd.AddXsdInfoToXaml(currentXaml, searchXsdInfo, currenXsdInfo, tmpGroup, _additionalShemas);
                }

                if (xsdInfo == null) return;

                // The found node becomes CompareItems' third argument and the data element becomes
                // its fourth. Children are matched against the fourth.
                CompareItems(currentXaml, previousPath, searchXsdInfo, xsdInfo);
            }
        }

        /// <summary>
        /// Grouped children are taken out of items. Each group is matched against the choice
        /// element chosen by the groups' first path steps. If no choice is found, the parent is
        /// disabled. Children left over are first offered to axes. Those the axes do not handle are
        /// compared against searchXsdInfo.
        /// </summary>
        protected void CompareItems(XElement currentXaml, string previousPath, XElement currenXsdtInfo, XElement searchXsdInfo)
        {
            var items = currentXaml.GetAllChildrenWithTag();
            var group = items.GroupElements();
            if (group != null)
            {
                items.FiltrateByGroup(group);
                foreach (var gr in group)
                {
                    var choice = gr.Select(e => e.ParseTag().First()).ToList().GetChoiceElement(searchXsdInfo);
                    foreach (var item in gr)
                    {
                        if (choice == null)
                            currentXaml.DisableElement();
                        else
                            Compare(item, choice);
                    }
                }
            }

            // ToArray is needed because items is modified inside this loop.
            foreach (var item in items.ToArray())
            {
                if (CompareAxes(item, currentXaml, currenXsdtInfo, searchXsdInfo, previousPath))
                {
                    items.Remove(item);
                }
            }

            foreach (var item in items)
            {
                Compare(item, searchXsdInfo, previousPath);
            }
        }

        /// <summary>
        /// When the tag value names an axe, the axe is applied and the item's own tagged children
        /// are compared with the same XSD nodes. The item itself never goes through Compare, and
        /// true tells the caller to drop it.
        /// </summary>
        protected bool CompareAxes(XElement item, XElement parent, XElement currenXsdtInfo, XElement searchXsdInfo, string previousPath)
        {
            var name = item.Attribute(XamlNamespace.XAML_ATR_TAG).Value;
            var ax = _axeFactory.GetAxe(name);

            if (ax != null)
            {
                ax.Apply(item, currenXsdtInfo, searchXsdInfo);
                CompareItems(item, previousPath, currenXsdtInfo, searchXsdInfo);
                return true;
            }

            return false;
        }

        /// <summary>
        /// Mapping fails when no XSD node is found. It also fails when the step equals the tag of
        /// the nearest tagged ancestor and resolves back to currentXsd itself.
        /// </summary>
        protected bool ValidateMaping(XElement currentXaml, XElement currentXsd, string item, XElement xsdEqual)
        {
            bool result = true;
            if (xsdEqual == null) result = false;
            else
            {
                var exist = currentXaml
                    .Ancestors()
                    .Where(e => e.Attribute(XamlNamespace.XAML_ATR_TAG) != null)
                    .Select(a => a.Attribute(XamlNamespace.XAML_ATR_TAG))
                    .FirstOrDefault();

                if (exist != null && exist.Value == item && xsdEqual == currentXsd)
                    result = false;
            }
            return result;
        }

        /// <summary>
        /// The path "." returns the current node. A leading attribute indicator switches the lookup
        /// to attributes and drops the first character. The node itself matches only for element
        /// lookups whose name differs from the previous step, so a repeated name is searched among
        /// descendants. If nothing is found, the base element is searched, without the additional
        /// schemas.
        /// </summary>
        protected XElement GetXsdDescendantByName(XElement xsdElement, string path, string previousPath)
        {
            if (path.Equals("."))
                return xsdElement;

            string type;
            if (path.StartsWith(XamlNamespace.XAML_ATTRIBUTE_INDICATOR))
            {
                type = XSDNamespace.XSD_ATTRIBUTE;
                path = path.Substring(1);
            }
            else
                type = XSDNamespace.XSD_ELEMENT;

            XElement result = null;
            if (xsdElement.GetAtrNameValue() == path && type == XSDNamespace.XSD_ELEMENT && path != previousPath)
                result = xsdElement;
            else
            {
                var prS = xsdElement.GetNodeFromElement(path, type, _additionalShemas);
                if (prS == null)
                {
                    var xsdInfoBase = xsdElement.GetBaseElement(_additionalShemas);
                    if (xsdInfoBase != null)
                    {
                        prS = xsdInfoBase.GetNodeFromElement(path, type, null);
                    }
                }
                result = prS;
            }
            return result;
        }

        /// <summary>
        /// Both flags are only ever set to true, so callers must pass them in as false. A template
        /// without XSD info counts as static. A missing minOccurs counts as 1. A missing maxOccurs
        /// counts as 1. The value "unbounded" becomes double.MaxValue, and any other text that does
        /// not parse stays 0. Example: min 1 and max 1 make the template static, while min 0 and
        /// max 1 make it dynamic.
        /// </summary>
        static private void CheckWorkerSectionConditions(List<XElement> templates, ref bool isExistDynamicChildren, ref bool isExistStaticChildren)
        {
            foreach (var template in templates)
            {
                var xfoTemplate = ControlHelper.infoFabric.GetXsdInfo(template);
                if (xfoTemplate.IsNull) { isExistStaticChildren = true; continue; }

                int minOccurs = (xfoTemplate.GetMinOccurs == null) ? 1 : (int)xfoTemplate.GetMinOccurs;
                double maxOccurs = 0;
                double.TryParse(xfoTemplate.GetMaxOccurs, out maxOccurs);
                if (xfoTemplate.GetMaxOccurs == "unbounded")
                    maxOccurs = double.MaxValue;
                else if (xfoTemplate.GetMaxOccurs == null)
                    maxOccurs = 1;

                if (!(maxOccurs <= 1 && minOccurs >= maxOccurs))
                {
                    isExistDynamicChildren = true;
                    continue;
                }
                isExistStaticChildren = true;

            }
        }
    }
}
