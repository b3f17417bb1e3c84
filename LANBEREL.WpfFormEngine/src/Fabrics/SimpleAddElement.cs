/*
 * Handles repeating XML elements. The constructor stores a copy of a XAML element as a template
 * and marks the original for removal. AddElement then inserts filled-in copies into the same
 * parent, grouped by Tag.
 */
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using LANBEREL.WpfFormEngine.XAML;

namespace LANBEREL.WpfFormEngine.Fabrics
{
    class SimpleAddElement : IAddElement
    {
        protected XElement _template;
        protected XElement _parent;

        public SimpleAddElement(XElement xaml)
        {
            _parent = xaml.Parent;
            // The copy is made before the removal marker is added, so a template taken from an
            // unmarked element has no marker.
            _template = new XElement(xaml);
            if (xaml.Attribute(XamlNamespace.XAML_TO_REMOVE) == null)
            {
                xaml.Add(new XAttribute(XamlNamespace.XAML_TO_REMOVE, true));
            }
        }

        /// <summary>
        /// Тега элемента в новом элементе должны быть одинаковые 
        /// </summary>
        public void AddElement(XElement newElement)
        {
            var removeAtr = newElement.Attribute(XamlNamespace.XAML_TO_REMOVE);
            if (removeAtr != null)
            {
                removeAtr.Remove();
            }
            // The new element must have a Tag. It goes after the last sibling with the same Tag,
            // so repeated copies stay in order, or at the end of the parent when there is no such
            // sibling.
            var lastElement = _parent.Elements().LastOrDefault(e => e.Attribute(XamlNamespace.XAML_ATR_TAG) != null && e.Attribute(XamlNamespace.XAML_ATR_TAG).Value == newElement.Attribute(XamlNamespace.XAML_ATR_TAG).Value);
            if (lastElement != null)
            {
                lastElement.AddAfterSelf(newElement);
            }
            else
            {
                _parent.Add(newElement);
            }
        }

        public List<XElement> Template
        {
            // Returns a new list on each call, holding the same template instance.
            get { return new List<XElement> { _template }; }
        }
    }
}
