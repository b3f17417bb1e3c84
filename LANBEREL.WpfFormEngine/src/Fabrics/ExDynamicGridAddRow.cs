/*
 * Adds rows to a dynamic grid: each new row is renamed against the grid's name, given the next
 * position and appended as the grid's last child. The constructor finds the nearest ancestor grid
 * and builds a one-item template. For a content control the template comes from its content;
 * otherwise it is a copy of the element itself. The constructor also reads the maxOccurs limit
 * from the template's XSD info.
 */
namespace LANBEREL.WpfFormEngine.Fabrics
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Xml.Linq;
    using LANBEREL.WpfFormEngine.ExecutionForms;
    using LANBEREL.WpfFormEngine.Fabrics.Utils;
    using LANBEREL.WpfFormEngine.Services.Rename;
    using LANBEREL.WpfFormEngine.XAML;
    
    public class ExDynamicGridAddRow : IAddElement
    {
        private IRenameService<XElement, XElement> _rename;
        private XElement _parent;
        private string _parentName;
        private IGetXsdInfo _xsdInfo;
        private List<XElement> _template;
        /// <summary>
        /// Upper bound from maxOccurs; Int32.MaxValue when it is absent or not numeric.
        /// </summary>
        int _maxOccures;

        public ExDynamicGridAddRow(XElement xaml)
        {
            _rename = new RenameService();
            Init(xaml);
            if(xaml.Name == XamlNamespace.XAML_CONTENTCONTROL)
            {
                ContentControlReg(xaml);
            }
            else
            {
                _xsdInfo = AddElementHelper.infoFabric.GetXsdInfo(xaml);
                // The copy keeps the template apart from later edits to the live element.
                XElement element = new XElement(xaml);
                _template.Add(element);
            }
            _maxOccures = AddElementHelper.GetMaxOccurs(_xsdInfo);
        }

        private void Init(XElement xaml)
        {
            _template = new List<XElement>();
            // First throws InvalidOperationException when no ancestor is a dynamic grid.
            _parent = xaml.Ancestors().First(e => e.Name == XamlNamespace.XAML_EX_DYNAMICGRID);
            _parentName = _parent.GetAttributeNameValue();
        }


        private void ContentControlReg(XElement xaml)
        {
            // When Content holds a resource link, the resource's content is cloned into the
            // control, the link attribute is dropped and the resource is cleaned; otherwise the
            // control's first child element becomes the template.
            var content = xaml.Attribute(XamlNamespace.XAML_ATR_CONTENT);
            XElement clone;
            if (content != null)
            {
                clone = xaml.GetResourceContentClone();
                XElement resourceEl = xaml.GetResourceByContentLink();
                content.Remove();
                xaml.Add(clone);
                resourceEl.CleanThisResource();
            }
            else
            {
                clone = xaml.Elements().First();
            }
            _template.Add(clone);    
            _xsdInfo = AddElementHelper.infoFabric.GetXsdInfo(_template.FirstOrDefault());
        }

        public void AddElement(XElement row)
        {
            // The position is the current child count: with 2 children the row gets "2". Rows are
            // accepted while the count is at most _maxOccures; otherwise an exception naming the
            // grid's tag is thrown.
            if (_parent.Elements().Count() <= _maxOccures)
            {
                var pos = _parent.Elements().Count().ToString();
                XElement element = _rename.RenameByParentAndPosition(row, _parentName, pos);
                element.AddPosition(pos);
                _parent.Add(element);
            }
            else
            {
                throw new System.Exception("Ошибка элемента " + this._parent.Attribute(XamlNamespace.XAML_ATR_TAG).Value + " => превышено максимальное вхождение элемента");
            }
        }

        public List<XElement> Template
        {
            get { return _template; }
        }

    }
}
