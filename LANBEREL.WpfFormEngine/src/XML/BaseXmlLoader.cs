/*
 * Fills a XAML form template with values from an XML data document. Load sends Edit and
 * AddActivity modes straight to LoadEdit, while other modes first turn input controls into labels.
 * LoadEdit matches template roots to the data root and recurses through MergeElements.
 * MergeElements writes a data value into a template element and enables it. It then resolves the
 * element's tagged descendants through an add-element strategy, a grid mapping rule, an axe, a tag
 * function or a walk along the tag path. Repeating sections are built by copying templates once
 * per matching data element, and subclasses must set _addElementFabric and supply Prepare,
 * BeforeLoad and MergeAddElementWithXml.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using LANBEREL.FormInfrastructure;
using System.Xml.Linq;
using LANBEREL.WpfFormEngine.XAML;
using LANBEREL.WpfFormEngine.XML.Loader;
using LANBEREL.WpfFormEngine.Fabrics;
using LANBEREL.WpfFormEngine.Axe;
using LANBEREL.Utility.Extensions;
using LANBEREL.WpfFormEngine.ExecutionForms;
using LANBEREL.WpfFormEngine.FormControllers;
using LANBEREL.WpfFormEngine.TagFunction;
using Microsoft.Practices.Unity;
using LANBEREL.WpfFormEngine.Services;
using LANBEREL.WpfFormEngine.Services.Rename;

namespace LANBEREL.WpfFormEngine.XML
{
    internal abstract class BaseXmlLoader : IXmlLoader
    {
        /// <summary>
        /// Decides in Load whether data is merged into editable controls or into controls first
        /// converted to labels.
        /// </summary>
        protected ViewMode _viewMode;
        protected IAxeFactory _axeFactory;
        protected IEnableFormElement _enable;
        protected IAddValue _addValue;
        /// <summary>
        /// Element names that the view-mode pass hands to ConvertToLabel; filled once in the
        /// constructor with the text box, combo box, label and date picker names.
        /// </summary>
        protected List<XName> _convertingNames;
        /// <summary>
        /// Not assigned in this class, yet every merge path calls it, so a subclass must assign it
        /// in its constructor, as SimpleXmlLoader does.
        /// </summary>
        protected IAddElementFabric _addElementFabric;
        protected ITagFunctionFactory _tagFunctionFactory;
        
        /// <summary>
        /// Separates a namespace alias from the local name in tag segments; only the text after it
        /// is compared with XML local names.
        /// </summary>
        private const string NamespaceAliasSeparator = ":";

        public BaseXmlLoader(ViewMode viewMode, IAxeFactory axeFactory, ITagFunctionFactory tagFunctionFactory)
        {
            _viewMode = viewMode;
            _axeFactory = axeFactory;
            _tagFunctionFactory = tagFunctionFactory;
            // Both helpers run for every value written: _addValue puts the data into the template
            // element and _enable then enables it.
            _enable = new ComplexEnable();
            _addValue = new Loader.AddValue.AddValueToXaml();
            _convertingNames = new List<XName>();
            _convertingNames.Add(XamlNamespace.XAML_TEXTBOX);
            _convertingNames.Add(XamlNamespace.XAML_COMBOBOX);
            _convertingNames.Add(XamlNamespace.XAML_EX_LABEL);
            _convertingNames.Add(XamlNamespace.XAML_EX_DATEPICKER);
        }

        /// <summary>
        /// Renaming runs after Prepare so it sees the prepared template; it starts from the first
        /// element in document order whose name attribute value is non-null, and passes no parent
        /// or position.
        /// </summary>
        public void PrepareWithRename(XDocument xamlDoc)
        {
            Prepare(xamlDoc);
            RenameService service = new RenameService();
            service.NameBuilderStrategy = () => { return new FormNameDecorator(new FormName()); };
            var firstNameProp = xamlDoc.Root.DescendantsAndSelf().FirstOrDefault(e => e.GetAttributeNameValue() != null);
            service.RenameCurrentByParentAndPosition(firstNameProp, null, null);
        }

        public abstract void Prepare(XDocument xamlDoc);

        public void Load(XDocument xaml, XDocument xml)
        {
            // Only Edit and AddActivity keep editable controls; every other mode goes through
            // LoadView, which converts controls to labels before running the same merge.
            if (_viewMode == ViewMode.Edit || _viewMode == ViewMode.AddActivity)
            {
                LoadEdit(xaml, xml);
            }
            else
            {
                LoadView(xaml, xml);
            }
        }

        protected void LoadEdit(XDocument xaml, XDocument xml)
        {
            BeforeLoad(xaml);
            // Several template roots may match the data root by the first segment of their tag,
            // and each match is merged with the whole data root; roots that match nothing are left
            // untouched.
            var xamlRoots = XamlParsing.GetXamlRoots(xaml); 
            foreach (var root in xamlRoots)
            {
                if (XamlParsing.ParseTag(root).First() == xml.Root.Name.LocalName)
                {
                    MergeElements(root, xml.Root);
                }
            }

            // ToList collects the marked elements first, because removing nodes while the lazy
            // query is still walking the tree would disturb the enumeration; removal happens only
            // after every root has been merged.
            foreach (var empty in xamlRoots.DescendantsAndSelf().Where(e => e.Attribute(XamlNamespace.XAML_TO_REMOVE) != null).ToList())
            {
                empty.Remove();    
            }
        }

        protected abstract void BeforeLoad(XDocument xaml);

        protected void MergeElements(XElement xaml, XElement xml)
        {
            // Order matters: the element's own value is written first, then its tagged descendants
            // are filled, then content controls expand their make-path templates against the same
            // data element. Recursion through MergeXamlWithXml and MakePathXaml carries this down
            // the template.
            AddValueAndEnableXaml(xaml, xml);
            MergElementByStrategy(xaml, xml);
            foreach (var child in xaml.GetChildContentControls())
            {
                MergeControlContentWithXml(child, xml);
            }
        }

        protected void MergElementByStrategy(XElement xaml, XElement xml)
        {
            // An add-element strategy, when the factory returns one, takes over the whole element;
            // otherwise each element yielded by GetFirstDescedantsWithTag is merged on its own
            // against the same data element.
            var merger = _addElementFabric.GetIAddElement(xaml, xml);
            if (merger != null)
            {
                MergeAddElementWithXml(merger, xml);
            }
            else
            {
                foreach (var el in xaml.GetFirstDescedantsWithTag())
                {
                    MergeXamlWithXml(el, xml);
                }
                
            }
        }

        /// <summary>
        /// Content controls expand only templates whose make-path attribute equals the true value,
        /// and pass makePath as true, so a fresh copy is made per matching data element and the
        /// template node itself is never added.
        /// </summary>
        protected void MergeControlContentWithXml(XElement xaml, XElement xml)
        {
            var merger = _addElementFabric.GetIAddElement(xaml, xml);
            if (merger != null)
            {
                foreach (var template in merger.Template)
                {
                    if (template.Attribute(XamlNamespace.XAML_MAKEPATH) != null && template.Attribute(XamlNamespace.XAML_MAKEPATH).Value == XamlNamespace.XAML_VALUE_TRUE)
                    {
                        MakePathXaml(merger , template, xml, true);
                    }
                }
            }
        }

        /// <summary>
        /// Nothing is added when the path leads nowhere (null) or matches no data elements.
        /// </summary>
        protected void MakePathXaml(IAddElement conteiner, XElement template, XElement xml, bool makePath)
        {
            var xmlCollection = GetListMakePathElements(template, xml);

            if (xmlCollection == null || xmlCollection.Count == 0)
            {
                return;
            }

            // Group templates pack several data elements into one row, and the rule decides per
            // index whether a new row starts. Example: with four data elements and a rule that
            // starts rows at indexes 0 and 2, row A takes elements 0 and 1 and is added when index
            // 2 opens row B. Row B takes elements 2 and 3 and is added after the loop, giving two
            // rows.
            if (template.Name == XamlNamespace.XAML_EX_XMLGROUP)
            {
                IAddRowRule rule = ServiceProvider.Get<IAddRowRuleFactory>().GetRule(template);
                int k = Convert.ToInt32(template.Attribute("Count").Value);
                XElement element = null;
                for (int i = 0; i < xmlCollection.Count; i++)
                {
                    if (rule.NeedAddRow(xmlCollection[i], i))
                    {
                        if (element != null)
                        {
                            conteiner.AddElement(element);
                        }

                        // Each row is a deep copy of the template, so rows share no nodes.
                        element = new XElement(template);
                    }
                    MergeElements(element, xmlCollection[i]);
                }
                // The last row is never flushed inside the loop, so it is added here.
                conteiner.AddElement(element);
            }
            else
            {
                foreach (var xmlElement in xmlCollection)
                {
                    XElement el = null;
                    // With makePath false the template node itself is merged and added for each
                    // data element instead of a copy.
                    if (makePath)
                    {
                        el = new XElement(template);
                    }
                    else
                    {
                        el = template;
                    }

                    MergeElements(el, xmlElement);

                    conteiner.AddElement(el);
                }
            }
        }

        protected List<XElement> GetListMakePathElements(XElement xaml, XElement xml)
        {
            // Segments lose their namespace alias before comparison. Example: segments ns:Items
            // and Item against a data element named Order. Item is not Order, so the walk goes to
            // Order's first Items child and returns all of its Item children. If Order has no
            // Items child, the result is null rather than an empty list.
            var path = XamlParsing.ParseTag(xaml);
            for (int i = 0; i < path.Length; i++)
            {
                if(path[i].Contains(NamespaceAliasSeparator))
                {
                    path[i] = path[i].SubstringAfter(NamespaceAliasSeparator);
                }
            }

            List<XElement> result = new List<XElement>();
            // A path ending in the data element's own name selects just that element.
            if (path.Last() == xml.Name.LocalName)
            {
                result.Add(xml);    
            }
            else
            {
                var lastNode = xml;
                // Each segment that differs from the last one is followed through the first child
                // of that name only; siblings with the same name are not searched.
                foreach (var item in path.Where(e => e != path.Last()))
                {
                    lastNode = lastNode.Element(item);
                    if (lastNode == null)
                    {
                        return null;
                    }
                }
                result = lastNode.Elements(path.Last()).ToList();
            }
            return result;
        }


        protected void MergeXamlWithXmlByRule(XElement xaml, XElement xml)
        {
            // Only grid elements are handled, and any other element passes through without effect;
            // the mapping child is the one named by the grid name joined with the load-mapping
            // suffix.
            if (xaml.Name == XamlNamespace.XAML_EX_GRID)
            {
                XName mapName = XamlNamespace.XAML_EX_GRID + XamlNamespace.XAML_EX_LOAD_MAPPING; 
                var mapElement = xaml.Element(mapName);

                var nameAtr = xaml.Attribute(XamlNamespace.XAML_ATR_TAG);
                var loadRuleAtr = xaml.Attribute(XamlNamespace.XAML_LOADRULE);
                MapRule loadRule;
                if (loadRuleAtr != null)
                {
                    // Enum.Parse throws when the text is not a MapRule name; without the
                    // attribute, every mapping rule must match.
                    loadRule = (MapRule)Enum.Parse(typeof(MapRule), loadRuleAtr.Value);
                }
                else
                {
                    loadRule = MapRule.All;
                }
                IEnumerable<XElement> elementCollection;
                // When the tag names an axe, the data element itself is tested; otherwise its
                // direct children named by the tag are tested. The grid is merged once for every
                // element that passes, so several matches all write into the same grid.
                if(_axeFactory.GetAxe(nameAtr.Value) != null)//Если Namespace Alias
                {
                    elementCollection = new[] { xml };
                }
                else
                {
                    elementCollection = xml.Elements(nameAtr.Value);
                }

                foreach (var element in elementCollection)
                {
                    if (CheckRulesElement(mapElement, element, loadRule))
                    {
                        MergeElements(xaml, element);
                    }
                }
            }
        }


        protected void HandleAxe(IAxe axe, XElement xaml, XElement xml)
        {
            // The axe locates the data element, and a null target leaves the template untouched. A
            // tag segment starting with the attribute indicator switches the value source to that
            // element's attribute named by the rest of the segment, and a missing attribute writes
            // nothing. Without such a segment, the target element's own value is used.
            var targetElement = axe.GetTargetElement(xml);
            if (targetElement != null)
            {
                var atrTarget = xaml.ParseTag().FirstOrDefault(i => i.StartsWith(XamlNamespace.XAML_ATTRIBUTE_INDICATOR));
                if (atrTarget != null)
                {
                    var atr = targetElement.Attribute(atrTarget.Substring(1));
                    if (atr != null)
                    {
                        AddValueAndEnableXaml(xaml, atr);
                    }
                }
                else
                {
                    AddValueAndEnableXaml(xaml, targetElement);
                }
            }
        }



        protected bool NeedMergeByRule(XElement xaml)
        {
            if (xaml.Name == XamlNamespace.XAML_EX_GRID && xaml.Element(XamlNamespace.XAML_EX_GRID + XamlNamespace.XAML_EX_LOAD_MAPPING) != null)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Combines the results of every rule inside the mapping element. Any returns true at the
        /// first match, All returns false at the first failure, and any other MapRule value gives
        /// true when at least one rule matched. An empty mapping yields false in every mode.
        /// Example under All with a passing rule then a failing one: check becomes true, then
        /// false, and the loop stops.
        /// </summary>
        protected bool CheckRulesElement(XElement mapElement, XElement checkElement, MapRule rule)
        {
            bool check = false;
            foreach (var checkRule in mapElement.Elements())
            {
                if (CheckMergeRule(checkRule, checkElement))
                {
                    check = true;
                    if (rule != MapRule.Any)
                    {
                        continue;
                    }
                    else
                    {
                        break;
                    }
                }
                else
                {
                    if (rule == MapRule.All)
                    {
                        check = false;
                        break;
                    }
                }
            }
            return check;
        }

        protected bool CheckMergeRule(XElement rule, XElement xml)
        {
            // An attribute map compares one attribute of the data element; an element map looks
            // for child or descendant elements and may recurse into a nested mapping; any other
            // rule name yields false.
            var nodeNameAtr = rule.Attribute(XamlNamespace.XAML_EX_ATR_NODENAME);
            var valueAtr = rule.Attribute(XamlNamespace.XAML_EX_ATR_VALUE);
            if (rule.Name == XamlNamespace.XAML_EX_ATTRIBUTEMAP)
            {
                // A data element that lacks the named attribute does not match.
                var checkAtr = xml.Attribute(nodeNameAtr.Value);
                return checkAtr != null && checkAtr.Value == valueAtr.Value;
            }
            else if (rule.Name == XamlNamespace.XAML_EX_ELEMENTMAP)
            {
                var routeAtr = rule.Attribute(XamlNamespace.XAML_EX_ATR_ROUTE);
                // A nested mapping is the first child whose local name ends with the load-mapping
                // suffix; it is applied to each matching node in turn.
                var nextElement = rule.Elements().FirstOrDefault(e => e.Name.LocalName.EndsWith(XamlNamespace.XAML_EX_LOAD_MAPPING));
                MapRoute route;
                if (routeAtr != null) 
                {
                    // Full searches only direct children by name and Partial searches all
                    // descendants; any other route leaves no candidates, so the rule fails.
                    route = (MapRoute)Enum.Parse(typeof(MapRoute), routeAtr.Value);
                }
                else
                {
                    route = MapRoute.Full;
                }
                var candidates = new List<XElement>();
                switch (route)
                {
                    case MapRoute.Full:
                        candidates = xml.Elements(nodeNameAtr.Value).ToList();
                        break;
                    case MapRoute.Partial:
                        candidates = xml.Descendants(nodeNameAtr.Value).ToList();
                        break;
                    default:
                        break;
                }
                if (candidates.Count == 0)
                {
                    return false;
                }

                var loadRuleAtr = rule.Attribute(XamlNamespace.XAML_LOADRULE);
                MapRule loadRule;
                if (loadRuleAtr != null)
                {
                    loadRule = (MapRule)Enum.Parse(typeof(MapRule), loadRuleAtr.Value);
                }
                else
                {
                    loadRule = MapRule.All;
                }

                List<XElement> check = new List<XElement>();
                // A node's text is compared after the child elements are removed from a copy, so
                // only its own text nodes count. Example: for Status holding Open followed by a
                // Note child, the compared text is Open. Under All one mismatch fails the whole
                // rule; otherwise mismatching nodes are just dropped.
                if (valueAtr != null)
                {
                    foreach (var checkNode in candidates)
                    {
                        XElement copyCheckNode = new XElement(checkNode);
                        copyCheckNode.Elements().Remove();
                        if (copyCheckNode.Value == valueAtr.Value)
                        {
                            check.Add(checkNode);
                        }
                        else
                        {
                            if (loadRule == MapRule.All)
                            {
                                return false;
                            }
                        }
                    }
                }
                else
                {
                    check.AddRange(candidates);
                }
                if (check.Count == 0)
                {
                    return false;
                }
                List<XElement> listResult = new List<XElement>();
                // Without a nested mapping any matching node satisfies the rule; with one, at
                // least one node must pass the nested rules under the same load rule.
                if (nextElement != null)
                {
                    foreach (var checkElement in check)
                    {
                        if (CheckRulesElement(nextElement, checkElement, loadRule))
                        {
                            listResult.Add(checkElement);
                        }
                    }
                }
                else
                {
                    return true;
                }
                if (listResult.Count != 0)
                {
                    return true;
                }
            }
            return false;
        }

        protected void MergeXamlWithXml(XElement xaml, XElement xml)
        {
            var merger = _addElementFabric.GetIAddElement(xaml, xml);
            if (merger != null)
            {
                MergeAddElementWithXml(merger, xml);
            }
            else
            {
                if (NeedMergeByRule(xaml))
                {
                    MergeXamlWithXmlByRule(xaml, xml);
                }
                else
                {
                    MergeXamlWithXmlByPath(xaml, xml);
                }
            }
        }

        protected abstract void MergeAddElementWithXml(IAddElement addEl, XElement xml);

        /// <summary>
        /// Resolves a tagged template element in this order: axe, tag function, then a walk along
        /// the parsed tag path; the first two write a single value and return.
        /// </summary>
        protected void MergeXamlWithXmlByPath(XElement xaml, XElement xml)
        {
            //проверяем нужен ли нам axe
            var axe = _axeFactory.GetAxe(xaml.Attribute(XamlNamespace.XAML_ATR_TAG).Value);
            if (axe != null)
            {
                HandleAxe(axe, xaml, xml);
                return;
            }

            var tagFunction = _tagFunctionFactory.GetTagFunction(xaml.Attribute(XamlNamespace.XAML_ATR_TAG).Value);
            if (tagFunction != null)
            {
                // The tag function computes a string from the data element, and that string
                // becomes the template element's value.
                var result = tagFunction.GetResult(xml);
                AddValueAndEnableXaml(xaml, result);
                return;
            }
            var path = XamlParsing.ParseTag(xaml);
            List<XElement> currentXmlElementCollection = new List<XElement>() { xml };

            // Each level follows only the first element found at the previous level. Example: for
            // segments Client and Phone(1), the group suffix is stripped to Phone. The walk takes
            // the data element's Client children, then the Phone children of the first Client, and
            // every such Phone is merged into this template element.
            foreach (var item in path)
            {
                string pathElem = GetTagPathWithoutGroup(item);
                //Очищаем неймспейсы с алиасами
                pathElem = ClearNamespaceAlias(pathElem);
                // An empty level means the path has no data here, so the template keeps its
                // content.
                if (currentXmlElementCollection.Count == 0)
                {
                    return;
                }

                // An attribute segment ends the walk: its value is read from the first element of
                // the current level, and a missing attribute writes nothing.
                if (pathElem.StartsWith(XamlNamespace.XAML_ATTRIBUTE_INDICATOR))
                {
                    string attributeName = NormolizeAttributeTag(pathElem);
                    var atr = currentXmlElementCollection[0].Attribute(attributeName);
                    if (atr != null)
                    {
                        AddValueAndEnableXaml(xaml, atr);
                    }
                    return;
                }

                currentXmlElementCollection = currentXmlElementCollection[0].Elements().Where(e => e.Name.LocalName == pathElem).ToList();
                if (currentXmlElementCollection == null)
                {
                    return;
                }
            }

            // Every element at the last level is merged into the same template element, in
            // document order.
            foreach (var element in currentXmlElementCollection)
            {
                MergeElements(xaml, element);
            }
        }

        /// <summary>
        /// удаляет информацию о группе (в скобках)
        /// </summary>
        static private string GetTagPathWithoutGroup(string path)
        {
            // As a regular expression the pattern is greedy and spans from the first opening to
            // the last closing parenthesis, so Item(a)(b) becomes Item.
            string pattern = @"\(.*\)";
            return path.ReplaceByRegEx(pattern, string.Empty);
        }
        
        protected string ClearNamespaceAlias(string item)
        {
            // Only the text after the first separator is kept, so ns:Order gives Order; a segment
            // without one is returned unchanged.
            if (item.Contains(NamespaceAliasSeparator))
            {
                return item.Substring(item.IndexOf(NamespaceAliasSeparator[0]) + 1);
            }
            return item;
        }

        /// <summary>
        /// The three overloads differ only in the value source (element, attribute or computed
        /// string); each writes through _addValue and then enables the element through _enable.
        /// </summary>
        protected void AddValueAndEnableXaml(XElement xaml, XElement xml)
        {
            _addValue.AddValue(xaml, xml);
            EnabledParents(xaml);
        }

        protected void AddValueAndEnableXaml(XElement xaml, XAttribute atrxml)
        {
            _addValue.AddValue(xaml, atrxml);
            EnabledParents(xaml);
        }

        protected void AddValueAndEnableXaml(XElement xaml, string value)
        {
            _addValue.AddValue(xaml, value);
            EnabledParents(xaml);
        }

        protected void EnabledParents(XElement xaml)
        {
            _enable.Enable(xaml);
        }

        protected string NormolizeAttributeTag(string tag)
        {
            // Drops the leading indicator character and any bracketed suffix, so the indicator
            // followed by Code[2] becomes Code.
            return tag.Substring(1).Split('[')[0];
        }

        #region View Mode Loading

        /// <summary>
        /// View mode first converts input controls to labels over the whole template root, then
        /// runs the same merge as edit mode, which also calls the subclass BeforeLoad.
        /// </summary>
        protected void LoadView(XDocument xaml, XDocument xml)
        {
            BeforeLoad(xaml.Root);
            LoadEdit(xaml, xml);
        }

        /// <summary>
        /// This overload is separate from the abstract BeforeLoad(XDocument), and only LoadView
        /// calls it.
        /// </summary>
        protected void BeforeLoad(XElement xaml)
        {
            var collection = GetCollectionForConverting(xaml);
            ConvertToViewMode(collection);
        }

        protected List<XElement> GetCollectionForConverting(XElement xaml)
        { 
            List<XElement> result = new List<XElement>();
            var foundElement = GetElementsByName(_convertingNames, xaml);
            result.AddRange(foundElement);
            return result;
        }

        protected List<XElement> GetElementsByName(List<XName> listNames, XElement xaml)
        {
            // DescendantsAndSelf includes the given element, and matching is on the full XName, so
            // the namespace must match as well as the local name.
            return xaml.DescendantsAndSelf().Where(e => listNames.Contains(e.Name)).ToList();
        }

        /// <summary>
        /// The list is built before any conversion, so replacements made by ConvertToLabel do not
        /// disturb the iteration.
        /// </summary>
        protected void ConvertToViewMode(List<XElement> editModeList)
        {
            foreach (XElement el in editModeList)
            {
                ConvertToLabel.Convert(el);
            }
        }

        #endregion
    }
}
