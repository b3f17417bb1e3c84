/*
 * Renames named XAML elements in an XElement tree so that each name is rebuilt from its parent's
 * name and a position, then repoints every reference to a renamed element. The public entry first
 * rewrites attached trigger and behavior collections into Interaction.Triggers and
 * Interaction.Behaviors form. It then walks the tree recursively: leading resource children are
 * renamed first with the position "R", then the next level of named descendants, each with a
 * position chosen by GetPosition. During the walk, renames and properties that refer to element
 * names are both collected per name scope, keyed by an XPath string. References are matched
 * against their scope's renames only after the whole walk, and certain container elements open a
 * new scope for the references at and below them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Interactivity;
using System.Xml.Linq;
using LANBEREL.Utility.Extensions;
using LANBEREL.WpfFormEngine.ExecutionForms;
using LANBEREL.WpfFormEngine.Fabrics;
using LANBEREL.WpfFormEngine.Fabrics.Utils;
using LANBEREL.WpfFormEngine.XAML;

namespace LANBEREL.WpfFormEngine.Services.Rename
{
    /// <summary>
    /// Сервис для переименования элементов формы
    /// </summary>
    public class RenameService : IRenameService<XElement, XElement>
    {
        #region props
        /// <summary>
        /// Свойства с ресурсами
        /// </summary>
        internal static readonly IEnumerable<String> ResourcePropertyNames = new[]
                                                                             {
                                                                                 XamlNamespace.XAML_RES_INDICATOR.Substring(1),
                                                                                 XamlNamespace.XAML_EX_DYNAMIC_TEMPLATEELEMENTS.Substring(1),
                                                                                 XamlNamespace.XAML_EX_DYNAMICGRID_ROWTEMPLATE.Substring(1),
                                                                                 XamlNamespace.XAML_EX_POPUPPANEL_CONTENT.Substring(1)
                                                                             };

        /// <summary>
        /// Элементы с данным позиционным признаком
        /// </summary>
        internal static readonly IEnumerable<XName> ElemenstWithPosition = new[]
                                                                           {
                                                                               XamlNamespace.XAML_EX_TAB,
                                                                               XamlNamespace.XAML_EX_SECTION,
                                                                               XamlNamespace.XAML_EX_TABCONTROL, XamlNamespace.XAML_SECTIONTABCONTROL,
                                                                               XamlNamespace.XAML_SELECTINGEXSECTION, XamlNamespace.XAML_NAME_SELECTINGWORKERSECTION,
                                                                               XamlNamespace.XAML_EX_GRID, XamlNamespace.XAML_EX_XMLGROUP
                                                                           };
        #endregion
        #region dependency props
        /// <summary>
        /// Поставщик сведений о полях
        /// </summary>
        private IXsdInfoFabric _infoFabric;
        #endregion

        #region con-tors

        /// <summary>
        /// Конструктор <see cref="RenameService"/>
        /// </summary>
        public RenameService()
        {
            // The XSD information provider is read only in GetPosition, to learn how often a
            // section may occur.
            _infoFabric = new XsdInfoFabric();
            // By default every element gets a new FormName builder; the property can be replaced
            // to supply another IFormName.
            NameBuilderStrategy = () => new FormName();
        }
        #endregion

        #region implementation of IRenameService<XElement,XElement>

        /// <summary>
        /// Получить и переопределить элемент
        /// </summary>
        /// <param name="item">Переименовываемый элемент</param>
        /// <param name="parentName">Имя родительского класса</param>
        /// <param name="position">Номер элемента в списке дочерних</param>
        /// <returns></returns>
        public XElement RenameByParentAndPosition(XElement item, String parentName, String position)
        {
            // The XElement copy constructor makes a deep copy, so the caller's tree is left
            // untouched and only the returned clone is renamed.
            var clonedItem = new XElement(item);
            RenameCurrentByParentAndPosition(clonedItem, parentName, position);
            return clonedItem;
        }

        /// <summary>
        /// Переименовать выделенный элемент
        /// </summary>
        /// <param name="item">Переименовываемый элемент</param>
        /// <param name="parentName">Имя родительского класса</param>
        /// <param name="position">Номер элмента в списке дочерних</param>
        public void RenameCurrentByParentAndPosition(XElement item, String parentName, String position)
        {
            //начинаем с корня - все элементы рассматриваем на текущий момент в корне
            // - так  можно покрыть корень Main области имен, там не только первые x: но и любые другие элементы
            FixInteractionTriggers(item);
            // Maps a name scope ID to the old/new name pairs recorded in that scope; it is filled
            // during the recursive walk.
            var chachedChangedNames = new Dictionary<String, List<RenameInfo>>();
            // Maps a name scope ID to the properties found there that refer to an element by name;
            // these are patched only after every rename is known, so a reference met before its
            // target is still updated.
            var requireChangesProperties = new Dictionary<String, List<PropertyUsingElementName>>();
            // The starting scope is the root item's XPath; container elements listed in
            // ElemenstWithPosition replace it for their own subtree.
            var nomescopeID = item.GetXPath();
            RenameCurrentByParentAndPositionInternal(item, parentName, position, chachedChangedNames, requireChangesProperties, nomescopeID);
            // A reference is updated only when a rename was recorded under the same scope key;
            // references in a scope with no renames keep their value.
            foreach (var changesProperty in requireChangesProperties)
            {
                if (chachedChangedNames.ContainsKey(changesProperty.Key))
                {
                    foreach (var property in changesProperty.Value)
                    {
                        // If the same old name was recorded twice in one scope, the first recorded
                        // new name wins; a reference to a name that was not changed is skipped.
                        var info = chachedChangedNames[changesProperty.Key].FirstOrDefault(n => n.OldName == property.ElementName);
                        if (info != null) property.ChangeElementName(info.NewName);
                    }
                }
            }
        }

        /// <summary>
        /// Recursively rewrites property elements named Interaction.AttachedTriggers or
        /// Interaction.AttachedBehaviors: the items inside their TriggerCollection or
        /// BehaviorCollection child become direct children, the collection is removed, and the
        /// element is renamed to Interaction.Triggers or Interaction.Behaviors in the same
        /// namespace. The later walk finds Interaction.Triggers by that local name, so this must
        /// run before it.
        /// </summary>
        private void FixInteractionTriggers(XElement element)
        {
            var name = element.Name.LocalName;
            // Only property-element style names, with something after a dot, are checked; other
            // elements are just recursed into.
            if (!String.IsNullOrEmpty(name.SubstringAfter(".")))
            {
                if (name == "Interaction.AttachedTriggers")
                {
                    // Only a TriggerCollection in the element's own namespace is looked for;
                    // without one the element is still renamed.
                    var tricol = element.Element(element.Name.Namespace + "TriggerCollection");
                    if (tricol != null)
                    {
                        foreach (var trigger in tricol.Elements())
                        {
                            // The trigger still has a parent here, so LINQ to XML adds a copy;
                            // removing the collection afterwards drops the originals and leaves
                            // each trigger once.
                            element.Add(trigger);
                        }
                        tricol.Remove();
                    }
                    element.Name = XName.Get("Interaction.Triggers", element.Name.Namespace.ToString());
                }
                if (name == "Interaction.AttachedBehaviors")
                {
                    var beocol = element.Element(element.Name.Namespace + "BehaviorCollection");
                    if (beocol != null)
                    {
                        foreach (var behavior in beocol.Elements())
                        {
                            element.Add(behavior);
                        }
                        beocol.Remove();
                    }
                    element.Name = XName.Get("Interaction.Behaviors", element.Name.Namespace.ToString());
                }

            }
            // Children are visited after the rewrite, so the lifted triggers and behaviors are
            // themselves checked for nested attached collections.
            foreach (var child in element.Elements())
            {
                FixInteractionTriggers(child);
            }
        }

        /// <summary>
        /// Renames one element, records its rename and the name references it holds, then recurses
        /// into its resources and its next level of named descendants. Both dictionaries are shared
        /// across the whole recursion and are only appended to.
        /// </summary>
        private void RenameCurrentByParentAndPositionInternal(XElement item, String parentName, String position, Dictionary<String, List<RenameInfo>> chachedChangedNames,
            Dictionary<string, List<PropertyUsingElementName>> requireChangesProperties, string namescopeID)
        {
            // A fresh builder is taken at every recursive step, including for unnamed elements, so
            // no builder is reused between elements.
            var builder = GetNameBuilder();
            var nameAttr = item.GetNameAttribute();
            string newName = null;
            //если текущая вершина собой создает область имен, то должен быть заменен атрибут Name
            // - все относительные пути отсчитываются от этой области имен
            if (nameAttr != null)
            {
                newName = nameAttr.Value;
                // Tab controls keep their existing name and record no rename, but that name still
                // becomes the parent name of their children.
                if ((item.Name != XamlNamespace.XAML_EX_TABCONTROL) && (item.Name != XamlNamespace.XAML_SECTIONTABCONTROL))
                {
                    // The builder is loaded from the current name and then given the new parent;
                    // its position is replaced only in the case below.
                    builder.Fill(newName);
                    builder.Parent = parentName;
                    // The caller's position is used when the element has no stored position
                    // attribute, when it is renamed as part of a resource, or when the builder
                    // already holds the resource position after Fill; otherwise the builder keeps
                    // the position it got from Fill.
                    if ((item.Attribute(XamlNamespace.XAML_ATTRIBUTE_POS) == null) || (position == ConstReName.ResPosition) || (builder.Position == ConstReName.ResPosition))
                    {
                        builder.Position = position;
                        SetElementPosition(item, position);
                    }
                    newName = builder.GenerateName;
                    // Only real changes are recorded, and they go under the scope that encloses
                    // this element, before the scope switch below.
                    if (nameAttr.Value != builder.GenerateName)
                    {
                        if (!chachedChangedNames.ContainsKey(namescopeID))
                        {
                            chachedChangedNames[namescopeID] = new List<RenameInfo>();
                        }
                        chachedChangedNames[namescopeID].Add(new RenameInfo(nameAttr.Value, builder.GenerateName));
                    }
                    nameAttr.Value = newName;
                }
                // From here on, references found at this element and below are kept under this
                // element's own XPath, so they are matched only against renames recorded inside
                // it.
                if (ElemenstWithPosition.Contains(item.Name))
                {
                    namescopeID = item.GetXPath();
                }

                // References are collected only for named elements; an unnamed element contributes
                // none of its own.
                foreach (var elementNameProperty in item.GetPropertiesUsingName())
                {
                    if (!requireChangesProperties.ContainsKey(namescopeID))
                    {
                        requireChangesProperties[namescopeID] = new List<PropertyUsingElementName>();
                    }
                    requireChangesProperties[namescopeID].Add(elementNameProperty);
                }

                // A view model host also yields references held anywhere inside its Providers and
                // Setters property elements.
                if (item.Name == XamlNamespace.XAML_VIEWMODELHOST)
                {
                    var propertiesHolders = Enumerable.Empty<XElement>();
                    var providersElem =
                        item.Elements().FirstOrDefault(x => x.Name == XamlNamespace.XAML_EX_NAMESPACE + XamlNamespace.XAML_NAME_VIEWMODELHOST + ".Providers");
                    if (providersElem != null)
                    {
                        propertiesHolders = propertiesHolders.Concat(providersElem.Descendants());
                    }

                    var settersElem = item.Elements().FirstOrDefault(x => x.Name == XamlNamespace.XAML_EX_NAMESPACE + XamlNamespace.XAML_NAME_VIEWMODELHOST + ".Setters");
                    if (settersElem != null)
                    {
                        propertiesHolders = propertiesHolders.Concat(settersElem.Descendants());
                    }

                    foreach (var descendant in propertiesHolders)
                    {
                        foreach (var elementNameProperty in descendant.GetPropertiesUsingName())
                        {
                            if (!requireChangesProperties.ContainsKey(namescopeID))
                            {
                                requireChangesProperties[namescopeID] = new List<PropertyUsingElementName>();
                            }
                            requireChangesProperties[namescopeID].Add(elementNameProperty);
                        }
                    }
                }


                // For property elements (a dot after the first character of the local name) that
                // hold a MultiBinding, each ElementName attribute on the children of its Bindings
                // element becomes a reference to patch.
                foreach (var attachedTrigger in item.Elements().Where(x => x.Name.LocalName.IndexOf('.') > 0))
                {
                    var binding = attachedTrigger.Element(XamlNamespace.XAML_MULTIBINDING);
                    if (binding != null)
                    {
                        XElement mulbindings = binding.Element(XamlNamespace.XAML_NAMESPACE_PRESENTATION + XamlNamespace.XAML_NAME_MULTIBINDING + ".Bindings");
                        if (mulbindings != null)
                        {
                            foreach (var value in mulbindings.Elements().Select(x => x.Attributes().FirstOrDefault(a => a.Name.LocalName == "ElementName")).Where(x => x != null))
                            {
                                if (!requireChangesProperties.ContainsKey(namescopeID))
                                {
                                    requireChangesProperties[namescopeID] = new List<PropertyUsingElementName>();
                                }
                                requireChangesProperties[namescopeID].Add(new PropertyUsingElementName(value, value.Value, false));
                            }
                        }
                    }

                }

                // Only the first Interaction.Triggers child is searched, through all its
                // descendants.
                var el = item.Elements().FirstOrDefault(x => x.Name.LocalName == "Interaction.Triggers");
                if (el != null)
                {
                    foreach (XElement d in el.Descendants())
                    {
                        foreach (var elementNameProperty in d.GetPropertiesUsingName())
                        {
                            if (!requireChangesProperties.ContainsKey(namescopeID))
                            {
                                requireChangesProperties[namescopeID] = new List<PropertyUsingElementName>();
                            }
                            requireChangesProperties[namescopeID].Add(elementNameProperty);
                        }
                    }

                }
            }


            // Children use this element's new name as their parent or, when it has no name, the
            // parent name it inherited. Example: an unnamed panel under parent "P" passes "P"
            // straight through.
            var nameNext = newName ?? parentName;
            //Получение всех ресурсов текущего узла - ресурсы должны быть расположены в начале дочерних элеменотв
            var resources = new List<XElement>();
            // Resources are only the leading run of children that IsResource accepts. The loop
            // stops at the first other child or at the end, so a resource element after ordinary
            // content is handled as ordinary content.
            var enumerator = item.Elements().GetEnumerator();

            //start from first item
            enumerator.MoveNext();
            while (enumerator.Current != null && IsResource(enumerator.Current.Name))
            {
                resources.Add(enumerator.Current);
                if (!enumerator.MoveNext()) break;
            }

            //Сначала переименовываем ресурсы
            foreach (var resourceItem in resources)
            {
                // Resources are renamed before the other children, always with position "R" and
                // under the current scope.
                RenameResources(resourceItem, nameNext, chachedChangedNames, requireChangesProperties, namescopeID);
            }

            //Потом остальные элементы
            var descendants = newName != null ? item.Descendants().Where(e =>
                                                                          !e.Ancestors().Any(a => resources.Contains(a))
                                                                          && e.GetAttributeNameValue() != null
                                                                          && e.Ancestors().FirstOrDefault(a => a.GetAttributeNameValue() != null) ==
                                                                          item
                                                                          && !e.Ancestors().Any(a => a.Name.LocalName.EndsWith(XamlNamespace.XAML_EX_TEMPLATE)))
                : item.Descendants().Where(e =>
                                           !e.Ancestors().Any(a => resources.Contains(a))
                                           && e.GetAttributeNameValue() != null
                                           && e.Ancestors().FirstOrDefault(a => a.GetAttributeNameValue() != null) ==
                                           item.Ancestors().FirstOrDefault(a => a.GetAttributeNameValue() == parentName)
                                           && !e.Ancestors().Any(a => a.Name.LocalName.EndsWith(XamlNamespace.XAML_EX_TEMPLATE)));

            // Selected descendants are named, lie outside the leading resources and outside any
            // element whose local name ends with the template marker, and have this element as
            // their nearest named ancestor; deeper named elements are reached by the recursion.
            // When this element is unnamed, their nearest named ancestor must be this element's
            // nearest ancestor named parentName; when there is none, as at an unnamed root,
            // descendants with no named ancestor at all are picked.
            foreach (var descendant in descendants)
            {
                // Each child's position comes from the incoming position and its own kind, not
                // from its siblings, so siblings of the same kind get the same value.
                var pos = GetPosition(descendant, position, nameNext, parentName);
                RenameCurrentByParentAndPositionInternal(descendant, nameNext, pos, chachedChangedNames, requireChangesProperties, namescopeID);
            }
        }

        /// <summary>
        /// Writes the position onto elements listed in ElemenstWithPosition. "0" is never written;
        /// for tab controls any other value is written, for the rest only a non-null value other
        /// than "R".
        /// </summary>
        private void SetElementPosition(XElement item, String position)
        {
            if (position == "0") return;
            if (ElemenstWithPosition.Contains(item.Name))
            {
                if ((item.Name == XamlNamespace.XAML_EX_TABCONTROL) || (item.Name == XamlNamespace.XAML_SECTIONTABCONTROL))
                {
                    XamlParsing.AddPosition(item, position);
                }
                else if ((position != null) && (position != ConstReName.ResPosition))
                {
                    XamlParsing.AddPosition(item, position);
                }
            }
        }

        /// <summary>
        /// Chooses the position string passed to a child: "1", "0" or the resource position "R".
        /// parentForChild equals parentName when the current element added no new name, which lets
        /// "R" flow down through unnamed wrappers; below a named element inside a resource, the
        /// child gets "0".
        /// </summary>
        private String GetPosition(XElement item, String position, String parentForChild, String parentName)
        {
            String result;
            if ((item.Name == XamlNamespace.XAML_EX_SECTION) || (item.Name == XamlNamespace.XAML_EX_TAB) || (item.Name == XamlNamespace.XAML_SELECTINGEXSECTION) || (item.Name == XamlNamespace.XAML_SELECTINGWORKERSECTION))
            {
                var xsdInfo = _infoFabric.GetXsdInfo(item);
                bool staticSection = item.Attribute(XamlNamespace.XAML_MODE) != null && item.Attribute(XamlNamespace.XAML_MODE).Value == SectionMode.Static.ToString();
                // Without XSD info at most one occurrence is assumed; a missing minimum defaults
                // to 1.
                var maxOccurs = xsdInfo.IsNull ? 1 : AddElementHelper.GetMaxOccurs(xsdInfo);
                var minOccurs = xsdInfo.GetMinOccurs ?? 1;
                // Example: min 0, max 1 and no static mode gives true and position "0"; min 1, max
                // 1 gives false and "1"; Mode Static always gives false and "1".
                bool isStatic = !staticSection && (minOccurs > 1 || minOccurs < maxOccurs);
                result = position != ConstReName.ResPosition ? (isStatic ? 0.ToString() : 1.ToString()) : (parentForChild == parentName? ConstReName.ResPosition: 0.ToString());
            }
            else
            {
                // Elements other than sections and tabs always get "1" outside resources.
                result = position != ConstReName.ResPosition ? 1.ToString() : (parentForChild == parentName ? ConstReName.ResPosition : 0.ToString());
            }
            return result;
        }


        /// <summary>
        /// Получить и переопределить элемент
        /// </summary>
        /// <param name="item">Переименовываемый элемент</param>
        /// <param name="position">Номер элемента в списке дочерних</param>
        /// <returns></returns>
        public XElement RenameByPosition(XElement item, String position)
        {
            return null;
        }

        #endregion

        /// <summary>
        /// Name builder factory, called at the start of every recursive step; the constructor sets
        /// it to create FormName.
        /// </summary>
        public Func<IFormName> NameBuilderStrategy { get; set; }

        private IFormName GetNameBuilder()
        {
            return NameBuilderStrategy();
        }

        /// <summary>
        /// Является ли элемент ресурсом
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        private bool IsResource(XName name)
        {
            // Only the part after the last dot is compared, so a local name "A.B" is checked as
            // "B", and a name without a dot is checked whole. ResourcePropertyNames holds each
            // marker constant with its first character dropped.
            var builder = name.LocalName.Split('.');
            return ResourcePropertyNames.Contains(builder[builder.Length - 1]);
        }

        /// <summary>
        /// Переименовать ресурс
        /// </summary>
        /// <param name="resource"></param>
        /// <param name="parent"></param>
        private void RenameResources(XElement resource, String parent, Dictionary<String, List<RenameInfo>> chachedChangedNames,
            Dictionary<string, List<PropertyUsingElementName>> requireChangesProperties, string nodepath)
        {
            if (resource != null)
            {
                // The resource and the unnamed wrappers below it pass position "R" down, so the
                // builder receives "R" and SetElementPosition writes no position for elements
                // other than tab controls.
                RenameCurrentByParentAndPositionInternal(resource, parent, ConstReName.ResPosition, chachedChangedNames, requireChangesProperties, nodepath);
            }
        }
    }
}
