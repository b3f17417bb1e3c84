/*
 * Adds a new repeated child to a dynamic section in the XAML tree, placing it after the last
 * sibling with the same base name and giving it a position. The constructor builds the template
 * list once from the host's template-elements child and its other direct children. AddElement then
 * edits the live host: it marks section rows as loaded and scans the children backward for the
 * last sibling with the same base name. It then either appends the row after that sibling with the
 * next position, or puts a first positioned row in its place.
 */
namespace LANBEREL.WpfFormEngine.Fabrics
{
    using System.Collections.Generic;
    using System.Linq;
    using System.Xml.Linq;
    using LANBEREL.WpfFormEngine.ExecutionForms;
    using LANBEREL.WpfFormEngine.Fabrics.Utils;
    using LANBEREL.WpfFormEngine.Services.Rename;
    using LANBEREL.WpfFormEngine.XAML;
    
    public class DynamicSectionAddElement : IAddElement
    {
        private XElement _host;
        /// <summary>
        /// Prototypes for rows that can be added, at most one per base name from the live children;
        /// exposed through Template.
        /// </summary>
        private List<XElement> _template;
        /// <summary>
        /// Full name of the host, used as the parent part when new rows are renamed.
        /// </summary>
        private string _name;
        private IRenameService<XElement, XElement> _rename;
        protected IAddElementFabric _addElementFabric;
        
        public DynamicSectionAddElement(XElement root, IAddElementFabric addElementFabric)
        {
            _rename = new RenameService();
            _template = new List<XElement>();
            _host = root;
            _addElementFabric = addElementFabric;
            Init();
        }

        private void Init()
        {
            // The first child whose local name ends with the template-elements suffix supplies
            // explicit prototypes, which take precedence over matching live children below.
            var templateElements = _host.Elements().FirstOrDefault(e => e.Name.LocalName.EndsWith(XamlNamespace.XAML_EX_DYNAMIC_TEMPLATEELEMENTS));
            if (templateElements != null)
            {
                _template.AddRange(templateElements.Elements());
            }

            foreach (var element in _host.Elements())
            {
                // A live child becomes a prototype only if no prototype collected so far has the
                // same base name; because _template grows during this loop, two live children with
                // one base name also add just one prototype.
                if (!element.Name.LocalName.EndsWith(XamlNamespace.XAML_EX_DYNAMIC_TEMPLATEELEMENTS) && !element.Name.LocalName.EndsWith(XamlNamespace.XAML_RES_INDICATOR))
                {
                    var name = element.GetAttributeNameValue();
                    string namex = null;
                    if (name != null)
                    {
                        namex = name.GetOnlyName();
                    }
                                    
                    bool contains = false;
                    foreach (var templateEl in _template)
                    {
                        var nameTEMPLATE = templateEl.GetAttributeNameValue();   
                        if(nameTEMPLATE != null && nameTEMPLATE.GetOnlyName() == namex)
                        {
                            contains = true;
                            break;
                        }
                        
                    }
                    if(!contains)
                    {
                        _template.Add(element);
                    }
                }
            }

            _name = _host.GetAttributeNameValue();
        }

        public void AddElement(XElement row)
        {
            // Section and tab rows get the loaded-data flag set to true before insertion.
            if (row.Name == XamlNamespace.XAML_EX_SECTION ||
                row.Name == XamlNamespace.XAML_EX_TAB || 
                row.Name == XamlNamespace.XAML_SELECTINGEXSECTION ||
                row.Name == XamlNamespace.XAML_SELECTINGWORKERSECTION)
            {
                row.AddValueToAttributeWithName(XamlNamespace.XAML_VALUE_TRUE, XamlNamespace.XAML_ISLOADEDDATA);
            }
            
            var name = row.GetAttributeNameValue();
            FormName f = new FormName();
            f.Fill(name);
            // A row that is already a direct child of the host is left where it is.
            if(_host.Elements().Contains(row)) return; 
            f.Parent = _name;                             
            // The row's XSD maxOccurs caps positions; a missing or non-numeric value gives
            // Int32.MaxValue.
            int max = AddElementHelper.GetMaxOccurs(AddElementHelper.infoFabric.GetXsdInfo(row));                     
            // Scanning from the last child backward makes the row land after the last sibling with
            // the same base name; if no child matches, nothing is inserted.
            for (int i = _host.Elements().Count()-1; i >= 0; i-- )
            {                
                var el = _host.Elements().ElementAt(i);                                
                var el_name = el.GetAttributeNameValue().GetOnlyName();
               
                if (f.Name == el_name)
                {
                    var position = el.Attribute(XamlNamespace.XAML_ATTRIBUTE_POS);
                    if (position != null)
                    {
                        // Example: a last sibling at position 2 with max 5 gives position 3, and
                        // the row is inserted right after it; at position 5 with max 5 the loop
                        // stops and the row is not added.
                        int pos = int.Parse(position.Value);
                        if (pos >= max) break;
                        pos++;                    
                        row.AddPosition(pos.ToString());
                        f.Position = pos.ToString();
                        _rename.RenameCurrentByParentAndPosition(row, _name, pos.ToString());
                        _host.Elements().ElementAt(i).AddAfterSelf(row);
                        return;
                    }

                        // A matching sibling with no position attribute is replaced: the new row
                        // takes position 1 and that sibling's place, and the old element is
                        // removed.
                        _rename.RenameCurrentByParentAndPosition(row, _name, 1.ToString());
                        row.AddPosition("1");
                        el.AddBeforeSelf(row);
                        el.Remove();
                        return;
                    }
                }            
        }

        /// <summary>
        /// Returns the list itself, so changes made by callers affect this adder.
        /// </summary>
        public List<XElement> Template
        {
            get { return _template; }
        }
    }

        
}
